using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms;
using JDCloudSDK.Evmenia;
using Newtonsoft.Json.Linq;
using Telvovio.Api.Request;
using Telvovio.Api.Response;
using Top.Api.Domain;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// JD shops through Trans.JdClient / Telvovio.Api, and 002's HuFuTools, against the stand-in started in-process.
    /// </summary>
    public class JdTests : IDisposable
    {
        private const string Nick = "JD:jdshop01";
        private const string Session = "jd-session-60001";
        private const string OptionalFields = "pay_type,order_total_price,order_seller_price,order_payment,freight_price,seller_discount,balance_used,order_state,return_order,invoice_info,order_remark,order_start_time,order_end_time,modified,vender_remark,pin,waybill,logistics_id,consignee_info,item_info_list,coupon_detail_list";

        private readonly IDisposable server;
        private readonly List<TaobaoStatus> shops;
        private readonly int port;

        public JdTests()
        {
            server = StandIn.Start(out port);
            shops = AppCache.TaobaoStatusList;
            AppCache.TaobaoStatusList = new List<TaobaoStatus> { new TaobaoStatus { Nick = Nick, SessionKey = Session, Platform = 2 } };
        }

        public void Dispose()
        {
            AppCache.TaobaoStatusList = shops;
            server.Dispose();
        }

        /// <summary>One page as DlgLoadTrades.RequestJDData asks for it, then TBTradeManager.ParseTrades.</summary>
        private static List<Trade> LoadPage(string session, string states, out OrderSearchResponse response)
        {
            OrderSearchRequest request = new OrderSearchRequest();
            request.orderState = states;
            request.page = "1";
            request.pageSize = "40";
            request.optionalFields = OptionalFields;
            response = new JdClient(session).Request<OrderSearchResponse>(request);
            int total;
            return response.IsError ? null : TBTradeManager.ParseTrades(Nick, response.orderSearch, out total);
        }

        [Fact]
        public void DlgLoadTradesDownloadsEveryJdOrderIntoTheLocalCache()
        {
            new SqliteHelper();
            TBTradeManager.Clear(Nick);
            using (DlgLoadTrades dialog = new DlgLoadTrades())
            {
                BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
                object error = typeof(DlgLoadTrades).GetMethod("RequestJDData", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { worker, Nick, null });
                Assert.Null(error);
            }
            List<Trade> trades = TBTradeManager.GetTradeList(Nick, "2000-01-01 00:00:00", "2099-12-31 23:59:59", false, "");
            Assert.Equal(new long[] { 880001, 880002, 880003, 880004, 880005, 880006 }, trades.Select(t => t.Tid).OrderBy(t => t));
            Assert.Equal("2026-12-11 14:03:00", TBTradeManager.GetJDLastModified(Nick, true));
            Assert.Equal("2026-12-09 16:40:00", TBTradeManager.GetJDLastModified(Nick, false));
            TBTradeManager.Clear(Nick);
        }

        [Fact]
        public void JdOrdersMapOntoTradesByStatePaymentAndCoupons()
        {
            OrderSearchResponse response;
            List<Trade> waiting = LoadPage(Session, "WAIT_SELLER_STOCK_OUT", out response);
            Assert.Equal(new long[] { 880001, 880002 }, waiting.Select(t => t.Tid).OrderBy(t => t));
            Assert.All(waiting, t => Assert.Equal("WAIT_SELLER_SEND_GOODS", t.Status));

            Trade first = waiting.Single(t => t.Tid == 880001);
            Assert.Equal(Nick, first.SellerNick);
            Assert.Equal("sop", first.Type);
            Assert.Equal("张三(明细)", first.InvoiceName);
            Assert.Equal("请尽快发货", first.BuyerMessage);
            Assert.Equal("建国路1号", first.ReceiverAddress);
            Assert.Equal("10", first.DiscountFee);
            Assert.Equal("207", first.Payment);
            Assert.Equal(new long[] { 88000100, 88000101 }, first.Orders.Select(o => o.Oid));
            Assert.Equal("5.7", first.Orders[0].PartMjzDiscount);

            Trade cod = waiting.Single(t => t.Tid == 880002);
            Assert.Equal("cod", cod.Type);
            Assert.Equal("5", cod.Orders[0].DiscountFee);
            Assert.Equal("84", cod.Orders[0].TotalFee);

            List<Trade> later = LoadPage(Session, "WAIT_GOODS_RECEIVE_CONFIRM,WAIT_SELLER_DELIVERY,FINISHED_L,TRADE_CANCELED,LOCKED", out response);
            Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", later.Single(t => t.Tid == 880003).Status);
            Assert.Equal("SF1000000001", later.Single(t => t.Tid == 880003).Orders[0].InvoiceNo);
            Assert.Equal("TRADE_FINISHED", later.Single(t => t.Tid == 880004).Status);
            Assert.Equal("TRADE_CLOSED", later.Single(t => t.Tid == 880005).Status);
            Trade locked = later.Single(t => t.Tid == 880006);
            Assert.Equal("WAIT_SELLER_SEND_GOODS", locked.Status);
            Assert.Equal("WAIT_SELLER_AGREE", locked.Orders[0].RefundStatus);
        }

        [Fact]
        public void UnknownSessionEndsTheDownloadWithTheGatewaysChineseMessage()
        {
            OrderSearchResponse response;
            Assert.Null(LoadPage("expired-token", "WAIT_SELLER_STOCK_OUT", out response));
            Assert.True(response.IsError);
            Assert.Equal("access_token无效", response.SubErrMsg);
            Assert.Equal("19", response.SubErrCode);
        }

        /// <summary>DlgMemo's worker for a JD trade; returns the message the dialog would show, null on success.</summary>
        private static string UpdateMemo(long tid, string memo)
        {
            using (DlgMemo dialog = new DlgMemo())
            {
                dialog.Nick = Nick;
                DoWorkEventArgs e = new DoWorkEventArgs(new object[] { tid, 1, memo });
                typeof(DlgMemo).GetMethod("requestMemoWorker_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, e });
                return e.Result as string;
            }
        }

        [Fact]
        public void DlgMemoUpdatesTheJdRemarkThatJdUtilReadsBack()
        {
            Assert.Null(UpdateMemo(880002, "送货前电话联系"));
            Trade trade = JdUtil.GetTrade(880002, Nick, OptionalFields);
            Assert.Equal("送货前电话联系", trade.SellerMemo);
            Assert.Equal("上海", trade.ReceiverState);

            Assert.Equal("订单不存在", UpdateMemo(999999, "x"));
            Assert.Null(JdUtil.GetTrade(999999, Nick, OptionalFields));
        }

        [Fact]
        public void GiftSkuLookupAsTheOrderScreenReadsSkuThenWare()
        {
            Jayrock.Json.JsonObject sku = JdUtil.GetSku(2001, Nick, "ware_id,outer_id");
            Assert.Equal("TX-01-W-M", (string)sku["outer_id"]);
            Assert.False(sku.Contains("jd_price"));
            Jayrock.Json.JsonObject ware = JdUtil.GetWare(Utility.ParseLong(sku["ware_id"].ToString()), Nick, "title,item_num");
            Assert.Equal("TX-01", (string)ware["item_num"]);
            Assert.Equal("纯棉T恤", (string)ware["title"]);
            Assert.Null(JdUtil.GetWare(4040, Nick, "title"));
        }

        [Fact]
        public void JdShopTitleComesFromVenderInfoAndVasAnswersNotSubscribed()
        {
            Assert.Equal("银狐京东测试店", FrmMultiShop.RequestJdShopInfo("jdshop01", Session).Title);
            Assert.Null(FrmMultiShop.RequestJdShopInfo("jdshop01", "expired-token"));
            Assert.Null(FrmMultiShop.RequestJdExpiryDate("jdshop01", Session));

            Server.Store.Current.List("jdSubscriptions").Add(JObject.FromObject(new { user_name = "jdshop01", end_date = "2027-03-01 00:00:00" }));
            Assert.Equal(new DateTime(2027, 3, 1), FrmMultiShop.RequestJdExpiryDate("jdshop01", Session));
        }

        [Fact]
        public void HuFuCallsSignedWithTheAppsKeyGetTheirResult()
        {
            HuFuTools.ResetAppBasicInfo("hufu-demo-app", "hufu-demo-secret", "http://127.0.0.1:" + port + "/hufu", "hufu-demo-pwd");
            HuFuResult get = HuFuTools.GetHufuApi("img.query", "name=%E5%BC%A0%E4%B8%89&size=2");
            Assert.Null(get.Error);
            JObject result = (JObject)JObject.Parse(get.Result)["result"];
            Assert.Equal("img.query", (string)result["method"]);
            Assert.Equal("1000001", (string)result["customerId"]);
            Assert.Equal("张三", (string)result["params"]["name"]);

            HuFuResult post = HuFuTools.PostHufuApi("img.upload", "2000002", "{\"size\":3}");
            Assert.Null(post.Error);
            Assert.Equal(3, (int)JObject.Parse(post.Result)["result"]["data"]["size"]);
        }

        [Fact]
        public void HuFuCallSignedWithAWrongPasswordGetsTheErrorBody()
        {
            HuFuTools.ResetAppBasicInfo("hufu-demo-app", "hufu-demo-secret", "http://127.0.0.1:" + port + "/hufu", "wrong-password");
            HuFuResult res = HuFuTools.PostHufuApi("img.upload", "{\"size\":3}");
            Assert.Null(res.Result);
            Assert.Equal("401", res.Error.Code);
            Assert.Equal("UNAUTHENTICATED", res.Error.Status);
            Assert.Equal("signature does not match", res.Error.Message);
        }
    }
}
