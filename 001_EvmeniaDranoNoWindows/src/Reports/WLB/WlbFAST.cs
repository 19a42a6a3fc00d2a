/*
 * Supplies the report settings for this express carrier. In ReBuildForm it renders the form's
 * ExpressCode as a Code 128C barcode twice, once large and once small, and stores each image as
 * bytes on the form for the report file to print. A single barcode control is configured once, and
 * only its font and size change between the two renders, so every other setting carries over to
 * the second image.
 */
using Cobainsoft.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Reports.WLB;
using Evmenia.DranoNo.Windows.WinForms;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 快捷快递
    ///</summary>
    public class WlbFAST : WlbBase
    {
        public override string Code
        {
            get { return "FAST"; }
        }
        public override string Name
        {
            get { return "快捷快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressKj.frx"; }
        }

        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            BarcodeControl code = new BarcodeControl();
            code.Data = form.ExpressCode;
            code.BarcodeType = BarcodeType.Code128C;
            code.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            code.InvalidDataAction = InvalidDataAction.UseEmptyBarcode;
            code.Caption = null;
            code.CopyRight = null;
            code.ShowCode39StartStop = true;
            code.Font = new System.Drawing.Font("Arial", 10, GraphicsUnit.Point);
            code.Size = new Size(350, 70);

            using (Bitmap bmp = new Bitmap(code.Size.Width, code.Size.Height))
            {
                Graphics g = Graphics.FromImage(bmp);

                Rectangle rcCode = code.ClientRectangle;

                // The draw rectangle keeps the control's client size but starts at the bitmap's
                // top-left corner, so the barcode is laid out from the bitmap's origin.
                rcCode = new Rectangle(0, 0, rcCode.Width, rcCode.Height);

                code.Draw(g, rcCode, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, null);

                form.BarcodeBig = Utility.Bitmap2Byte(bmp);
            }

            // Second pass: the same settings at 230 by 60 with an 8-point font give the smaller
            // copy stored in BarcodeSmall.
            code.Font = new System.Drawing.Font("Arial", 8, GraphicsUnit.Point);
            code.Size = new Size(230, 60);

            using (Bitmap bmp = new Bitmap(code.Size.Width, code.Size.Height))
            {
                Graphics g = Graphics.FromImage(bmp);

                Rectangle rcCode = code.ClientRectangle;

                rcCode = new Rectangle(0, 0, rcCode.Width, rcCode.Height);

                code.Draw(g, rcCode, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, null);

                form.BarcodeSmall = Utility.Bitmap2Byte(bmp);
            }

            return form;
        }
    }
}
