using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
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
    /// The order screen's stock-out, send and order-line dialogs and the scan take-out (DlgScanTakeOut) through their
    /// own code, against the stand-in back end and Taobao gateway started in-process, logged in as the seed admin.
    /// Modal dialogs and message boxes are answered from WinForms timers.
    /// </summary>
    public partial class TakeOutTests : IDisposable
    {
        private const string Nick = "测试店铺";

        private readonly IDisposable server;
        private readonly Main main;
        private readonly List<string> messages = new List<string>();
        private readonly List<Form> dialogs = new List<Form>();
        private readonly MessageBoxes messageBoxes;

        public TakeOutTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            new SqliteHelper();
            main = new Main();
            Assert.NotEqual(IntPtr.Zero, main.Handle);
            messageBoxes = new MessageBoxes(messages, DialogResult.OK);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            dialogs.ForEach(d => d.Dispose());
            main.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        /// <summary>Shows the dialog and, once it is on screen, runs the action; gives up (Abort) after 20 s.</summary>
        private DialogResult Run(Form dlg, Action whenShown)
        {
            dialogs.Add(dlg);
            return Screens.Run(dlg, shown => whenShown());
        }

        /// <summary>The trade as the order screen holds it: from the shop, with a local status record.</summary>
        private static Trade Trade(long tid)
        {
            TradeFullinfoGetRequest get = new TradeFullinfoGetRequest();
            get.Fields = "tid,seller_nick,buyer_nick,type,status,created,modified,pay_time,payment,post_fee,total_fee,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,orders";
            get.Tid = tid;
            TopClient shop = new TopClient(Utility.GetTaobaoAppKey(Nick), Utility.GetTaoBaoAppSecret(Nick), Utility.GetSessionKey(Nick));
            Trade trade = shop.Request<TradeFullinfoGetResponse>(get).Trade;
            if (TradeStatusManager.FindTrade(tid) <= 0)
            {
                TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
            }
            return trade;
        }

        private static double Stock(string skuCode)
        {
            return (double)Server.Store.Current.List("Stock").Children<JObject>().Single(s => (string)s["SkuCode"] == skuCode && (int)s["WareHouseId"] == 1)["EndNum"];
        }

        [Fact]
        public void ChangingTheSkuOfAnOrderLineChangesItOnTheShop()
        {
            Order line = Trade(2026120100002).Orders.Single(o => o.OuterSkuId == "TX001-BK-M");
            DlgEditSkuProperty dlg = new DlgEditSkuProperty { Order = line, Nick = Nick };
            XPTable.Models.TableModel rows = Field<XPTable.Models.TableModel>(dlg, "tbPropertyRows");
            System.Windows.Forms.Timer loaded = new System.Windows.Forms.Timer { Interval = 50 };
            loaded.Tick += delegate
            {
                if (rows.Rows.Count == 2)
                {
                    loaded.Dispose();
                    rows.Rows[0].Cells[1].Text = "白色";
                    Field<Button>(dlg, "btnOK").PerformClick();
                }
            };
            DialogResult result = Run(dlg, loaded.Start);

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("颜色分类:白色;尺码:M", line.SkuPropertiesName);
            Assert.Equal("TX001-WT-M", line.OuterSkuId);
            JObject onShop = (JObject)Server.Store.Current.List("taobaoTrades").Children<JObject>().Single(t => (long)t["tid"] == 2026120100002)["orders"][0];
            Assert.Equal("TX001-WT-M", (string)onShop["outer_sku_id"]);
            Assert.Equal(line.SkuId, (string)onShop["sku_id"]);
        }

        [Fact]
        public void EditedOrderLineKeepsItsProductAndSkuAndTakesTheNewQuantity()
        {
            DlgAddTBOrder dlg = new DlgAddTBOrder { PropertiesFormat = 1 };
            dlg.Order = new Order { Iid = "1", OuterIid = "TX001", OuterSkuId = "TX001-WT-S", SkuPropertiesName = "白色 S", Num = 2, Price = "50" };
            DialogResult result = Run(dlg, delegate
            {
                Field<TextBox>(dlg, "txtNum").Text = "3";
                Field<Button>(dlg, "btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new object[] { "1", "TX001", "TX001-WT-S", "白色 S", 3L, "50", "150" },
                new object[] { dlg.Order.Iid, dlg.Order.OuterIid, dlg.Order.OuterSkuId, dlg.Order.SkuPropertiesName, dlg.Order.Num, dlg.Order.Price, dlg.Order.TotalFee });
            Assert.Equal("A-01", dlg.Shelf);
        }

        /// <summary>Scans the barcode into DlgScanTakeOut as a scanner does (the code, then Enter).</summary>
        private static void Scan(DlgScanTakeOut dlg, string barcode)
        {
            TextBox box = Field<TextBox>(dlg, "txtBarcode");
            box.Text = barcode;
            dlg.GetType().GetMethod("txtBarcode_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { box, new KeyPressEventArgs('\r') });
        }

        /// <summary>Scans the codes, submits the list and waits for the answer; returns the message shown.</summary>
        private string ScanAndSubmit(DlgScanTakeOut dlg, params string[] barcodes)
        {
            Label message = Field<Label>(dlg, "labMessage");
            Run(dlg, delegate
            {
                foreach (string barcode in barcodes)
                {
                    Scan(dlg, barcode);
                }
                message.TextChanged += delegate { dlg.Close(); };
                Field<Button>(dlg, "btnSubmit").PerformClick();
            });
            return message.Text;
        }

        [Fact]
        public void ScanTakeOutOfABarcodeWritesASaleFormAndLowersTheStock()
        {
            AppCache.GetProduct(1).SkuItems.Single(k => k.SkuCode == "TX001-BK-S").Barcode = "6900000000101";
            DlgScanTakeOut dlg = new DlgScanTakeOut();

            Assert.StartsWith("出库成功", ScanAndSubmit(dlg, "6900000000101", "6900000000101"));

            Assert.Equal(18.0, Stock("TX001-BK-S"));
            JObject saved = Server.Store.Current.List("StockForm").Children<JObject>().Last();
            Assert.StartsWith("XiaoShouChuKu", (string)saved["Code"]);
            Assert.Equal(118.0, (double)saved["Money"]);
            Assert.Equal(18.0, AppCache.GetProduct(1).StockDetail.Single(st => st.SkuCode == "TX001-BK-S" && st.WareHouseId == 1).EndNum);
            Assert.Equal(0, Field<DataGridView>(dlg, "grdProducts").Rows.Count);
            // The saved form as the order screen shows it after StockService/GetStockForm.
            using (FrmTakeOut view = new FrmTakeOut(FormType.Edit, StockForm.ParseJSON(saved.ToString()), true))
            {
                DataGridView lines = (DataGridView)view.Controls.Find("grdProducts", true)[0];
                Assert.Equal(new object[] { "TX001", "纯棉圆领T恤", "黑色 S", "件", 2.0 }, lines.Rows[0].Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value));
                Assert.Equal(new List<int> { 1 }, FrmPutInBasic.GetItemIds(lines));
            }
        }

        [Fact]
        public void ScanTakeOutBelowTheMinimumStockIsSavedUnauditedAndKeepsTheList()
        {
            DlgScanTakeOut dlg = new DlgScanTakeOut();

            string message = ScanAndSubmit(dlg, "6900000000004");

            Assert.StartsWith("出库单已提交，但审核失败，原因是：库存不足", message);
            Assert.Equal(8.0, (double)Server.Store.Current.List("Stock").Children<JObject>().Single(st => (int)st["ItemId"] == 4 && (int)st["WareHouseId"] == 1)["EndNum"]);
            Assert.Equal("帆布袋", Field<DataGridView>(dlg, "grdProducts").Rows[0].Cells[0].Value);
        }

        [Fact]
        public void ScanTakeOutPrintsTheListAsASmallReceiptPageOnThePrinter()
        {
            string folder = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int before = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, "*.pdf").Length : 0;
            UseReports("rptStockForm_Out_Small.frx");
            DlgScanTakeOut dlg = new DlgScanTakeOut();
            Run(dlg, delegate
            {
                Scan(dlg, "6900000000004");
                Field<Button>(dlg, "btnPrint").PerformClick();
                dlg.Close();
            });

            for (int i = 0; i < 100 && (!System.IO.Directory.Exists(folder) || System.IO.Directory.GetFiles(folder, "*.pdf").Length == before); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(System.IO.Directory.GetFiles(folder, "*.pdf").Length > before);
        }

        [Fact]
        public void WholesalePriceSwitchRepricesASkuRowWithTheSkusOwnPrice()
        {
            SkuItem sku = AppCache.GetProduct(1).SkuItems.Single(k => k.SkuCode == "TX001-BK-S");
            sku.Barcode = "6900000000101";
            sku.Price1 = 69;
            sku.Price2 = 39.5;
            DlgScanTakeOut dlg = new DlgScanTakeOut();
            Run(dlg, delegate
            {
                Scan(dlg, "6900000000101");
                Scan(dlg, "6900000000101");
                Scan(dlg, "6900000000101");
                Field<CheckBox>(dlg, "chkPrice2").Checked = true;
                dlg.Close();
            });

            DataGridViewRow row = Field<DataGridView>(dlg, "grdProducts").Rows[0];
            Assert.Equal(39.5, row.Cells[4].Value);
            Assert.Equal("118.5", row.Cells[5].Value);
        }
    }
}
