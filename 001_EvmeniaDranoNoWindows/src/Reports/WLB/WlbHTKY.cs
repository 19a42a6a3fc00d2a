/*
 * Supplies the carrier-specific print data for one waybill layout: a fixed code, a display name
 * and a report template file. ReBuildForm fills the passed ExpressMessage with a service label and
 * three images of its ExpressCode: a larger and a smaller Code39 barcode and a QR code. Each image
 * is turned into bytes by Utility.Bitmap2Byte. One BarcodeControl instance draws both barcodes, so
 * its font and size are reset between the two draws.
 */
using System.Text;
using System.Drawing;
using FastReport;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using System.Windows.Forms;
using Top.Api.Response;
using Cobainsoft.Windows.Forms;
using Evmenia.DranoNo.Windows.Reports;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    public class WlbHTKY : WlbBase
    {
        public override string Code
        {
            get { return "HTKY"; }
        }

        public override string Name
        {
            get { return "百世汇通"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressHtky.frx"; }
        }

        /// <summary>
        /// Mutates the given form in place and returns that same instance, so callers may use
        /// either reference.
        /// </summary>
        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            form.Extend1 = "标准快件";

            //生成条码
            BarcodeControl bcc = new BarcodeControl();
            bcc.Data = form.ExpressCode;

            bcc.BarcodeType = BarcodeType.Code39;
            bcc.Caption = null;
            bcc.CopyRight = null;
            bcc.ShowCode39StartStop = true;
            bcc.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            bcc.InvalidDataAction = InvalidDataAction.OutputWarning;

            bcc.Font = new Font("Arial", 10, GraphicsUnit.Point);
            bcc.Size = new Size(290, 60);

            //barcode
            using (Bitmap bm = new Bitmap(bcc.Size.Width, bcc.Size.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bm))
                {
                    // Only the width and height of the client area are kept; the rectangle is
                    // rebuilt at 0,0 so the barcode is drawn from the bitmap's top-left corner.
                    Rectangle rect = bcc.ClientRectangle;
                    rect = new Rectangle(0, 0, rect.Width, rect.Height);
                    RectangleF bounds = rect;

                    bcc.Draw(graphics, bounds, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, bcc.Font);

                    // Bytes are taken while the bitmap is still alive; both using blocks dispose
                    // it right after.
                    form.BarcodeBig = Utility.Bitmap2Byte(bm);
                }
            }

            // Second pass on the same control gives the small barcode, 8 pt text in a 260×60
            // bitmap instead of 10 pt in 290×60.
            bcc.Font = new Font("Arial", 8, GraphicsUnit.Point);
            bcc.Size = new Size(260, 60);

            //barcode
            using (Bitmap bm = new Bitmap(bcc.Size.Width, bcc.Size.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bm))
                {
                    Rectangle rect = bcc.ClientRectangle;
                    rect = new Rectangle(0, 0, rect.Width, rect.Height);
                    RectangleF bounds = rect;

                    bcc.Draw(graphics, bounds, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, bcc.Font);

                    form.BarcodeSmall = Utility.Bitmap2Byte(bm);
                }
            }
            //QRCoder start
            ThoughtWorks.QRCode.Codec.QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            //要编码的版本号
            encoder.QRCodeVersion = 0;
            //根据订单内容生成自定义二维码
            using (Bitmap bm = encoder.Encode(form.ExpressCode, System.Text.Encoding.UTF8))
            {
                form.QRCode = Utility.Bitmap2Byte(bm);
            }
            //QRCoder end
            return form;
        }
    }
}
