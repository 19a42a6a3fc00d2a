/*
 * Prints a list of express-slip pages on a custom paper size, with one list entry per page. Print
 * picks and checks a printer, which also loads that printer's left and top offsets. It then sets
 * the paper size, zero margins and the document name, and starts the print job. The PrintPage
 * handler draws every label of the current entry as text or as a Code128 barcode, shifted by those
 * offsets, and advances pageIndex until the list runs out. The cmLeft, cmTop and pageIndex fields
 * are shared state that Print must set up before each job.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Evmenia.DranoNo.Windows.Entities;
using System.Drawing;
using Cobainsoft.Windows.Forms;

namespace Evmenia.DranoNo.Windows.Reports
{
    class CustomPrintDocument
    {
        /// <summary>
        /// Page width in centimetres, used only to build the custom PaperSize.
        /// </summary>
        private float cmWidth;
        private float cmHeight;
        /// <summary>
        /// Horizontal offset in centimetres for the chosen printer, filled by SetPrinter and
        /// subtracted from every label's X; it stays zero until a printer is chosen.
        /// </summary>
        private float cmLeft;
        private float cmTop;
        /// <summary>
        /// Index of the entry in contentList that the next PrintPage call draws.
        /// </summary>
        private int pageIndex = 0;
        private List<ExpressTemplateContent> contentList = null;
        private string title = "快递单";

        /// <summary>
        /// 打印文档，可自定制纸张大小，可同时打印多页。
        /// </summary>
        /// <param name="title">打印项目标题</param>
        /// <param name="contentList">页内容列表元素</param>
        /// <param name="cmWidth">单张页面宽度</param>
        /// <param name="cmHeight">单张页面高度</param>
        public CustomPrintDocument(string title, List<ExpressTemplateContent> contentList, float cmWidth, float cmHeight)
        {
            // A null title keeps the default title; an empty string is accepted as given.
            if (title != null)
            {
                this.title = title;
            }
            this.contentList = contentList;
            this.cmWidth = cmWidth;
            this.cmHeight = cmHeight;
        }

        /// <summary>
        /// 开始进行打印
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool Print(string printer)
        {
            // The reset lets a second Print call on the same object start again from the first
            // page.
            pageIndex = 0;
            // An empty or null list returns false before any printer is touched.
            if (contentList == null || contentList.Count == 0) return false;
            PrintDocument printDoc = new PrintDocument();
            bool setPrinter = false;
            if (printer != null)
            {
                setPrinter = SetPrinter(printDoc, printer);
            }
            else
            {
                // A null printer name falls back to the stored user default.
                setPrinter = SetPrinter(printDoc, UserSetting.DefaultPrinter);
            }
            if (!setPrinter)
            {
                return false;
            }
            // PaperSize takes hundredths of an inch, so the centimetre size is multiplied by 100,
            // passed through DPIUtil.CMToIN and rounded up; for example, a result of 899.2 becomes
            // 900.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize(string.Format("快递单_{0}x{1}", this.cmWidth, this.cmHeight), (int)Math.Ceiling(DPIUtil.CMToIN(this.cmWidth * 100)), (int)Math.Ceiling(DPIUtil.CMToIN(this.cmHeight * 100)));
            printDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            printDoc.DocumentName = title;
            // The handler must be attached before Print, because the print job calls it once per
            // page.
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintPage);
            try
            {
                printDoc.Print();
            }
            catch (Exception ex)
            {
                // Any exception from the print job is shown to the user and reported as false
                // rather than rethrown.
                System.Windows.Forms.MessageBox.Show("打印“" + title + "”时发生错误：" +ex.Message);
                return false;
            }
            return true;
        }

        public bool Print()
        {
            return this.Print(null);
        }

        private bool SetPrinter(PrintDocument printDoc, string printer)
        {
            // An empty name falls back to the printer name that a new PrintDocument starts with;
            // if that is also empty, printing is refused.
            if (printer.Length <= 0)
                printer = printDoc.PrinterSettings.PrinterName;
            if (printer.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("打印失败，请先锁定一台打印机");
                return false;
            }
            printDoc.PrinterSettings.PrinterName = printer;
            // The offsets are looked up for the chosen printer, so each printer keeps its own
            // alignment correction.
            this.cmLeft = UserSetting.ExpressExcursionLeft(printer);
            this.cmTop = UserSetting.ExpressExcursionTop(printer);
            return true;
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            SolidBrush brush = new SolidBrush(Color.Black);
            // Each label's X and Y, in centimetres, is converted with DPIUtil.CMToPx and has the
            // converted printer offset subtracted to give the drawing point.
            foreach (ExpressLabel label in contentList[pageIndex].LabelSet)
            {
                PointF point = new Point(DPIUtil.CMToPx(label.X) - DPIUtil.CMToPx(cmLeft), DPIUtil.CMToPx(label.Y) - DPIUtil.CMToPx(cmTop));
                // A label without a positive width is drawn unbounded at its point; otherwise it
                // is laid out inside its box.
                if (label.Width <= 0)
                {   //条形码
                    if (label.IsCodebar)
                    {
                        DrawCodebar(ev, brush, label, point);
                    }
                    else
                    {   //文本
                        if (label.IsSingleLine && label.Name != null && label.Name.StartsWith("OrderWareExplain"))
                        {
                            // This edits label.Text in place, so the entry stays flattened after
                            // printing; "A\r\nB" becomes "A\r / B" and then "A / B".
                            label.Text = label.Text.Trim().Replace("\n"," / ").Replace("\r", string.Empty);
                        }

                        ev.Graphics.DrawString(label.Text, label.Font, brush, point);
                    }
                }
                else
                {
                    if (label.IsCodebar)
                    {   //条形码
                        DrawCodebar(ev, brush, label, point);
                    }
                    else
                    {
                        // Address text loses its line breaks completely, so "A\r\nB" prints as
                        // "AB" and wraps only at the box width.
                        if (label.Name != null && label.Name.EndsWith("Address"))
                        {
                            label.Text = label.Text.Trim().Replace("\n", string.Empty).Replace("\r",string.Empty);
                        }

                        //单行显示指定名称尾部信息
                        if (label.IsSingleLine && label.Name != null && label.Name.StartsWith("OrderWareExplain"))
                        {
                            label.Text = label.Text.Trim().Replace("\n", " / ").Replace("\r", string.Empty);
                        }

                        SizeF printSize = new SizeF(DPIUtil.CMToPx(label.Width), DPIUtil.CMToPx(label.Height));
                        RectangleF rectangle = new RectangleF(point, printSize);   //打印矩形框
                        StringFormat format = StringFormat.GenericDefault;
                        // Text that overflows the box is cut at a word boundary and ends with an
                        // ellipsis. NoClip: Mono's printer drops a line whose box is barely taller
                        // than the font.
                        format.Trimming = StringTrimming.EllipsisWord;
                        format.FormatFlags |= StringFormatFlags.NoClip;
                        ev.Graphics.DrawString(label.Text, label.Font, brush, rectangle, format);
                        
                    }
                }
            }
            // With three entries, pages 0, 1 and 2 print; after the third page pageIndex is 3,
            // HasMorePages turns false and the job ends.
            pageIndex++;
            ev.HasMorePages = pageIndex < contentList.Count;
        }

        /// <summary>
        /// 在ev图形界面上的指定位置画出标签内容的条形码
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="brush"></param>
        /// <param name="label"></param>
        /// <param name="point"></param>
        public static void DrawCodebar(PrintPageEventArgs ev, SolidBrush brush, ExpressLabel label, PointF point)
        {
            // Blank or whitespace-only text prints a fixed error message instead of a barcode.
            if (label.Text.Trim().Length > 0)
            {
                BarcodeControl barCode = new BarcodeControl();
                barCode.Data = label.Text.Trim();                               //条码数据
                barCode.BarcodeType = BarcodeType.Code128;                      //Code128码
                barCode.HorizontalAlignment = BarcodeHorizontalAlignment.Left;  //显示位置
                barCode.InvalidDataAction = InvalidDataAction.RenderNothing;    //无效数据时显示
                barCode.Caption = null;                                         //无标题
                barCode.CopyRight = null;
                if (label.Height > 0)
                {
                    // A positive height sizes the barcode from the label's box; otherwise a fixed
                    // 200 by 45 size is used.
                    barCode.Size = new Size(DPIUtil.CMToPx(label.Width), DPIUtil.CMToPx(label.Height));
                }
                else
                {   //高度为0时，使用默认条码尺寸
                    barCode.Size = new Size(200, 45);
                }
                System.Drawing.Rectangle printRect = barCode.ClientRectangle;
                // The control's client rectangle is moved to the label's point, with the point's
                // coordinates truncated to whole pixels.
                printRect = new Rectangle(printRect.X + (int)point.X, printRect.Y + (int)point.Y,printRect.Width, printRect.Height);
                barCode.Draw(ev.Graphics, printRect, System.Drawing.GraphicsUnit.Inch, 0.01f, 0, null);    //单位inch
            }
            else
            {
                ev.Graphics.DrawString("条码值错误", label.Font, brush, point); //无数据时
            }
        }
    }
}
