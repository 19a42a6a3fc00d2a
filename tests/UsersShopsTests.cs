using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Evmenia.DranoNo.Windows.WinForms.PropertyControl;
using Newtonsoft.Json.Linq;
using XPTable.Models;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Users, shops, the shop's sender address and Taobao items through their screens (FrmUserAdd, DlgAddShop,
    /// FrmMultiShop, DlgOrganInfo, FrmTaobaoStockQuery, FrmBindTaobao) against the stand-in server started in-process
    /// (back end, Taobao and JD gateways, OAuth pages), logged in as admin.
    /// </summary>
    public class UsersShopsTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly MessageBoxes messageBoxes;
        private readonly List<string> messages = new List<string>();

        public UsersShopsTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            // Questions are answered with No, so no service-market page is opened.
            messageBoxes = new MessageBoxes(messages, DialogResult.No);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        /// <summary>
        /// Keeps the dialog open until the condition holds (checked every 100 ms), then closes it with Cancel.
        /// </summary>
        private static void CloseWhen(Form dlg, Func<bool> condition)
        {
            Timer poll = new Timer { Interval = 100 };
            poll.Tick += delegate
            {
                if (condition())
                {
                    poll.Dispose();
                    dlg.DialogResult = DialogResult.Cancel;
                }
            };
            poll.Start();
        }

        [Fact]
        public void AddedUserLogsInWithOnlyTheOperationsTickedForIt()
        {
            using (FrmUserAdd add = new FrmUserAdd())
            {
                DialogResult result = Run(add, delegate
                {
                    Field<TextBox>(add, "txtName").Text = "packer";
                    Field<TextBox>(add, "txtPassword").Text = "pk123";
                    Field<Panel>(add, "pnlProps").Controls.Cast<Control>()
                        .SelectMany(p => p.Controls[1].Controls[0].Controls.OfType<CheckboxPlus>())
                        .Single(c => c.Value == "1402").Checked = true;
                    Field<Button>(add, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("packer", add.user.UserName);
            }

            Assert.Equal(DialogResult.OK, LogIn("packer", "pk123"));
            Assert.True(Utility.CheckOperation(1402));
            Assert.False(Utility.CheckOperation(1104));
            Assert.Equal(new[] { 1 }, AppCache.ModuleList.Select(m => m.ModuleId));
        }

        [Fact]
        public void EditedUserLogsInWithTheModulesOfTheOperationsNowTicked()
        {
            using (FrmUserEdit edit = new FrmUserEdit(AppCache.UserList.Single(u => u.UserName == "clerk")))
            {
                DialogResult result = Run(edit, delegate
                {
                    List<CheckboxPlus> boxes = Field<Panel>(edit, "pnlProps").Controls.Cast<Control>()
                        .SelectMany(p => p.Controls[1].Controls[0].Controls.OfType<CheckboxPlus>()).ToList();
                    boxes.Single(c => c.Value == "1201").Checked = false;
                    boxes.Single(c => c.Value == "1104").Checked = true;
                    Field<Button>(edit, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }

            Assert.Equal(DialogResult.OK, LogIn("clerk", "888"));
            Assert.True(Utility.CheckOperation(1104));
            Assert.False(Utility.CheckOperation(1201));
            Assert.Equal(new[] { 1, 3 }, AppCache.ModuleList.Select(m => m.ModuleId));
        }
    
        /// <summary>
        /// Asks DlgAddShop for a code; once the code box opens, logs in as the seller on the authorisation page the
        /// dialog opened (its field urlField) and pastes the code shown there.
        /// </summary>
        private static void Authorise(DlgAddShop add, string urlField, string seller)
        {
            Field<Button>(add, "btnRequestAuthCode").PerformClick();
            Timer browser = new Timer { Interval = 100 };
            browser.Tick += delegate
            {
                if (!Field<TextBox>(add, "txtAuthCode").Enabled)
                {
                    return;
                }
                browser.Dispose();
                string page = new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Field<string>(add, urlField) + "&nick=" + Uri.EscapeDataString(seller));
                Field<TextBox>(add, "txtAuthCode").Text = Regex.Match(page, "授权码：(\\w+)").Groups[1].Value;
                Field<Button>(add, "btnOK").PerformClick();
            };
            browser.Start();
        }

        [Fact]
        public void BranchShopWithoutSubscriptionIsRefusedAndShopsAreListedAsExpired()
        {
            using (DlgAddShop add = new DlgAddShop())
            {
                Run(add, delegate
                {
                    Field<TextBox>(add, "txtNick").Text = "测试分店";
                    Field<Button>(add, "btnRequestAuthCode").PerformClick();
                    CloseWhen(add, () => messages.Count > 0 && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
                });
                Assert.Contains("会员“测试分店”尚未订购《银狐库存管家-分店版》，是否前往订购？", messages);
                Assert.False(Field<TextBox>(add, "txtAuthCode").Enabled);
            }
            Assert.DoesNotContain(AppCache.TaobaoStatusList, s => s.Nick == "测试分店");

            using (FrmMultiShop shops = new FrmMultiShop())
            {
                TableModel rows = Field<TableModel>(shops, "tbShopsRow");
                Run(shops, delegate { CloseWhen(shops, () => rows.Rows.Cast<Row>().All(r => r.Cells[3].Text != "读取中...")); });
                Row main = rows.Rows.Cast<Row>().Single(r => r.Cells[1].Text == "测试店铺");
                Assert.Equal("已过期", main.Cells[3].Text);
                Assert.Equal("测试店铺旗舰店", main.Cells[2].Text);
            }
        }

        [Fact]
        public void SubscribedBranchShopIsAddedWithTheSessionOfTheCodeTheSellerAuthorised()
        {
            DateTime expiry = DateTime.Today.AddMonths(3);
            Server.Store.Current.List("MultiShopSubscriptions").Add(new JObject { ["OrganId"] = "1", ["Nick"] = "测试分店", ["ExpiryDate"] = expiry });
            using (DlgAddShop add = new DlgAddShop())
            {
                DialogResult result = Run(add, delegate
                {
                    Field<TextBox>(add, "txtNick").Text = "测试分店";
                    Authorise(add, "authUrl", "测试分店");
                });
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Empty(messages);
            TaobaoStatus shop = AppCache.TaobaoStatusList.Single(s => s.Nick == "测试分店");
            Assert.Equal(100002, shop.UserId);
            Assert.Equal("tb-session-100002", shop.SessionKey);
            Assert.Equal(expiry, shop.InvalidateDate);
        }
    
        [Fact]
        public void JdShopIsRefusedAtAuthorisationUntilItsSellerSubscribes()
        {
            Assert.Equal(DialogResult.Cancel, AddJdShop(true));
            Assert.Equal(new[] { "会员“银狐京东二店”尚未订购《银狐库存管家-京东分店版》，是否前往订购？" }, messages);
            Assert.DoesNotContain(AppCache.TaobaoStatusList, s => s.Nick == "JD:jdshop02");

            Server.Store.Current.List("jdSubscriptions").Add(new JObject { ["user_name"] = "jdshop02", ["end_date"] = DateTime.Today.AddYears(1).ToString("yyyy-MM-dd") });
            Assert.Equal(DialogResult.OK, AddJdShop(false));
            TaobaoStatus shop = AppCache.TaobaoStatusList.Single(s => s.Nick == "JD:jdshop02");
            Assert.Equal(2, shop.Platform);
            Assert.Equal(60002, shop.UserId);
            Assert.Equal("jd-session-60002", shop.SessionKey);
        }

        /// <summary>Adds the JD shop 银狐京东二店 (account jdshop02); closes the dialog after a refusal when asked to.</summary>
        private DialogResult AddJdShop(bool closeWhenRefused)
        {
            using (DlgAddShop add = new DlgAddShop())
            {
                return Run(add, delegate
                {
                    Field<RadioButton>(add, "rdoJD").Checked = true;
                    Field<TextBox>(add, "txtNick").Text = "银狐京东二店";
                    Authorise(add, "jdAuthUrl", "jdshop02");
                    if (closeWhenRefused)
                    {
                        CloseWhen(add, () => messages.Count > 0 && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
                    }
                });
            }
        }

        [Fact]
        public void SenderAddressSavedForTheShopReplacesItsCachedOne()
        {
            using (DlgOrganInfo info = new DlgOrganInfo { Shop = "测试店铺" })
            {
                DialogResult result = Run(info, delegate
                {
                    Assert.Equal("文三路100号", Field<TextBox>(info, "txtAddress").Text);
                    Field<TextBox>(info, "txtContactMan").Text = "王五";
                    Field<TextBox>(info, "txtTown").Text = "拱墅区";
                    Field<Button>(info, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal(new[] { "保存成功" }, messages);
            ShopMail cached = AppCache.ShopMailList.Single(m => m.Shop == "测试店铺");
            Assert.Equal("王五", cached.ContactMan);
            JObject saved = Server.Store.Current.List("ShopMail").Children<JObject>().Single(m => (string)m["Shop"] == "测试店铺");
            Assert.Equal("浙江省|杭州市|拱墅区|文三路100号", (string)saved["Address"]);
            Assert.Equal("王五", (string)saved["ContactMan"]);
        }

        [Fact]
        public void WebsiteQrCodeIsMadeForTheAddressAsTyped()
        {
            string url = new Uri(Utility.GetHttpServerAddress()).GetLeftPart(UriPartial.Authority) + "/UpFile/Express/MobanBg/yto.png";
            using (DlgOrganInfo info = new DlgOrganInfo { Shop = "测试店铺" })
            {
                PictureBox qrCode = Field<PictureBox>(info, "picQRCode");
                Run(info, delegate
                {
                    Field<TextBox>(info, "txtWebsite").Text = url;
                    Field<Button>(info, "btnBuildQRcode").PerformClick();
                    CloseWhen(info, () => qrCode.ImageLocation != null || qrCode.Image == qrCode.ErrorImage);
                });
                Assert.Equal(Utility.GenerateLocalCachePath(url), qrCode.ImageLocation);
            }
        }

        [Fact]
        public void StockQueryShowsTheBoundItemsStockOnTheShopPerSkuWithTheTotal()
        {
            using (FrmTaobaoStockQuery query = new FrmTaobaoStockQuery())
            {
                ListView stocks = Field<ListView>(query, "listView1");
                Run(query, delegate
                {
                    Field<TextBox>(query, "txtKeyword").Text = "tx001";
                    Field<Button>(query, "btnQuery").PerformClick();
                    CloseWhen(query, () => stocks.Enabled);
                });
                Assert.Equal(
                    new[] { "纯棉圆领T恤|颜色分类=黑色，尺码=S|80", "纯棉圆领T恤|颜色分类=黑色，尺码=M|70", "纯棉圆领T恤|颜色分类=白色，尺码=S|90", "纯棉圆领T恤|颜色分类=白色，尺码=M|60", "合计||300" },
                    stocks.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))));
            }
            Assert.Empty(messages);
        }
    
        [Fact]
        public void ItemIsBoundToAProductOnlyWhenItsSpecNamesMatchTheProducts()
        {
            Product product = new Product { Code = "NZ-NEW", Name = "新款牛仔裤" };
            using (FrmBindTaobao bind = new FrmBindTaobao(product) { Keyword = "牛仔" })
            {
                ListView items = Field<ListView>(bind, "listview1");
                Button ok = Field<Button>(bind, "btnOK");
                int step = 0;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    if (step == 0 && items.Items.Count > 0)
                    {
                        step = 1;
                        items.Items.Cast<ListViewItem>().Single(i => ((Top.Api.Domain.Item)i.Tag).NumIid == 520002).Selected = true;
                        ok.PerformClick();
                    }
                    else if (step == 1 && messages.Count > 0)
                    {
                        step = 2;
                        user.Dispose();
                        product.SpecProps = "<SaleProps><Prop Name=\"尺码\" InputMode=\"CHECKBOX_GROUP\"><Option Value=\"1\" Text=\"30\" /></Prop></SaleProps>";
                        ok.PerformClick();
                    }
                };
                DialogResult result = Run(bind, delegate
                {
                    // The shop's items are all bound to products already, so the filter is switched off to see them.
                    Field<CheckBox>(bind, "chkFilter").Checked = false;
                    user.Start();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(520002, bind.TaobaoId);
                Assert.Equal("NZ002", bind.OuterId);
            }
            Assert.Equal(new[] { "绑定失败，本地产品与淘宝宝贝规格不匹配：\n本地产品：[无]\n淘宝宝贝：尺码,\n\n请通过修改其类别的商品规格来匹配\n" }, messages);
        }

        [Fact]
        public void ProductListBindsTheSelectedProductToTheChosenItemAndSavesIt()
        {
            lock (Server.Store.Current.Sync)
            {
                Server.Store.Current.List("taobaoItems").Add(new JObject { ["num_iid"] = 520004, ["nick"] = "测试店铺", ["title"] = "帆布袋 环保款", ["outer_id"] = "BAG-04", ["price"] = "15.00", ["approve_status"] = "onsale" });
            }
            using (Main main = new Main())
            using (Form host = new Form())
            {
                TabProductList list = new TabProductList(main);
                host.Controls.Add(list);
                host.Show();
                DataGridView products = Field<DataGridView>(list, "grdProducts");
                products.CurrentCell = products.Rows.Cast<DataGridViewRow>().Single(r => ((Product)r.Tag).ItemId == 4).Cells[0];
                int ticks = 0;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    // The dialog lists the unbound items whose title holds the product's name; the user picks the first.
                    FrmBindTaobao bind = Application.OpenForms.OfType<FrmBindTaobao>().SingleOrDefault();
                    if (bind != null && Field<ListView>(bind, "listview1").Items.Count > 0)
                    {
                        user.Dispose();
                        Field<ListView>(bind, "listview1").Items[0].Selected = true;
                        Field<Button>(bind, "btnOK").PerformClick();
                    }
                    else if (bind != null && ++ticks > 200)
                    {
                        user.Dispose();
                        bind.DialogResult = DialogResult.Abort;
                    }
                };
                user.Start();
                Field<ToolStripButton>(list, "btnBindTaobao").PerformClick();
            }
            Assert.Equal(520004, AppCache.GetProduct(4).TaobaoId);
            Assert.Equal(520004, (long)Server.Store.Current.List("Product").Children<JObject>().Single(p => (int)p["ItemId"] == 4)["TaobaoId"]);
            Assert.Empty(messages);
        }
    }
}
