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
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Newtonsoft.Json.Linq;
using Xunit;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Basic data through the screens' own code (FrmBasicDataTabHolder and its tabs, the product, category and
    /// company forms) against the stand-in server started in-process and a login as admin.
    /// </summary>
    public class BasicDataTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly Main main;

        public BasicDataTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            AppCache.CompanyList = null;
            main = new Main();
        }

        public void Dispose()
        {
            main.Dispose();
            AppCache.ProductTemplateList = null;
            Utility.Ticket = null;
            server.Dispose();
        }

        /// <summary>
        /// The holder as Main opens it, showing the named tab; its list control once loaded.
        /// </summary>
        private FrmBasicDataTabHolder OpenTab(string tabName)
        {
            FrmBasicDataTabHolder holder = new FrmBasicDataTabHolder(main, tabName);
            holder.Show();
            holder.BindData();
            return holder;
        }

        private static Control TabControl(FrmBasicDataTabHolder holder, string tabName)
        {
            return ((TabControl)holder.Controls["tabHolder"]).TabPages[tabName].Controls[0];
        }

        [Fact]
        public void ProductWithTwoSkusInANewCategoryIsCreatedAndListed()
        {
            using (FrmBasicDataTabHolder holder = OpenTab("tabCategory"))
            {
                TabProductCategory categories = (TabProductCategory)TabControl(holder, "tabCategory");
                Pump(() => Field<bool>(categories, "firstTime") == false);

                ProductCategory parent = new ProductCategory { ParentId = 3, ParentName = "服装" };
                FrmProductCategoryAdd addCategory = new FrmProductCategoryAdd(categories, CategoryType.CATEGORY, "产品类别 - 新增", null, null, parent);
                addCategory.Show();
                Field<TextBox>(addCategory, "txtName").Text = "卫衣";
                Field<Button>(addCategory, "btnOK").PerformClick();
                Pump(() => addCategory.IsDisposed && AppCache.ProductCategoryList.Exists(c => c.CategoryName == "卫衣"));
                ProductCategory category = AppCache.ProductCategoryList.Find(c => c.CategoryName == "卫衣");
                Assert.Equal(3, category.ParentId);

                ((TabControl)holder.Controls["tabHolder"]).SelectTab("tabProduct");
                TabProductList products = (TabProductList)TabControl(holder, "tabProduct");
                FrmProductAdd add = new FrmProductAdd(products, new Product { CategoryId = category.CategoryId });
                add.Show();
                Pump(() => Field<Button>(add, "btnOK").Enabled);
                Field<FormatTextBox>(add, "txtName").Text = "连帽卫衣";
                Field<FormatTextBox>(add, "txtCode").Text = "WY001";
                Field<ComboBox>(add, "cmbBrand").Text = "银狐";
                Field<FormatTextBox>(add, "txtPrice1").Text = "129";
                DataGridView skus = Field<DataGridView>(add, "grdSkus");
                skus.Rows.Add("WY001-GY-M", "灰色 M", "", "60", "129", "99");
                skus.Rows.Add("WY001-GY-L", "灰色 L", "", "62", "129", "99");
                Field<Button>(add, "btnOK").PerformClick();
                Pump(() => add.IsDisposed);

                JObject saved = Server.Store.Current.List("Product").Children<JObject>().Single(p => (string)p["Code"] == "WY001");
                Assert.Equal(category.CategoryId, (int)saved["CategoryId"]);
                Assert.Equal("连帽卫衣", (string)saved["Name"]);
                Assert.Equal(1, (int)saved["SkuMode"]);
                Assert.Equal(new[] { "WY001-GY-M", "WY001-GY-L" }, saved["SkuItems"].Select(s => (string)s["SkuCode"]));
                Assert.Equal(62, (double)saved["SkuItems"][1]["Cost"]);
                Product cached = AppCache.ProductList.Single(p => p.Code == "WY001");
                Assert.Equal((int)saved["ItemId"], cached.ItemId);
                DataGridView list = Field<DataGridView>(products, "grdProducts");
                Assert.Same(cached, list.CurrentRow.Tag);
            }
        }

        [Fact]
        public void ProductWithoutNameIsRefusedAndNothingIsSent()
        {
            using (FrmBasicDataTabHolder holder = OpenTab("tabProduct"))
            {
                TabProductList products = (TabProductList)TabControl(holder, "tabProduct");
                int count = Server.Store.Current.List("Product").Count;
                FrmProductAdd add = new FrmProductAdd(products, new Product { CategoryId = 5 });
                add.Show();
                Pump(() => Field<Button>(add, "btnOK").Enabled);
                Field<FormatTextBox>(add, "txtCode").Text = "NN001";
                Field<Button>(add, "btnOK").PerformClick();
                for (int i = 0; i < 30; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.False(add.IsDisposed);
                Assert.Same(Field<FormatTextBox>(add, "txtName"), add.ActiveControl);
                Assert.Equal(count, Server.Store.Current.List("Product").Count);
                add.Close();
            }
        }

        [Fact]
        public void WithoutSkuModeTheCategoryTemplateOffersSalePropsAndTheTickedOnesAreSaved()
        {
            AppCache.SystemSettingList.Find(s => s.SettingKey == "SkuMode").SettingValue = "0";
            Server.Store.Current.List("ProductTemplate").Add(new JObject
            {
                ["TemplateId"] = 1,
                ["OrganId"] = "1",
                ["Content"] = "<SaleProps><Prop Name=\"颜色\" InputMode=\"CHECKBOX_GROUP\"><Option Value=\"1\" Text=\"红\" /><Option Value=\"2\" Text=\"蓝\" /></Prop></SaleProps>"
            });
            AppCache.ProductTemplateList = null;
            AppCache.GetProductCategory(4).TemplateId = 1;
            using (FrmBasicDataTabHolder holder = OpenTab("tabProduct"))
            {
                TabProductList products = (TabProductList)TabControl(holder, "tabProduct");
                FrmProductAdd add = new FrmProductAdd(products, new Product { CategoryId = 4 });
                add.Show();
                Pump(() => Field<Button>(add, "btnOK").Enabled);
                Field<FormatTextBox>(add, "txtName").Text = "保温杯";
                Control group = Field<Panel>(add, "pnlProps").Controls[0].Controls[1].Controls[0];
                Assert.Equal(new[] { "红", "蓝" }, group.Controls.Cast<Control>().Select(c => c.Text));
                ((Evmenia.DranoNo.Windows.WinForms.PropertyControl.CheckboxPlus)group.Controls[1]).Checked = true;
                Field<Button>(add, "btnOK").PerformClick();
                Pump(() => add.IsDisposed);

                JObject saved = Server.Store.Current.List("Product").Children<JObject>().Single(p => (string)p["Name"] == "保温杯");
                Assert.Equal(JTokenType.Null, saved["SkuItems"].Type);
                CustomProperty color = Utility.ParseSalePropsXml((string)saved["SpecProps"]).Single();
                Assert.Equal("颜色", color.Name);
                Assert.Equal(new[] { "蓝" }, color.Options.Where(o => o.Selected).Select(o => o.Text));
                Assert.Equal(2, color.Options.Count);
            }
        }

        [Fact]
        public void SkuRowsWithTheSameCodeAreRefused()
        {
            using (FrmBasicDataTabHolder holder = OpenTab("tabProduct"))
            {
                TabProductList products = (TabProductList)TabControl(holder, "tabProduct");
                FrmProductAdd add = new FrmProductAdd(products, new Product { CategoryId = 5 });
                add.Show();
                Pump(() => Field<Button>(add, "btnOK").Enabled);
                Field<FormatTextBox>(add, "txtName").Text = "重复SKU";
                DataGridView skus = Field<DataGridView>(add, "grdSkus");
                skus.Rows.Add("DUP-1", "红色", "", "1", "2", "2");
                skus.Rows.Add("DUP-1", "蓝色", "", "1", "2", "2");

                Assert.False(add.CheckSkuRows());
                Assert.Equal(1, skus.CurrentCell.RowIndex);
                add.Close();
            }
        }

        [Fact]
        public void BundlePartsAreSavedWithTheirSkusAndShownByTheirSkuNames()
        {
            using (FrmBasicDataTabHolder holder = OpenTab("tabComponent"))
            {
                TabProductList bundles = (TabProductList)TabControl(holder, "tabComponent");
                FrmComponentEdit edit = new FrmComponentEdit(bundles, AppCache.GetProduct(5));
                edit.Show();
                DataGridView parts = Field<DataGridView>(edit, "grdProducts");
                parts.Rows[0].Cells[3].Value = 3;
                Field<Button>(edit, "btnOK").PerformClick();
                Pump(() => edit.DialogResult == DialogResult.OK);

                JObject saved = Server.Store.Current.List("Product").Children<JObject>().Single(p => (int)p["ItemId"] == 5);
                Assert.Equal(new[] { "TX001-WT-M", "WJ003-RD" }, saved["ComponentList"].Select(c => (string)c["SkuCode"]));
                Assert.Equal(new double[] { 3, 1 }, saved["ComponentList"].Select(c => (double)c["Count"]));
                // The admin's cost is hidden (operation 1901), so the save keeps the bundle's cost.
                Assert.Equal(60, (double)saved["Cost"]);
                edit.Dispose();

                using (FrmComponentView view = new FrmComponentView(bundles, AppCache.GetProduct(5)))
                {
                    view.Show();
                    DataGridViewRow row = Field<DataGridView>(view, "grdProducts").Rows[0];
                    Assert.Equal(AppCache.FindSkuItem(AppCache.GetProduct(1).SkuItems, "TX001-WT-M").SkuName, row.Cells[1].Value);
                    Assert.Equal(3d, row.Cells[3].Value);
                }
            }
        }

        [Fact]
        public void ResetCostSavesANumberAndRefusesText()
        {
            using (DlgSetCost dlg = new DlgSetCost())
            {
                dlg.ProductId = 4;
                dlg.Cost = 5;
                dlg.Show();
                FormatTextBox cost = Field<FormatTextBox>(dlg, "txtCost");
                cost.Text = "abc";
                Field<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                JObject saved = Server.Store.Current.List("Product").Children<JObject>().Single(p => (int)p["ItemId"] == 4);
                Assert.Equal(5, (double)saved["Cost"]);

                cost.Text = "7.5";
                Field<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(7.5, dlg.Cost);
                Assert.Equal(7.5, (double)saved["Cost"]);
            }
        }

        [Fact]
        public void SupplierIsCreatedAndListedOnTheSupplierTab()
        {
            using (FrmCompany companies = new FrmCompany(main))
            {
                companies.Show();
                Pump(() => AppCache.CompanyList != null);
                Assert.Equal(1, Field<ListView>(companies, "lstSupplier").Items.Count);

                FrmCompanyAdd add = new FrmCompanyAdd(companies);
                add.Type = 2;
                add.Title = "新增供应商";
                add.Show();
                Field<TextBox>(add, "txtFullName").Text = "杭州棉纺有限公司";
                Field<TextBox>(add, "txtContact").Text = "李经理";
                Field<ComboBox>(add, "cmbBank").Text = "招商银行";
                Field<Button>(add, "btnOK").PerformClick();
                Pump(() => add.DialogResult == DialogResult.OK);

                JObject saved = Server.Store.Current.List("Company").Children<JObject>().Single(c => (string)c["FullName"] == "杭州棉纺有限公司");
                Assert.Equal(2, (int)saved["Type"]);
                Assert.Equal("招商银行", (string)saved["Bank"]);
                Assert.Equal((string)saved["CompanyId"], AppCache.CompanyList.Single(c => c.FullName == "杭州棉纺有限公司").CompanyId);
                Assert.Contains("杭州棉纺有限公司", Field<ListView>(companies, "lstSupplier").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.DoesNotContain("杭州棉纺有限公司", Field<ListView>(companies, "lstConsumer").Items.Cast<ListViewItem>().Select(i => i.Text));
                add.Dispose();
            }
        }
    }
}
