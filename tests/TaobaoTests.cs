using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The Taobao shop: Trans.TopClient through the Top.Api replacement, and the RDS trade file as DlgLoadTrades reads
    /// it into TBTradeManager, against the stand-in started in-process (seed/taobao.json).
    /// </summary>
    public class TaobaoTests : IDisposable
    {
        private const string Nick = "测试店铺";
        private const string Session = "tb-session-100001";

        private readonly IDisposable server;

        public TaobaoTests()
        {
            int port;
            server = StandIn.Start(out port);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static TradesSoldGetResponse SoldPage(string session, long pageNo)
        {
            TradesSoldGetRequest request = new TradesSoldGetRequest();
            request.Fields = "tid,status,created,buyer_nick,receiver_name,payment,orders,promotion_details";
            request.Status = "WAIT_SELLER_SEND_GOODS";
            request.PageNo = pageNo;
            request.PageSize = 3;
            return new TopClient(Settings.Default.TopAppkey, Utility.TOP_APPSECRET, session).Request<TradesSoldGetResponse>(request);
        }

        [Fact]
        public void TradesSoldComeByStatusAndPageWithOrdersAndPromotions()
        {
            TradesSoldGetResponse first = SoldPage(Session, 1);
            TradesSoldGetResponse second = SoldPage(Session, 2);

            Assert.False(first.IsError);
            Assert.Equal(4, first.TotalResults);
            Assert.Equal(3, first.Trades.Count);
            Trade last = Assert.Single(second.Trades);
            List<Trade> all = first.Trades.Concat(second.Trades).ToList();
            Assert.All(all, t => Assert.Equal("WAIT_SELLER_SEND_GOODS", t.Status));
            Assert.Equal(all.OrderByDescending(t => t.Created).Select(t => t.Tid), all.Select(t => t.Tid));
            Assert.Equal(4, all.Select(t => t.Tid).Distinct().Count());

            Trade two = all.Single(t => t.Orders.Count == 2);
            Assert.Equal("李四", two.ReceiverName);
            Assert.Equal(new[] { "620002", "620011" }, two.Orders.Select(o => o.SkuId));
            Assert.Equal("满100减10", Assert.Single(two.PromotionDetails).PromotionName);
            Assert.Null(two.SellerMemo);
        }

        [Fact]
        public void InvalidSessionIsAnErrorThatTopClientDoesNotRetry()
        {
            Stopwatch watch = Stopwatch.StartNew();
            TradesSoldGetResponse response = SoldPage("expired-session", 1);
            watch.Stop();

            Assert.True(response.IsError);
            Assert.Equal("27", response.ErrCode);
            Assert.Equal("invalid-sessionkey", response.SubErrCode);
            Assert.Null(response.Trades);
            Assert.False(TopClient.IsRetryable(response));
            Assert.True(watch.ElapsedMilliseconds < 500, "an answer that is not retried comes back without the 500 ms pause");
        }

        [Theory]
        [InlineData(15, "isp.top-remote-connection-timeout", true)]
        [InlineData(520, "isp.remote-service-error", true)]
        [InlineData(15, "isv.trade-not-exist", false)]
        [InlineData(27, "isp.remote-service-error", false)]
        [InlineData(520, null, false)]
        public void OnlyServerSideSubErrorsWithCode15OrFrom100AreRetried(int code, string subCode, bool retried)
        {
            string body = "{\"error_response\":{\"code\":" + code + ",\"msg\":\"m\"" + (subCode == null ? "" : ",\"sub_code\":\"" + subCode + "\"") + "}}";
            Assert.Equal(retried, TopClient.IsRetryable(TopUtils.ParseResponse<TradeFullinfoGetResponse>(body)));
        }

        [Fact]
        public void MemoAndFlagSetAsDlgMemoDoesAreReadBackByFullInfo()
        {
            TopClient client = new TopClient(Settings.Default.TopAppkey, Utility.TOP_APPSECRET, Session);
            TradeMemoUpdateRequest request = new TradeMemoUpdateRequest();
            request.Tid = 2026120100002;
            request.Flag = 4L;
            request.Memo = "已联系买家，改发顺丰";
            request.Reset = false;
            Assert.False(client.Request<TradeMemoUpdateResponse>(request).IsError);

            TradeFullinfoGetRequest get = new TradeFullinfoGetRequest();
            get.Fields = "tid,seller_memo,seller_flag,orders.title";
            get.Tid = 2026120100002;
            Trade trade = client.Request<TradeFullinfoGetResponse>(get).Trade;
            Assert.Equal("已联系买家，改发顺丰", trade.SellerMemo);
            Assert.Equal(4, trade.SellerFlag);
            Assert.Equal(2, trade.Orders.Count);
            Assert.Null(trade.ReceiverName);
        }

        [Fact]
        public void BusinessErrorFromTheGatewayReachesTheCaller()
        {
            TradeMemoUpdateRequest request = new TradeMemoUpdateRequest();
            request.Tid = 1;
            request.Memo = "备注";
            List<TaobaoStatus> shops = AppCache.TaobaoStatusList;
            AppCache.TaobaoStatusList = new List<TaobaoStatus> { new TaobaoStatus { Nick = Nick, AppKey = string.Empty, SessionKey = Session } };
            TopClient client = AppCache.GetTopClient(Nick);
            AppCache.TaobaoStatusList = shops;
            TradeMemoUpdateResponse response = client.Request<TradeMemoUpdateResponse>(request);

            Assert.True(response.IsError);
            Assert.Equal("15", response.ErrCode);
            Assert.Equal("isv.trade-not-exist", response.SubErrCode);
        }

        /// <summary>
        /// DlgLoadTrades.RequestData and ImportTradeFromFile step by step: the RDS page answers a file name; the file is
        /// gzip with lines of trades_sold_get_response, an empty line, the status time and statuses, then the fenxiao
        /// orders; TBTradeManager saves both kinds of trade with buyer and receiver decrypted.
        /// </summary>
        [Fact]
        public void RdsTradeFileIsSavedByTBTradeManagerAndReadBack()
        {
            new SqliteHelper();
            TBTradeManager.Clear(Nick);
            MyWebClient client = new MyWebClient();
            NameValueCollection keys = new NameValueCollection();
            keys.Add("SellerNick", Utility.DESEncrypt(Nick));
            string name = client.Post(Utility.RdsServerAddress + "/RdsTradeZipV4.aspx", keys).Trim();
            Assert.EndsWith(".txt", name);

            string zipped = Path.GetTempFileName();
            string file = Path.GetTempFileName();
            File.WriteAllBytes(zipped, client.GetData(Utility.RdsServerAddress + "/" + name));
            GZipWrapper.DeCompressFile(zipped, file);
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            File.Delete(zipped);
            File.Delete(file);

            Assert.Equal(5, lines.Length);
            TradesSoldGetResponse trades = TopUtils.ParseResponse<TradesSoldGetResponse>(lines[0]);
            Assert.Equal(14, trades.TotalResults);
            Assert.NotEqual("李四", trades.Trades.Single(t => t.Tid == 2026120100002).ReceiverName);
            TBTradeManager.SaveTrades(trades.Trades);
            Assert.Equal(string.Empty, lines[1]);
            FenxiaoOrdersGetResponse fenxiao = TopUtils.ParseResponse<FenxiaoOrdersGetResponse>(lines[4]);
            TBTradeManager.SaveTrades(TBTradeManager.ParseTrades(Nick, fenxiao.PurchaseOrders));

            List<Trade> saved = TBTradeManager.GetTradeList(Nick, "2026-12-01 00:00:00", "2026-12-31 23:59:59", false, "WAIT_SELLER_SEND_GOODS");
            Assert.Equal(5, saved.Count);
            Trade two = saved.Single(t => t.Tid == 2026120100002);
            Assert.Equal("tb_buyer02", two.BuyerNick);
            Assert.Equal("李四", two.ReceiverName);
            Assert.Equal("世纪大道200号", two.ReceiverAddress);
            Assert.Equal("13800000002", two.ReceiverMobile);
            Assert.Equal(2, two.Orders.Count);
            Assert.Equal("满100减10", Assert.Single(two.PromotionDetails).PromotionName);
            Trade purchase = saved.Single(t => t.Tid == 9026120800001);
            Assert.Equal("fx_distributor01", purchase.BuyerNick);
            Assert.Equal("钱七", purchase.ReceiverName);
            Assert.Equal("TX001-BK-M", Assert.Single(purchase.Orders).OuterSkuId);
        }
    }
}
