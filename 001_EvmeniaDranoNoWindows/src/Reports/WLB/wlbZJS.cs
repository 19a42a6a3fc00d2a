/*
 * Prepares an express-shipment message for this carrier's report: the weight text is scaled by
 * 1000, and the express code is rendered as a Code128 barcode and as a QR code. Each image is
 * drawn to a bitmap and stored on the form as bytes, then the bitmap is disposed. The same form
 * object is changed and returned.
 */
using System;
using Evmenia.DranoNo.Windows.Entities;
using System.Text;
namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    public class WlbZJS : WlbBase
    {
        public override string Code
        {
            get { return "ZJS"; }
        }

        public override string Name
        {
            get { return "宅急送"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressZjs.frx"; }
        }

        /// <summary>
        /// Changes the passed form and returns it; a null form throws on the first property access.
        /// </summary>
        public override Evmenia.DranoNo.Windows.Entities.ExpressMessage ReBuildForm(Evmenia.DranoNo.Windows.Entities.ExpressMessage form)
        {
            if (!string.IsNullOrEmpty(form.Weight))
            {
                // Only an uppercase "KG" is removed before parsing; for example, "2.5KG" parses to
                // 2.5, and times 1000 gives "2500".
                form.Weight = (Utility.ParseDouble(form.Weight.Replace("KG", string.Empty))*1000).ToString();
            }
            Cobainsoft.Windows.Forms.BarcodeControl pic_BigBarcode=new Cobainsoft.Windows.Forms.BarcodeControl();
            System.Drawing.Bitmap Bimage;
            pic_BigBarcode.Data = form.ExpressCode;
            pic_BigBarcode.BarcodeType = Cobainsoft.Windows.Forms.BarcodeType.Code128;
            pic_BigBarcode.HorizontalAlignment = Cobainsoft.Windows.Forms.BarcodeHorizontalAlignment.Left;
            pic_BigBarcode.InvalidDataAction = Cobainsoft.Windows.Forms.InvalidDataAction.AlwaysDrawDataOnNewLine;
            pic_BigBarcode.Caption = null;
            pic_BigBarcode.CopyRight = null;
            pic_BigBarcode.ShowCode39StartStop = true;
            pic_BigBarcode.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.GraphicsUnit.Point);
            pic_BigBarcode.Size = new System.Drawing.Size(300, 70);
            
            Bimage = new System.Drawing.Bitmap(pic_BigBarcode.Size.Width, pic_BigBarcode.Size.Height);
            try
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Bimage);
                System.Drawing.Rectangle r = pic_BigBarcode.ClientRectangle;
                // The client rectangle is moved to the origin so the barcode is drawn from the
                // bitmap's top-left corner.
                r = new System.Drawing.Rectangle(0, 0, r.Width, r.Height);
                pic_BigBarcode.Draw(g, r, System.Drawing.GraphicsUnit.Inch, 0.01f, Cobainsoft.Windows.Forms.BarcodeDrawFlags.None, null);
                // The bytes are taken before the finally block disposes the bitmap.
                form.BarcodeBig = Utility.Bitmap2Byte(Bimage);
            }
            finally
            {
                if (Bimage != null)
                    Bimage.Dispose();
            }
            ThoughtWorks.QRCode.Codec.QRCodeEncoder QR=new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            // The QR version is chosen by the encoder from the data length.
            QR.QRCodeVersion = 0;
            // The same variable holds the QR image, which is disposed after conversion like the
            // barcode bitmap.
            Bimage = QR.Encode(form.ExpressCode,System.Text.Encoding.UTF8);
            try
            {
                form.QRCode = Utility.Bitmap2Byte(Bimage);
            }
            finally
            {
                if (Bimage != null)
                    Bimage.Dispose();
            }
            return form;
        }
    }
}
