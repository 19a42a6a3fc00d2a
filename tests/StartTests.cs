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
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Newtonsoft.Json.Linq;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The start: logging in through FrmLogin against the stand-in back end started in-process.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly IDisposable server;

        public StartTests()
        {
            int port;
            server = StandIn.Start(out port);
            Utility.Ticket = null;
        }

        public void Dispose()
        {
            Utility.Ticket = null;
            server.Dispose();
        }

        [Fact]
        public void LoginFromLinkClosesWithOkAndFillsTicketAndCache()
        {
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            Assert.Equal("admin", Utility.Ticket.UserName);
            Assert.False(string.IsNullOrEmpty(Utility.Ticket.TicketId));
            Assert.Equal("127.0.0.1", AppCache.IpAddress);
            Assert.InRange(AppCache.TimeEquationMs, -60000, 60000);
            Assert.NotNull(AppCache.ProductList);
            Assert.NotEmpty(AppCache.WareHouseList);
            Assert.Contains(AppCache.UserList, u => u.UserName == "admin");
        }

        [Fact]
        public void WrongPasswordShowsBackEndErrorAndKeepsWindowOpen()
        {
            using (FrmLogin login = new FrmLogin())
            {
                login.Show();
                Field<TextBox>(login, "txtUserName").Text = "admin";
                Field<TextBox>(login, "txtPassword").Text = "wrong";
                Field<Button>(login, "btnLogin").PerformClick();
                Assert.Equal("用户名或密码错误", Field<Label>(login, "labMessage").Text);
                Assert.True(login.Visible);
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.Null(Utility.Ticket);
            }
        }
        [Fact]
        public void OnlyTradeTracesSwitchedOnInTheSettingsReachTheBackEnd()
        {
            Server.Store.Current.List("SystemSetting").Children<JObject>()
                .First(x => (string)x["SettingKey"] == "TBTradeTrace")["SettingValue"] = "X_SERVICE_AUDITED";
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));

            Main.PushTBTradeTraceToQueue("1001;1002", "店铺A", "X_SERVICE_AUDITED");
            Main.PushTBTradeTraceToQueue("1003", "店铺A", "X_LOGISTICS_PRINTED");

            JArray traces = Server.Store.Current.List("TBTradeTrace");
            for (int i = 0; i < 50 && traces.Count < 2; i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(300);
            Assert.Equal(new long[] { 1001, 1002 }, traces.Select(t => (long)t["Tid"]).OrderBy(t => t));
            Assert.All(traces, t => Assert.Equal("X_SERVICE_AUDITED", (string)t["Action"]));
        }

        [Fact]
        public void ComboStockPerWarehouseIsTheFewestSetsItsComponentsMake()
        {
            List<WareHouse> wareHouses = AppCache.WareHouseList;
            AppCache.WareHouseList = new List<WareHouse> { new WareHouse { WareHouseId = 1 }, new WareHouse { WareHouseId = 2 } };
            try
            {
                Product combo = new Product
                {
                    ItemId = 9,
                    IsComponent = 1,
                    ComponentList = new List<Component>
                    {
                        new Component { CompItemId = 1, Count = 2 },
                        new Component { CompItemId = 2, SkuCode = "B-1", Count = 1 }
                    }
                };
                List<Stock> stocks = new List<Stock>
                {
                    new Stock { ItemId = 1, WareHouseId = 1, EndNum = 5 },
                    new Stock { ItemId = 2, WareHouseId = 1, SkuCode = "B-1", EndNum = 3 },
                    new Stock { ItemId = 2, WareHouseId = 1, SkuCode = "B-2", EndNum = 10 },
                    new Stock { ItemId = 1, WareHouseId = 2, EndNum = 1 },
                    new Stock { ItemId = 2, WareHouseId = 2, SkuCode = "B-1", EndNum = 4 }
                };

                Main.SumComponentsStock(combo, stocks);

                Assert.Equal(new double[] { 2, 0 }, combo.StockDetail.Select(s => s.EndNum));
                Assert.All(combo.StockDetail, s => Assert.Equal(9, s.ItemId));
                Assert.Equal(new[] { 1, 2 }, combo.StockDetail.Select(s => s.WareHouseId));
            }
            finally
            {
                AppCache.WareHouseList = wareHouses;
            }
        }
    }
}
