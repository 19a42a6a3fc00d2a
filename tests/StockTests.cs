using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
    /// Stocktake, stock forms, profit report and stock warnings through the screens' own code, against the stand-in
    /// back end started in-process and logged in as the seed admin. Modal dialogs are answered from WinForms timers,
    /// which keep running inside ShowDialog's message loop.
    /// </summary>
    public class StockTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly Main main;
        private readonly List<string> messages = new List<string>();
        private readonly MessageBoxes messageBoxes;

        public StockTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            main = new Main();
            Assert.NotEqual(IntPtr.Zero, main.Handle);
            messageBoxes = new MessageBoxes(messages, DialogResult.Yes);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            main.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        private static JObject StockRow(int itemId, string skuCode, int wareHouseId)
        {
            return Server.Store.Current.List("Stock").Children<JObject>().Single(s => (int)s["ItemId"] == itemId
                && (string)s["SkuCode"] == skuCode && (int)s["WareHouseId"] == wareHouseId);
        }

        /// <summary>Opens the stocktake screen and waits until the book stock is in the warehouse cells.</summary>
        private FrmStocktake OpenStocktake(out DataGridView grid)
        {
            FrmStocktake form = new FrmStocktake(main);
            form.Show();
            DataGridView products = Field<DataGridView>(form, "grdProduct");
            Pump(() => products.Rows.Count > 0 && Field<ToolStripButton>(form, "btnRefresh").Enabled
                && products.Rows.Cast<DataGridViewRow>().Any(r => ((Product)r.Tag).Code == "FBD-01" && 8.0.Equals(r.Cells["colWH_1"].Value)));
            grid = products;
            return form;
        }

        private static DataGridViewRow Row(DataGridView grid, string code)
        {
            return grid.Rows.Cast<DataGridViewRow>().Single(r => ((Product)r.Tag).Code == code);
        }

        [Fact]
        public void StocktakeSavesTheCountsAsAStockFormAndSetsTheStock()
        {
            DataGridView grid;
            FrmStocktake form = OpenStocktake(out grid);
            // A plain product is counted in its cell: 8 → 12.
            Row(grid, "FBD-01").Cells["colWH_1"].Value = "12";
            // A product with SKUs is counted in the SKU dialog: one up, one down, one unchanged.
            WhenShown<DlgSelectSkus>(dlg =>
            {
                DataGridView skus = Field<DataGridView>(dlg, "dataGridView1");
                skus.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "TX001-BK-S").Cells["colNum"].Value = 25.0;
                skus.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "TX001-BK-M").Cells["colNum"].Value = 15.0;
                Field<Button>(dlg, "btnOK").PerformClick();
            });
            DataGridViewCell shirt = Row(grid, "TX001").Cells["colWH_1"];
            grid.CurrentCell = shirt;
            Call(form, "grdProduct_CellClick", grid, new DataGridViewCellEventArgs(shirt.ColumnIndex, shirt.RowIndex));
            Assert.Equal(80.0, Convert.ToDouble(shirt.Value));

            WhenShown<FrmStockAdjust>(dlg => Field<Button>(dlg, "btnOK").PerformClick());
            Field<ToolStripButton>(form, "btnSave").PerformClick();

            Assert.Contains("盘点保存完毕", messages);
            Assert.Equal(25.0, (double)StockRow(1, "TX001-BK-S", 1)["EndNum"]);
            Assert.Equal(15.0, (double)StockRow(1, "TX001-BK-M", 1)["EndNum"]);
            Assert.Equal(20.0, (double)StockRow(1, "TX001-WT-S", 1)["EndNum"]);
            Assert.Equal(12.0, (double)StockRow(4, null, 1)["EndNum"]);
            JObject saved = Server.Store.Current.List("StockForm").Children<JObject>().Last();
            Assert.StartsWith("StockItemSum", (string)saved["Code"]);
            Assert.Equal(1, (int)saved["TargetWAID"]);
            Assert.Equal(new[] { "TX001-BK-S:25:20", "TX001-BK-M:15:18", ":12:8" },
                saved["Items"].Select(i => (string)i["SkuCode"] + ":" + (double)i["Num"] + ":" + (double)i["StockNum"]).OrderByDescending(x => x));
            form.Close();
        }

        [Fact]
        public void SavedStocktakeFormShowsTheCountBeforeAndTheGainOrLoss()
        {
            StockForm saved = StockForm.ParseJSON(Server.Store.Current.List("StockForm").Children<JObject>().Single(f => (int)f["SBID"] == 3).ToString());
            saved.Items = null;
            using (FrmStocktakeForm form = new FrmStocktakeForm(FormType.View, saved))
            {
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "grdProducts");
                Pump(() => grid.Rows.Count == 1);
                Assert.Equal(new object[] { "FBD-01", "帆布袋", "", "个", "10", 8.0, "-2" },
                    grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
        }

        [Fact]
        public void SavedStocktakeFormOfAProductSinceDeletedIsPrinted()
        {
            StockForm saved = StockForm.ParseJSON(Server.Store.Current.List("StockForm").Children<JObject>().Single(f => (int)f["SBID"] == 3).ToString());
            saved.Items = null;
            AppCache.ProductList.RemoveAll(p => p.Code == "FBD-01");
            UseReports("rptStockForm_Stocktake.frx");
            using (FrmStocktakeForm form = new FrmStocktakeForm(FormType.View, saved))
            {
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "grdProducts");
                Pump(() => grid.Rows.Count == 1);
                Assert.Equal("[已删]", grid.Rows[0].Cells[0].Value);
                Call(form, "btnPrint_Click", form, EventArgs.Empty);
                Assert.Empty(messages);
            }
        }

        [Fact]
        public void ImportFromExcelSetsTheStockOfTheChosenWarehouseAndRefusesANonNumberCount()
        {
            string file = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
            DataSet data = new DataSet();
            DataTable sheet = data.Tables.Add("库存");
            sheet.Columns.Add("产品编号");
            sheet.Columns.Add("Sku编码");
            sheet.Columns.Add("数量");
            sheet.Rows.Add("TX001", "TX001-WT-S", "33");
            sheet.Rows.Add("WJ003", "WJ003-RD", "十个");
            sheet.Rows.Add("FBD-01", "", "5");
            ExcelManager.ExportExcelWithMyXls(data, file);
            DataGridView grid;
            FrmStocktake form = OpenStocktake(out grid);

            WhenShown<DlgImportExcel>(dlg =>
            {
                Field<TextBox>(dlg, "txtFile").Text = file;
                Field<Button>(dlg, "btnNext1").PerformClick();
                Field<Button>(dlg, "btnNext2").PerformClick();
                Field<Button>(dlg, "btnNext3").PerformClick();
            });
            WhenShown<DlgImportStockTo>(dlg =>
            {
                Field<ComboBox>(dlg, "cmbWareHouse").SelectedValue = 2;
                Field<Button>(dlg, "btnOK").PerformClick();
            });
            form.ImportFromExcel();
            Pump(() => messages.Any(m => m.StartsWith("成功导入")));

            Assert.Contains("成功导入2个库存", messages);
            Assert.Equal(33.0, (double)StockRow(1, "TX001-WT-S", 2)["EndNum"]);
            Assert.Equal(5.0, (double)StockRow(4, null, 2)["EndNum"]);
            Assert.Equal(3.0, (double)StockRow(3, "WJ003-RD", 2)["EndNum"]);
            form.Close();
            File.Delete(file);
        }

        /// <summary>A blank header cell adds no column, and the named columns after it keep their own values, in .xls and .xlsx.</summary>
        [Fact]
        public void SpreadsheetColumnsAfterABlankHeaderKeepTheirOwnValues()
        {
            DataSet data = new DataSet();
            DataTable sheet = data.Tables.Add("库存");
            sheet.Columns.Add("Sku编码");
            sheet.Columns.Add(" ");
            sheet.Columns.Add("数量");
            sheet.Rows.Add("TX001-WT-S", "备注", "33");
            string xls = Path.Combine(Path.GetTempPath(), "stock-" + Guid.NewGuid().ToString("N") + ".xls");
            string xlsx = xls + "x";
            ExcelManager.ExportExcelWithMyXls(data, xls);
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(xlsx)))
            {
                package.Workbook.Worksheets.Add("库存").Cells["A1"].LoadFromDataTable(sheet, true);
                package.Save();
            }
            foreach (string file in new[] { xls, xlsx })
            {
                DataTable read = ExcelManager.ImportExcel(file).Tables[0];
                Assert.Equal(new[] { "Sku编码", "数量" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal("33", read.Rows[0]["数量"].ToString());
                File.Delete(file);
            }
        }

        [Fact]
        public void StockQueryShowsEachSkuPerWarehouseAndInAll()
        {
            using (FrmStockQuery form = new FrmStockQuery { Product = AppCache.GetProduct(1) })
            {
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "grdStocks");
                Pump(() => grid.Rows.Count == 4);
                Assert.Equal(new[] { "黑色 S|20|0|20", "黑色 M|18|0|18", "白色 S|20|0|20", "白色 M|20|5|25" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
            }
        }

        [Fact]
        public void SyncToTaobaoSetsEachSkuQuantityOnTheShopToItsStock()
        {
            using (FrmSynctotaobao form = new FrmSynctotaobao(main) { PreselectedItemIds = new List<int> { 1 } })
            {
                form.Show();
                DataGridView grid = Field<DataGridView>(form, "grdItems");
                Pump(() => grid.Rows.Count == 4);
                Field<ToolStripButton>(form, "btnSync").PerformClick();
                Pump(() => grid.Rows.Cast<DataGridViewRow>().All(r => "成功".Equals(r.Cells[r.Cells.Count - 1].Value)));
            }
            JObject item = Server.Store.Current.List("taobaoItems").Children<JObject>().Single(i => (long)i["num_iid"] == 520001);
            Assert.Equal(new[] { "TX001-BK-S:20", "TX001-BK-M:18", "TX001-WT-S:20", "TX001-WT-M:25" }, item["skus"].Select(s => (string)s["outer_id"] + ":" + (long)s["quantity"]));
            Assert.Equal(83, (long)item["num"]);
        }

        /// <summary>Opens the profit report over a date range and returns its rows (the totals row last).</summary>
        private List<string[]> SaleProfit(DateTime from, DateTime to)
        {
            using (FrmSaleProfit form = new FrmSaleProfit(main))
            {
                form.Show();
                ListView list = Field<ListView>(form, "listview1");
                Pump(() => list.Items.Count > 0);
                Field<DateTimePicker>(form, "txtDateBeign").Value = from;
                Field<DateTimePicker>(form, "txtDateEnd").Value = to;
                list.Items.Clear();
                form.LoadData();
                Pump(() => list.Items.Count > 0);
                // Numbers are compared by value ("118.0" and "118" alike).
                double number;
                return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()
                    .Select(s => double.TryParse(s.Text, out number) ? number.ToString("0.###") : s.Text).ToArray()).ToList();
            }
        }

        [Fact]
        public void SaleProfitReportShowsTheSalesCostsAndFreightShareOfTheFormsInTheRange()
        {
            List<string[]> rows = SaleProfit(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));

            // The seed sale: 2 T-shirts for 118 (cost 50) and a scarf for 88 (cost 35), freight 10 shared by amount.
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "1", "TX001", "纯棉圆领T恤", "2", "118", "50", "0", "68", "0.576", "62.27" }, rows[0]);
            Assert.Equal(new[] { "2", "WJ003", "羊毛围巾", "1", "88", "35", "0", "53", "0.602", "48.73" }, rows[1]);
            Assert.Equal(new[] { "合计", "", "", "3", "206", "85", "0", "121", "0.587", "111" }, rows[2]);
        }

        [Fact]
        public void SaleProfitReportOverARangeWithoutSalesShowsOnlyAZeroTotal()
        {
            List<string[]> rows = SaleProfit(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));

            Assert.Equal(new[] { new[] { "合计", "", "", "0", "0", "0", "0", "0", "0", "0" } }, rows);
        }

        /// <summary>Clicks the screen's button and answers the total row ("合计:N个单据") of the detail dialog it opens.</summary>
        private static string DetailTotal<T>(Form screen, string button) where T : Form
        {
            string total = null;
            WhenShown<T>(dlg =>
            {
                TreeListView rows = Field<TreeListView>(dlg, "treeListView1");
                Pump(() => rows.Items.Count > 0 && rows.Items[rows.Items.Count - 1].Text.StartsWith("合计"));
                total = rows.Items[rows.Items.Count - 1].Text;
                dlg.Close();
            });
            Field<ToolStripButton>(screen, button).PerformClick();
            return total;
        }

        /// <summary>Opens the stock analysis screen and searches 服装 (3), which holds 牛仔裤 directly and the T-shirt
        /// through its subcategory T恤 (5), from 12-01 to 12-05.</summary>
        private FrmStockAnalyse SearchClothes(out TreeListView list)
        {
            FrmStockAnalyse form = new FrmStockAnalyse(main);
            form.Show();
            list = Field<TreeListView>(form, "treeListView1");
            // The opening load is done when its sales are in too (the wait cursor goes), so it cannot overwrite the search's.
            Pump(() => Field<ToolStripButton>(form, "btnRefresh").Enabled && form.Cursor == Cursors.Default);
            // As when the screen is opened at noon: the purchase (12-01 10:00) is earlier in the first day, the sale
            // (12-05 15:30) later in the last day.
            Field<DateTimePicker>(form, "txtDateBeign").Value = new DateTime(2026, 12, 1, 12, 0, 0);
            Field<DateTimePicker>(form, "txtDateEnd").Value = new DateTime(2026, 12, 5, 12, 0, 0);
            Field<Evmenia.DranoNo.Windows.WinForms.MyControl.ComboBoxTreeView>(form, "cmbCatetory").Tag = 3;
            Field<Button>(form, "btnSearch").PerformClick();
            return form;
        }

        [Fact]
        public void StockAnalysisOfACategoryListsItsSubcategoriesWithTheirSalesAndStock()
        {
            // 帆布袋 (no SKU or spec) sold on a form of its own.
            JObject sale = (JObject)Server.Store.Current.List("StockForm").Children<JObject>().Single(f => (int)f["SBID"] == 2).DeepClone();
            sale["SBID"] = 90;
            sale["Items"] = new JArray(new JObject { ["ItemId"] = 4, ["ItemName"] = "帆布袋", ["Num"] = 3.0, ["Money"] = 15.0 });
            Server.Store.Current.List("StockForm").Add(sale);
            TreeListView list;
            using (FrmStockAnalyse form = SearchClothes(out list))
            {
                Func<string, double> number = text => double.Parse(text);
                Func<string, TreeListViewItem> row = code => Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i]).FirstOrDefault(r => r.Text == code);
                Pump(() => row("TX001") != null && number(row("TX001").SubItems[3].Text) == 2);

                // Code | sold | sales | stock in all warehouses | replenishment.
                Assert.Equal(new[] { "NZ002|0|0|20|0", "TX001|2|118|83|0" }, Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i]).OrderBy(r => r.Text)
                    .Select(r => string.Join("|", r.Text, number(r.SubItems[3].Text), number(r.SubItems[4].Text), number(r.SubItems[8].Text), number(r.SubItems[9].Text))));
                row("TX001").Selected = true;
                Assert.Equal("合计:1个单据", DetailTotal<DlgSaleStatsDetail>(form, "toolStripButton1"));
                Assert.Equal("合计:1个单据", DetailTotal<DlgPurchaseStatsDetail>(form, "btnPurchaseDetail"));

                // 日用 (4): the plain product's sales.
                Field<Evmenia.DranoNo.Windows.WinForms.MyControl.ComboBoxTreeView>(form, "cmbCatetory").Tag = 4;
                Field<Button>(form, "btnSearch").PerformClick();
                Pump(() => row("FBD-01") != null && number(row("FBD-01").SubItems[3].Text) == 3);
            }
        }

        [Fact]
        public void UnsalableSettingFlagsOnlySkusInStockThatSoldTooLittle()
        {
            StockRow(2, "NZ002-32", 1)["EndNum"] = 0.0;
            TreeListView list;
            using (FrmStockAnalyse form = SearchClothes(out list))
            {
                Func<TreeListViewItem[]> skus = () => Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i]).Where(r => r.Text == "NZ002")
                    .SelectMany(r => Enumerable.Range(0, r.Items.Count).Select(i => r.Items[i])).OrderBy(s => (string)s.Tag).ToArray();
                Pump(() => skus().Length == 2 && form.Cursor == Cursors.Default);

                // Both unsold in the 4 days; only the size still in stock is unsalable, before and after the setting is saved.
                Assert.Equal(new[] { "滞销", "" }, skus().Select(s => s.SubItems[10].Text));
                WhenShown<DlgUnsalableSetting>(dlg => Call(dlg, "btnOK_Click", dlg, EventArgs.Empty));
                Call(form, "lnkUnsalableSetting_LinkClicked", form, null);
                Assert.Equal(new[] { "滞销", "" }, skus().Select(s => s.SubItems[10].Text));
            }
        }

        [Fact]
        public void PurchaseDetailListsThePurchaseFormsOfAProductInTheRange()
        {
            using (DlgPurchaseStatsDetail dlg = new DlgPurchaseStatsDetail { ItemId = 1, DateBegin = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) })
            {
                dlg.Show();
                TreeListView list = Field<TreeListView>(dlg, "treeListView1");
                Pump(() => list.Items.Count > 0);
                // The purchase form (its T-shirt line only) and the totals row; sales and stocktakes are not purchases.
                Assert.Equal(new[] { "采购入库|20|500", "|20|500" }, Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i])
                    .Select(r => string.Join("|", r.SubItems[1].Text, r.SubItems[2].Text, r.SubItems[4].Text)));
            }
        }

        [Fact]
        public void FreightDetailListsTheBillsWithFreightAndTheirFreightCost()
        {
            using (DlgSaleStatsDetail dlg = new DlgSaleStatsDetail { FreightStats = true, DateBegin = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) })
            {
                dlg.Show();
                TreeListView list = Field<TreeListView>(dlg, "treeListView1");
                Pump(() => list.Items.Count > 0);
                // The seed sale (both lines, amount with its freight) and the totals row; the purchase has no freight.
                Assert.Equal(new[] { "销售出库|3|216|10", "|3|216|10" }, Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i])
                    .Select(r => string.Join("|", r.SubItems[1].Text, r.SubItems[2].Text, r.SubItems[4].Text, r.SubItems[10].Text)));
            }
        }

        [Fact]
        public void StockNoticeListsTheProductsAtOrBelowTheirMinimum()
        {
            // 围巾 has 14 in all; its SKU minimum of 14 puts it on the list, as does 帆布袋 with 8 under 10.
            Server.Store.Current.List("Product").Children<JObject>().Single(p => (int)p["ItemId"] == 3)["SkuItems"][0]["MinStock"] = 14.0;
            using (DlgStockNotifyForm form = new DlgStockNotifyForm())
            {
                form.Show();
                XPTable.Models.TableModel rows = Field<XPTable.Models.TableModel>(form, "tbProductsRows");
                Pump(() => rows.Rows.Count > 0);
                Assert.Equal(new[] { "WJ003|羊毛围巾|红色|14|存货不足|下限:14", "FBD-01|帆布袋||8|存货不足|下限:10" },
                    rows.Rows.Cast<XPTable.Models.Row>().Select(r => string.Join("|", r.Cells.Cast<XPTable.Models.Cell>().Select(c => c.Text))));
            }
        }
    }
}
