/*
 * Prints courier labels for a list of orders, one page per ExpressMessage, through a
 * System.Drawing.Printing PrintDocument. Print resets the shared page counter, picks a printer,
 * sizes the paper from width and the overridable Height, and starts the job. The framework then
 * calls PrintPage for each page; PrintPage hands the current order to the virtual Print(Graphics,
 * ExpressMessage) and stops once the counter reaches the list length. The drawing method lays out
 * a main label and a lower stub in millimetres. It takes service type, payment method and added
 * services from the order's ExtendData dictionary, and the goods text from JSON options loaded in
 * the constructor. Barcodes are drawn last, after the page unit is switched to pixels, and the 210
 * subclass repeats the stub further down a taller page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Evmenia.DranoNo.Windows.Entities;
using Jayrock.Json;
using Evmenia.DranoNo.Windows;

namespace Evmenia.DranoNo.Windows.Reports
{
    /// <summary>
    /// Holds per-job state (the order list, page counter, account and parsed options) plus the
    /// pens, fonts and millimetre layout constants that subclasses reuse when drawing extra
    /// sections.
    /// </summary>
    class CustomPrintSF
    {
        /// <summary>
        /// 打印机设置
        /// </summary>
        protected JsonObject options;
        /// <summary>
        /// 纸张高度，用于子类重载
        /// </summary>
        protected virtual float Height
        {
            // Paper height in millimetres; Print multiplies it by 10, passes it through
            // DPIUtil.CMToIN and rounds up, and the subclass overrides it to 210 for its longer
            // layout.
            get { return 150f; }
        }
        /// <summary>
        /// 当前打印的面单序号
        /// </summary>
        private int pageIndex = 0;
        /// <summary>
        /// 订单集合
        /// </summary>
        protected List<ExpressMessage> contentList = null;
        /// <summary>
        /// 纸张宽，用于子类重载
        /// </summary>    
        protected float width = 100f;
        /// <summary>
        /// 面单基本框与纸张的边距
        /// </summary>
        protected float margin = 2f;
        /// <summary>
        /// 面单内容与边线的距离
        /// </summary>
        protected float paddingLeft = 3f;
        /// <summary>
        /// Vertical gap between a divider and the text below it; it also serves as a small
        /// horizontal offset for the right-hand column, e.g. x = 100 - 2 - 27 + 0.6 = 71.6 mm.
        /// </summary>
        protected float paddingTop = 0.6f;

        /// <summary>
        /// Line step in millimetres for one row of 7-point text; the layout advances cursorY by
        /// this fixed amount rather than measuring the font.
        /// </summary>
        protected float fontHeight = 3.8f;
        /// <summary>
        /// 面单边框线条工具
        /// </summary>
        protected Pen pen = new Pen(Color.Black, 0.08f);
        /// <summary>
        /// 面单加框线条工具
        /// </summary>
        protected Pen pen1 = new Pen(Color.Black, 1.0f);
        /// <summary>
        /// 字体毛刷
        /// </summary>
        protected SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// 文本字体7磅
        /// </summary>
        protected Font font7 = new Font("微软雅黑", 7f, GraphicsUnit.Point);
        /// <summary>
        /// 面单大字体28磅
        /// </summary>
        protected Font font28 = new Font("微软雅黑", 28f, GraphicsUnit.Point);
        /// <summary>
        /// 文本字体16磅
        /// </summary>
        protected Font font16 = new Font("微软雅黑", 16f, GraphicsUnit.Point);
        /// <summary>
        ///  文本字体10磅
        /// </summary>
        protected Font font10 = new Font("微软雅黑", 10f, GraphicsUnit.Point);
        /// <summary>
        ///  文本字体12磅
        /// </summary>
        protected Font font12 = new Font("微软雅黑", 12f, GraphicsUnit.Point);
        /// <summary>
        /// 当前快递的账号
        /// </summary>
        protected string sfaccount = null;
        /// <summary>
        /// 面单文件名
        /// </summary>
        protected string title = "顺丰电子面单";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="contentList"></param>
        /// <param name="sfaccount"></param>
        public CustomPrintSF(List<ExpressMessage> contentList, string sfaccount)
        {
            this.contentList = contentList;
            this.sfaccount = sfaccount;
            // Reads the first order, so the constructor requires a non-null, non-empty list; the
            // first receiver's name becomes part of the title, which is later used both as the
            // paper size name and as the document name.
            title = title + "-" + contentList[0].ReceiverName;
            // Options are parsed once here, so later changes to UserSetting.SFELogisticsOption are
            // not seen by GetWareExplain for this instance.
            LoadOptions();
        }

        /// <summary>
        /// 载入打印机选项
        /// </summary>
        protected void LoadOptions()
        {
            // The object is created before parsing, so options is never null afterwards, even when
            // the setting text is not valid JSON.
            options = new JsonObject();
            try
            {
                options.Import( new Jayrock.Json.JsonTextReader(new System.IO.StringReader(UserSetting.SFELogisticsOption)));
            }
            catch (Exception ex)
            {
                // Parse errors are only logged; printing still goes ahead with whatever options
                // holds.
                Utility.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 指定打印机打印
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool Print(string printer)
        {
            // Resetting the counter lets the same instance print again; without it a second call
            // would start at the previous end index and PrintPage would read past the list.
            pageIndex = 0;
            // A null or empty list returns false before any printer is touched.
            if (contentList == null || contentList.Count == 0) return false;
            PrintDocument printDoc = new PrintDocument();

            bool setok = false;
            if (printer != null)
            {
                setok = SetPrinter(printDoc, printer);
            }
            else
            {
                setok = SetPrinter(printDoc, UserSetting.DefaultPrinter);
            }
            if (!setok)
            {
                return false;
            }
            // Each dimension is given in millimetres, multiplied by 10, passed through
            // DPIUtil.CMToIN and rounded up with Math.Ceiling to the int that PaperSize needs.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize(title, (int)Math.Ceiling(DPIUtil.CMToIN(width * 10)), (int)Math.Ceiling(DPIUtil.CMToIN(Height *10)));
            // Zero margins so the page bounds cover the whole paper size set above.
            printDoc.DefaultPageSettings.Margins =new Margins( 0,0,0,0);
            printDoc.DocumentName = title;
            // The handler is attached to a fresh PrintDocument on each call, so it serves only
            // this job's pages.
            printDoc.PrintPage += new PrintPageEventHandler(this.PrintPage);
            try
            {
                // Exceptions raised while the pages are drawn also come out of this call, so a
                // drawing failure is shown to the user and reported as false.
                printDoc.Print();
            }
            catch (Exception e)
            {
                MessageBox.Show("打印“" + title + "”时发生错误："+e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 锁定的默认打印机打印
        /// </summary>
        /// <returns></returns>
        public bool Print()
        {
            // Passing null makes Print(string) use UserSetting.DefaultPrinter.
            return Print(null);
        }

        /// <summary>
        /// 设置打印机
        /// </summary>
        /// <param name="printDoc"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        private bool SetPrinter(PrintDocument printDoc, string printer)
        {
            // An empty name falls back to the PrintDocument's own PrinterName, which a new
            // PrintDocument takes from the system default printer; only when that is also empty
            // does the method show a message and return false.
            if (printer.Length <= 0) printer = printDoc.PrinterSettings.PrinterName;
            //使用默认打印机
            if (printer.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("打印失败，请先锁定一台打印机");
                return false;
            }
            // The name is not checked against installed printers here; an invalid one fails when
            // printDoc.Print runs and is caught there.
            printDoc.PrinterSettings.PrinterName = printer;
            return true;
        }

        /// <summary>
        /// 打印页面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void PrintPage(Object sender, PrintPageEventArgs ev)
        {
            // Called once per page; with three orders the calls draw indexes 0, 1 and 2, and after
            // the third pageIndex is 3, so HasMorePages becomes false and the job ends.
            ExpressMessage form = contentList[pageIndex];
            Print(ev.Graphics, form);
            pageIndex++;
            ev.HasMorePages = pageIndex < contentList.Count;
        }

        /// <summary>
        /// 打印面单内容
        /// </summary>
        /// <param name="garphics"></param>
        /// <param name="form"></param>
        protected virtual void Print(Graphics garphics, ExpressMessage form)
        {
            //设置单位
            garphics.PageUnit = GraphicsUnit.Millimeter;
            //绘制白天空间框
            garphics.DrawRectangle(pen, margin, margin, width - margin * 2, 85);

            //寄件与收件人分割线
            float cursorY = 10f + margin;
            // Main section: the frame runs from y 2 to 87, and the dividers follow a running
            // cursorY of 2 + 10 = 12, then + 11.5 = 23.5, + 16.5 = 40 and + 31 = 71.
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            //收件人与客户原地分割线
            cursorY += 11.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            //原地容器分割线
            cursorY += 16.5f;
            // In millimetre units the thick pen is 1 mm wide, so the line is raised by half its
            // width to keep its lower edge on the boundary; at cursorY 40 it is drawn at 39.5.
            garphics.DrawLine(pen1, new PointF(margin, cursorY - pen1.Width / 2), new PointF(width - margin, cursorY - pen1.Width / 2));
            //原地与目的地分割线
            cursorY += 31f;
            garphics.DrawLine(pen1, new PointF(margin, cursorY - pen1.Width / 2), new PointF(width - margin, cursorY - pen1.Width / 2));
            //垂直分割线
            float x = width - margin - 27f;
            // The right-hand column starts at x = 100 - 2 - 27 = 71 and runs from y 12 to 71; the
            // short rules at 60 and 65.5 split off the two signature rows.
            garphics.DrawLine(pen, new PointF(x, margin + 10f), new PointF(x, margin + 69));
            //原地分行线
            garphics.DrawLine(pen, new PointF(x, margin + 58f), new PointF(width - margin, margin + 58f));
            //目的地分行线
            garphics.DrawLine(pen, new PointF(x, margin + 63.5f), new PointF(width - margin, margin + 63.5f));
           
            //绘制页码数据
            garphics.DrawString("1/1", font10, brush, new PointF(margin + 60, margin + 3));
            //绘制电商特惠标识
            if ("电商特惠".Equals(GetExpressType(form.ExtendData)))
            {
                // The large marker appears only when GetExpressType maps the order's code to the
                // text for code 3.
                garphics.DrawString("E", font28, brush, new PointF(margin + 85, margin - 1.5f));
            }
            //绘制寄件人
            cursorY = margin + 10f + paddingTop;
            // The sender row sits just under the first divider at 2 + 10 + 0.6 = 12.6; the phone
            // numbers start 30 mm to the right of the name.
            garphics.DrawString("寄件：" + form.SenderName, font7, brush, new PointF(margin + paddingLeft, cursorY));
            garphics.DrawString(form.SenderMobile +" "+ form.SenderTel, font7, brush, new PointF(margin + paddingLeft + 30, cursorY));
            //绘制原地，第一个0.5f是分割线宽度，之后的是留空白。
            x = width - margin - 27 + paddingTop;
            garphics.DrawString("原寄地", font7, brush, new PointF(x, cursorY));
            garphics.DrawString(form.SenderSite, font16, brush, new PointF(x + paddingLeft, cursorY + fontHeight));
            //绘制发件人地址
            cursorY += fontHeight;
            // The address box is 69 - 3 * 2 = 63 mm wide and 8 mm tall, starting at y 16.4;
            // EllipsisWord trims overflowing text at a word boundary instead of letting it spill
            // into the next row.
            SizeF tempSize = new SizeF(69f - paddingLeft * 2, 8f);
            RectangleF textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            StringFormat format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.SenderFullAddress, font7, brush, textBoundaryRect, format);
            //绘制收件人
            cursorY = margin + 21.5f + paddingTop;
            // The receiver block starts at 2 + 21.5 + 0.6 = 24.1, just under the second divider,
            // and its address box below is 15 mm tall.
            garphics.DrawString("收件：" + form.ReceiverName, font7, brush, new PointF(margin + paddingLeft, cursorY));
            garphics.DrawString(form.ReceiverMobile + " " + form.ReceiverTel, font7, brush, new PointF(margin + paddingLeft + 30, cursorY));
            //绘制目的地
            garphics.DrawString("目的地", font7, brush, new PointF(x, cursorY));
            // The destination site uses the 28-point font and is raised by paddingTop so it sits
            // close under its caption.
            garphics.DrawString(form.ReceiverSite, font28, brush, new PointF(x, cursorY + fontHeight - paddingTop));
            //绘制收件人地址
            cursorY += fontHeight;
            tempSize = new SizeF(69f - paddingLeft * 2, 15f);
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.ReceiverFullAddress, font7, brush, textBoundaryRect, format);
            //绘制业务类型
            cursorY = margin + 38f + paddingTop;
            // The business type block in the right column starts at 2 + 38 + 0.6 = 40.6, and its
            // value is drawn at 40.6 + 3.8 + 0.6 = 45.
            garphics.DrawString("业务类型", font7, brush, new PointF(x, cursorY));
            cursorY += fontHeight+paddingTop;
            garphics.DrawString(GetExpressType(form.ExtendData), font16, brush, new PointF(x, cursorY));
            //绘制重量
            cursorY += fontHeight * 2;
            // Weight is drawn two rows lower, at y 45 + 7.6 = 52.6 and x 71.6 + 2 + 10 = 83.6.
            garphics.DrawString(form.Weight, font12, brush, new PointF(x + margin + 10f, cursorY));
            //绘制收件人
            cursorY = margin + 59f;
            garphics.DrawString("收件人", font7, brush, new PointF(x, cursorY));
            //绘制派件人
            cursorY = margin + 64.4f;
            garphics.DrawString("派件人", font7, brush, new PointF(x, cursorY));
            //绘制付款方式
            cursorY = margin + 70f + paddingTop;
            // The payment line opens the bottom band at 2 + 70 + 0.6 = 72.6; GetPayMethod adds the
            // account only for codes 1 and 3.
            garphics.DrawString("付款方式：" + GetPayMethod(form.ExtendData, sfaccount), font7, brush, new PointF(margin + paddingLeft, cursorY));
            //绘制保价声明价值
            SFAddedService addedService = GetAddedService(form.ExtendData, "INSURE");
            if (addedService != null)
            {
                // Insured and COD lines are stacked 0.9 of a row apart, at 72.6 + 3.42 = 76.02 and
                // 72.6 + 6.84 = 79.44, and each is drawn only when its added service exists.
                garphics.DrawString("保价声明值：" + addedService.value + "元", font7, brush, new PointF(margin + paddingLeft, cursorY + fontHeight * 0.9f));
            }
            //绘制代收货款金额与卡号
            SFAddedService addedService2 = GetAddedService(form.ExtendData, "COD");
            if (addedService2 != null)
            {
                // value carries the COD amount and value1 the card number of the same service
                // entry.
                garphics.DrawString("代收货款金额：" + addedService2.value + "元\t卡号：" + addedService2.value1, font7, brush, new PointF(margin + paddingLeft, cursorY + fontHeight * 0.9f * 2));
            }
            //绘制签署人
            Font fontItalic = new Font("微软雅黑", 7f, FontStyle.Italic, GraphicsUnit.Point);
            tempSize = new SizeF(69f - paddingLeft * 2, 15f);
            // The order note box starts at 72.6 + 3.8 + 0.6 = 77 and uses an italic 7-point font
            // created for each page.
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY + fontHeight + paddingTop), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.OrderNote, fontItalic, brush, textBoundaryRect, format);
            cursorY += fontHeight + paddingTop;
            // The signature caption shares the note's y of 77 but sits in the right column; the
            // date line follows at 77 + 3.8 + 1.8 = 82.6.
            garphics.DrawString("收方签署：", font7, brush, new PointF(x, cursorY));
            //绘制日期
            cursorY += fontHeight + paddingTop * 3;
            garphics.DrawString("日期：          月      日", font7, brush, new PointF(x, cursorY));

            // The lower stub box starts 6 mm below the 85 mm main frame plus margin, at 93, and is
            // 55 mm tall, ending at 148; its dividers fall at 111.5, 122 and 126.5.
            int beginY = 85;
            cursorY = margin + beginY + 6;
            //绘制付清单
            garphics.DrawRectangle(pen, margin, cursorY, width - margin * 2, 55);
            //绘制分割线
            cursorY += 18.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            cursorY += 10.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            cursorY += 4.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            x = width - margin - 38f;
            // The stub's right column begins at x = 100 - 2 - 38 = 60, and its divider runs from
            // 93 down to margin + 120 = 122, the second horizontal rule.
            garphics.DrawLine(pen, new PointF(x, margin + beginY + 6), new PointF(x, margin + 120));
            //寄件人
            cursorY = margin + beginY + 6 + paddingTop;
            // Sender details sit in the stub's right column at x 62 and step down 3.8 mm per row:
            // 93.6, 97.4, then an address box 36 mm wide from 101.2.
            garphics.DrawString("寄件：" + form.SenderName, font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            garphics.DrawString(form.SenderMobile + " " + form.SenderTel, font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            //绘制寄件人地址
            tempSize = new SizeF(38f - margin, 15f);
            textBoundaryRect = new RectangleF(new PointF(x + margin, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.SenderFullAddress, font7, brush, textBoundaryRect, format);
            //收件人
            cursorY = margin + beginY + 6 + 18.5f + paddingTop+0.1f;
            // The receiver row uses the stub's left column at y 93 + 18.5 + 0.6 + 0.1 = 112.2,
            // with the phone numbers 20 mm to the right of the name.
            garphics.DrawString("收件：" + form.ReceiverName, font7, brush, new PointF(margin + paddingLeft, cursorY));
            garphics.DrawString(form.ReceiverMobile +" "+ form.ReceiverTel, font7, brush, new PointF(margin + paddingLeft + 20, cursorY));
            cursorY += fontHeight-0.5f;
            // The address box is 58 - 3 = 55 mm wide and starts 3.3 mm below the receiver row, at
            // 115.5.
            tempSize = new SizeF(58f - paddingLeft, 15f);
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.ReceiverFullAddress, font7, brush, textBoundaryRect, format);
            //订单号
            cursorY = margin + beginY + 6 + 18.5f + paddingTop + 0.1f;
            // The order number goes in the right column, on the same y as the receiver row.
            garphics.DrawString("订单号：", font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            garphics.DrawString(form.OrderId, font7, brush, new PointF(x + margin, cursorY));
            //托寄物
            cursorY = margin + beginY + 6 + 18.5f + 10.5f + paddingTop+0.2f;
            // Spaces inside the header string set the positions of its four column captions; the
            // goods text below starts at 122.8 + 4.5 + 0.6 = 127.9 in a 93 × 21.5 mm box.
            garphics.DrawString("    托寄物                        SKU                          数量                     备注", font7, brush, new PointF(margin + paddingLeft, cursorY));
            cursorY += 4.5f + paddingTop;
            tempSize = new SizeF(96f - paddingLeft, 21.5f);
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(GetWareExplain(form), font7, brush, textBoundaryRect, format);
            //绘制条码
            garphics.PageUnit = GraphicsUnit.Pixel;
            // The page unit was switched to pixels because DrawCodebar takes a pixel Point;
            // positions are worked out in millimetres, multiplied by 0.1 into centimetres and
            // converted with DPIUtil.CMToPx. Anything drawn after this must not use millimetre
            // coordinates.
            ExpressLabel label = new ExpressLabel();
            label.Text = form.ExpressCode;
            label.Width = 6.5f;
            label.Height = 1.7f;
            label.Font = font7;
            // The main barcode goes at (2 + 3 + 1) * 0.1 = 0.6 cm across and (2 + 38 + 10) * 0.1 =
            // 5.0 cm down, sized 6.5 × 1.7 cm.
            DrawCodebar(garphics, brush, label, new Point(DPIUtil.CMToPx((margin + paddingLeft+1) * 0.1f), DPIUtil.CMToPx((margin  + 38f + 10f) * 0.1f)));

            // The same label object is reused for the stub barcode; only its size changes, and
            // only after the first draw has finished.
            label.Width = 5.5f;
            label.Height = 1.5f;
            label.Font = font7;

            // The stub barcode goes at 0.5 cm across and (2 + 85 + 6 + 7) * 0.1 = 10.0 cm down.
            DrawCodebar(garphics, brush, label, new Point(DPIUtil.CMToPx((margin + paddingLeft + 0) * 0.1f), DPIUtil.CMToPx((margin + beginY + 6+7) * 0.1f)));
        }

        /// <summary>
        /// Picks the goods text from the options' WareExplain value. A named field returns that
        /// field trimmed; "Custom:" text returns what follows the seven-character prefix (e.g.
        /// "Custom:Books" gives "Books"); any other value returns an empty string; a missing key
        /// falls back to OrderWareExplain.
        /// </summary>
        protected string GetWareExplain(ExpressMessage form)
        {
            if (options != null && options.Contains("WareExplain"))
            {
                string item = options["WareExplain"].ToString();
                switch (item)
                {
                    case "OrderWareExplain":
                        return form.OrderWareExplain.Trim();
                    case "OrderWareExplain1":
                        return form.OrderWareExplain1.Trim();
                    case "OrderWareExplain2":
                        return form.OrderWareExplain2.Trim();
                    case "OrderWareExplain3":
                        return form.OrderWareExplain3.Trim();
                    case "OrderWareExplain4":
                        return form.OrderWareExplain4.Trim();
                    case "OrderWareExplain5":
                        return form.OrderWareExplain5.Trim();
                    case "OrderWareExplain6":
                        return form.OrderWareExplain6.Trim();
                    case "OrderWareExplain7":
                        return form.OrderWareExplain7.Trim();
                    default:
                        {
                            if (item.StartsWith("Custom:"))
                            {
                                return item.Substring(7);
                            }
                        }
                        break;
                }
                return string.Empty;
            }
            else
            {
                return form.OrderWareExplain.Trim();
            }
        }

        /// <summary>
        /// 返回快递类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetExpressType(Object data)
        {
            // Requires ExtendData to be a Dictionary<string, object> holding express_type; the
            // indexer throws KeyNotFoundException when the key is absent. Codes 1, 2, 3 and 7 map
            // to display text, and any other code gives an empty string, which also keeps the
            // large marker off.
            Dictionary<String, Object> extendData = data as Dictionary<String, Object>;
            String express_type = extendData["express_type"].ToString();
            switch (express_type)
            {
                case "1": return "标准快递";
                case "2": return "顺丰特惠";
                case "3": return "电商特惠";
                case "7": return "电商速配";
            }
            return string.Empty;
        }

        /// <summary>
        /// 返回付款方式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetPayMethod(Object data, string account)
        {
            // Uses the same dictionary contract for pay_method: codes 1 and 3 append the given
            // account after a tab, code 2 does not, and unknown codes give an empty string, so
            // only the caption prints.
            var extendData = data as Dictionary<String, Object>;
            String pay_method = extendData["pay_method"].ToString();
            switch (pay_method)
            {
                case "1": return "寄方付\t月结账号：" + account;
                case "2": return "收方付";
                case "3": return "第三方付\t月结账号：" + account;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取增值服务
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private SFAddedService GetAddedService(Object data, string name)
        {
            // Returns the first entry in addeds whose name equals the one requested. It returns
            // null when the key is missing, the value is not a List<SFAddedService> or no entry
            // matches, and callers skip the line on null.
            Dictionary<String, Object> extendData = data as Dictionary<String, Object>;
            if (extendData.ContainsKey("addeds"))
            {
                List<SFAddedService> addedInfos = extendData["addeds"] as List<SFAddedService>;
                if (addedInfos != null)
                {
                    foreach (SFAddedService service in addedInfos)
                    {
                        if (name.Equals(service.name))
                        {
                            return service;
                        }
                    }

                }
            }
            return null;

        }

        /// <summary>
        /// 绘制条码
        /// </summary>
        /// <param name="garphics"></param>
        /// <param name="brush"></param>
        /// <param name="label"></param>
        /// <param name="point"></param>
        public static void DrawCodebar(Graphics garphics, SolidBrush brush, ExpressLabel label, Point point)
        {
            // Draws the trimmed label text as a Code128 barcode at a pixel point; text that is
            // empty after trimming draws a fixed error caption at that point instead.
            if (label.Text.Trim().Length > 0)
            {
                Cobainsoft.Windows.Forms.BarcodeControl barCode = new Cobainsoft.Windows.Forms.BarcodeControl();
                barCode.Data = label.Text.Trim();
                barCode.BarcodeType = Cobainsoft.Windows.Forms.BarcodeType.Code128;
                barCode.Font = label.Font;
                barCode.HorizontalAlignment = Cobainsoft.Windows.Forms.BarcodeHorizontalAlignment.Center;
                barCode.InvalidDataAction = Cobainsoft.Windows.Forms.InvalidDataAction.DrawErrorMessageWithSymbolToBarcodeArea;
                barCode.Caption = null;
                barCode.CopyRight = null;
                if (label.Height > 0)
                {
                    // A positive label height means Width and Height are centimetres converted to
                    // pixels; otherwise a fixed 200 × 45 pixel size is used.
                    barCode.Size = new Size(DPIUtil.CMToPx(label.Width), DPIUtil.CMToPx(label.Height));
                }
                else
                {
                    barCode.Size = new Size(200, 45);
                }
                Rectangle rect = barCode.ClientRectangle;
                // Only the control's size is kept; its location is replaced by the requested
                // point.
                rect = new Rectangle(point.X, point.Y, rect.Width, rect.Height);
                barCode.Draw(garphics, rect, GraphicsUnit.Inch, 0.01f, Cobainsoft.Windows.Forms.BarcodeDrawFlags.None, null);
            }
            else
            {
                garphics.DrawString("条码值错误", label.Font, brush, point);
            }
        }

    }

    /// <summary>
    /// Tall-page variant that draws the whole base label and then a second copy of the stub below
    /// the first.
    /// </summary>
    class CustomPrintSFExtend210 : CustomPrintSF
    {
        protected override float Height
        {
            // The page is 210 mm tall, leaving room for the extra stub, which ends at 2 + 145 + 6
            // + 55 = 208.
            get { return 210f; }
        }

        public CustomPrintSFExtend210(List<ExpressMessage> contentList, string sfaccount)
            : base(contentList, sfaccount)
        {
        }

        protected override void Print(Graphics garphics, ExpressMessage form)
        {
            // The base method leaves the page unit in pixels after its barcodes, so the unit has
            // to be set back to millimetres before more drawing.
            base.Print(garphics, form);
            //设置单位
            garphics.PageUnit = GraphicsUnit.Millimeter;
            // Offsetting by 145 instead of 85 puts this stub's box from 153 to 208, 60 mm below
            // the base stub; every other offset matches the base stub.
            int beginY = 145;
            //绘制付清单
            float cursorY = margin + beginY + 6;
            garphics.DrawRectangle(pen, margin, cursorY, width - margin * 2, 55);
            //绘制分割线
            cursorY += 18.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            cursorY += 10.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            cursorY += 4.5f;
            garphics.DrawLine(pen, new PointF(margin, cursorY), new PointF((width - margin), cursorY));
            float x = width - margin - 38f;
            // The vertical divider ends at margin + 180 = 182, the second horizontal rule, 29 mm
            // below the box top as in the base stub.
            garphics.DrawLine(pen, new PointF(x, margin + beginY + 6), new PointF(x, margin + 180));
            //寄件人
            cursorY = margin + beginY + 6 + paddingTop;
            garphics.DrawString("寄件：" + form.SenderName, font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            garphics.DrawString(form.SenderMobile + " " + form.SenderTel, font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            //绘制寄件人地址
            SizeF tempSize = new SizeF(38f - margin, 15f);
            RectangleF textBoundaryRect = new RectangleF(new PointF(x + margin, cursorY), tempSize);
            StringFormat format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.SenderFullAddress, font7, brush, textBoundaryRect, format);
            //收件人
            cursorY = margin + beginY + 6 + 18.5f + paddingTop + 0.1f;
            garphics.DrawString("收件：" + form.ReceiverName, font7, brush, new PointF(margin + paddingLeft, cursorY));
            garphics.DrawString(form.ReceiverMobile + " " + form.ReceiverTel, font7, brush, new PointF(margin + paddingLeft + 20, cursorY));
            cursorY += fontHeight - 0.5f;
            tempSize = new SizeF(58f - paddingLeft, 15f);
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(form.ReceiverFullAddress, font7, brush, textBoundaryRect, format);
            //订单号
            cursorY = margin + beginY + 6 + 18.5f + paddingTop + 0.1f;
            garphics.DrawString("订单号：", font7, brush, new PointF(x + margin, cursorY));
            cursorY += fontHeight;
            garphics.DrawString(form.OrderId, font7, brush, new PointF(x + margin, cursorY));
            //托寄物
            cursorY = margin + beginY + 6 + 18.5f + 10.5f + paddingTop + 0.2f;
            garphics.DrawString("    托寄物                        SKU                          数量                     备注", font7, brush, new PointF(margin + paddingLeft, cursorY));
            cursorY += 4.5f + paddingTop;
            tempSize = new SizeF(96f - paddingLeft, 21.5f);
            textBoundaryRect = new RectangleF(new PointF(margin + paddingLeft, cursorY), tempSize);
            format = System.Drawing.StringFormat.GenericDefault;
            format.Trimming = StringTrimming.EllipsisWord;
            garphics.DrawString(GetWareExplain(form), font7, brush, textBoundaryRect, format);
            //绘制条码
            garphics.PageUnit = GraphicsUnit.Pixel;
            ExpressLabel label = new ExpressLabel();

            label.Text = form.ExpressCode;
            label.Width = 5.5f;
            label.Height = 1.5f;
            label.Font = font7;

            // This barcode sits at (2 + 145 + 6 + 9) * 0.1 = 16.2 cm down, 9 mm below its box top
            // where the base stub uses 7.
            DrawCodebar(garphics, brush, label, new Point(DPIUtil.CMToPx((margin + paddingLeft + 0) * 0.1f), DPIUtil.CMToPx((margin + beginY + 6 + 9) * 0.1f)));
        }
    }
}
