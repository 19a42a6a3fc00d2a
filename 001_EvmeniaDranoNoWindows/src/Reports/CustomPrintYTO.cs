using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;
using Jayrock.Json;

namespace Evmenia.DranoNo.Windows.Reports
{
    /// <summary>
    /// 圆通电子面单（100×180毫米），GDI+ 直接绘制，一单一页
    /// </summary>
    class CustomPrintYTO
    {
        protected List<ExpressMessage> contentList;
        /// <summary>圆通电子面单配置（PrintLogo、BuyerMessage、Memo）</summary>
        protected JsonObject options = new JsonObject();
        protected float width = 100f;
        protected float height = 180f;
        protected float margin = 2f;
        protected Pen pen = new Pen(Color.Black, 0.6f);
        protected SolidBrush brush = new SolidBrush(Color.Black);
        protected Font font8 = new Font("微软雅黑", 8f, GraphicsUnit.Point);
        protected Font font10 = new Font("微软雅黑", 10f, GraphicsUnit.Point);
        protected Font font16 = new Font("微软雅黑", 16f, FontStyle.Bold, GraphicsUnit.Point);
        protected Font font24 = new Font("微软雅黑", 24f, FontStyle.Bold, GraphicsUnit.Point);
        private int pageIndex = 0;

        public CustomPrintYTO(List<ExpressMessage> contentList)
        {
            this.contentList = contentList;
            try
            {
                options.Import(new JsonTextReader(new StringReader(UserSetting.YTOELogisticsOption)));
            }
            catch (Exception ex)
            {
                Utility.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 打印到指定打印机，打印成功返回 true
        /// </summary>
        public virtual bool Print(string printer)
        {
            if (contentList == null || contentList.Count == 0 || string.IsNullOrEmpty(printer))
            {
                return false;
            }
            pageIndex = 0;
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrinterSettings.PrinterName = printer;
            printDoc.DocumentName = "圆通电子面单-" + contentList[0].ReceiverName;
            printDoc.DefaultPageSettings.PaperSize = new PaperSize(printDoc.DocumentName, (int)Math.Ceiling(DPIUtil.CMToIN(width * 10)), (int)Math.Ceiling(DPIUtil.CMToIN(height * 10)));
            printDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
            try
            {
                printDoc.Print();
            }
            catch (Exception e)
            {
                MessageBox.Show("打印“" + printDoc.DocumentName + "”时发生错误：" + e.Message);
                return false;
            }
            return true;
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Print(ev.Graphics, contentList[pageIndex]);
            pageIndex++;
            ev.HasMorePages = pageIndex < contentList.Count;
        }

        /// <summary>
        /// 上联（派件联）与下联（收件人存根）。位置以毫米计，以磅为单位绘制（Mono 打印时文字位置总按磅计）
        /// </summary>
        protected virtual void Print(Graphics graphics, ExpressMessage form)
        {
            graphics.PageUnit = GraphicsUnit.Point;
            float inner = width - margin * 2;
            graphics.DrawRectangle(pen, Mm(margin), Mm(margin), Mm(inner), Mm(height - margin * 2));
            foreach (float y in new float[] { 14, 29, 48, 67, 81, 115, 132, 148, 162 })
            {
                graphics.DrawLine(pen, Mm(margin), Mm(y), Mm(width - margin), Mm(y));
            }
            if (Option("PrintLogo"))
            {
                Text(graphics, "圆通速递", font16, margin + 2, 3, 40, 10);
            }
            Text(graphics, form.ExpressCode, font10, margin + 55, 5, 40, 6);
            Text(graphics, form.ReceiverSite, font24, margin + 2, 15, inner - 4, 13);
            DrawPerson(graphics, "收", form.ReceiverName, form.ReceiverMobile + " " + form.ReceiverTel, form.ReceiverFullAddress, 49, 17);
            DrawPerson(graphics, "寄", form.SenderName, form.SenderMobile + " " + form.SenderTel, form.SenderFullAddress, 68, 12);
            Text(graphics, "内容品名：" + GetGoods(form), font8, margin + 2, 82, inner - 30, 20);
            Text(graphics, "重量：" + form.Weight, font8, width - margin - 27, 82, 27, 5);
            Text(graphics, "签收人：\n\n时间：", font8, width - margin - 27, 88, 27, 14);
            Text(graphics, GetNote(form), font8, margin + 2, 102, inner - 4, 12);
            DrawPerson(graphics, "收", form.ReceiverName, form.ReceiverMobile + " " + form.ReceiverTel, form.ReceiverFullAddress, 133, 14);
            DrawPerson(graphics, "寄", form.SenderName, form.SenderMobile + " " + form.SenderTel, form.SenderFullAddress, 149, 12);
            Text(graphics, "订单号：" + form.OrderId + "\n" + GetGoods(form), font8, margin + 2, 163, inner - 4, 14);
            graphics.PageUnit = GraphicsUnit.Pixel;
            DrawBarcode(graphics, form.ExpressCode, 30, 8f, 1.5f);
            DrawBarcode(graphics, form.ExpressCode, 117, 6f, 1.2f);
        }

        /// <summary>
        /// 内容品名：商品清单列
        /// </summary>
        protected virtual string GetGoods(ExpressMessage form)
        {
            return form.OrderWareExplain;
        }

        private string GetNote(ExpressMessage form)
        {
            StringBuilder note = new StringBuilder();
            if (Option("BuyerMessage") && !string.IsNullOrEmpty(form.BuyerMessage))
            {
                note.Append("买家留言：").Append(form.BuyerMessage).Append("\n");
            }
            if (Option("Memo") && !string.IsNullOrEmpty(form.OrderNote))
            {
                note.Append("备注：").Append(form.OrderNote);
            }
            return note.ToString();
        }

        protected bool Option(string name)
        {
            return options.Contains(name) && bool.Parse(options[name].ToString());
        }

        private void DrawPerson(Graphics graphics, string role, string name, string phone, string address, float top, float boxHeight)
        {
            Text(graphics, role, font16, margin + 1, top + 1, 8, 8);
            Text(graphics, name + "  " + phone, font10, margin + 10, top + 1, width - margin * 2 - 12, 5);
            Text(graphics, address, font8, margin + 10, top + 6, width - margin * 2 - 12, boxHeight - 6);
        }

        /// <summary>
        /// 在以毫米计的框内写字
        /// </summary>
        private void Text(Graphics graphics, string text, Font font, float x, float y, float boxWidth, float boxHeight)
        {
            graphics.DrawString(text, font, brush, new RectangleF(Mm(x), Mm(y), Mm(boxWidth), Mm(boxHeight)));
        }

        private static float Mm(float mm)
        {
            return mm * 72f / 25.4f;
        }

        /// <summary>
        /// 在 top 毫米处居中绘制运单号条码（宽、高单位厘米）
        /// </summary>
        private void DrawBarcode(Graphics graphics, string code, float top, float barWidth, float barHeight)
        {
            ExpressLabel label = new ExpressLabel();
            label.Text = code ?? string.Empty;
            label.Width = barWidth;
            label.Height = barHeight;
            label.Font = font8;
            CustomPrintSF.DrawCodebar(graphics, brush, label, new Point(DPIUtil.CMToPx((width - barWidth * 10) / 20f), DPIUtil.CMToPx(top / 10f)));
        }
    }

    /// <summary>
    /// 圆通扩展面单：内容品名逐行列出商品清单（编码、名称、规格、数量）
    /// </summary>
    class CustomPrintYTOExtend : CustomPrintYTO
    {
        public CustomPrintYTOExtend(List<ExpressMessage> contentList)
            : base(contentList)
        {
        }

        protected override string GetGoods(ExpressMessage form)
        {
            List<TakelistItem> items = form.ExtendData as List<TakelistItem>;
            if (items == null)
            {
                return base.GetGoods(form);
            }
            StringBuilder goods = new StringBuilder();
            foreach (TakelistItem item in items)
            {
                goods.AppendFormat("{0} {1} {2} ×{3}\n", item.Code, item.Name, item.SkuName, item.Num);
            }
            return goods.ToString();
        }
    }

    /// <summary>
    /// 圆通 180 面单：按 FastReport 模板 rptExpressYtoOfficial180（有本单位的副本时用副本）打印或预览
    /// </summary>
    class CustomPrintYTOExtend180 : CustomPrintYTO
    {
        /// <summary>只预览，不打印</summary>
        public bool Preview { get; set; }

        public CustomPrintYTOExtend180(List<ExpressMessage> contentList)
            : base(contentList)
        {
        }

        /// <summary>
        /// 预览不算打印，返回 false
        /// </summary>
        public override bool Print(string printer)
        {
            string file = Application.StartupPath + "/Reports/rptExpressYtoOfficial180_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(file))
            {
                file = Application.StartupPath + "/Reports/rptExpressYtoOfficial180.frx";
            }
            if (!File.Exists(file))
            {
                MessageBox.Show("无法加载报表文件");
                return false;
            }
            using (FastReport.Report report = new FastReport.Report())
            {
                report.Load(file);
                report.RegisterData(contentList, "ExpressForm");
                if (Preview)
                {
                    report.Show();
                    return false;
                }
                report.Prepare();
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = printer;
                report.PrintPrepared(settings);
            }
            return true;
        }
    }
}
