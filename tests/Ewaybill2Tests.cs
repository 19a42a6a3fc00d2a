using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The couriers' own e-waybills, part 2: UC and HTKY through their dialogs (accounts set in DlgELogistics) and the
    /// TTKD routing-code lookup, against the stand-in started in-process, logged in as admin (UC's in Ewaybill2Tests.UC.cs).
    /// </summary>
    public partial class Ewaybill2Tests : IDisposable
    {
        private static long lastTid = DateTime.UtcNow.Ticks / 10000 + 500000;

        private readonly IDisposable server;
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        private readonly MessageBoxes messageBoxes;

        public Ewaybill2Tests()
        {
            int port;
            server = StandIn.Start(out port);
            new SqliteHelper();
            // The local waybill records outlive the stand-in's store, so each run's numbers start elsewhere.
            foreach (string counter in new[] { "ucBillNo", "htkyMailNo" })
            {
                Server.Store.Current.List("Counters").Add(new JObject { ["Name"] = counter, ["Value"] = lastTid % 100000000 * 100 });
            }
            UseReports("rptExpressHtkyOfficial.frx", "rptExpressUcOfficial.frx");
            saved["UCELogisticsOption"] = UserSetting.UCELogisticsOption;
            saved["HTKYELogisticsOption"] = UserSetting.HTKYELogisticsOption;
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            // Confirmations and messages are answered with OK.
            messageBoxes = new MessageBoxes(new List<string>(), DialogResult.OK);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            UserSetting.UCELogisticsOption = (string)saved["UCELogisticsOption"];
            UserSetting.HTKYELogisticsOption = (string)saved["HTKYELogisticsOption"];
            server.Dispose();
        }

        private static ExpressMessage Trade(string receiverAddress)
        {
            long tid = Interlocked.Increment(ref lastTid);
            return new ExpressMessage
            {
                OrderId = tid.ToString(), SellerNick = "测试店铺", OrderNum = "1", Weight = "1.5KG", OrderWareExplain = "拖鞋 x1",
                SenderName = "王发货", SenderProvince = "浙江省", SenderCity = "杭州市", SenderTown = "西湖区", SenderAddress = "文三路1号", SenderMobile = "13800000001",
                ReceiverName = "张收货", ReceiverProvince = "广东省", ReceiverCity = "广州市", ReceiverTown = "天河区", ReceiverAddress = receiverAddress, ReceiverMobile = "13900000002",
                Trade = new Trade { Tid = tid, SellerNick = "测试店铺", BuyerNick = "买家甲", Created = "2026-12-14 08:00:00", Modified = "2026-12-14 08:00:00", Orders = new List<Order>() }
            };
        }

        /// <summary>Enters a courier's account on its tab of DlgELogistics and saves it with OK.</summary>
        private static void SetAccount(string idBox, string id, string passwordBox, string password)
        {
            using (DlgELogistics dialog = new DlgELogistics())
            {
                dialog.Show();
                Application.DoEvents();
                Field<TextBox>(dialog, idBox).Text = id;
                Field<TextBox>(dialog, passwordBox).Text = password;
                Click(dialog, "btnOK");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        /// <summary>Creates the waybills of all rows (the grid's edit ends first, as when the button takes the focus); each
        /// created number is recorded on its trade and as a waybill record.</summary>
        private static List<DataGridViewRow> Create(Form dialog, string cp)
        {
            Field<DataGridView>(dialog, "grdTrades").EndEdit();
            Click(dialog, "btnCreate");
            List<DataGridViewRow> rows = Field<DataGridView>(dialog, "grdTrades").Rows.Cast<DataGridViewRow>().ToList();
            foreach (DataGridViewRow row in rows.Where(r => Cell(r, "colResult") == "下单成功"))
            {
                ExpressMessage msg = (ExpressMessage)row.Tag;
                Assert.Equal(Cell(row, "colMainNo"), TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCode);
                Assert.Equal(cp, TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCompany);
                Assert.Equal(Cell(row, "colOrderId"), WlbWaybillCodeV2Manager.FindCode(cp, Cell(row, "colMainNo"), null).OrderId);
            }
            return rows;
        }

        /// <summary>Prints both rows (marked printed on their trades), then cancels the first: its record is cancelled and
        /// its trade's number reset, the second stays live.</summary>
        private static void PrintAndCancelFirst(Form dialog, string cp, List<DataGridViewRow> rows)
        {
            Click(dialog, "btnPrint");
            Assert.All(rows, row => Assert.Equal(1, TradeStatusManager.GetTrade(((ExpressMessage)row.Tag).Trade.Tid).IsExpress));
            string mailNo = Cell(rows[0], "colMainNo");
            rows[1].Cells[0].Value = "False";
            Click(dialog, "btnCancel");
            Assert.Equal("取消成功", Cell(rows[0], "colResult"));
            Assert.Equal(2, WlbWaybillCodeV2Manager.FindCode(cp, mailNo, null).Status);
            Assert.Equal("0", TradeStatusManager.GetTrade(((ExpressMessage)rows[0].Tag).Trade.Tid).ExpressCode);
            Assert.Equal(0, WlbWaybillCodeV2Manager.FindCode(cp, Cell(rows[1], "colMainNo"), null).Status);
        }

        [Fact]
        public void HtkyWaybillsAreCreatedPrintedAndOneCancelled()
        {
            SetAccount("txtHTKYParternId", "HTKY0001", "txtHTKYPassword", "123456");
            using (DlgPrintHTKY dialog = new DlgPrintHTKY(new List<ExpressMessage> { Trade("天河路1号"), Trade("天河路2号") }))
            {
                dialog.Show();
                List<DataGridViewRow> rows = Create(dialog, "HTKY");
                Assert.All(rows, r => Assert.Equal("下单成功", Cell(r, "colResult")));
                Assert.NotEqual(Cell(rows[0], "colMainNo"), Cell(rows[1], "colMainNo"));
                WlbWaybillCodeV2 record = WlbWaybillCodeV2Manager.FindCode("HTKY", Cell(rows[0], "colMainNo"), null);
                Assert.Equal("广州市 天河区", record.ShortAddress);
                Assert.Equal("杭州西湖网点", record.ConsigneeName);
                PrintAndCancelFirst(dialog, "HTKY", rows);
            }
        }

        /// <summary>The dialog's one trade is refused with the courier's error shown in its row, and nothing is recorded.</summary>
        private static void AssertRefused(Form dialog, string error)
        {
            dialog.Show();
            DataGridViewRow row = Create(dialog, "-").Single();
            Assert.Equal(error, Cell(row, "colResult"));
            Assert.True(TradeStatusManager.FindTrade(((ExpressMessage)row.Tag).Trade.Tid) <= 0);
        }

        [Fact]
        public void WrongHtkyPasswordShowsTheCourierErrorAndRecordsNothing()
        {
            SetAccount("txtHTKYParternId", "HTKY0001", "txtHTKYPassword", "wrong");
            using (DlgPrintHTKY dialog = new DlgPrintHTKY(new List<ExpressMessage> { Trade("天河路1号") }))
            {
                AssertRefused(dialog, "商家密码错误");
            }
        }

        [Fact]
        public void FailedHtkyCancelKeepsTheTradesWaybill()
        {
            SetAccount("txtHTKYParternId", "HTKY0001", "txtHTKYPassword", "123456");
            using (DlgPrintHTKY dialog = new DlgPrintHTKY(new List<ExpressMessage> { Trade("天河路1号") }))
            {
                dialog.Show();
                DataGridViewRow row = Create(dialog, "HTKY").Single();
                string mailNo = Cell(row, "colMainNo");
                // The partner's password is changed on the courier's side meanwhile.
                Server.Store.Current.List("htkyPartners")[0]["password"] = "changed";
                Click(dialog, "btnCancel");
                Assert.Equal("商家密码错误", Cell(row, "colResult"));
                Assert.Equal(mailNo, Cell(row, "colMainNo"));
                Assert.Equal(mailNo, TradeStatusManager.GetTrade(((ExpressMessage)row.Tag).Trade.Tid).ExpressCode);
                Assert.Equal(0, WlbWaybillCodeV2Manager.FindCode("HTKY", mailNo, null).Status);
            }
        }

        [Fact]
        public void TtkdRoutingCodesComeFromEachAddress()
        {
            TTKDBigMarkRequest request = new TTKDBigMarkRequest();
            request.Address.Add(new TTKDAddress { OrderId = "A1", Province = "广东省", City = "广州市", Area = "天河区" });
            request.Address.Add(new TTKDAddress { OrderId = "A2", Province = "北京", City = "北京市", Area = "其他区" });
            TTKDBigMarkResponse response = TTKDApi.RequestBigMark(request);
            Assert.False(response.IsError, response.ErrorMessage);
            Assert.Equal(new[] { "A1:广州 天河:广东集包", "A2:北京:北京集包" }, response.Data.Select(d => d.OrderId + ":" + d.BigMark + ":" + d.PackageArea));
        }
    }
}
