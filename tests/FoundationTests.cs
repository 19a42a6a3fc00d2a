using System;
using System.Collections.Generic;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Domain;
using Xunit;

namespace EnterpriseApps.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void DesCipherDecryptsToTheOriginalAndAnythingElseIsAFormatError()
        {
            string plain = "张三|13800000000|浙江省 杭州市 西湖区";
            string cipher = Utility.DESEncrypt(plain);
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, Utility.DESDecrypt(cipher));
            Assert.Throws<FormatException>(() => Utility.DESDecrypt("不是密文"));
            Assert.Throws<FormatException>(() => Utility.DESDecrypt("QUJD"));
        }

        [Fact]
        public void ParseErrorReadsTheErrorBody()
        {
            ResponseError error = Utility.ParseError("{\"Error\":\"10\",\"Message\":\"用户名或密码错误\"}");
            Assert.Equal("10", error.Error);
            Assert.Equal("用户名或密码错误", error.Message);
        }

        [Theory]
        [InlineData("")]
        [InlineData("123")]
        [InlineData("2026-12-14 08:00:00")]
        [InlineData("[{\"ItemId\":1,\"Error\":\"x\"}]")]
        [InlineData("{\"StockErrorType\":1,\"Message\":\"库存不足\"}")]
        [InlineData("{\"Error\":\"01\",\"Message\":\"m\",\"ItemId\":3}")]
        public void ParseErrorTakesEveryOtherBodyAsSuccess(string body)
        {
            Assert.Null(Utility.ParseError(body));
        }
    
        [Fact]
        public void TradeStatusWrittenToTheLocalDatabaseIsReadBack()
        {
            new SqliteHelper();
            long tid = NewTid();
            Assert.True(TradeStatusManager.CreateTrade("店铺A", tid, "买家甲", "2026-12-01 10:00:00", null) > 0);
            Assert.True(TradeStatusManager.SaveExpressInfo(tid, "YTO", "YT1234567890"));
            Assert.True(TradeStatusManager.SetPrintedExpress(tid, true));

            TopTradeLocal local = TradeStatusManager.GetTrade(tid);
            Assert.Equal("店铺A", local.SellerNick);
            Assert.Equal("买家甲", local.BuyerNick);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), local.CreateTime);
            Assert.Equal(1, local.IsExpress);
            Assert.Equal("YT1234567890", local.ExpressCode);
            Assert.Contains(TradeStatusManager.GetChangedList(), s => s.TradeId == tid && s.ExpressCompany == "YTO");
        }

        [Fact]
        public void ServerTradeStatusIsTakenUnlessTheLocalCopyIsNewer()
        {
            new SqliteHelper();
            long fresh = NewTid();
            long edited = fresh + 7;
            TradeStatusManager.CreateTrade("店铺A", edited, "买家甲", null, null);
            TradeStatusManager.SaveExpressInfo(edited, "YTO", "LOCAL1");
            DateTime yesterday = DateTime.Now.AddDays(-1);
            List<TopTradeStatus> server = new List<TopTradeStatus>
            {
                new TopTradeStatus { SellerNick = "店铺A", TradeId = fresh, IsExpress = 1, ExpressCompany = "STO", ExpressCode = "SERVER1", LastUpdate = yesterday },
                new TopTradeStatus { SellerNick = "店铺A", TradeId = edited, IsExpress = 1, ExpressCompany = "STO", ExpressCode = "SERVER2", LastUpdate = yesterday }
            };

            Assert.Equal(2, TradeStatusManager.CreateOrUpdate(server));
            Assert.Equal("SERVER1", TradeStatusManager.GetTrade(fresh).ExpressCode);
            Assert.Equal("LOCAL1", TradeStatusManager.GetTrade(edited).ExpressCode);
            List<TopTradeStatus> changed = TradeStatusManager.GetChangedList();
            Assert.Contains(changed, s => s.TradeId == edited);
            Assert.DoesNotContain(changed, s => s.TradeId == fresh);
        }

        [Fact]
        public void SavedTradeComesBackWithDecryptedReceiverFlagsAndOrders()
        {
            new SqliteHelper();
            long tid = NewTid();
            string nick = "店铺" + tid;
            Trade trade = new Trade
            {
                Tid = tid, SellerNick = nick, BuyerNick = Utility.DESEncrypt("买家乙"), Status = "WAIT_SELLER_SEND_GOODS",
                Created = "2026-12-02 09:30:00", Payment = "25", HasPostFee = true, IsLgtype = false,
                ReceiverName = Utility.DESEncrypt("李四"), ReceiverAddress = Utility.DESEncrypt("文三路 1 号"),
                ReceiverMobile = Utility.DESEncrypt("13900000000"), ReceiverPhone = Utility.DESEncrypt(string.Empty),
                Orders = new List<Order> { new Order { Oid = tid * 10, Title = "杯子", Price = "12.5", Num = 2 } }
            };
            TBTradeManager.SaveTrades(new List<Trade> { trade });

            Trade read = Assert.Single(TBTradeManager.GetTradeList(nick, "2026-12-02 00:00:00", "2026-12-02 23:59:59", false, null));
            Assert.Equal("买家乙", read.BuyerNick);
            Assert.Equal("李四", read.ReceiverName);
            Assert.Equal("2026-12-02 09:30:00", read.PayTime);
            Assert.Equal("25.00", read.Payment);
            Assert.True(read.HasPostFee);
            Order order = Assert.Single(read.Orders);
            Assert.Equal("12.50", order.Price);
            Assert.Equal(2, order.Num);

            TBTradeManager.Clear(nick);
            Assert.Empty(TBTradeManager.GetTradeList(nick, "2026-12-02 00:00:00", "2026-12-02 23:59:59", false, null));
        }

        [Fact]
        public void SavedWaybillCodeKeepsItsAddressAndWeight()
        {
            new SqliteHelper();
            string code = "WB" + NewTid();
            WlbWaybillCodeV2 waybill = new WlbWaybillCodeV2
            {
                CP = "YTO", WaybillCode = code, SellerNick = "店铺A", OrderId = "1001", Province = "浙江省", City = "杭州市",
                Town = "西湖区", Address = "文三路 100 号", Weight = 1.25m
            };
            Assert.Equal(1, WlbWaybillCodeV2Manager.SaveWlbWaybillCode(new List<WlbWaybillCodeV2> { waybill }));
            Assert.Equal(1, WlbWaybillCodeV2Manager.SaveWlbWaybillCode(new List<WlbWaybillCodeV2> { waybill }));

            WlbWaybillCodeV2 read = WlbWaybillCodeV2Manager.FindCode("YTO", code, null);
            Assert.Equal("文三路 100 号", read.Address);
            Assert.Equal(1.25m, read.Weight);
            Assert.Equal(0, read.Status);
        }

        [Fact]
        public void SaleSpecsTileIntoEveryCombinationOfTheSelectedOptions()
        {
            Product product = new Product
            {
                SpecProps = "<SaleProps><Prop Name=\"颜色\" InputMode=\"CHECKBOX_GROUP\">"
                    + "<Option Value=\"1\" Text=\"红色\" Selected=\"true\" /><Option Value=\"2\" Text=\"白色\" />"
                    + "<Option Value=\"3\" Text=\"黑色\" Selected=\"true\" /></Prop>"
                    + "<Prop Name=\"尺码\" InputMode=\"CHECKBOX_GROUP\"><Option Value=\"S\" Text=\"S\" Selected=\"true\" />"
                    + "<Option Value=\"M\" Text=\"M\" Selected=\"true\" /></Prop>"
                    + "<Prop Name=\"备注\" InputMode=\"TEXT\" /></SaleProps>"
            };

            Assert.Equal(new[] { "红色 S", "红色 M", "黑色 S", "黑色 M" }, Utility.TileSaleProps(product, AppCache.Plat.V));
            Assert.Equal("颜色:黑色 尺码:M", Utility.TileSaleProps(product, AppCache.Plat.N)[3]);
            Assert.Equal("{\"颜色\":\"红色\",\"尺码\":\"M\"}", Utility.TileSaleProps(product.SalePropsValidOptions, 2)[1]);
            Assert.Null(Utility.TileSaleProps(new Product(), AppCache.Plat.V));
        }

        private static long NewTid()
        {
            return DateTime.Now.Ticks / 1000 % 1000000000000 + new Random().Next(1000);
        }
    }
}
