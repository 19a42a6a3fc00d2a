using Evmenia.DranoNo.Windows.Entities;

using System.Drawing;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 申通快递
    /// </summary>
    public class WlbSTO : WlbBase
    {
        public override string Code
        {
            get
            {
                return "STO";
            }
        }

        public override string Name
        {
            get
            {
                return "申通快递";
            }
        }

        public override string ReportFile
        {
            get
            {
                return "rptExpressSto.frx";
            }
        }

        /// <summary>
        /// Fills the express form's extra text and renders two Code 39 images of ExpressCode, big
        /// and small, as byte arrays.
        /// </summary>
        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            form.Extend1 = "经济快递";

            // 大条形码
            Cobainsoft.Windows.Forms.BarcodeControl barcode = new Cobainsoft.Windows.Forms.BarcodeControl();
            barcode.Data = form.ExpressCode;
            barcode.BarcodeType = Cobainsoft.Windows.Forms.BarcodeType.CODE39;

            barcode.HorizontalAlignment = Cobainsoft.Windows.Forms.BarcodeHorizontalAlignment.Center;

            // Invalid data yields an empty image instead of an exception.
            barcode.InvalidDataAction = Cobainsoft.Windows.Forms.InvalidDataAction.ReturnEmpty;
            barcode.Caption = null;
            barcode.CopyRight = null;
            barcode.ShowCode39StartStop = true;
            barcode.Font = new System.Drawing.Font("Arial", 10, GraphicsUnit.Point);
            barcode.Size = new Size(350, 70);

            // The bitmap is the same size as the control, so the whole barcode fits.
            Bitmap bitmap = new Bitmap(barcode.Size.Width, barcode.Size.Height);
            Graphics graphics;
            System.Drawing.Rectangle rect;

            try
            {
                graphics = Graphics.FromImage(bitmap);
                rect = barcode.ClientRectangle;
                // The origin is reset to 0,0 because the barcode is drawn into the bitmap's own
                // coordinates.
                rect = new System.Drawing.Rectangle(0, 0, rect.Width, rect.Height);
                barcode.Draw(graphics, rect);

                // Converted before the finally disposes the bitmap.
                form.BarcodeBig = Utility.Bitmap2Byte(bitmap);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
            }

            // 小条形码
            barcode.Font = new System.Drawing.Font("Arial", 8, GraphicsUnit.Point);
            barcode.Size = new Size(230, 60);

            bitmap = new Bitmap(barcode.Size.Width, barcode.Size.Height);

            try
            {
                graphics = Graphics.FromImage(bitmap);
                rect = barcode.ClientRectangle;
                rect = new System.Drawing.Rectangle(0, 0, rect.Width, rect.Height);
                barcode.Draw(graphics, rect);

                form.BarcodeSmall = Utility.Bitmap2Byte(bitmap);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
            }

            return form;
        }
    }
}
