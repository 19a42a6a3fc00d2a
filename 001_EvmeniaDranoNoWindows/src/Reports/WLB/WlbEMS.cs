/*
 * Prepares an order for a report layout by filling its image and text fields instead of drawing
 * them itself. ReBuildForm sets a fixed service text, renders the express code as two Code128
 * images of different sizes and as a QR code, and stores each one on the form as bytes. Code, Name
 * and ReportFile return fixed strings, with ReportFile naming the .frx layout.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Cobainsoft.Windows.Forms;
using Jayrock.Json;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Drawing2D;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    public class WlbEMS : WlbBase
    {
        public override string Code
        {
            get { return "EMS"; }
        }

        public override string Name
        {
            get { return "EMS"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressEms.frx"; }
        }

        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            // Every form passed in gets the same service text, whatever its own data holds.
            form.Extend1 = "标准快递";
            //生成一维大条码
            BarcodeControl barCode = new BarcodeControl();
            barCode.Data = form.ExpressCode;
            barCode.BarcodeType = BarcodeType.Code128;
            barCode.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            barCode.InvalidDataAction = InvalidDataAction.DrawErrorMessageWithSymbolToBarcodeArea;
            barCode.Caption = null;
            barCode.CopyRight = null;
            barCode.ShowCode39StartStop = true;
            barCode.Font = new Font("Arial", 10, GraphicsUnit.Point);
            barCode.Size = new Size(270, 70);
            // Each bitmap is disposed when its block ends, so the byte conversion has to happen
            // inside the block.
            using (Bitmap bitmap = new Bitmap(barCode.Size.Width, barCode.Size.Height))
            {
                 Graphics grap = Graphics.FromImage(bitmap);
                    Rectangle rect = barCode.ClientRectangle;
                    rect = new Rectangle(0, 0, rect.Width, rect.Height);
                    barCode.Draw(grap, rect, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, null);
                    form.BarcodeBig = Utility.Bitmap2Byte(bitmap);
            }
            //生成一维小条码
            barCode.Font = new Font("Arial", 8, GraphicsUnit.Point);
            barCode.Size = new Size(240, 55);
            using (Bitmap bitmap = new Bitmap(barCode.Size.Width, barCode.Size.Height))
            {
                Graphics grap = Graphics.FromImage(bitmap);
                Rectangle rect = barCode.ClientRectangle;
                rect = new Rectangle(0, 0, rect.Width, rect.Height);
                barCode.Draw(grap, rect, GraphicsUnit.Inch, 0.01f, BarcodeDrawFlags.None, null);
                form.BarcodeSmall = Utility.Bitmap2Byte(bitmap);
            }
            //生成二维条码
            QRCodeEncoder encoder = new QRCodeEncoder();
            // The QR version is chosen by the encoder from the data length.
            encoder.QRCodeVersion = 0;
            // The encoded bitmap is turned into bytes before the using block disposes it.
            using (Bitmap bitmap = encoder.Encode(form.ExpressCode, Encoding.UTF8))
            {
                form.QRCode = Utility.Bitmap2Byte(bitmap);
            }
            return form;
        }
    }
}
