using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The order screen's jobs through its own dialogs: downloading a shop's trades (DlgLoadTrades, RDS trade file)
    /// into the local cache the lists are read from, and the memo and flag written back to the shop (DlgMemo,
    /// DlgBatchMemo), against the stand-in server started in-process and a login as admin.
    /// </summary>
    public class OrderScreenTests : IDisposable
    {
        private const string Nick = "测试店铺";

        private readonly IDisposable server;

        public OrderScreenTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            new SqliteHelper();
            TBTradeManager.Clear(Nick);
        }

        public void Dispose()
        {
            Utility.Ticket = null;
            server.Dispose();
        }

        private static DialogResult Download(string nick = Nick)
        {
            using (DlgLoadTrades dlg = new DlgLoadTrades())
            {
                dlg.SellerNick = nick;
                return Run(dlg, delegate { });
            }
        }

        private static List<Trade> Listed(string status)
        {
            return TBTradeManager.GetTradeList(Nick, "2026-11-01 00:00:00", "2026-12-31 23:59:59", false, status);
        }

        private static Trade OnShop(long tid)
        {
            TradeFullinfoGetRequest get = new TradeFullinfoGetRequest();
            get.Fields = "tid,seller_memo,seller_flag";
            get.Tid = tid;
            return Shop().Request<TradeFullinfoGetResponse>(get).Trade;
        }

        private static TopClient Shop()
        {
            return new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
        }

        [Fact]
        public void DownloadSavesTheShopsTradesForTheListsWithReceiversDecrypted()
        {
            Assert.Equal(DialogResult.OK, Download());

            List<Trade> waiting = Listed("WAIT_SELLER_SEND_GOODS");
            Assert.Equal(new long[] { 2026120100002, 2026120100003, 2026120100009, 2026120100010 }, waiting.Where(t => t.Type != "fenxiao").Select(t => t.Tid).OrderBy(t => t));
            Trade two = waiting.Single(t => t.Tid == 2026120100002);
            Assert.Equal("tb_buyer02", two.BuyerNick);
            Assert.Equal("李四", two.ReceiverName);
            Assert.Equal(2, two.Orders.Count);
            Assert.Contains(Listed(null), t => t.Tid == 2026120100004 && t.Status == "WAIT_BUYER_CONFIRM_GOODS");
        }

        /// <summary>
        /// When the download fails the dialog offers the file's address to fetch by hand; the fetched file (gzip,
        /// ".txt" as the RDS page names it) is then imported through the same reader.
        /// </summary>
        [Fact]
        public void ManualImportReadsTheDataFileAsFetchedFromTheRdsAddress()
        {
            MyWebClient client = new MyWebClient();
            System.Collections.Specialized.NameValueCollection keys = new System.Collections.Specialized.NameValueCollection();
            keys.Add("SellerNick", Utility.DESEncrypt(Nick));
            string name = client.Post(Utility.RdsServerAddress + "/RdsTradeZipV4.aspx", keys).Trim();
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllBytes(file, client.GetData(Utility.RdsServerAddress + "/" + name));

            using (DlgLoadTrades dlg = new DlgLoadTrades())
            {
                dlg.SellerNick = Nick;
                System.ComponentModel.DoWorkEventArgs work = new System.ComponentModel.DoWorkEventArgs(file);
                typeof(DlgLoadTrades).GetMethod("importDataWorker_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, work });
                Assert.Null(work.Result);
            }
            Assert.Equal(4, Listed("WAIT_SELLER_SEND_GOODS").Count(t => t.Type != "fenxiao"));
            Assert.False(File.Exists(file));
        }

        /// <summary>A data file sent without a length is downloaded whole, its progress kept within the bar's range.</summary>
        [Fact]
        public void DataFileSentWithoutALengthIsDownloadedWithTheProgressInRange()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                listener.BeginGetContext(ar =>
                {
                    HttpListenerResponse response = listener.EndGetContext(ar).Response;
                    response.SendChunked = true;
                    response.OutputStream.Write(new byte[30000], 0, 30000);
                    response.Close();
                }, null);
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
                List<int> progress = new List<int>();
                worker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);
                string error = null;
                string file = DlgLoadTrades.DownloadFile(worker, url + "trades.txt", ref error);
                Assert.Null(error);
                Assert.Equal(30000, new FileInfo(file).Length);
                Assert.All(progress, p => Assert.InRange(p, 0, 99));
            }
        }

        [Fact]
        public void SecondDownloadTakesOnlyChangesAndUpdatesTheSavedTrade()
        {
            Assert.Equal(DialogResult.OK, Download());
            TradeMemoUpdateRequest request = new TradeMemoUpdateRequest { Tid = 2026120100003, Flag = 1L, Memo = "加急", Reset = false };
            Assert.False(Shop().Request<TradeMemoUpdateResponse>(request).IsError);

            Assert.Equal(DialogResult.OK, Download());
            Trade three = Listed("WAIT_SELLER_SEND_GOODS").Single(t => t.Tid == 2026120100003);
            Assert.Equal("加急", three.SellerMemo);
            Assert.Equal(1, three.SellerFlag);
        }

        /// <summary>
        /// Waybill marks made on this computer go up to the back end before each download and come back into an
        /// emptied local store with the shop's next download (the RDS file carries the statuses changed since the
        /// last sync).
        /// </summary>
        [Fact]
        public void StatusMarksGoUpWithTheDownloadAndComeBackIntoAnEmptyStore()
        {
            Assert.Equal(DialogResult.OK, Download());
            Trade two = Listed("WAIT_SELLER_SEND_GOODS").Single(t => t.Tid == 2026120100002);
            TradeStatusManager.Clear(-1);
            TradeStatusManager.CreateTrade(Nick, two.Tid, two.BuyerNick, two.Created, two.Modified);
            TradeStatusManager.SaveExpressInfo(two.Tid, "SF", "SF1234567890");
            TradeStatusManager.SetPrintedExpress(two.Tid, true);

            Assert.Equal(DialogResult.OK, Download());
            Assert.Empty(TradeStatusManager.GetChangedList());

            TradeStatusManager.Clear(-1);
            TradeStatusManager.SetTopTradeStatusLastUpdated(Nick, AppCache.SystemTime.AddDays(-1));
            Assert.True(TradeStatusManager.FindTrade(two.Tid) <= 0);
            Assert.Equal(DialogResult.OK, Download());
            TopTradeLocal local = TradeStatusManager.GetTrade(two.Tid);
            Assert.Equal(1, local.IsExpress);
            Assert.Equal("SF", local.ExpressCompany);
            Assert.Equal("SF1234567890", local.ExpressCode);
        }

        [Fact]
        public void JdShopDownloadSavesWaitingAndLaterOrdersAsTrades()
        {
            const string jd = "JD:jdshop01";
            TBTradeManager.Clear(jd);
            Assert.Equal(DialogResult.OK, Download(jd));

            List<Trade> saved = TBTradeManager.GetTradeList(jd, "2026-11-01 00:00:00", "2026-12-31 23:59:59", false, null);
            // A locked JD order still waits to ship, its lines marked as waiting for a refund decision.
            Assert.Equal(new long[] { 880001, 880002, 880006 }, saved.Where(t => t.Status == "WAIT_SELLER_SEND_GOODS").Select(t => t.Tid).OrderBy(t => t));
            Assert.All(saved.Single(t => t.Tid == 880006).Orders, o => Assert.Equal("WAIT_SELLER_AGREE", o.RefundStatus));
            Assert.Contains(saved, t => t.Tid == 880003 && t.Status == "WAIT_BUYER_CONFIRM_GOODS");
            Assert.All(saved, t => Assert.Equal("JD", t.TradeFrom));
        }

        [Fact]
        public void AllShopsDownloadFetchesTheTaobaoAndTheJdShop()
        {
            TBTradeManager.Clear("JD:jdshop01");
            using (DlgMultiLoadTrades dlg = new DlgMultiLoadTrades())
            {
                // With ConfirmError the dialog closes by itself only when no shop failed.
                dlg.ConfirmError = true;
                Assert.Equal(DialogResult.OK, Run(dlg, delegate { }));
            }
            Assert.Contains(Listed("WAIT_SELLER_SEND_GOODS"), t => t.Tid == 2026120100010);
            Assert.Contains(TBTradeManager.GetTradeList("JD:jdshop01", "2026-11-01 00:00:00", "2026-12-31 23:59:59", false, null), t => t.Tid == 880002);
        }

        [Fact]
        public void DlgMemoWritesMemoAndFlagBackToTheShop()
        {
            using (DlgMemo dlg = new DlgMemo())
            {
                dlg.Nick = Nick;
                dlg.TradeId = 2026120100002;
                dlg.Memo = string.Empty;
                DialogResult result = Run(dlg, delegate
                {
                    Field<TextBox>(dlg, "txtMemo").Text = "改发顺丰";
                    Field<RadioButton>(dlg, "rdoFlag4").Checked = true;
                    Field<Button>(dlg, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(4, dlg.Flag);
            }
            Trade trade = OnShop(2026120100002);
            Assert.Equal("改发顺丰", trade.SellerMemo);
            Assert.Equal(4, trade.SellerFlag);
        }

        [Fact]
        public void DlgBatchMemoMarksBothTradesOnTheShopAndInTheLocalCache()
        {
            Assert.Equal(DialogResult.OK, Download());
            List<BatchMemoTrade> trades = new[] { 2026120100009L, 2026120100010L }
                .Select(tid => new BatchMemoTrade { Tid = tid, Nick = Nick }).ToList();
            using (DlgBatchMemo dlg = new DlgBatchMemo())
            {
                dlg.TradeIds = trades;
                DialogResult result = Run(dlg, delegate
                {
                    Field<TextBox>(dlg, "txtMemo").Text = "周一统一发货";
                    Field<RadioButton>(dlg, "rdoFlag2").Checked = true;
                    Field<Button>(dlg, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.All(trades, t => Assert.True(t.Success));
            foreach (Trade trade in new[] { OnShop(2026120100009), OnShop(2026120100010) })
            {
                Assert.Equal("周一统一发货", trade.SellerMemo);
                Assert.Equal(2, trade.SellerFlag);
            }
            Assert.All(Listed("WAIT_SELLER_SEND_GOODS").Where(t => t.Tid == 2026120100009 || t.Tid == 2026120100010),
                t => Assert.Equal("周一统一发货", t.SellerMemo));
        }

        [Fact]
        public void DlgBatchMemoWithAnEmptyMemoChangesOnlyTheFlag()
        {
            Assert.False(Shop().Request<TradeMemoUpdateResponse>(new TradeMemoUpdateRequest { Tid = 2026120100002, Flag = 1L, Memo = "原备注" }).IsError);
            using (DlgBatchMemo dlg = new DlgBatchMemo())
            {
                dlg.TradeIds = new List<BatchMemoTrade> { new BatchMemoTrade { Tid = 2026120100002, Nick = Nick } };
                Assert.Equal(DialogResult.OK, Run(dlg, delegate
                {
                    Field<RadioButton>(dlg, "rdoFlag3").Checked = true;
                    Field<Button>(dlg, "btnOK").PerformClick();
                }));
            }
            Trade trade = OnShop(2026120100002);
            Assert.Equal("原备注", trade.SellerMemo);
            Assert.Equal(3, trade.SellerFlag);
        }

        /// <summary>
        /// The order screen as a user drives it: download the shop's trades, see them split by status, search by
        /// buyer (an empty search shows all again), set a memo on the selected trade and a batch memo on two others.
        /// </summary>
        [Fact]
        public void OrderScreenDownloadsListsSearchesAndWritesMemos()
        {
            // Under the test runner the screen's workers must report back to this thread, as in the program.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The tabs go by the local send/stock-out marks, which other classes leave on the seed trades.
            TradeStatusManager.Clear(-1);
            bool autoLoad = UserSetting.AutoLoadTrade;
            UserSetting.AutoLoadTrade = false;
            try
            {
                using (FrmImportTaobaoOrder frm = new FrmImportTaobaoOrder(new Main()))
                {
                    frm.Show();
                    Field<ComboBox>(frm, "cmbCreateDate").SelectedValue = "30";
                    Call(frm, "DownloadTrades");
                    TabPage waiting = Field<TabPage>(frm, "tabWaitSended");
                    Pump(() => !waiting.Text.Contains("下载中"), 30);
                    DataGridView grid = Field<DataGridView>(frm, "lvWaitSended");
                    Assert.Equal("待发货(4)", waiting.Text);
                    Assert.Equal("已发货(4)", Field<TabPage>(frm, "tabSended").Text);
                    Assert.Equal("待出库(8)", Field<TabPage>(frm, "tabWaitOut").Text);
                    Assert.All(Enumerable.Range(0, grid.RowCount), i => Assert.Equal("WAIT_SELLER_SEND_GOODS", ((Trade)grid.Rows[i].Tag).Status));

                    Field<TextBox>(frm, "txtBuyer").Text = "tb_buyer03";
                    Call(frm, "SearchTrades");
                    Assert.Equal("待发货(2)", waiting.Text);
                    Assert.All(Enumerable.Range(0, 2), i => Assert.Equal("tb_buyer03", ((Trade)grid.Rows[i].Tag).BuyerNick));
                    Field<TextBox>(frm, "txtBuyer").Text = string.Empty;
                    Call(frm, "SearchTrades");
                    Assert.Equal("待发货(4)", waiting.Text);
                    // DlgSelectArea's choice as the screen keeps it: area names ending with a comma.
                    Field<Button>(frm, "btnAreaFilter").Tag = "广东省,";
                    Call(frm, "SearchTrades");
                    Assert.Equal("待发货(2)", waiting.Text);
                    Field<Button>(frm, "btnAreaFilter").Tag = null;
                    Call(frm, "SearchTrades");

                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    Trade first = (Trade)grid.Rows[0].Tag;
                    Assert.Same(first, Field<TabControl>(frm, "tabContainerBottom").Tag);
                    Assert.Equal(first.Orders.Count, Field<DataGridView>(frm, "grdOrders").RowCount);
                    WhenShown<DlgMemo>(dlg =>
                    {
                        Field<TextBox>(dlg, "txtMemo").Text = "单个备注";
                        Field<RadioButton>(dlg, "rdoFlag1").Checked = true;
                        Field<Button>(dlg, "btnOK").PerformClick();
                    });
                    Call(frm, "btnMemo_Click", null, EventArgs.Empty);
                    Assert.Equal("红:单个备注", grid.Rows[0].Cells[12].FormattedValue);
                    Assert.Equal("单个备注", OnShop(first.Tid).SellerMemo);
                    Assert.Equal("单个备注", Listed(null).Single(t => t.Tid == first.Tid).SellerMemo);

                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    grid.Rows[2].Selected = true;
                    Trade[] two = { (Trade)grid.Rows[1].Tag, (Trade)grid.Rows[2].Tag };
                    WhenShown<DlgBatchMemo>(dlg =>
                    {
                        Field<TextBox>(dlg, "txtMemo").Text = "批量";
                        Field<RadioButton>(dlg, "rdoFlag3").Checked = true;
                        Field<Button>(dlg, "btnOK").PerformClick();
                    });
                    Call(frm, "menuBatchMemo_Click", null, EventArgs.Empty);
                    Assert.All(two, t => Assert.Equal("绿:批量", grid.Rows[Array.IndexOf(Enumerable.Range(0, grid.RowCount).Select(i => grid.Rows[i].Tag).ToArray(), t)].Cells[12].FormattedValue));
                    Assert.All(two, t => Assert.Equal(3, OnShop(t.Tid).SellerFlag));

                    // A mark made while an upload runs stays pending for the next upload.
                    if (TradeStatusManager.FindTrade(first.Tid) <= 0)
                        TradeStatusManager.CreateTrade(Nick, first.Tid, first.BuyerNick, first.Created, first.Modified);
                    frm.SubmitUpdateStatus(TradeStatusManager.GetChangedList());
                    System.Threading.Thread.Sleep(20);
                    TradeStatusManager.SetPrintedExpress(first.Tid, true);
                    frm.SubmitUpdateStatus(TradeStatusManager.GetChangedList());
                    Pump(() => !Field<System.ComponentModel.BackgroundWorker>(frm, "requestUpdateWorker").IsBusy);
                    Assert.Contains(TradeStatusManager.GetChangedList(), s => s.TradeId == first.Tid);
                }
            }
            finally
            {
                UserSetting.AutoLoadTrade = autoLoad;
            }
        }
    }
}
