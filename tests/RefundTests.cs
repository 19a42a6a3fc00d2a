using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Evmenia.DranoNo.Windows.WinForms.MyControl;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Refunds through the program's own dialogs against the stand-in server started in-process and a login as admin:
    /// downloading a shop's refunds (DlgLoadRefunds / DlgMultiLoadRefunds, RDS refund file) into the local TbRefund the
    /// refund tab lists, the refund messages (DlgRefundMessage), the refund stock-in dialog (DlgRefundTo) and returns and
    /// exchanges through DlgSelectTBRefund and DlgReplaceGoods (StockService/CreateRefundAndReplaceFormWithGzip).
    /// </summary>
    public class RefundTests : IDisposable
    {
        private const string Nick = "测试店铺";
        private const long RefundId = 7026120500001;
        private const string From = "2026-11-01 00:00:00";
        private const string To = "2026-12-31 23:59:59";

        private readonly IDisposable server;
        private readonly List<string> messages = new List<string>();
        private readonly MessageBoxes messageBoxes;

        public RefundTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            new SqliteHelper();
            TBTradeManager.Clear(Nick);
            TradeStatusManager.SetUnTakedOut(RefundId);
            messageBoxes = new MessageBoxes(messages, DialogResult.Yes);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        private static DialogResult Download()
        {
            using (DlgLoadRefunds dlg = new DlgLoadRefunds())
            {
                dlg.SellerNick = Nick;
                return Run(dlg, delegate { });
            }
        }

        private static JObject OnShop(long refundId)
        {
            return Server.Store.Current.List("taobaoRefunds").Children<JObject>().Single(r => (long)r["refund_id"] == refundId);
        }

        private static int MessageRows(DlgRefundMessage dlg)
        {
            object rows = Field<object>(dlg, "tbMsgRows").GetType().GetProperty("Rows").GetValue(Field<object>(dlg, "tbMsgRows"));
            return (int)rows.GetType().GetProperty("Count").GetValue(rows);
        }

        [Fact]
        public void DownloadSavesTheShopsRefundsForTheRefundTab()
        {
            Assert.Equal(DialogResult.OK, Download());

            Refund refund = Assert.Single(TBRefundManager.GetRefundList(Nick, From, To, null, null, null));
            Assert.Equal(RefundId, refund.RefundId);
            Assert.Equal(2026120100005, refund.Tid);
            Assert.Equal(3026120100006, refund.Oid);
            Assert.Equal("tb_buyer01", refund.BuyerNick);
            Assert.Equal("WAIT_SELLER_AGREE", refund.Status);
            Assert.Equal("176.00", refund.RefundFee);
            Assert.Equal(2, refund.Num);
            Assert.Equal("想换大一号", refund.Desc);
            Assert.Equal("2026-12-06 10:00:00", refund.Created);
            Assert.Equal("2026-12-06 10:00:00", TBRefundManager.GetLastModified(Nick));
        }

        [Fact]
        public void SecondDownloadUpdatesTheSavedRefundInPlace()
        {
            Assert.Equal(DialogResult.OK, Download());
            lock (Server.Store.Current.Sync)
            {
                OnShop(RefundId)["status"] = "SUCCESS";
                OnShop(RefundId)["modified"] = "2026-12-09 08:00:00";
            }

            Assert.Equal(DialogResult.OK, Download());

            Refund refund = Assert.Single(TBRefundManager.GetRefundList(Nick, From, To, null, null, null));
            Assert.Equal("SUCCESS", refund.Status);
            Assert.Equal("2026-12-09 08:00:00", TBRefundManager.GetLastModified(Nick));
        }

        [Fact]
        public void AllShopsDownloadSavesTheRefundsOfEveryShop()
        {
            using (DlgMultiLoadRefunds dlg = new DlgMultiLoadRefunds())
            {
                // With ConfirmError the dialog closes by itself only when no shop failed.
                dlg.ConfirmError = true;
                Assert.Equal(DialogResult.OK, Run(dlg, delegate { }));
            }
            Assert.Contains(TBRefundManager.GetRefundList(Nick, From, To, null, null, null), r => r.RefundId == RefundId);
        }

        [Fact]
        public void RefundListKeepsTheTabsFiltersAndTheAllShopsList()
        {
            Assert.Equal(DialogResult.OK, Download());

            // All shops: a quoted list, with a quote in a nick doubled.
            Assert.Single(TBRefundManager.GetRefundList("('" + Nick + "','o''brien')", From, To, null, null, null));
            Assert.Single(TBRefundManager.GetRefundList(Nick, From, To, "buyer01", "WAIT_SELLER_AGREE", null));
            Assert.Empty(TBRefundManager.GetRefundList(Nick, From, To, "tb_buyer02", null, null));
            Assert.Empty(TBRefundManager.GetRefundList(Nick, From, To, null, "SUCCESS", null));
            Assert.Empty(TBRefundManager.GetRefundList(Nick, From, To, null, null, "YT0000"));
            Assert.Empty(TBRefundManager.GetRefundList(Nick, "2026-12-07 00:00:00", To, null, null, null));
        }

        [Fact]
        public void DlgRefundMessageShowsTheMessagesAndAddsOneToTheRefund()
        {
            using (DlgRefundMessage dlg = new DlgRefundMessage())
            {
                dlg.RefundId = RefundId;
                dlg.Status = "WAIT_SELLER_AGREE";
                dlg.SellerNick = Nick;
                Run(dlg, delegate
                {
                    Pump(() => MessageRows(dlg) == 2);
                    Assert.True(Field<Panel>(dlg, "pnlPostMessage").Visible);
                    dlg.CreateMessage("已同意，请寄回");
                    Pump(() => MessageRows(dlg) == 3);
                    dlg.DialogResult = DialogResult.OK;
                });
            }
            Assert.Contains("发表留言成功", messages);
            Assert.Contains(Server.Store.Current.List("taobaoRefundMessages").Children<JObject>(),
                m => (long)m["refund_id"] == RefundId && (string)m["content"] == "已同意，请寄回" && (string)m["owner_nick"] == Nick);
        }

        [Fact]
        public void DlgRefundMessageOffersNoPostingOnAFinishedRefundAndLoadsWithoutAStatus()
        {
            using (DlgRefundMessage dlg = new DlgRefundMessage { RefundId = RefundId, Status = "SUCCESS", SellerNick = Nick })
            {
                Run(dlg, delegate
                {
                    Pump(() => MessageRows(dlg) == 2);
                    Assert.False(Field<Panel>(dlg, "pnlPostMessage").Visible);
                    dlg.DialogResult = DialogResult.OK;
                });
            }
            using (DlgRefundMessage dlg = new DlgRefundMessage { RefundId = RefundId, SellerNick = Nick })
            {
                Run(dlg, delegate
                {
                    Pump(() => MessageRows(dlg) == 2);
                    dlg.DialogResult = DialogResult.OK;
                });
            }
        }

        [Fact]
        public void DlgRefundToGivesTheChosenWarehouseAndRefusesWhenEveryRefundWasSkipped()
        {
            using (DlgRefundTo dlg = new DlgRefundTo { TotalCount = 2, Master = "admin" })
            {
                Assert.Equal(DialogResult.OK, Run(dlg, delegate
                {
                    Field<ComboBox>(dlg, "cmbWareHouse").SelectedValue = 2;
                    Field<CheckBox>(dlg, "chkUseRefundTime").Checked = true;
                    Field<TextBox>(dlg, "txtFreight").Text = "8.5";
                    Field<Button>(dlg, "btnOK").PerformClick();
                }));
                Assert.Equal(2, dlg.WareHouseId);
                Assert.True(dlg.UseRefundTime);
                Assert.Equal(8.5, dlg.FreightCost);
                Assert.Equal("admin", dlg.Master);
            }
            using (DlgRefundTo dlg = new DlgRefundTo { TotalCount = 0, Master = "admin" })
            {
                Assert.Equal(DialogResult.Cancel, Run(dlg, delegate { }));
            }
            Assert.Contains("没有要退货入库的退款单", messages);
        }

        /// <summary>The shop's trade as the order screen lists it, after downloading trades and refunds.</summary>
        private static Trade Downloaded(long tid)
        {
            using (DlgLoadTrades dlg = new DlgLoadTrades { SellerNick = Nick })
            {
                Assert.Equal(DialogResult.OK, Run(dlg, delegate { }));
            }
            Assert.Equal(DialogResult.OK, Download());
            return TBTradeManager.GetTradeList(Nick, From, To, false, null).Single(t => t.Tid == tid);
        }

        private static List<JObject> Forms(string prefix)
        {
            return Server.Store.Current.List("StockForm").Children<JObject>().Where(f => ((string)f["Code"]).StartsWith(prefix)).ToList();
        }

        private static double Stock(int itemId, string skuCode, int wareHouseId)
        {
            JObject row = Server.Store.Current.List("Stock").Children<JObject>()
                .SingleOrDefault(s => (int)s["ItemId"] == itemId && (string)s["SkuCode"] == skuCode && (int)s["WareHouseId"] == wareHouseId);
            return row == null ? 0 : (double)row["EndNum"];
        }

        [Fact]
        public void RefundGoesIntoStockThroughDlgReplaceGoodsAndIsThenRefused()
        {
            Trade trade = Downloaded(2026120100005);
            double before = Stock(3, "WJ003-RD", 1);
            int forms = Forms("SR").Count;

            WhenShown<DlgReplaceGoods>(dlg => Call(dlg, "btnOK_Click", dlg, EventArgs.Empty));
            using (DlgSelectTBRefund select = new DlgSelectTBRefund())
            {
                select.TradeList.Add(trade);
                Assert.Equal(DialogResult.OK, Run(select, dlg => Call(dlg, "btnOK_Click", dlg, EventArgs.Empty)));
            }

            Assert.Contains("单据提交成功(已审核)", messages);
            JObject form = Forms("SR").Last();
            Assert.Equal(forms + 1, Forms("SR").Count);
            Assert.Equal(1, (int)form["TargetWAID"]);
            Assert.Equal(176.0, (double)form["Money"]);
            JToken item = Assert.Single(form["Items"]);
            Assert.Equal("WJ003-RD", (string)item["SkuCode"]);
            Assert.Equal(2.0, (double)item["Num"]);
            Assert.Equal(before + 2, Stock(3, "WJ003-RD", 1));
            Assert.Equal(1, TradeStatusManager.GetTrade(RefundId).IsTakeOut);

            // The refund now shows as taken in, is not ticked, and ticking it is refused.
            using (DlgSelectTBRefund select = new DlgSelectTBRefund())
            {
                select.TradeList.Add(trade);
                Run(select, dlg =>
                {
                    DataGridViewRow row = Field<DataGridView>(dlg, "grdOrders").Rows[0];
                    Assert.False((bool)row.Cells[0].Value);
                    Assert.StartsWith("√已入库", (string)row.Cells[7].Value);
                    row.Cells[0].Value = true;
                    Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                    dlg.DialogResult = DialogResult.Cancel;
                });
            }
            Assert.Contains(messages, m => m.Contains("已退货入库，不能再退换货"));
            Assert.Equal(forms + 1, Forms("SR").Count);
        }

        [Fact]
        public void RefundTabStocksTheCheckedRefundInAndMarksItsRow()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Assert.Equal(DialogResult.OK, Download());
            double before = Stock(3, "WJ003-RD", 1);
            bool autoLoad = UserSetting.AutoLoadTrade;
            UserSetting.AutoLoadTrade = false;
            try
            {
                using (FrmImportTaobaoOrder frm = new FrmImportTaobaoOrder(new Main()))
                {
                    frm.Show();
                    frm.LoadRefunds();
                    DataGridView grid = Field<DataGridView>(frm, "grdAllRefunds");
                    // Earlier tests may have left other refunds in the local store: take the seed shop's.
                    Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => ((Refund)r.Tag).RefundId == RefundId));
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((Refund)r.Tag).RefundId == RefundId);
                    // The row clicked, the trade's refund is listed in the bottom tab too.
                    row.Selected = true;
                    DataGridView bottom = Field<DataGridView>(frm, "grdRefund");
                    Pump(() => bottom.RowCount == 1);
                    row.Cells[0].Value = "True";
                    WhenShown<DlgRefundTo>(dlg =>
                    {
                        Field<ComboBox>(dlg, "cmbWareHouse").SelectedValue = 1;
                        Field<Button>(dlg, "btnOK").PerformClick();
                    });
                    Call(frm, "btnRefund_Click", frm, EventArgs.Empty);
                    object[] result = null;
                    Field<BackgroundWorker>(frm, "requestImportRefundWorker").RunWorkerCompleted += (s, e) => result = (object[])e.Result;
                    Pump(() => result != null);

                    // Total and successes: the one refund went in.
                    Assert.Equal(new[] { 1, 1 }, result.Take(2).Cast<int>());
                    Assert.StartsWith("√已入库", (string)row.Cells[11].Value);
                    Assert.StartsWith("√已入库", (string)bottom.Rows[0].Cells[10].Value);

                    // The menu's stock form entry follows the refunds selected each time it opens.
                    ToolStripMenuItem viewForm = Field<ToolStripMenuItem>(frm, "menuViewPutinForm");
                    bottom.Rows[0].Selected = true;
                    Call(frm, "grdRefund_MouseClick", bottom, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    Assert.True(viewForm.Enabled);
                    Field<ContextMenuStrip>(frm, "contextMenuStrip2").Close();
                    bottom.ClearSelection();
                    Call(frm, "grdRefund_MouseClick", bottom, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    Assert.False(viewForm.Enabled);
                    Field<ContextMenuStrip>(frm, "contextMenuStrip2").Close();
                }
            }
            finally
            {
                UserSetting.AutoLoadTrade = autoLoad;
            }
            JObject form = Server.Store.Current.List("StockForm").Children<JObject>().Single(f => (string)f["OrderSourceId"] == RefundId.ToString());
            Assert.Equal(1, (int)form["TargetWAID"]);
            Assert.Equal(176.0, (double)form["Money"]);
            Assert.Equal(before + 2, Stock(3, "WJ003-RD", 1));
            Assert.Contains(messages, m => m.StartsWith("成功转化 1 个退货入库单"));
        }

        [Fact]
        public void ExchangeScrapsOneLineAndSendsItsReplacement()
        {
            Trade trade = Downloaded(2026120100002);
            double before = Stock(2, "NZ002-32", 1);

            WhenShown<DlgReplaceGoods>(dlg =>
            {
                ReplaceGoodsRow jeans = Field<FlowLayoutPanel>(dlg, "pnlRows").Controls.OfType<ReplaceGoodsRow>().Single(r => r.RefundItem.SkuCode == "NZ002-30");
                jeans.ReplaceItem = new RefundReplaceItem { ItemId = 2, Code = "NZ002", Name = "休闲牛仔裤", SkuCode = "NZ002-32", SkuName = "32", Num = 1, Price = 129, DiscountMoney = 129 };
                Field<RadioButton>(jeans, "rdoScrap").Checked = true;
                Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
            });
            using (DlgSelectTBRefund select = new DlgSelectTBRefund())
            {
                select.TradeList.Add(trade);
                Assert.Equal(DialogResult.OK, Run(select, dlg =>
                {
                    foreach (DataGridViewRow row in Field<DataGridView>(dlg, "grdOrders").Rows)
                    {
                        row.Cells[0].Value = true;
                    }
                    Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                }));
            }

            Assert.Equal(247.0, (double)Forms("SR").Last()["Money"]);
            Assert.Equal(2, Forms("SR").Last()["Items"].Count());
            // The defective intake carries only the scrapped line, and its money is that line's.
            JObject scrap = Forms("IU").Last();
            Assert.Equal("NZ002-30", (string)Assert.Single(scrap["Items"])["SkuCode"]);
            Assert.Equal(129.0, (double)scrap["Money"]);
            JObject replace = Forms("RE").Last();
            Assert.Equal("NZ002-32", (string)Assert.Single(replace["Items"])["SkuCode"]);
            Assert.Equal(129.0, (double)replace["Money"]);
            Assert.Equal(before - 1, Stock(2, "NZ002-32", 1));
        }
    }
}
