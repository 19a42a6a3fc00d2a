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

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The couriers' own e-waybills (SF, YTO, STO, Yunda) against their stand-ins started in-process, with a login as
    /// admin: the courier clients (SFApi, YTOApi, STOApi, YundaApi) here, their dialogs in EwaybillTests.Dialogs.cs.
    /// </summary>
    public partial class EwaybillTests : IDisposable
    {
        private static readonly string[] Addresses = { "HttpServerAddress", "SFServerAddress", "YTOServerAddress", "STOServerAddress", "YundaServerAddress" };
        private static long lastTid = DateTime.UtcNow.Ticks / 10000;

        private readonly IDisposable server;
        private readonly int port;
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        private readonly System.Windows.Forms.Timer messageBoxes = new System.Windows.Forms.Timer { Interval = 100 };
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
            foreach (string name in Addresses)
            {
                saved[name] = Settings.Default[name];
                Settings.Default[name] = ((string)Settings.Default[name]).Replace("127.0.0.1:18080", "127.0.0.1:" + port);
            }
            foreach (PropertyInfo option in typeof(UserSetting).GetProperties().Where(p => p.Name.EndsWith("ELogisticsOption")))
            {
                saved[option.Name] = option.GetValue(null);
            }
            using (FrmLogin login = new FrmLogin())
            {
                login.DefaultUserName = "admin";
                login.DefaultPassword = "168";
                Assert.Equal(DialogResult.OK, login.ShowDialog());
            }
            // Every message box is recorded and answered with OK.
            messageBoxes.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.DialogResult = DialogResult.OK;
                }
            };
            messageBoxes.Start();
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            foreach (KeyValuePair<string, object> value in saved)
            {
                PropertyInfo option = typeof(UserSetting).GetProperty(value.Key);
                if (option != null)
                {
                    option.SetValue(null, value.Value);
                }
                else
                {
                    Settings.Default[value.Key] = value.Value;
                }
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
