/*
 * Supplies the carrier code, display name and report template file for one express carrier, and
 * turns an express message's tracking code into barcode images. ReBuildForm draws two Code39
 * barcodes with one barcode control: first at 400x60 pixels into BarcodeBig, then, after changing
 * the font and size, at 200x70 pixels into BarcodeSmall.
 */
using Cobainsoft.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    //*******************************zto**********************************
    public class WlbZTO : WlbBase
    {
        public override string Code
        {
            get { return "ZTO"; }
        }
        public override string Name
        {
            get { return "中通快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressZto.frx"; }
        }

        /// <summary>
        /// Changes the message it is given and returns it; only BarcodeBig and BarcodeSmall are
        /// written, both built from form.ExpressCode.
        /// </summary>
        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            using (BarcodeControl barcodeControl = new BarcodeControl())
            {
                barcodeControl.Data = form.ExpressCode;
                barcodeControl.BarcodeType = BarcodeType.Code39;
                barcodeControl.HorizontalAlignment = BarcodeHorizontalAlignment.Center;

                barcodeControl.InvalidDataAction = InvalidDataAction.ShowAnErrorMessage;
                barcodeControl.Caption = null;
                barcodeControl.CopyRight = null;
                barcodeControl.ShowCode39StartStop = true;
                barcodeControl.Font = new Font("Arial", 10, GraphicsUnit.Point);

                barcodeControl.Size = new System.Drawing.Size(400, 60);
                using (Bitmap bitmap = new Bitmap(barcodeControl.Size.Width, barcodeControl.Size.Height))
                {
                    Graphics g = Graphics.FromImage(bitmap);
                    System.Drawing.Rectangle bounds = barcodeControl.ClientRectangle;
                    // Moves the rectangle to the origin (0,0) so the barcode is drawn from the
                    // bitmap's top-left corner over its full width and height.
                    bounds = new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height);

                    barcodeControl.Draw(g, bounds, GraphicsUnit.Inch, 0.01f, 0, null);
                    // The image is converted to bytes inside the using block, because the bitmap
                    // is disposed as soon as the block ends.
                    form.BarcodeBig = Utility.Bitmap2Byte(bitmap);
                }

                // The second pass keeps the data and barcode type of the first and changes only
                // font and size, so the same code comes out at 200x70 instead of 400x60.
                barcodeControl.Font = new Font("Arial", 9, GraphicsUnit.Point);
                barcodeControl.Size = new System.Drawing.Size(200, 70);
                using (Bitmap bitmap1 = new Bitmap(barcodeControl.Size.Width, barcodeControl.Size.Height))
                {
                    Graphics g = Graphics.FromImage(bitmap1);
                    System.Drawing.Rectangle bounds = barcodeControl.ClientRectangle;
                    bounds = new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height);

                    barcodeControl.Draw(g, bounds, GraphicsUnit.Inch, 0.01f, 0, null);
                    form.BarcodeSmall = Utility.Bitmap2Byte(bitmap1);
                }
            }

            // Returns the same instance that was passed in, now holding both barcode byte arrays.
            return form;
        }

    }

}
