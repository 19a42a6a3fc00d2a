using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Stock-out of trades (DlgTakeOutTo), sending goods on the shop (DlgScanSendGoods) and the merge rule
    /// (DlgMergeTrade): these dialogs join with the order screen (FrmImportTaobaoOrder).
    /// </summary>
    public partial class TakeOutTests
    {
        private DlgTakeOutTo TakeOut(bool mergeAll, params Trade[] trades)
        {
            DlgTakeOutTo dlg = new DlgTakeOutTo();
            dlg.CanMergeAll = mergeAll;
            dlg.TotalCount = trades.Length;
            dlg.Master = "admin";
            dlg.Trades = trades.ToList();
            Run(dlg, delegate
            {
                Field<ComboBox>(dlg, "cmbWareHouse").SelectedValue = 1;
                Field<CheckBox>(dlg, "chkMergeAll").Checked = mergeAll;
                Field<Button>(dlg, "btnOK").PerformClick();
            });
            return dlg;
        }

        [Fact]
        public void StockOutOfTwoPaidTradesWritesASaleFormForEachAndLowersTheStock()
        {
            int forms = Server.Store.Current.List("StockForm").Count;
            Trade first = Trade(2026120100002), second = Trade(2026120100003);

            DlgTakeOutTo dlg = TakeOut(false, first, second);

            Assert.Equal(new[] { first.Tid, second.Tid }, dlg.SuccessTradeIds);
            Assert.Contains("成功出库 2 个订单", messages);
            Assert.Equal(16.0, Stock("TX001-BK-M"));
            Assert.Equal(9.0, Stock("NZ002-30"));
            Assert.Equal(9.0, Stock("NZ002-32"));
            List<JObject> saved = Server.Store.Current.List("StockForm").Children<JObject>().Skip(forms).ToList();
            Assert.Equal(new[] { first.Tid.ToString(), second.Tid.ToString() }, saved.Select(f => (string)f["OrderSourceId"]));
            Assert.All(saved, f => Assert.StartsWith("XiaoShouChuKu", (string)f["Code"]));
            TopTradeLocal local = TradeStatusManager.GetTrade(first.Tid);
            Assert.Equal(1, local.IsTakeOut);
            Assert.Equal((int)saved[0]["SBID"], local.StockFormId);
            // Main.RefreshStocks brought the program's own stock figures up to date.
            Assert.Equal(16.0, AppCache.GetProduct(1).StockDetail.Single(s => s.SkuCode == "TX001-BK-M" && s.WareHouseId == 1).EndNum);
        }

        [Fact]
        public void UnpaidTradeIsRefusedAndLeavesTheStockAlone()
        {
            int forms = Server.Store.Current.List("StockForm").Count;

            DlgTakeOutTo dlg = TakeOut(false, Trade(2026120100001));

            Assert.Empty(dlg.SuccessTradeIds);
            Assert.Contains(messages, m => m.Contains("买家还未付款"));
            Assert.Equal(20.0, Stock("TX001-BK-S"));
            Assert.Equal(forms, Server.Store.Current.List("StockForm").Count);
            Assert.Equal(0, TradeStatusManager.GetTrade(2026120100001).IsTakeOut);
        }

        [Fact]
        public void MergedStockOutWritesOneFormForBothTradesAndRefusesAnUnpaidOneAmongThem()
        {
            int forms = Server.Store.Current.List("StockForm").Count;
            Trade first = Trade(2026120100003), second = Trade(2026120100009);

            DlgTakeOutTo dlg = TakeOut(true, first, second);

            Assert.Equal(new[] { first.Tid, second.Tid }, dlg.SuccessTradeIds);
            Assert.Equal(8.0, Stock("NZ002-32"));
            JObject saved = Server.Store.Current.List("StockForm").Children<JObject>().Skip(forms).Single();
            Assert.Equal(2.0, (double)saved["Items"].Single()["Num"]);
            Assert.Equal((int)saved["SBID"], TradeStatusManager.GetTrade(second.Tid).StockFormId);

            dlg = TakeOut(true, Trade(2026120100010), Trade(2026120100001));
            Assert.Empty(dlg.SuccessTradeIds);
            Assert.Equal(forms + 1, Server.Store.Current.List("StockForm").Count);
        }

        [Fact]
        public void ScanSendGoodsSendsEveryTradeOfTheWaybillOnTheShopAndRefusesAnUnknownNumber()
        {
            Trade first = Trade(2026120100009), second = Trade(2026120100010);
            TradeStatusManager.SaveExpressInfo(first.Tid, "YTO", "YT1000000009");
            TradeStatusManager.SaveExpressInfo(second.Tid, "ZTO", "ZT1000000010");
            FrmImportTaobaoOrder screen = new FrmImportTaobaoOrder();
            dialogs.Add(screen);
            screen.GetType().GetField("tradeList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, new List<Trade> { first, second });
            Dictionary<long, TopTradeLocal> statuses = Field<Dictionary<long, TopTradeLocal>>(screen, "tradeStatusList");
            statuses[first.Tid] = TradeStatusManager.GetTrade(first.Tid);
            statuses[second.Tid] = TradeStatusManager.GetTrade(second.Tid);

            DlgScanSendGoods dlg = new DlgScanSendGoods(screen);
            Run(dlg, delegate
            {
                TextBox barcode = Field<TextBox>(dlg, "txtBarcode");
                MethodInfo keyPress = dlg.GetType().GetMethod("txtBarcode_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (string code in new[] { "YT1000000009", "ZT1000000010", "XX404" })
                {
                    barcode.Text = code;
                    keyPress.Invoke(dlg, new object[] { barcode, new KeyPressEventArgs('\r') });
                }
                dlg.Close();
            });

            Assert.Equal(2, dlg.Success);
            DataGridView results = Field<DataGridView>(dlg, "grdResult");
            Assert.Equal(new[] { "发货成功", "发货成功", "找不到填了此运单号的订单" }, results.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value));
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", first.Status);
            JObject onShop = Server.Store.Current.List("taobaoTrades").Children<JObject>().Single(t => (long)t["tid"] == first.Tid);
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", (string)onShop["status"]);
            Assert.Equal("YT1000000009", (string)onShop["orders"][0]["invoice_no"]);
            Assert.Equal(1, TradeStatusManager.GetTrade(second.Tid).IsSendWare);
        }

        [Fact]
        public void SendingATradeWithoutAWaybillNumberIsRefusedByTheShop()
        {
            Trade trade = Trade(2026120100009);

            string error = DlgScanSendGoods.SendWare(new SendWareItem(trade.Tid, "YTO", string.Empty, trade, true, null));

            Assert.NotNull(error);
            Assert.Equal("WAIT_SELLER_SEND_GOODS", trade.Status);
            Assert.Equal("WAIT_SELLER_SEND_GOODS", (string)Server.Store.Current.List("taobaoTrades").Children<JObject>().Single(t => (long)t["tid"] == trade.Tid)["status"]);
        }

        [Fact]
        public void MergeTakesTheTickedTradesOfOneBuyerIntoOneTradeAndNamesTheRest()
        {
            Trade first = Trade(2026120100003), second = Trade(2026120100009), third = Trade(2026120100013);
            DlgMergeTrade dlg = new DlgMergeTrade();
            dlg.Trades = new List<Trade> { first, second, third };
            dlg.MergeType = "合并打印快递单";
            DialogResult result = Run(dlg, delegate
            {
                Field<DataGridView>(dlg, "grdTrades").Rows[2].Cells[0].Value = false;
                Field<Button>(dlg, "btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(first.Tid + "," + second.Tid, dlg.Result.BuyerMemo);
            Assert.Equal(new[] { third.Tid }, dlg.NotMergeTradeIds);
            // The same item and SKU in both trades becomes one line with the quantities added.
            Assert.Equal(2L, dlg.Result.Num);
            Assert.Single(dlg.Result.Orders);
            Assert.Equal(Utility.ParseDouble(first.Payment) + Utility.ParseDouble(second.Payment), Utility.ParseDouble(dlg.Result.Payment));
        }

        [Fact]
        public void MergeNeedsTwoTickedTradesAndCancelLeavesEveryTradeUnmerged()
        {
            Trade first = Trade(2026120100003), second = Trade(2026120100009);
            DlgMergeTrade dlg = new DlgMergeTrade();
            dlg.Trades = new List<Trade> { first, second };
            dlg.MergeType = "合并打印发货单";
            DialogResult result = Run(dlg, delegate
            {
                Field<DataGridView>(dlg, "grdTrades").Rows[1].Cells[0].Value = false;
                Field<Button>(dlg, "btnOK").PerformClick();
                Field<Button>(dlg, "btnCancel").PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Contains("请至少钩选两个订单进行合并", messages);
            Assert.Null(dlg.Result);
            Assert.Equal(new[] { first.Tid, second.Tid }, dlg.NotMergeTradeIds);
        }

        [Fact]
        public void LineAddedOnTheOrderScreenShowsAndSplitSendShipsOnlyTheCurrentLine()
        {
            Trade trade = Trade(2026120100002);
            FrmImportTaobaoOrder screen = new FrmImportTaobaoOrder(main);
            dialogs.Add(screen);
            bool autoLoad = UserSetting.AutoLoadTrade;
            UserSetting.AutoLoadTrade = false;
            screen.Show();
            UserSetting.AutoLoadTrade = autoLoad;
            screen.GetType().GetMethod("BindTradeDetail", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { trade });
            WhenShown<DlgAddTBOrder>(dlg =>
            {
                Field<ComboBox>(dlg, "cmbProduct").SelectedValue = "3";
                Field<TextBox>(dlg, "txtNum").Text = "1";
                Field<Button>(dlg, "btnOK").PerformClick();
            });
            screen.GetType().GetMethod("btnAddOrder_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });

            DataGridView lines = Field<DataGridView>(screen, "grdOrders");
            // The trade is not in the local store, so its added line would outlive the test and join later downloads.
            TBTradeManager.DeleteOrder(((Order)lines.Rows[2].Tag).Oid);
            Assert.Equal("WJ003-RD", lines.Rows[2].Cells[3].Value);
            Assert.Equal(1L, lines.Rows[2].Cells[6].Value);

            // A click in a line makes it the current one (the grid has no row headers to select whole rows).
            lines.CurrentCell = lines.Rows[0].Cells[1];
            Field<ComboBox>(screen, "cmbCompany").SelectedValue = "SF";
            Field<TextBox>(screen, "txtExpressCode").Text = "100000000002";
            screen.GetType().GetMethod("btnSplitOrder_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });

            Assert.Contains("发货成功 1 个", messages);
            JObject onShop = Server.Store.Current.List("taobaoTrades").Children<JObject>().Single(t => (long)t["tid"] == trade.Tid);
            Assert.Equal("SELLER_CONSIGNED_PART", (string)onShop["status"]);
            Assert.Equal(new[] { "WAIT_BUYER_CONFIRM_GOODS", "WAIT_SELLER_SEND_GOODS" }, onShop["orders"].Select(o => (string)o["status"]));
        }
    }
}
