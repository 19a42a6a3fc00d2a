/*
 * Prepares each ExpressMessage for printing on this carrier's waybill report (ReportFile) and
 * supplies the fixed Code, Name and ReportFile strings that override WlbBase. ReBuildForm sets
 * Extend3 and Extend4, then renders ExpressCode twice as a Code 128 barcode, 270x70 and 270x55
 * pixels, and stores both bitmaps as byte arrays on the form.
 */
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 顺丰速运
    /// </summary>
    public class WlbSF : WlbBase
    {
        #region

        public override string Code
        {
            get { return "SF"; }
        }

        public override string Name
        {
            get { return "顺丰速运"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressSf.frx"; }
        }
        #endregion

        public WlbSF()
                : base()
        {

        }

        /// <summary>
        /// Changes the passed form and returns that same instance. Extend3 becomes "E" only when
        /// Extend1 equals the exact literal; otherwise Extend3 keeps its value, while Extend4 is
        /// always overwritten.
        /// </summary>
        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            if ("电商特惠".Equals(form.Extend1))
            {
                form.Extend3 = "E";
            }

            form.Extend4 = "付款方式：寄付";

            // One barcode control draws both images, and only its Size changes between them, so
            // type, alignment and font settings apply to the big and the small barcode alike.
            Cobainsoft.Windows.Forms.BarcodeControl bc = new Cobainsoft.Windows.Forms.BarcodeControl();
            bc.Data = form.ExpressCode;
            bc.BarcodeType = Cobainsoft.Windows.Forms.BarcodeType.Code128up;
            bc.HorizontalAlignment = Cobainsoft.Windows.Forms.BarcodeHorizontalAlignment.Center;
            bc.InvalidDataAction = Cobainsoft.Windows.Forms.InvalidDataAction.ReturnGlyphForInvalidData;
            bc.Caption = null;
            bc.CopyRight = null;
            bc.ShowCode39StartStop = true;

            bc.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.GraphicsUnit.Point);
            bc.Size = new System.Drawing.Size(270, 70);

            using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(bc.Size.Width,bc.Size.Height))
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
                System.Drawing.Rectangle bcBound = bc.ClientRectangle;
                // The bounds are rebuilt at origin 0,0 with the control's client width and height,
                // so drawing starts at the bitmap's top-left corner.
                bcBound = new System.Drawing.Rectangle(0, 0, bcBound.Width, bcBound.Height);
				bc.Draw(g, bcBound, System.Drawing.GraphicsUnit.Inch, 0.01F, Cobainsoft.Windows.Forms.BarcodeDrawFlags.None, null);
                // Converted to bytes inside the using block, while the bitmap is still alive.
                form.BarcodeBig = Utility.Bitmap2Byte(img);
            }

            bc.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.GraphicsUnit.Point);
            bc.Size = new System.Drawing.Size(270, 55);

            using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(bc.Size.Width, bc.Size.Height))
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
                System.Drawing.Rectangle bcBound = bc.ClientRectangle;
                bcBound = new System.Drawing.Rectangle(0, 0, bcBound.Width, bcBound.Height);
                bc.Draw(g, bcBound, System.Drawing.GraphicsUnit.Inch, 0.01F, Cobainsoft.Windows.Forms.BarcodeDrawFlags.None, null);
                form.BarcodeSmall = Utility.Bitmap2Byte(img);
            }

            return form;
        }
    }
}
