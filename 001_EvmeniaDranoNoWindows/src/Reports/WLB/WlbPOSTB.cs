/*
 * Builds the postal parcel label format. Before the report is filled, it turns the shipment's
 * express code into three images stored on the message. ReBuildForm reuses one Code128 barcode
 * control to draw a larger and a smaller barcode bitmap. A QR encoder then draws the same code.
 * Each bitmap is turned into bytes while it is still open, and the same form comes back with
 * BarcodeBig, BarcodeSmall and QRCode filled. Code, Name and ReportFile are fixed values naming
 * the format and its report template.
 */
using System.Windows.Forms;
using System.Drawing;
using Evmenia.DranoNo.Windows.Entities;
using FastReport;
using Evmenia.DranoNo.Windows.Properties;
using ThoughtWorks.QRCode.Codec;
using Cobainsoft.Windows.Forms;
using System.Drawing.Printing;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 邮政国内小包
    /// </summary>
    public class WlbPOSTB : WlbBase
    {

        public override string Code
        {
            get { return "POSTB"; }
        }

        public override string Name
        {
            get { return "邮政国内小包"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressPost.frx"; }
        }

        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            // The control is set up once and drawn twice, and only Font and Size change between
            // the two draws, so both barcodes encode the same ExpressCode with the same settings.
            BarcodeControl readBarcodeControl = new BarcodeControl();
            readBarcodeControl.Data = form.ExpressCode;
            readBarcodeControl.BarcodeType = BarcodeType.Code128;
            readBarcodeControl.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            // With DrawLargeX, a code that Code128 cannot encode is drawn as a large X instead of
            // a barcode.
            readBarcodeControl.InvalidDataAction = InvalidDataAction.DrawLargeX;
            readBarcodeControl.Caption = null;
            readBarcodeControl.CopyRight = null;
            readBarcodeControl.ShowCode39StartStop = true;

            readBarcodeControl.Font = new Font("Arial", (float)10, GraphicsUnit.Point);
            // The bitmap takes its pixel size from the control, so this image is 270 by 70 pixels
            // and the second one is 240 by 55.
            readBarcodeControl.Size = new Size(270, 70);
            using (Bitmap bitmap = new Bitmap(readBarcodeControl.Size.Width, readBarcodeControl.Size.Height))
            {
                var g = Graphics.FromImage(bitmap);
                var rect = readBarcodeControl.ClientRectangle;
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
                readBarcodeControl.Draw(g, rect, GraphicsUnit.Inch);

                // The bytes are taken inside the using block because the bitmap is disposed as
                // soon as the block ends.
                form.BarcodeBig = Utility.Bitmap2Byte(bitmap);
            }


            readBarcodeControl.Font = new Font("Arial", (float)10, GraphicsUnit.Point);
            readBarcodeControl.Size = new Size(240, 55);
            using (Bitmap bitmap = new Bitmap(readBarcodeControl.Size.Width, readBarcodeControl.Size.Height))
            {
                var g = Graphics.FromImage(bitmap);
                var rect = readBarcodeControl.ClientRectangle;
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
                readBarcodeControl.Draw(g, rect, GraphicsUnit.Inch);

                form.BarcodeSmall = Utility.Bitmap2Byte(bitmap);
            }

            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
            // The QR version is chosen by the encoder from the data length.
            qrCodeEncoder.QRCodeVersion = 0;
            using (Bitmap bitmap = qrCodeEncoder.Encode(form.ExpressCode, System.Text.Encoding.UTF8))
            {
                form.QRCode = Utility.Bitmap2Byte(bitmap);
            }

            // The form passed in is returned, now carrying the three image byte arrays.
            return form;
        }
    }
}
