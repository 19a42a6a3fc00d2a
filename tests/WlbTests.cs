using System;
using System.Collections.Generic;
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
using Evmenia.DranoNo.Windows.Reports.WLB;
using Evmenia.DranoNo.Windows.WinForms;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Cainiao e-waybills through DlgPrintWLB (the order screen's fall-through for couriers without their own switch)
    /// against the Taobao gateway's stand-in started in-process, with a login as admin.
    /// </summary>
    public class WlbTests : IDisposable
    {
        private static long lastNo = DateTime.UtcNow.Ticks / 10000 % 1000000 * 100;
        private static long lastTid = DateTime.UtcNow.Ticks / 10000;

        private readonly IDisposable server;
        private readonly string wlbOption = UserSetting.WlbELogisticsOption;
        private readonly MessageBoxes messageBoxes;
        private readonly List<string> messages = new List<string>();

        public WlbTests()
        {
            int port;
            server = StandIn.Start(out port);
            new SqliteHelper();
            // The local waybill records outlive the stand-in's store, so each test's waybill numbers start elsewhere.
            Server.Store.Current.List("Counters").Add(new JObject { ["Name"] = "taobaoWaybillNo", ["Value"] = Interlocked.Add(ref lastNo, 100) });
            // A second bound shop that has no waybill branch account.
            Server.Store.Current.List("TaobaoStatus").Add(new JObject { ["OrganId"] = "1", ["UserId"] = 100002, ["Nick"] = "测试分店", ["Platform"] = 0, ["SessionKey"] = "tb-session-100002" });
            Server.Store.Current.List("SystemSetting").Children<JObject>().First(x => (string)x["SettingKey"] == "TBTradeTrace")["SettingValue"] = "X_SERVICE_AUDITED,X_LOGISTICS_PRINTED";
            UserSetting.WlbELogisticsOption = null;
            UseReports("rptExpressZto.frx", "rptExpressEms.frx");
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            messageBoxes = new MessageBoxes(messages, DialogResult.OK);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            UserSetting.WlbELogisticsOption = wlbOption;
            server.Dispose();
        }

        /// <summary>A trade of the shop as the order screen hands it to the dialog.</summary>
        private static ExpressMessage Trade(string shop, string receiverAddress)
        {
            long tid = Interlocked.Increment(ref lastTid);
            return new ExpressMessage
            {
                OrderId = tid.ToString(), AllOrderIds = tid.ToString(), SellerNick = shop, OrderNum = "1", Weight = "1.5",
                ReceiverName = "张收货", ReceiverProvince = "上海", ReceiverCity = "上海市", ReceiverTown = "浦东新区",
                ReceiverAddress = receiverAddress, ReceiverMobile = "13900000002",
                Trade = new Trade { Tid = tid, SellerNick = shop, BuyerNick = "买家甲", Created = "2026-12-14 08:00:00", Modified = "2026-12-14 08:00:00", Orders = new List<Order>() }
            };
        }

        /// <summary>Pumps the dialog's events until the condition holds (gives up after 30 s).</summary>
        private void Until(Func<bool> done, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 30000, what + ": " + string.Join(" / ", messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void Click(Form dialog, string button)
        {
            // As a click does; PerformClick needs a focusable window, which the test display may not give.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(dialog, button), new object[] { EventArgs.Empty });
        }

        /// <summary>Opens the dialog for the trades and waits for its branch sites.</summary>
        private DlgPrintWLB Open(string cp, params ExpressMessage[] trades)
        {
            DlgPrintWLB dialog = new DlgPrintWLB(WlbBase.CreateInstance(cp), trades.ToList());
            dialog.Show();
            Until(() => Field<ComboBox>(dialog, "cmbSite").SelectedItem != null || dialog.DialogResult == DialogResult.Cancel, "no branch sites");
            return dialog;
        }

        /// <summary>Gets the waybills of all rows and checks each is kept locally and on its trade.</summary>
        private List<DataGridViewRow> Create(DlgPrintWLB dialog, string cp)
        {
            List<DataGridViewRow> rows = Field<DataGridView>(dialog, "grdTrades").Rows.Cast<DataGridViewRow>().ToList();
            Click(dialog, "btnCreate");
            Until(() => rows.All(r => Cell(r, "colResult") != "等待处理"), "btnCreate did not finish");
            Until(() => !Field<System.ComponentModel.BackgroundWorker>(dialog, "requestWorker").IsBusy, "waybills not saved");
            Assert.All(rows, r => Assert.Equal("下单成功", Cell(r, "colResult")));
            Assert.Equal(rows.Count, rows.Select(r => Cell(r, "colMainNo")).Distinct().Count());
            foreach (DataGridViewRow row in rows)
            {
                ExpressMessage msg = (ExpressMessage)row.Tag;
                WlbWaybillCodeV2 kept = WlbWaybillCodeV2Manager.FindCode(cp, Cell(row, "colMainNo"), null);
                Assert.Equal(msg.OrderId, kept.OrderId);
                Assert.Equal(msg.ReceiverAddress, kept.Address);
                Assert.Equal("上海 浦东新区", kept.ShortAddress);
                Assert.Equal(Cell(row, "colMainNo"), TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCode);
                Assert.Equal(cp, TradeStatusManager.GetTrade(msg.Trade.Tid).ExpressCompany);
            }
            return rows;
        }

        private void Print(DlgPrintWLB dialog, List<DataGridViewRow> rows)
        {
            Click(dialog, "btnPrint");
            Until(() => rows.All(r => TradeStatusManager.GetTrade(((ExpressMessage)r.Tag).Trade.Tid).IsExpress == 1), "not printed");
        }

        [Fact]
        public void ZtoWaybillsAreGotPrintedTracedAndOneCancelled()
        {
            using (DlgPrintWLB dialog = Open("ZTO", Trade("测试店铺", "世纪大道8号"), Trade("测试店铺", "张杨路9号")))
            {
                Assert.Equal("中通快递电子面单", dialog.Text);
                Assert.Equal("电子面单余额：500单", Field<Label>(dialog, "labRemain").Text);
                List<DataGridViewRow> rows = Create(dialog, "ZTO");
                Assert.All(rows, r => Assert.Matches("^7301[0-9]{8}$", Cell(r, "colMainNo")));

                Print(dialog, rows);
                Assert.All(rows, r => Assert.Equal(1, WlbWaybillCodeV2Manager.FindCode("ZTO", Cell(r, "colMainNo"), null).Status));
                long[] tids = rows.Select(r => ((ExpressMessage)r.Tag).Trade.Tid).ToArray();
                JArray traces = Server.Store.Current.List("TBTradeTrace");
                Until(() => traces.Count(t => tids.Contains((long)t["Tid"])) == 4, "trades not traced");
                Assert.Equal(2, traces.Count(t => tids.Contains((long)t["Tid"]) && (string)t["Action"] == "X_LOGISTICS_PRINTED"));

                string cancelled = Cell(rows[0], "colMainNo");
                rows[1].Cells[0].Value = "False";
                Click(dialog, "btnCancel");
                Until(() => Cell(rows[0], "colResult") == "取消成功", "not cancelled");
                Assert.Equal(2, WlbWaybillCodeV2Manager.FindCode("ZTO", cancelled, null).Status);
                Assert.Equal("0", TradeStatusManager.GetTrade(tids[0]).ExpressCode);
                Assert.Equal(1, WlbWaybillCodeV2Manager.FindCode("ZTO", Cell(rows[1], "colMainNo"), null).Status);
            }
        }

        [Fact]
        public void EmsWaybillTakesTheChosenServiceTypeWithoutQuotaAndIsPrinted()
        {
            using (DlgPrintWLB dialog = Open("EMS", Trade("测试店铺", "世纪大道8号")))
            {
                Assert.Equal("电子面单余额：不限", Field<Label>(dialog, "labRemain").Text);
                ComboBox serviceType = Field<ComboBox>(dialog, "cmbServiceType");
                Until(() => serviceType.Items.Count == 2, "no service types");
                serviceType.SelectedIndex = 1;
                List<DataGridViewRow> rows = Create(dialog, "EMS");
                DataGridViewRow row = rows[0];
                Assert.Matches("^11000[0-9]{8}$", Cell(row, "colMainNo"));
                Assert.Equal("ECONOMIC_EXPRESS", WlbWaybillCodeV2Manager.FindCode("EMS", Cell(row, "colMainNo"), null).ProductType);
                Assert.Equal("经济快递", WlbBase.CreateInstance("EMS").DefaultServiceType);
                Print(dialog, rows);
                Assert.Equal(1, WlbWaybillCodeV2Manager.FindCode("EMS", Cell(row, "colMainNo"), null).Status);
            }
        }

        [Fact]
        public void ReceiverChangedAfterTheWaybillIsUpdatedBeforePrinting()
        {
            using (DlgPrintWLB dialog = Open("ZTO", Trade("测试店铺", "世纪大道8号")))
            {
                List<DataGridViewRow> rows = Create(dialog, "ZTO");
                rows[0].Cells["colAddress"].Value = "世纪大道100号";
                Print(dialog, rows);
                Assert.Equal("打印校验成功", Cell(rows[0], "colResult"));
                Assert.Equal(1, WlbWaybillCodeV2Manager.FindCode("ZTO", Cell(rows[0], "colMainNo"), null).Status);
            }
        }

        [Fact]
        public void GoingToTheSecondRowKeepsTheFirstRowTicked()
        {
            using (DlgPrintWLB dialog = Open("ZTO", Trade("测试店铺", "世纪大道8号"), Trade("测试店铺", "张杨路9号")))
            {
                DataGridView grid = Field<DataGridView>(dialog, "grdTrades");
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("True", Cell(r, "colId")));
            }
        }

        [Fact]
        public void ShopWithoutBranchAccountGetsNoWaybill()
        {
            using (DlgPrintWLB dialog = Open("ZTO", Trade("测试分店", "世纪大道8号")))
            {
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Contains(messages, m => m.StartsWith("抱歉，你尚未开通中通快递电子面单服务"));
            }
        }
    }
}
