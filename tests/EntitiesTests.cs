using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EnterpriseApps.Tests
{
    public class EntitiesTests
    {
        [Fact]
        public void ProductWithSkusRoundTripsThroughServerJson()
        {
            var product = new Product
            {
                ItemId = 7, Code = "A-01", Name = "衬衫", Enable = "1", SkuMode = 1, MinStock = null, MaxStock = 50,
                SkuItems = new List<SkuItem>
                {
                    new SkuItem { ItemId = 7, SkuCode = "A-01-R", SkuName = "红色", Cost = 12.5, MinStock = 2 },
                    new SkuItem { ItemId = 7, SkuCode = "A-01-B", SkuName = "蓝色", Cost = 13 }
                }
            };

            string json = product.ToJSONString();
            // The server reads and writes the .NET property names as keys.
            JObject wire = JObject.Parse(json);
            Assert.Equal("A-01-R", (string)wire["SkuItems"][0]["SkuCode"]);
            Assert.Equal(JTokenType.Null, wire["MinStock"].Type);

            Product back = Product.ParseJSON(json);
            Assert.Equal(7, back.ItemId);
            Assert.Null(back.MinStock);
            Assert.Equal(50, back.MaxStock);
            Assert.Equal(new[] { "A-01-R", "A-01-B" }, back.SkuItems.Select(s => s.SkuCode));
            Assert.Equal(2, back.SkuItems[0].MinStock);
            Assert.Null(back.SkuItems[1].MinStock);
        }

        [Fact]
        public void StockFormWithDetailsRoundTripsAndBadTextGivesNull()
        {
            var form = new StockForm
            {
                SBID = 31, SBCID = (int)SaleBillCategory.XiaoShouChuKu, SBCName = SaleBillCategory.XiaoShouChuKu.GetEnumDescription(),
                IOType = (int)StorageIO.Out, CreateDate = new DateTime(2015, 3, 2, 10, 30, 0), TargetWAID = 1, Money = 99.5,
                Items = new List<StockFormDetail>
                {
                    new StockFormDetail { ItemId = 7, SkuCode = "A-01-R", Num = 2, Price = 49.75, Money = 99.5 }
                }
            };

            List<StockForm> list = StockForm.ParseJSONArray("[" + form.ToJSONString() + "]");
            StockForm back = Assert.Single(list);
            Assert.Equal(2, back.SBCID);
            Assert.Equal("销售出库单", back.SBCName);
            Assert.Equal(2, back.IOType);
            Assert.Equal(new DateTime(2015, 3, 2, 10, 30, 0), back.CreateDate);
            StockFormDetail detail = Assert.Single(back.Items);
            Assert.Equal("A-01-R", detail.SkuCode);
            Assert.Equal(2, detail.Num);

            // DlgSaleStatsDetail shows "数据格式错误" when the list is null.
            Assert.Null(StockForm.ParseJSONArray("<html>500</html>"));
            Assert.Null(StockForm.ParseJSONArray(""));
        }

        [Fact]
        public void LocalTradeStatusSurvivesTheServerCopy()
        {
            var local = new TopTradeLocal
            {
                RecordId = 4, SellerNick = "店铺", TradeId = 1234567890123, BuyerNick = "买家", IsExpress = 1,
                ExpressTime = new DateTime(2015, 5, 1, 8, 0, 0), ExpressCompany = "SF", ExpressCode = "123456",
                IsTakeOut = 1, StockFormId = 31, LastUpdate = new DateTime(2015, 5, 2, 9, 0, 0)
            };

            string json = TopTradeLocal.Parse(local).ToJSONString();
            TopTradeLocal back = TopTradeLocal.Parse(TopTradeStatus.ParseJSONArray("[" + json + "]")[0]);

            Assert.Equal(local.TradeId, back.TradeId);
            Assert.Equal(local.ExpressTime, back.ExpressTime);
            Assert.Equal(local.ExpressCode, back.ExpressCode);
            Assert.Equal(local.StockFormId, back.StockFormId);
            Assert.Equal(local.LastUpdate, back.LastUpdate);
            Assert.Equal(local.SendWareTime, back.SendWareTime);
        }

        [Fact]
        public void ExpressMessageIndexerReadsFieldsByName()
        {
            var msg = new ExpressMessage { ReceiverName = "张三", OrderWareExplain3 = "衬衫 x2", QRCode = new byte[] { 1 } };

            Assert.Equal("张三", msg["ReceiverName"]);
            Assert.Equal("衬衫 x2", msg["OrderWareExplain3"]);
            Assert.Null(msg["SenderName"]);
            Assert.Null(msg["NoSuchField"]);
            Assert.Null(msg["Item"]);

            ExpressMessage copy = msg.Clone();
            copy.ReceiverName = "李四";
            Assert.Equal("张三", msg.ReceiverName);
        }

        [Fact]
        public void EveryDesignerLabelNamesAStringFieldOfItsGroup()
        {
            var sets = new[] { ExpressMessage.SenderSet, ExpressMessage.ReceiverSet, ExpressMessage.OrderSet };
            var names = sets.SelectMany(s => s).Select(l => l.Name).ToList();
            Assert.Equal(names.Count, names.Distinct().Count());
            Assert.All(ExpressMessage.SenderSet, l => Assert.StartsWith("Sender", l.Name));
            Assert.All(ExpressMessage.ReceiverSet, l => Assert.StartsWith("Receiver", l.Name));

            // ExpressTemplateContent casts msg[label.Name] to string, so every field must be a string.
            foreach (string name in names)
            {
                Assert.Equal(typeof(string), typeof(ExpressMessage).GetProperty(name).PropertyType);
            }
        }

        [Fact]
        public void TemplateContentFillsNamedLabelsFromTheMessage()
        {
            var font = new Font(FontFamily.GenericSansSerif, 10);
            var template = new ExpressTemplateContent
            {
                LabelSet = new List<ExpressLabel>
                {
                    new ExpressLabel("ReceiverName", "[收件人姓名]", "收件人姓名") { Font = font },
                    new ExpressLabel("", "易碎品", "") { Font = font }
                }
            };
            var msg = new ExpressMessage { ReceiverName = "张三" };

            ExpressTemplateContent filled = template.Clone(msg);

            Assert.Equal("张三", filled.LabelSet[0].Text);
            Assert.Equal("易碎品", filled.LabelSet[1].Text);
            Assert.Equal("[收件人姓名]", template.LabelSet[0].Text);
        }

        [Fact]
        public void SpecPropsXmlMatchesTheLayoutTheOrderScreensCompare()
        {
            var props = new List<Prop> { new Prop(null, "颜色", "红色"), new Prop(null, "尺码", "L") };

            string xml = Prop.ToXml(props);

            Assert.Equal("<SaleProps><Prop Name=\"颜色\" Value=\"红色\" /><Prop Name=\"尺码\" Value=\"L\" /></SaleProps>", xml);
            Assert.Equal(new[] { "颜色=红色", "尺码=L" }, Prop.ParseXml(xml).Select(p => p.Name + "=" + p.Value));
            Assert.Null(Prop.ToXml(null));
            Assert.Empty(Prop.ParseXml(null));
        }
    }
}
