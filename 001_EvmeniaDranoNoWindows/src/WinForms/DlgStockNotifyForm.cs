/*
 * Shows a stock-warning dialog and fills a table with products whose stock is at or beyond their
 * limits. On load, a background worker posts a warning-list request to the HTTP server, choosing
 * the action by SKU mode. On the UI thread, the completion handler parses the reply and appends
 * component products from the app cache that break their own limits. In SKU mode it also drops
 * entries whose product or SKU item no longer exists, then binds the rest as rows. The form
 * becomes visible only when rows remain; otherwise it closes, showing a message only if no parent
 * was given. The row model feeds both the display and the Excel export from the context menu.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using System.Net;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;

namespace Evmenia.DranoNo.Windows.WinForms
{
    //库存警报
    public class DlgStockNotifyForm : Form
    {
        /// <summary>
        /// Created on the first load and reused afterwards, so its event handlers are attached only
        /// once.
        /// </summary>
        private BackgroundWorker requestListWorker = null;

        /// <summary>
        /// When null, the dialog reports empty or failed results in message boxes; when set, it
        /// closes without any message.
        /// </summary>
        private Main parent;

        public DlgStockNotifyForm()
        {
            InitializeComponent();
        }

        public DlgStockNotifyForm(Main parent)
        {
            InitializeComponent();
            this.parent = parent;
            // Places the dialog 20 pixels in from the parent's bottom-right corner, e.g. parent
            // Width 1024 and form Width 550 give X = 454; this takes effect because StartPosition
            // is Manual.
            this.Location = new Point(parent.Width - this.Width - 20, parent.Height + parent.Location.Y - this.Height - 20);
        }

        private void StockNotifyForm_Load(object sender, EventArgs e)
        {
            //预加载产品数据
            LoadProductData();
        }

        /// <summary>
        /// Can be called again later; a call made while a request is still running returns without
        /// starting a second one.
        /// </summary>
        public void LoadProductData()
        {
            if (this.requestListWorker != null && requestListWorker.IsBusy)
            {
                return;
            }

            if (this.requestListWorker == null)
            {
                this.requestListWorker = new BackgroundWorker();
                this.requestListWorker.DoWork += new DoWorkEventHandler(this.requestListWorker_DoWork);
                this.requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestListWorker_RunWorkerCompleted);
            }
            this.requestListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls; the reply text and HTTP status
        /// travel to the completion handler through e.Result.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();//请求器实例化
            webClient.Encoding = Encoding.UTF8;
            NameValueCollection formData = new NameValueCollection();
            formData.Add("service", "StockService");
            if (Utility.EnableSkuMode)
            {
                formData.Add("action", "GetStockWarningListWithSkuMode");
            }
            else
            {
                formData.Add("action", "GetStockWarningList");
            }

            ResponseResult result = new ResponseResult();
            result.Text = webClient.Post(Utility.GetHttpServerAddress(), formData);
            result.Status = webClient.StatusCode;
            webClient = null;
            e.Result = result;
        }


        /// <summary>
        /// Runs on the UI thread. The form may have been closed while the request was in flight, so
        /// a disposed form is left alone.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            ResponseResult result = e.Result as ResponseResult;
            // Called before any branching, so it runs for every outcome.
            Utility.CancelWait(tbProducts);
            ResponseError responseError = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                responseError = Utility.ParseError(result.Text);
                if (responseError == null)
                {
                    //成功
                    List<StockWarning> stockWarnings = StockWarning.ParseJSONArray(result.Text);
                    Utility.WriteLine("stockWarnings size=" + stockWarnings.Count);

                    //附加组合件数据
                    StockWarning warning;
                    // Component products are not in the server list and are checked here; both
                    // bounds are inclusive, e.g. MinStock 5 with CurrStock 5 warns, and a null
                    // limit skips that side.
                    foreach (Product product in AppCache.ProductList)
                    {
                        if (product.IsComponent == 1 &&
                            ((product.MinStock != null && product.CurrStock <= product.MinStock.Value)
                            || (product.MaxStock != null && product.CurrStock >= product.MaxStock.Value)))
                        {
                            warning = new StockWarning();
                            warning.ItemId = product.ItemId;
                            warning.Code = product.Code;
                            warning.Name = "[组合]" + product.Name;
                            warning.MinStock = product.MinStock;
                            warning.MaxStock = product.MaxStock;
                            warning.CurrStock = product.CurrStock;

                            stockWarnings.Add(warning);
                        }
                    }

                    // A successful reply with no warnings, even after the components are added,
                    // closes the dialog instead of showing an empty table.
                    if (stockWarnings.Count > 0)
                    {
                        bindProductList(stockWarnings);
                    }
                    else
                    {
                        if (parent == null)
                        {
                            MessageBox.Show("没有任何库存警报.");
                        }
                        this.Close();
                    }
                }
                else
                {
                    if (parent == null)
                    {
                        Utility.ShowError(responseError);
                    }
                    this.Close();
                }
            }
            else
            {
                if (parent == null)
                {
                    Utility.ShowError(Utility.ParseError(result.Status));
                }
                this.Close();
            }
        }

        /// <summary>
        /// Clears the rows first, so a reload replaces the old list. In SKU mode, a warning is
        /// skipped if its product is missing from the cache. A warning without a SkuCode is also
        /// skipped if the product now has SkuItems, and one with a SkuCode is skipped if that item
        /// can't be found. Outside SKU mode every warning is added.
        /// </summary>
        private void bindProductList(List<StockWarning> stockWarnings)
        {
            bool isSkuMode = Utility.EnableSkuMode;
            tbProductsRows.Rows.Clear();

            Product product;
            SkuItem skuItem;
            foreach (StockWarning item in stockWarnings)
            {
                //在开启Sku的情况下，判断库存警报对应的叶子规格属性明细在库中是否还存在
                if (isSkuMode)
                {
                    product = AppCache.GetProduct(item.ItemId);
                    if (product == null)
                    {
                        continue;
                    }

                    if (item.SkuCode == null)
                    {
                        //非叶子规格是否被删除
                        if (product.SkuItems != null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //叶子规格是否被删除
                        skuItem = AppCache.FindSkuItem(product.SkuItems, item.SkuCode);
                        if (skuItem == null)
                        {
                            continue;
                        }
                    }
                }

                tbProductsRows.Rows.Add(this.buildListItem(item));
            }

            // The form becomes visible only here, after at least one row has survived the
            // filtering.
            if (tbProductsRows.Rows.Count > 0)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.Visible = true;
            }
            else
            {
                //没有库存警报
                if (parent == null)
                {
                    MessageBox.Show("没有任何库存警报.");
                }
                this.Close();
            }
        }

        /// <summary>
        /// Selects the first cell of the given row and scrolls it into view, returning whatever
        /// EnsureVisible reports; an index at or past the row count returns false.
        /// </summary>
        private bool SelectedRow(int rowIndex)
        {
            if (tbProductsRows.Rows.Count > rowIndex)
            {
                tbProductsRows.Selections.Clear();
                tbProductsRows.Selections.AddCell(rowIndex, 0);
                return tbProducts.EnsureVisible(rowIndex, 0);
            }

            return false;
        }

        /// <summary>
        /// The over-maximum test comes first, and every other case counts as under-stock, e.g.
        /// MaxStock 50 with CurrStock 60 gives "存货过剩" with "上限:50". CurrStock 0 with no maximum
        /// gives "缺货" shown in red.
        /// </summary>
        private XPTable.Models.Row buildListItem(StockWarning item)
        {
            int warningType = 0;//1-超出上限 2-商品过少
            if (item.MaxStock != null && item.CurrStock >= item.MaxStock.Value)
            {
                warningType = 1;
            }
            else
            {
                warningType = 2;
            }

            // The cell order must match the column order set in InitializeComponent and the
            // indexes read by the export and the colouring below.
            XPTable.Models.Row row = new XPTable.Models.Row(new XPTable.Models.Cell[] {
                new XPTable.Models.Cell(item.Code),
                new XPTable.Models.Cell(item.Name),
                new XPTable.Models.Cell(Utility.EnableSkuMode ? item.SpecProps : BuildSpecPropsText(item.SpecProps)),
                new XPTable.Models.Cell(item.CurrStock.ToString()),
                new XPTable.Models.Cell(warningType == 1 ? "存货过剩" : (item.CurrStock <= 0 ? "缺货" : "存货不足")),
                new XPTable.Models.Cell((warningType == 1 ? "上限:" + item.MaxStock : "下限:" + item.MinStock)),
            });
            // The tag keeps the warning so that rows can be matched by ItemId later.
            row.Tag = item;
            row.BackColor = warningType == 1 ? Color.FromArgb(255, 223, 191) : Color.FromArgb(254, 216, 217);
            if (item.CurrStock <= 0)
            {
                row.Cells[4].ForeColor = Color.Red;
                row.Cells[4].BackColor = Color.FromArgb(254, 216, 217);
            }
            return row;
        }

        /// <summary>
        /// Returns an empty string for null; otherwise it joins the Value of each parsed Prop with
        /// single spaces, e.g. values "Red" and "XL" become "Red XL".
        /// </summary>
        public static string BuildSpecPropsText(string specProps)
        {
            if (specProps == null)
            {
                return string.Empty;
            }

            StringBuilder sbPropsText = new StringBuilder();
            List<Prop> props = Prop.ParseXml(specProps);
            foreach (Prop item in props)
            {
                if (sbPropsText.Length > 0)
                {
                    sbPropsText.Append(" ");
                }
                sbPropsText.Append(item.Value);
            }
            return sbPropsText.ToString();
        }

        /// <summary>
        /// Scans the rows in order and returns the first whose tagged warning has the ItemId, or
        /// null if none matches; each row's tag is set in buildListItem.
        /// </summary>
        private XPTable.Models.Row FindRowById(int itemId)
        {
            foreach (XPTable.Models.Row item in tbProductsRows.Rows)
            {
                if (((StockWarning)item.Tag).ItemId == itemId)
                {
                    return item;
                }
            }
            return null;
        }

        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The export reads the cell text shown in the table, not the raw warning data, so it
        /// matches what the user sees; the stock column is parsed back into a double.
        /// </summary>
        private void excelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            dialog.AddExtension = true;
            dialog.DefaultExt = ".xls";
            dialog.CheckPathExists = true;
            dialog.FileName = "库存警报_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string fileName = dialog.FileName;
                // The embedded empty workbook resource is written to the chosen path first, and
                // the data is exported only when that write succeeds.
                if (Utility.SaveResourceToFile(Resources.oledb_empty, fileName))
                {
                    dialog.Dispose();
                    DataSet ds = new DataSet();
                    ds.Tables.Add("库存警报");
                    ds.Tables[0].Columns.Add("产品编号");
                    ds.Tables[0].Columns.Add("产品名称");
                    ds.Tables[0].Columns.Add("规格属性");
                    ds.Tables[0].Columns.Add("当前库存", typeof(double));
                    ds.Tables[0].Columns.Add("警报类型");
                    ds.Tables[0].Columns.Add("限定阀值");

                    StockWarning item;
                    for (int i = 0; i < tbProductsRows.Rows.Count; ++i)
                    {
                        item = tbProductsRows.Rows[i].Tag as StockWarning;
                        ds.Tables[0].Rows.Add(new object[] {
                            tbProductsRows.Rows[i].Cells[0].Text,
                            tbProductsRows.Rows[i].Cells[1].Text,
                            tbProductsRows.Rows[i].Cells[2].Text,
                            Utility.ParseDouble(tbProductsRows.Rows[i].Cells[3].Text),
                            tbProductsRows.Rows[i].Cells[4].Text,
                            tbProductsRows.Rows[i].Cells[5].Text,
                        });
                    }
                    // Success or failure is reported in a message box, and the DataSet is disposed
                    // either way.
                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(ds, fileName);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        ds.Dispose();
                    }
                }
            }
        }
        
        #region Windows Form Designer generated code

        private IContainer components = null;
        
        private XPTable.Models.Table tbProducts;
        private XPTable.Models.ColumnModel tbProductsCols;
        private XPTable.Models.TextColumn colCode;
        private XPTable.Models.TextColumn colName;
        private XPTable.Models.TextColumn colProps;
        private XPTable.Models.TextColumn colType;
        private XPTable.Models.TextColumn colStock;
        /// <summary>
        /// The row model that bindProductList fills and FindRowById and the export read.
        /// </summary>
        private XPTable.Models.TableModel tbProductsRows;
        private XPTable.Models.TextColumn colOutRange;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem excelToolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu and tooltip, before the
            // base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// NoItemsText is what the table shows while the request is still pending. The columns are
        /// added in the order Code, Name, Props, Stock, Type, OutRange, which the cell indexes
        /// elsewhere rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbProducts = new XPTable.Models.Table();
            this.tbProductsCols = new XPTable.Models.ColumnModel();
            this.colCode = new XPTable.Models.TextColumn();
            this.colName = new XPTable.Models.TextColumn();
            this.colProps = new XPTable.Models.TextColumn();
            this.colStock = new XPTable.Models.TextColumn();
            this.colType = new XPTable.Models.TextColumn();
            this.colOutRange = new XPTable.Models.TextColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbProductsRows = new XPTable.Models.TableModel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbProducts)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbProducts
            // 
            this.tbProducts.ColumnModel = this.tbProductsCols;
            this.tbProducts.ContextMenuStrip = this.contextMenuStrip1;
            this.tbProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbProducts.GridLines = XPTable.Models.GridLines.Both;
            this.tbProducts.Location = new System.Drawing.Point(0, 0);
            this.tbProducts.Name = "tbProducts";
            this.tbProducts.NoItemsText = "正在检查库存警报...";
            this.tbProducts.Size = new System.Drawing.Size(550, 267);
            this.tbProducts.TabIndex = 0;
            this.tbProducts.TableModel = this.tbProductsRows;
            this.tbProducts.Text = "table1";
            this.toolTip1.SetToolTip(this.tbProducts, "右击导出Excel");
            // 
            // tbProductsCols
            // 
            this.tbProductsCols.Columns.AddRange(new XPTable.Models.Column[] {
            this.colCode,
            this.colName,
            this.colProps,
            this.colStock,
            this.colType,
            this.colOutRange});
            this.tbProductsCols.HeaderHeight = 25;
            // 
            // colCode
            // 
            this.colCode.Editable = false;
            this.colCode.Text = "产品编码";
            // 
            // colName
            // 
            this.colName.Editable = false;
            this.colName.Text = "产品名称";
            this.colName.Width = 150;
            // 
            // colProps
            // 
            this.colProps.Editable = false;
            this.colProps.Text = "规格属性";
            this.colProps.Width = 100;
            // 
            // colStock
            // 
            this.colStock.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.colStock.Text = "当前库存";
            this.colStock.Width = 60;
            // 
            // colType
            // 
            this.colType.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.colType.Editable = false;
            this.colType.Text = "警报类型";
            this.colType.Width = 60;
            // 
            // colOutRange
            // 
            this.colOutRange.Editable = false;
            this.colOutRange.Text = "上下限";
            this.colOutRange.Width = 80;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(130, 48);
            // 
            // excelToolStripMenuItem1
            // 
            this.excelToolStripMenuItem1.Name = "excelToolStripMenuItem1";
            this.excelToolStripMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.excelToolStripMenuItem1.Text = "导出Excel";
            this.excelToolStripMenuItem1.Click += new System.EventHandler(this.excelToolStripMenuItem1_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.closeToolStripMenuItem.Text = "关闭警报";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // tbProductsRows
            // 
            this.tbProductsRows.RowHeight = 23;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "操作提示";
            // 
            // DlgStockNotifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 267);
            this.Controls.Add(this.tbProducts);
            this.MinimizeBox = false;
            this.Name = "DlgStockNotifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "库存警报  (右击表格可进行导出Excel)";
            this.Load += new System.EventHandler(this.StockNotifyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbProducts)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
