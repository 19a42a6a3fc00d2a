/*
 * Loads sale-document statistics for the filter values a caller sets on this form's properties and
 * shows them as a two-level table. On load, Title is filled into the caption and LoadData starts a
 * BackgroundWorker. DoWork posts one freight-statistics request or a paged sale-statistics
 * request, and leaves a List<StockForm> or an error string as its result. ProgressChanged drives
 * the status-strip bar, and RunWorkerCompleted either shows the error or passes the list to
 * bindList. bindList adds one parent row per document, its line items as child rows, and a final
 * totals row. The context menu exports those rows to a spreadsheet file or closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 销售统计明细表
    /// </summary>
    public class DlgSaleStatsDetail : Form
    {
        /// <summary>
        /// Sub-item positions follow the order of the Columns.AddRange call, not the DisplayIndex
        /// values, and bindList and the export address cells by that order: 0 name, 1 type, 2
        /// quantity, 3 price, 4 money, 5 freight charged, 6 tax, 7 cost, 8 profit, 9 date, 10
        /// freight cost, 11 profit with freight.
        /// </summary>
        private System.Windows.Forms.TreeListView treeListView1;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colNum;
        private System.Windows.Forms.ColumnHeader colPrice;
        private System.Windows.Forms.ColumnHeader colMoney;
        private System.Windows.Forms.ColumnHeader colFreight;
        private System.Windows.Forms.ColumnHeader colCost;
        private System.Windows.Forms.ColumnHeader colTax;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colProfit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private ColumnHeader colFreightCost;
        private ColumnHeader colFreightProfit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labStatus;
        private ToolStripProgressBar progressBar1;
        private ToolStripStatusLabel labProgress;
        /// <summary>
        /// Disposes the designer container, which owns the context menu; the controls in Controls
        /// are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sorting is off both on the comparer and on the list, so rows stay in the order bindList
        /// adds them and the totals row stays last. The DisplayIndex values only change the
        /// on-screen order, putting freight cost before tax and the date column at the far right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.treeListView1 = new System.Windows.Forms.TreeListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colNum = new System.Windows.Forms.ColumnHeader();
            this.colPrice = new System.Windows.Forms.ColumnHeader();
            this.colMoney = new System.Windows.Forms.ColumnHeader();
            this.colFreight = new System.Windows.Forms.ColumnHeader();
            this.colTax = new System.Windows.Forms.ColumnHeader();
            this.colCost = new System.Windows.Forms.ColumnHeader();
            this.colProfit = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colFreightCost = new System.Windows.Forms.ColumnHeader();
            this.colFreightProfit = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.labProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListView1
            // 
            this.treeListView1.AllowColumnReorder = true;
            this.treeListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType,
            this.colNum,
            this.colPrice,
            this.colMoney,
            this.colFreight,
            this.colTax,
            this.colCost,
            this.colProfit,
            this.colDate,
            this.colFreightCost,
            this.colFreightProfit});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeListView1.Comparer = treeListViewItemCollectionComparer1;
            this.treeListView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListView1.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.None;
            this.treeListView1.GridLines = true;
            this.treeListView1.HideSelection = false;
            this.treeListView1.Location = new System.Drawing.Point(0, 0);
            this.treeListView1.MultiSelect = false;
            this.treeListView1.Name = "treeListView1";
            this.treeListView1.Size = new System.Drawing.Size(943, 421);
            this.treeListView1.Sorting = System.Windows.Forms.SortOrder.None;
            this.treeListView1.TabIndex = 4;
            this.treeListView1.UseCompatibleStateImageBehavior = false;
            // 
            // colName
            // 
            this.colName.Text = "名称";
            this.colName.Width = 300;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.TextAlign = HorizontalAlignment.Center;
            // 
            // colNum
            // 
            this.colNum.Text = "数量";
            this.colNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colNum.Width = 40;
            // 
            // colPrice
            // 
            this.colPrice.Text = "单价";
            this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colPrice.Width = 40;
            // 
            // colMoney
            // 
            this.colMoney.Text = "金额";
            this.colMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colMoney.Width = 55;
            // 
            // colFreight
            // 
            this.colFreight.Text = "收取运费";
            this.colFreight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colTax
            // 
            this.colTax.DisplayIndex = 7;
            this.colTax.Text = "税金";
            this.colTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colTax.Width = 40;
            // 
            // colCost
            // 
            this.colCost.DisplayIndex = 8;
            this.colCost.Text = "成本";
            this.colCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCost.Width = 55;
            // 
            // colProfit
            // 
            this.colProfit.DisplayIndex = 9;
            this.colProfit.Text = "利润";
            this.colProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colProfit.Width = 55;
            // 
            // colDate
            // 
            this.colDate.DisplayIndex = 11;
            this.colDate.Text = "日期";
            this.colDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colDate.Width = 80;
            // 
            // colFreightCost
            // 
            this.colFreightCost.DisplayIndex = 6;
            this.colFreightCost.Text = "运费成本";
            this.colFreightCost.TextAlign = HorizontalAlignment.Right;
            // 
            // colFreightProfit
            // 
            this.colFreightProfit.DisplayIndex = 10;
            this.colFreightProfit.Text = "含运费利润";
            this.colFreightProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colFreightProfit.Width = 75;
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
            this.closeToolStripMenuItem.Text = "关闭返回";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus,
            this.progressBar1,
            this.labProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 399);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(943, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(92, 17);
            this.labStatus.Text = "正在下载数据：";
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // labProgress
            // 
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(33, 17);
            this.labProgress.Text = "10%";
            // 
            // DlgSaleStatsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(943, 421);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.treeListView1);
            this.Icon = Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSaleStatsDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "销售统计-明细表：{0}    (右击表格可进行导出Excel)";
            this.Load += new System.EventHandler(this.DlgSaleStatsDetail_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Product filter, sent as param3 of the sale-statistics request only; the freight request
        /// does not send it.
        /// </summary>
        private int itemId = 0;

        public int ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// Sent in both modes: param3 for freight, param4 for sales.
        /// </summary>
        private int warehouseId = 0;
        /// <summary>
        /// 仓库ID
        /// </summary>
        public int WarehouseId
        {
            get { return warehouseId; }
            set { warehouseId = value; }
        }
        /// <summary>
        /// Sent as "yyyy-MM-dd HH:mm:ss"; if no caller sets it, MinValue goes out as 0001-01-01
        /// 00:00:00.
        /// </summary>
        private DateTime dateBegin = DateTime.MinValue;

        public DateTime DateBegin
        {
            get { return dateBegin; }
            set { dateBegin = value; }
        }
        /// <summary>
        /// Takes AppCache.SystemTime as read when the form object is created, so an unset end date
        /// is that value, not the load time.
        /// </summary>
        private DateTime dateEnd = AppCache.SystemTime;

        public DateTime DateEnd
        {
            get { return dateEnd; }
            set { dateEnd = value; }
        }
        /// <summary>
        /// Sent as param4 in freight mode and as param5 in sale mode.
        /// </summary>
        private string master = string.Empty;
        /// <summary>
        /// 客户(店铺昵称)后台服务器使用;
        /// </summary>
        public string Master
        {
            get { return master; }
            set { master = value; }
        }
        /// <summary>
        /// Sent only in sale mode, as param6.
        /// </summary>
        private string company = string.Empty;
        /// <summary>
        /// 买家账户名
        /// </summary>
        public string Company
        {
            get { return company; }
            set { company = value; }
        }
        /// <summary>
        /// Sent in both modes: param5 for freight, param7 for sales.
        /// </summary>
        private string source = string.Empty;
        /// <summary>
        /// 订单来源
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }
        /// <summary>
        /// Chooses the request in DoWork: true sends a single FreightStatsDetail request, false
        /// sends paged SaleStatsDetailPage requests with progress reports.
        /// </summary>
        private bool useFreight = false;
        /// <summary>
        /// 快递统计
        /// </summary>
        public bool FreightStats
        {
            get { return useFreight; }
            set { useFreight = value; }
        }

        /// <summary>
        /// Sent only in freight mode, as param6.
        /// </summary>
        private string logisticsCompany = string.Empty;
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany
        {
            get { return logisticsCompany; }
            set { logisticsCompany = value; }
        }

        /// <summary>
        /// Image index 0 marks document rows and index 1 marks line-item rows, matching the
        /// TreeListViewItem constructor calls in bindList.
        /// </summary>
        public DlgSaleStatsDetail()
        {
            InitializeComponent();
            System.Windows.Forms.ImageList imageList1 = new ImageList();
            imageList1.Images.Add(Properties.Resources.icon_form);
            imageList1.Images.Add(Properties.Resources.icon_attr16);
            this.treeListView1.SmallImageList = imageList1;
        }

        /// <summary>
        /// Denominator for the paged-download progress; if it stays 0, every report is 0% and the
        /// bar does not move.
        /// </summary>
        private double totalNum = 0;

        public double TotalNum
        {
            get { return totalNum; }
            set { totalNum = value; }
        }

        /// <summary>
        /// Replaces the {0} placeholder in the designer caption, so it must be set before the form
        /// is shown.
        /// </summary>
        private string title = string.Empty;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// The caption format runs once here. LoadData is started only after the handle exists, so
        /// the worker's UI callbacks have a live form to update.
        /// </summary>
        private void DlgSaleStatsDetail_Load(object sender, EventArgs e)
        {
            this.Text = string.Format(this.Text, Title);
            LoadData();
        }

        /// <summary>
        /// A new worker is created on each call and gets no argument. The wait indicator shown here
        /// is cleared in RunWorkerCompleted on both the error path and the success path.
        /// </summary>
        public void LoadData()
        {
            Utility.ShowWait(this);
            BackgroundWorker loader = new BackgroundWorker();
            loader.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            loader.WorkerReportsProgress = true;
            loader.ProgressChanged += new ProgressChangedEventHandler(requestListWorker_ProgressChanged);
            loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            loader.RunWorkerAsync();
        }

        /// <summary>
        /// The sum slots are 0 quantity, 1 money, 2 freight charged, 3 cost, 4 tax, 5 profit, 6
        /// freight cost and 7 profit with freight. Sums build up even when amounts are masked, and
        /// the totals row decides what to show.
        /// </summary>
        private void bindList(List<StockForm> list)
        {
            // Without the sale-amount permission, price, money, tax and profit cells show "*".
            // Cost and freight cells are still shown.
            bool allow = Utility.CheckOperation((int)OperationCode.销售金额查看);
            double[] sum = new double[8];

            bool enableSku = Utility.EnableSkuMode;
            this.treeListView1.Items.Clear();
            foreach (StockForm form in list)
            {
                // The "0" and empty cells added here are placeholders, overwritten at the end of
                // the loop once the line items have been totalled.
                TreeListViewItem item = new TreeListViewItem("[" + form.Code + "]" + form.Master + ":" + form.Company + " " + form.OrderSource, 0);
                item.SubItems.Add(form.SBCName);
                item.SubItems.Add("0");//数量
                item.SubItems.Add("");//单价
                item.SubItems.Add("0");//金额
                double freightProfit = 0;
                // For the two freight-statistics categories, the freight charged is shown and
                // added to the total, and the freight profit is charge minus cost; for example, 10
                // charged with 8 cost gives 2.
                if (form.SBCID == (int)SaleBillCategory.StatFreight || form.SBCID == (int)SaleBillCategory.StatLendFreight)
                {
                    item.SubItems.Add(form.Freight.ToString());//运费
                    sum[2] += form.Freight;
                    freightProfit = form.Freight - form.FreightCost;
                }
                else
                {
                    // For any other category, the freight is treated only as a cost. Column 5
                    // shows 0, column 10 shows the freight, and the freight profit is its
                    // negative, so 12 freight gives -12.
                    item.SubItems.Add("0");
                    freightProfit = -form.Freight;
                }
                item.SubItems.Add("0");//税金
                item.SubItems.Add("0");//成本
                item.SubItems.Add("0");//利润
                item.SubItems.Add(form.CreateDate.ToString("yyyy-MM-dd"));
                if (form.SBCID == (int)SaleBillCategory.StatFreight || form.SBCID == (int)SaleBillCategory.StatLendFreight)
                {
                    item.SubItems.Add(form.FreightCost.ToString());
                    sum[6] += form.FreightCost;
                }
                else
                {
                    item.SubItems.Add(form.Freight.ToString());
                    sum[6] += form.Freight;
                }
                item.SubItems.Add("0");
                // The source document is kept on the row; the export reads only cell text.
                item.Tag = form;
                double num = 0;
                double money = 0;
                double cost = 0;
                double tax = 0;
                double profit = 0;

                // Line numbers restart at 1 for each document and are zero-padded to the width
                // given by NoFormatString.
                int no = 1;
                if (form.Items != null)
                {
                    string format = NoFormatString(form.Items.Count);
                    foreach (StockFormDetail formDetial in form.Items)
                    {
                        Product goods = AppCache.GetProduct(formDetial.ItemId);
                        string specDesc = string.Empty;
                        // In SKU mode, the suffix is the cached SKU name or, failing that, the raw
                        // SKU code. Otherwise it is the simplified spec-property text, and it is
                        // empty when the line has neither.
                        if (enableSku)
                        {
                            if (!string.IsNullOrEmpty(formDetial.SkuCode))
                            {
                                SkuItem skuItem = null;
                                if (goods != null)
                                {
                                    skuItem = AppCache.FindSkuItem(goods.SkuItems, formDetial.SkuCode);
                                    if (skuItem != null)
                                    {
                                        specDesc = "(" + skuItem.SkuName + ")";
                                    }
                                }
                                // This fallback covers both a product missing from the cache and a
                                // SKU code that the product does not list.
                                if (skuItem == null)
                                {
                                    specDesc = "(" + formDetial.SkuCode + ")";
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(formDetial.SpecProps))
                            {
                                specDesc = "(" + FrmStockQuery.BuildSpecPropsSimplifyText(formDetial.SpecProps) + ")";
                            }
                        }

                        string itemName = no.ToString(format) + ((goods == null) ? string.Empty : "[" + goods.Code + "]")
                            + formDetial.ItemName + specDesc;
                        no++;

                        TreeListViewItem subItem = new TreeListViewItem(itemName, 1);
                        subItem.SubItems.Add(form.SBCName);
                        subItem.SubItems.Add(formDetial.Num.ToString());
                        if (allow)
                        {
                            subItem.SubItems.Add(formDetial.Price.ToString());
                            subItem.SubItems.Add(formDetial.DiscountMoney.ToString());
                        }
                        else
                        {
                            subItem.SubItems.Add("*");
                            subItem.SubItems.Add("*");
                        }
                        // Line items leave the freight column empty, because freight belongs to
                        // the document row.
                        subItem.SubItems.Add("");
                        if (allow)
                        {
                            subItem.SubItems.Add(formDetial.DiscountPM.ToString());
                        }
                        else
                        {
                            subItem.SubItems.Add("*");
                        }
                        // Cost is added raw and not rounded, and it is not masked.
                        subItem.SubItems.Add(formDetial.Cost.ToString());
                        // Line profit is discounted money minus cost minus tax, rounded to 2
                        // places; for example, 100 - 60 - 5 gives 35.
                        double itemProfit = Math.Round(formDetial.DiscountMoney - formDetial.Cost - formDetial.DiscountPM, 2);
                        if (allow)
                        {
                            subItem.SubItems.Add(itemProfit.ToString());
                        }
                        else
                        {
                            subItem.SubItems.Add("*");
                        }
                        subItem.SubItems.Add(string.Empty);
                        subItem.SubItems.Add(string.Empty);
                        subItem.SubItems.Add(string.Empty);
                        // The running totals below use the rounded line profit, so the document
                        // profit is the sum of the rounded values.
                        item.Items.Add(subItem);

                        num += formDetial.Num;
                        money += formDetial.DiscountMoney;
                        cost += formDetial.Cost;
                        tax += formDetial.DiscountPM;
                        profit += itemProfit;
                    }
                }
                // Document freight counts as money for every category except the plain Freight
                // category.
                if (form.SBCID != (int)SaleBillCategory.Freight)
                    money += form.Freight;
                // For StatLendFreight, the money summed from the lines is discarded in favour of
                // the document's own Money. Profit becomes money minus cost, so tax and the line
                // profits are not used.
                if (form.SBCID == (int)SaleBillCategory.StatLendFreight)
                {
                    money = form.Money;
                    profit = money - cost;
                }
                else
                {
                    // For example, lines worth 200 with 10 freight and a 5 discount give money
                    // 205, and line profit 50 becomes 45.
                    money -= form.Discount;
                    profit -= form.Discount;
                }
                // Quantity and cost are written without rounding or masking; the money, tax and
                // profit cells depend on the permission.
                item.SubItems[2].Text = num.ToString();
                item.SubItems[7].Text = cost.ToString();
                if (allow)
                {
                    item.SubItems[4].Text = Math.Round(money, 2).ToString();
                    item.SubItems[6].Text = Math.Round(tax, 2).ToString();
                    item.SubItems[8].Text = Math.Round(profit, 2).ToString();
                    // Profit with freight adds the freight profit from above; for example, profit
                    // 45 plus freight profit -12 gives 33.
                    item.SubItems[11].Text = Math.Round(profit + freightProfit, 2).ToString();
                }
                else
                {
                    item.SubItems[4].Text = "*";
                    item.SubItems[6].Text = "*";
                    item.SubItems[8].Text = "*";
                    item.SubItems[11].Text = "*";
                }
                sum[0] += num;
                sum[1] += money;
                sum[3] += cost;
                sum[4] += tax;
                sum[5] += profit;
                sum[7] += profit + freightProfit;
                this.treeListView1.Items.Add(item);
                // Writes the document id, the server's Money and the recomputed money, so the two
                // can be compared in the log.
                Utility.WriteLine("SBID={0},Money1={1},Money2={2}", form.SBID, form.Money, money);

            }
            // The totals row uses no image index and counts documents, not line items.
            TreeListViewItem sumItem = new TreeListViewItem("合计:" + list.Count + "个单据");
            sumItem.SubItems.Add(string.Empty);
            sumItem.SubItems.Add(sum[0].ToString());
            sumItem.SubItems.Add(string.Empty);
            if (allow)
                sumItem.SubItems.Add(Math.Round(sum[1], 2).ToString());
            else
                sumItem.SubItems.Add(string.Empty);
            // The freight-charged total is shown whatever the permission, like the cost and
            // freight-cost totals below it.
            sumItem.SubItems.Add(Math.Round(sum[2], 2).ToString());
            if (allow)
            {
                sumItem.SubItems.Add(Math.Round(sum[4], 2).ToString());
                sumItem.SubItems.Add(Math.Round(sum[3], 2).ToString());
                sumItem.SubItems.Add(Math.Round(sum[5], 2).ToString());
                sumItem.SubItems.Add(string.Empty);
                sumItem.SubItems.Add(Math.Round(sum[6], 2).ToString());
                sumItem.SubItems.Add(Math.Round(sum[7], 2).ToString());
            }
            else
            {
                sumItem.SubItems.Add(string.Empty);
                sumItem.SubItems.Add(Math.Round(sum[3], 2).ToString());
                sumItem.SubItems.Add(string.Empty);
                sumItem.SubItems.Add(string.Empty);
                sumItem.SubItems.Add(Math.Round(sum[6], 2).ToString());
                sumItem.SubItems.Add(string.Empty);
            }
            this.treeListView1.Items.Add(sumItem);
        }

        /// <summary>
        /// Adds one "0" per decimal digit of count, giving a padding format for line numbers: 7
        /// gives "0", 42 gives "00" and 100 gives "000". A count of 0 or less gives an empty
        /// string.
        /// </summary>
        public static string NoFormatString(int count)
        {
            StringBuilder sb = new StringBuilder();
            while (count > 0)
            {
                sb.Append("0");
                count /= 10;
            }
            return sb.ToString();
        }

        #region 后台更新界面

        /// <summary>
        /// Runs on a worker thread and only reads the filter properties. Instead of throwing, it
        /// stores an error string or the parsed list in e.Result for RunWorkerCompleted.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] ps = e.Argument as string[];
            MyWebClient web = new MyWebClient();
            web.Encoding = Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
            nvc.Add("service", "StockService");
            // Freight mode sends a single request with no progress reports, so the bar keeps its
            // designer value until the status strip is hidden on completion.
            if (FreightStats)
            {
                nvc.Add("action", "FreightStatsDetail");
                nvc.Add("param1", DateBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                nvc.Add("param2", DateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                nvc.Add("param3", WarehouseId.ToString());
                nvc.Add("param4", Master);
                nvc.Add("param5", Source);
                nvc.Add("param6", LogisticsCompany);
                ResponseResult result = new ResponseResult();
                result.Text = web.Post(Utility.GetHttpServerAddress(), nvc);
                result.Status = web.StatusCode;
                // A non-OK status is turned into a message from the status code. An OK response
                // can still carry an error body, which ParseError detects before any parsing.
                if (result.Status.Equals(System.Net.HttpStatusCode.OK))
                {
                    ResponseError error = Utility.ParseError(result.Text);
                    if (error == null)
                    {
                        // A null parse result means the body was not a recognisable document
                        // array.
                        List<StockForm> list = StockForm.ParseJSONArray(result.Text);
                        if (list != null)
                        {
                            e.Result = StockForm.ParseJSONArray(result.Text);
                        }
                        else
                        {
                            e.Result = "数据格式错误";
                        }
                    }
                    else
                    {
                        e.Result = error.Message;
                    }
                }
                else
                {
                    e.Result = Utility.ParseError(result.Status).Message;
                }
                web = null;
            }
            else
            {
                // Sale mode pages through results by keyset: param8 carries the SBID of the last
                // document already received, starting at 0.
                nvc.Add("action", "SaleStatsDetailPage");
                nvc.Add("param1", DateBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                nvc.Add("param2", DateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                nvc.Add("param3", ItemId.ToString());
                nvc.Add("param4", WarehouseId.ToString());
                nvc.Add("param5", Master);
                nvc.Add("param6", Company);
                nvc.Add("param7", Source);
                nvc.Add("param8", "0");
                int rId = 0;
                string error2 = null;
                bool nextPage = true;
                double curNum = 0;

                List<StockForm> dt = new List<StockForm>();
                // The loop ends on the first error, on a short page or on an empty page.
                while (error2 == null && nextPage)
                {
                    nvc["param8"] = rId.ToString();
                    ResponseResult result = new ResponseResult();
                    result.Text = web.Post(Utility.GetHttpServerAddress(), nvc);
                    result.Status = web.StatusCode;
                    if (result.Status.Equals(System.Net.HttpStatusCode.OK))
                    {
                        ResponseError error = Utility.ParseError(result.Text);
                        if (error == null)
                        {
                            List<StockForm> list = StockForm.ParseJSONArray(result.Text);
                            if (list != null && list.Count > 0)
                            {
                                // The next request asks for documents after this page's last SBID.
                                rId = list[list.Count - 1].SBID;
                                // A page of fewer than 100 documents is taken as the last page. A
                                // full page leads to one more request, which may come back empty.
                                if (list.Count < 100)
                                {
                                    nextPage = false;
                                }
                                dt.AddRange(list);
                                foreach (StockForm form in list)
                                {
                                    curNum += form.Num;
                                }
                                int progress = 0;
                                if (totalNum > 0)
                                {
                                    // For example, with TotalNum 500 and 120 units received so
                                    // far, it reports 24. The result can go past 100 if the server
                                    // returns more than TotalNum.
                                    progress = (int)((curNum) * 100 / totalNum);
                                }
                                (sender as BackgroundWorker).ReportProgress(progress);
                            }
                            else
                            {
                                // An empty list ends paging normally, with the documents gathered
                                // so far; only a null list counts as an error.
                                if (list == null)
                                {
                                    error2 = "数据格式错误";
                                }
                                nextPage = false;
                            }
                        }
                        else
                        {
                            error2 = error.Message;
                        }
                    }
                    else
                    {
                        error2 = Utility.ParseError(result.Status).Message;
                    }
                }
                web = null;
                // Any error discards the documents gathered so far.
                if (error2 != null)
                {
                    e.Result = error2;
                }
                else
                {
                    e.Result = dt;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. The IsDisposed check covers a dialog closed while the download is
        /// still running.
        /// </summary>
        private void requestListWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            // Any value at or above Maximum, which is 100 unless changed, pins the bar at full and
            // hides the status strip.
            if (e.ProgressPercentage < progressBar1.Maximum)
            {
                progressBar1.Value = e.ProgressPercentage;
                labProgress.Text = e.ProgressPercentage + "%";
            }
            else
            {
                progressBar1.Value = progressBar1.Maximum;
                labProgress.Text = "100%";
                statusStrip1.Visible = false;
            }
        }

        /// <summary>
        /// A string result is always an error message from DoWork; any other result is the document
        /// list.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);
            if (e.Result is string)
            {
                // On error, the status strip stays visible with the error label, and the table is
                // left unfilled.
                labStatus.Text = "出错了";
                MessageBox.Show((string)e.Result);
            }
            else
            {
                this.statusStrip1.Visible = false;
                List<StockForm> list = (List<StockForm>)e.Result;

                this.bindList(list);


            }
        }
        #endregion

        #region 退出、导出Excel
        /// <summary>
        /// Setting DialogResult closes the form when it was shown with ShowDialog.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Writes every document row followed by its line-item rows into one table, in view order.
        /// </summary>
        private void excelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel文件|*.xls;*.xlsx";
            dlg.AddExtension = true;
            dlg.DefaultExt = ".xls";
            dlg.FileName = "销售统计明细表";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                string file = dlg.FileName;
                //复制空的excel到用户指定的路径
                if (Utility.SaveResourceToFile(Properties.Resources.oledb_empty, file))
                {
                    dlg.Dispose();
                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add("销售统计明细表");
                    // Column headers become the DataTable column names. Columns other than name,
                    // type and date are typed double so that they export as numbers.
                    for (int i = 0; i < this.treeListView1.Columns.Count; i++)
                    {
                        // This is a substring test against the comma-joined header list, so any
                        // header that appears inside that text is treated as a text column.
                        if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[i].Text) < 0)
                        {
                            dataSet.Tables[0].Columns.Add(this.treeListView1.Columns[i].Text, typeof(double));
                        }
                        else
                        {
                            dataSet.Tables[0].Columns.Add(this.treeListView1.Columns[i].Text);
                        }
                    }
                    // Only two levels are exported: each top-level row, then its direct children.
                    // The totals row is exported as an ordinary top-level row.
                    for (int i = 0; i < this.treeListView1.Items.Count; i++)
                    {
                        object[] vs = new object[this.treeListView1.Columns.Count];
                        for (int j = 0; j < this.treeListView1.Columns.Count; j++)
                        {
                            if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[j].Text) < 0)
                            {
                                vs[j] = Utility.ParseDouble(this.treeListView1.Items[i].SubItems[j].Text);
                            }
                            else
                            {
                                vs[j] = this.treeListView1.Items[i].SubItems[j].Text;
                            }
                        }
                        dataSet.Tables[0].Rows.Add(vs);
                        if (this.treeListView1.Items[i].Items != null)
                        {
                            for (int k = 0; k < this.treeListView1.Items[i].Items.Count; k++)
                            {
                                vs = new object[this.treeListView1.Columns.Count];
                                for (int j = 0; j < this.treeListView1.Columns.Count; j++)
                                {
                                    if (j == 0)
                                    {
                                        // Line-item names get an indent prefix so that children
                                        // stand out under their document in the flat sheet.
                                        vs[j] = "　-->" + this.treeListView1.Items[i].Items[k].SubItems[j].Text;
                                    }
                                    else
                                    {
                                        if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[j].Text) < 0)
                                        {
                                            vs[j] = Utility.ParseDouble(this.treeListView1.Items[i].Items[k].SubItems[j].Text);
                                        }
                                        else
                                        {
                                            vs[j] = this.treeListView1.Items[i].Items[k].SubItems[j].Text;
                                        }
                                    }
                                }
                                dataSet.Tables[0].Rows.Add(vs);
                            }
                        }
                    }
                    // Export failures are reported in a message box, and the DataSet is disposed
                    // either way.
                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(dataSet, file);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        dataSet.Dispose();
                    }
                }
            }
        }
        #endregion
    }
}
