/*
 * Fills an ExpressMessage with image data derived from its ExpressCode for the EMS economy
 * waybill: a large and a small Code39 barcode and a QR code, each stored as bytes. The three
 * override properties supply the fixed code, display name and FastReport template file.
 * ReBuildForm modifies the passed form in place and returns the same object.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Evmenia.DranoNo.Windows.Entities;
using FastReport;
using FastReport.Data;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.WinForms;
using Top.Api.Util;
using ThoughtWorks.QRCode.Codec;
using Cobainsoft.Windows;
using Cobainsoft.Windows.Forms;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    public class WlbEYB : WlbBase
    {
        public override string Code
        {
            get { return "EYB"; }
        }

        public override string Name
        {
            get { return "EMS经济快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressEms.frx"; }
        }

        /// <summary>
        /// Renders the barcode twice with one BarcodeControl, changing only font and size between
        /// passes: 270x70 at 10pt for BarcodeBig, then 240x55 at 8pt for BarcodeSmall. Each bitmap
        /// is exactly the control's size, so the drawing fills it.
        /// </summary>
        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {

            // Fixed text for the report's Extend1 field; any earlier value is overwritten.
            form.Extend1 = "经济快递";

            BarcodeControl ziocode = new BarcodeControl();
            ziocode.Data = form.ExpressCode;
            ziocode.BarcodeType = BarcodeType.Code39;
            ziocode.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            ziocode.InvalidDataAction = InvalidDataAction.ReturnEmptyString;
            ziocode.Caption = null;
            ziocode.CopyRight = null;
            ziocode.ShowCode39StartStop = true;
            ziocode.Font = new Font("Arial", 10, GraphicsUnit.Point);
            ziocode.Size = new Size(270, 70);
            using (Bitmap image = new Bitmap(ziocode.Size.Width, ziocode.Size.Height))
            {
                Graphics graph = System.Drawing.Graphics.FromImage(image);
                Rectangle clientRect = ziocode.ClientRectangle;
                // Moves the rectangle to (0,0) so drawing starts at the bitmap's top-left corner,
                // whatever location the control reports.
                clientRect = new Rectangle(0, 0, clientRect.Width, clientRect.Height);
                ziocode.Draw(graph, clientRect, GraphicsUnit.Inch, 0.01f, (BarcodeDrawFlags)0, null);
                form.BarcodeBig = Utility.Bitmap2Byte(image);
            }

            // Reuses the configured control, so data, type and Code39 start/stop settings carry
            // over to the small barcode.
            ziocode.Font = new Font("Arial", 8, GraphicsUnit.Point);
            ziocode.Size = new Size(240, 55);
            using (Bitmap image = new Bitmap(ziocode.Size.Width, ziocode.Size.Height))
            {
                Graphics graph = System.Drawing.Graphics.FromImage(image);
                Rectangle clientRect = ziocode.ClientRectangle;
                clientRect = new Rectangle(0, 0, clientRect.Width, clientRect.Height);
                ziocode.Draw(graph, clientRect, GraphicsUnit.Inch, 0.01f, (BarcodeDrawFlags)0, null);
                form.BarcodeSmall = Utility.Bitmap2Byte(image);
            }

            // The QR code encodes the same ExpressCode as the barcodes, as UTF-8 text.
            QRCodeEncoder qrcode = new QRCodeEncoder();
            // The QR version is chosen by the encoder from the data length.
            qrcode.QRCodeVersion = 0;
            using (Bitmap image = qrcode.Encode(form.ExpressCode, Encoding.UTF8))
            {
                form.QRCode = Utility.Bitmap2Byte(image);
            }

            return form;
        }
    }
}
