using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.WinForms;
using Top.Api.Domain;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The dialogs the order screen opens for the couriers' own e-waybills: two trades' waybills created on the courier's
    /// stand-in, recorded on the trades and as waybill records, printed to the PDF queue, and one cancelled.
    /// </summary>
    public partial class EwaybillTests
    {
        /// <summary>A trade of the test shop as the order screen hands it to the dialogs.</summary>
        private static ExpressMessage Trade(string receiverAddress)
        {
            long tid = Interlocked.Increment(ref lastTid);
            return new ExpressMessage
            {
                OrderId = tid.ToString(), SellerNick = "测试店铺", OrderNum = "1", Weight = "1.5KG", OrderWareExplain = "拖鞋 x1",
                SenderName = "王发货", SenderOrgan = "示例商贸", SenderProvince = "浙江省", SenderCity = "杭州市", SenderTown = "西湖区",
                SenderAddress = "文三路1号", SenderFullAddress = "浙江省杭州市西湖区文三路1号", SenderMobile = "13800000001",
                ReceiverName = "张收货", ReceiverProvince = "上海市", ReceiverCity = "上海市", ReceiverTown = "青浦区", ReceiverAddress = receiverAddress,
                ReceiverFullAddress = "上海市上海市青浦区" + receiverAddress, ReceiverMobile = "13900000002",
                Trade = new Trade { Tid = tid, SellerNick = "测试店铺", BuyerNick = "买家甲", Created = "2026-12-14 08:00:00", Modified = "2026-12-14 08:00:00", Orders = new List<Order>() }
            };
        }

        /// <summary>Shows the dialog for two trades, creates their waybills with the button and checks the distinct
        /// numbers are recorded on the trades and as waybill records.</summary>
        private static List<DataGridViewRow> Create(Form dialog, string cp, string button)
        {
            dialog.Show();
            Application.DoEvents();
            // As a user's click into another cell does: the first row's tick must survive leaving its cell.
            Field<DataGridView>(dialog, "grdTrades").CurrentCell = Field<DataGridView>(dialog, "grdTrades").Rows[1].Cells["colName"];
            Application.DoEvents();
            Click(dialog, button);
            List<DataGridViewRow> rows = Field<DataGridView>(dialog, "grdTrades").Rows.Cast<DataGridViewRow>().ToList();
            Assert.Equal(2, rows.Count);
            Assert.NotEqual(Cell(rows[0], "colMainNo"), Cell(rows[1], "colMainNo"));
            foreach (DataGridViewRow row in rows)
            {
                ExpressMessage msg = (ExpressMessage)row.Tag;
                Assert.Matches("^[0-9]{12,13}$", Cell(row, "colMainNo"));
                Assert.Equal(Cell(row, "colMainNo"), TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCode);
                Assert.Equal(cp, TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCompany);
                Assert.Equal(msg.OrderId, WlbWaybillCodeV2Manager.FindCode(cp, Cell(row, "colMainNo"), null).OrderId);
            }
            return rows;
        }

        /// <summary>Both waybills are marked printed, locally and on their trades.</summary>
        private static void AssertPrinted(string cp, List<DataGridViewRow> rows)
        {
            foreach (DataGridViewRow row in rows)
            {
                Assert.Equal(1, WlbWaybillCodeV2Manager.FindCode(cp, Cell(row, "colMainNo"), null).Status);
                Assert.Equal(1, TradeStatusManager.GetTrade(((ExpressMessage)row.Tag).Trade.Tid).IsExpress);
            }
        }

        /// <summary>Cancels the first row's waybill only: its record is marked cancelled and the trade's number reset.</summary>
        private static void CancelFirst(Form dialog, string cp, List<DataGridViewRow> rows)
        {
            string mailNo = Cell(rows[0], "colMainNo");
            foreach (DataGridViewRow row in rows)
            {
                row.Cells[0].Value = (row == rows[0]).ToString();
            }
            Click(dialog, "btnCancel");
            Assert.Equal("取消成功", Cell(rows[0], "colResult"));
            Assert.Equal(2, WlbWaybillCodeV2Manager.FindCode(cp, mailNo, null).Status);
            Assert.Equal("0", TradeStatusManager.GetTrade(((ExpressMessage)rows[0].Tag).Trade.Tid).ExpressCode);
            Assert.NotEqual(2, WlbWaybillCodeV2Manager.FindCode(cp, Cell(rows[1], "colMainNo"), null).Status);
        }

        private static string[] PdfFiles()
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
        }

        /// <summary>The pages of the new PDF in ~/PDF (cups-pdf's output) that holds the marker.</summary>
        private static string[] WaitForPages(string[] before, string marker)
        {
            for (int i = 0; i < 100; i++)
            {
                foreach (string file in PdfFiles().Except(before))
                {
                    using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
                    {
                        string text = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        if (text.Contains(marker))
                        {
                            return text.Split('\f').Where(page => page.Trim().Length > 0).ToArray();
                        }
                    }
                }
                Thread.Sleep(300);
            }
            throw new TimeoutException("no PDF with " + marker);
        }

        [Fact]
        public void SfWaybillsAreCreatedPrintedAndOneCancelled()
        {
            UserSetting.SFELogisticsOption = "{\"PartnerId\":\"SF0571001\",\"Pwd\":\"sfcheck001\",\"Account\":\"5710000001\",\"Type\":\"2\",\"WareExplain\":\"OrderWareExplain\",\"Area\":\"BuyerMessage\",\"Extend210\":false}";
            using (DlgPrintSF dialog = new DlgPrintSF(new List<ExpressMessage> { Trade("华新镇示例路8号"), Trade("徐泾镇示例路9号") }))
            {
                List<DataGridViewRow> rows = Create(dialog, "SF", "btnCreate");
                string[] before = PdfFiles();
                Click(dialog, "btnPrint");
                string[] pages = WaitForPages(before, Cell(rows[0], "colOrderId"));
                Assert.Equal(2, pages.Length);
                Assert.Contains(Cell(rows[1], "colOrderId"), pages[1]);
                Assert.Contains("1.5KG", pages[0]);
                AssertPrinted("SF", rows);
                CancelFirst(dialog, "SF", rows);
            }
        }

        [Fact]
        public void YtoWaybillsAreCreatedPrintedAndOneCancelled()
        {
            UserSetting.YTOELogisticsOption = "{\"ClientId\":\"K57100001\",\"PartnerId\":\"yto0001key\",\"WareExplain\":\"OrderWareExplain\",\"Extend\":false,\"Extend180\":false,\"PrintLogo\":true}";
            using (DlgPrintYTO dialog = new DlgPrintYTO(new List<ExpressMessage> { Trade("华新镇示例路8号"), Trade("徐泾镇示例路9号") }))
            {
                List<DataGridViewRow> rows = Create(dialog, "YTO", "btnCreate");
                Assert.Equal("上海 青浦区", WlbWaybillCodeV2Manager.FindCode("YTO", Cell(rows[0], "colMainNo"), null).ShortAddress);
                string[] before = PdfFiles();
                Click(dialog, "btnPrint");
                string[] pages = WaitForPages(before, Cell(rows[0], "colMainNo"));
                Assert.Equal(2, pages.Length);
                Assert.Contains(Cell(rows[1], "colMainNo"), pages[1]);
                AssertPrinted("YTO", rows);
                CancelFirst(dialog, "YTO", rows);
            }
        }

        [Fact]
        public void StoWaybillsTakeIssuedNumbersAndCancelIsLeftToTheCourier()
        {
            UserSetting.STOELogisticsOption = "{\"SiteName\":\"浙江杭州公司\",\"CusName\":\"杭州示例商贸\",\"CusPwd\":\"sto0001\"}";
            using (DlgPrintSTO dialog = new DlgPrintSTO(new List<ExpressMessage> { Trade("华新镇示例路8号"), Trade("徐泾镇示例路9号") }))
            {
                List<DataGridViewRow> rows = Create(dialog, "STO", "btnCreate");
                Assert.Equal("上海 青浦区", WlbWaybillCodeV2Manager.FindCode("STO", Cell(rows[0], "colMainNo"), null).ShortAddress);
                Click(dialog, "btnCancel");
                Assert.Contains(messages, m => m.Contains("取消面单接口已停用"));
                Assert.Equal(0, WlbWaybillCodeV2Manager.FindCode("STO", Cell(rows[0], "colMainNo"), null).Status);
            }
        }

        [Fact]
        public void YundaWaybillsAreCreatedThenPrintedByOneKeyPrintAndOneCancelled()
        {
            UserSetting.YundaELogisticsOption = "{\"PartnerId\":\"YD5710001\",\"Pwd\":\"yunda0001\",\"Port\":\"" + port + "\"}";
            using (DlgPrintYunda dialog = new DlgPrintYunda(new List<ExpressMessage> { Trade("华新镇示例路8号"), Trade("徐泾镇示例路9号") }))
            {
                List<DataGridViewRow> rows = Create(dialog, "YUNDA", "btnCreate");
                // One-key create-and-print finds the orders already created and prints them.
                string[] before = PdfFiles();
                Click(dialog, "btnAuto");
                string[] pages = WaitForPages(before, Cell(rows[0], "colMainNo"));
                Assert.Equal(2, pages.Length);
                Assert.Contains(Cell(rows[1], "colMainNo"), pages[1]);
                Assert.All(rows, r => Assert.Equal("打印成功", Cell(r, "colResult")));
                AssertPrinted("YUNDA", rows);
                CancelFirst(dialog, "YUNDA", rows);
            }
        }

        [Fact]
        public void TradeWithoutStreetAddressIsRefusedByTheDialog()
        {
            UserSetting.YTOELogisticsOption = "{\"ClientId\":\"K57100001\",\"PartnerId\":\"yto0001key\",\"WareExplain\":\"OrderWareExplain\"}";
            using (DlgPrintYTO dialog = new DlgPrintYTO(new List<ExpressMessage> { Trade(""), Trade("徐泾镇示例路9号") }))
            {
                dialog.Show();
                Click(dialog, "btnCreate");
                DataGridViewRow first = Field<DataGridView>(dialog, "grdTrades").Rows[0];
                Assert.Equal("街道地址为空", first.ErrorText);
                Assert.Contains("数据有误，请先排查红叹号标注的行", messages);
                Assert.Equal(string.Empty, Cell(first, "colMainNo"));
            }
        }
    }
}
