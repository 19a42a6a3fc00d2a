using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The couriers' own e-waybills (SF, YTO, STO, Yunda) against their stand-ins started in-process, with a login as
    /// admin: the courier clients (SFApi, YTOApi, STOApi, YundaApi) here, their dialogs in EwaybillTests.Dialogs.cs.
    /// </summary>
    public partial class EwaybillTests : IDisposable
    {
        private static long lastTid = DateTime.UtcNow.Ticks / 10000;

        private readonly IDisposable server;
        private readonly int port;
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        private readonly MessageBoxes messageBoxes;
        private readonly List<string> messages = new List<string>();

        public EwaybillTests()
        {
            server = StandIn.Start(out port);
            new SqliteHelper();
            // The local waybill records outlive the stand-in's store, so each run's waybill numbers start elsewhere.
            foreach (string counter in new[] { "sfMailNo", "ytoMailNo", "stoBillNo", "yundaMailNo" })
            {
                Server.Store.Current.List("Counters").Add(new Newtonsoft.Json.Linq.JObject { ["Name"] = counter, ["Value"] = lastTid % 100000000 * 10 });
            }
            foreach (PropertyInfo option in typeof(UserSetting).GetProperties().Where(p => p.Name.EndsWith("ELogisticsOption")))
            {
                saved[option.Name] = option.GetValue(null);
            }
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            messageBoxes = new MessageBoxes(messages, DialogResult.OK);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            foreach (KeyValuePair<string, object> value in saved)
            {
                typeof(UserSetting).GetProperty(value.Key).SetValue(null, value.Value);
            }
            server.Dispose();
        }

        [Fact]
        public void EachCourierRefusesAnOrderWithoutReceiverAddress()
        {
            SfOrderResponse sf = new SFApi("SF0571001", "sfcheck001").OrderCreate(new SfOrderRequest { orderid = "A1", d_contact = "张收货", d_tel = "13900000002" });
            Assert.True(sf.IsError);
            Assert.Equal("到件方地址不能为空(8014)", sf.ErrorMessage);

            YTOOrderResponse yto = YTOApi.PostOrder(new YTOOrderRequest { clientID = "K57100001", tradeNo = "A2", txLogisticID = "LPA2", receiver = new YtoMember { name = "张收货" } }, "K57100001", "yto0001key");
            Assert.True(yto.IsError);
            Assert.Equal("收件人地址不能为空", yto.ErrorMessage);

            STOApi.STOToken token = STOApi.CreateToken("杭州示例商贸", "sto0001", "浙江杭州公司");
            StoExpnosResponse numbers = STOApi.RequestExpnos(token, 1);
            Assert.False(numbers.IsError);
            StoPostOrderResponse sto = STOApi.PostOrders(token, new StoOrderPostData { billno = numbers.Expnos[0], orderno = "A3", receiveperson = "张收货" });
            Assert.True(sto.IsError);
            Assert.Equal("收件地址必须要填写", sto.ErrorMessage);

            YundaOrder order = new YundaOrder { order_serial_no = "A4", sender = new YundaOrderSender(), receiver = new YundaOrderReceiver { name = "张收货", city = "上海市,上海市,青浦区" } };
            order.receiver.address = order.receiver.city + " ";
            YundaOrderResponse yunda = YundaApi.PostOrders(new List<YundaOrder> { order }, "YD5710001", "yunda0001")["A4"];
            Assert.Equal(0, yunda.Status);
            Assert.Equal("收件人地址不能为空", yunda.Message);
        }
    }
}
