/*
 * Shows a per-product sales profit report for a date range. Loading runs on a BackgroundWorker,
 * which posts the picker dates to the HTTP server. The completion handler parses the JSON reply
 * into SaleProfitPlus rows in list, and bindList draws them with a totals row. Printing hands list
 * to a FastReport template, and the Excel export copies the list view's cell text into a DataSet.
 * The detail dialog uses DateBegin/DateEnd, which are set only after a successful load, so it
 * always matches the rows on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;

using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using System.IO;

using Newtonsoft.Json;
using FastReport;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmSaleProfit : System.Windows.Forms.Form
    {
        #region 窗体组件
        private ToolStrip toolStrip1;
        private ToolStripButton btnHelp;
        private ToolStripButton btnRefresh;
        private ListView listview1;
        private ColumnHeader colCode;
        private ColumnHeader colName;
        private ColumnHeader colMoney;
        private ColumnHeader colCost;
        private ColumnHeader colTax;
        private ToolStripSeparator toolStripSeparator1;
        private ColumnHeader colNum;
        private ToolStripButton btnBack;
        private ColumnHeader colGrossProfitRate;
        private ColumnHeader colGrossProfit;
        private ImageList smallIconList = new ImageList();
        private IContainer components = null;
        private Panel panel1;
        private Button btnSearch;
        protected DateTimePicker txtDateBeign;
        protected Label label4;
        protected DateTimePicker txtDateEnd;
        private ToolStripButton btnPrint;
        private Label label1;
        private ColumnHeader colOrder;
        private ColumnHeader colProfit;
        private ToolStripDropDownButton ddlExport;
        private ToolStripMenuItem btnExportToExcel;
        private ToolStripButton toolStripButton1;

        // 释放所有使用过的资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 初始化窗体组件
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.ddlExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.listview1 = new System.Windows.Forms.ListView();
            this.colOrder = new System.Windows.Forms.ColumnHeader();
            this.colCode = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colNum = new System.Windows.Forms.ColumnHeader();
            this.colMoney = new System.Windows.Forms.ColumnHeader();
            this.colCost = new System.Windows.Forms.ColumnHeader();
            this.colTax = new System.Windows.Forms.ColumnHeader();
            this.colGrossProfit = new System.Windows.Forms.ColumnHeader();
            this.colGrossProfitRate = new System.Windows.Forms.ColumnHeader();
            this.colProfit = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDateEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDateBeign = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.ddlExport,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(952, 56);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "工具栏";
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnPrint.Size = new System.Drawing.Size(71, 53);
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrint.ToolTipText = "打印预览";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // ddlExport
            // 
            this.ddlExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExportToExcel});
            this.ddlExport.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_export;
            this.ddlExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddlExport.Name = "ddlExport";
            this.ddlExport.Size = new System.Drawing.Size(63, 53);
            this.ddlExport.Text = "导出(&O)";
            this.ddlExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ddlExport.ToolTipText = "将产品资料导出到本地";
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_excel;
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(156, 22);
            this.btnExportToExcel.Text = "导出为Excel(&E)";
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_detail;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStripButton1.Size = new System.Drawing.Size(85, 53);
            this.toolStripButton1.Text = "明细表(&D)";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.ToolTipText = "查看明细表";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // btnBack
            // 
            this.btnBack.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Previous;
            this.btnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnBack.Size = new System.Drawing.Size(72, 53);
            this.btnBack.Text = "返回(&B)";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBack.ToolTipText = "返回主界面";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Refresh_32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnRefresh.Size = new System.Drawing.Size(72, 53);
            this.btnRefresh.Text = "刷新(&R)";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.ToolTipText = "刷新数据";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Help;
            this.btnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnHelp.Size = new System.Drawing.Size(73, 53);
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHelp.ToolTipText = "在线帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // listview1
            // 
            this.listview1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOrder,
            this.colCode,
            this.colName,
            this.colNum,
            this.colMoney,
            this.colCost,
            this.colTax,
            this.colGrossProfit,
            this.colGrossProfitRate,
            this.colProfit});
            this.listview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview1.FullRowSelect = true;
            this.listview1.GridLines = true;
            this.listview1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listview1.Location = new System.Drawing.Point(0, 94);
            this.listview1.MultiSelect = false;
            this.listview1.Name = "listview1";
            this.listview1.ShowGroups = false;
            this.listview1.Size = new System.Drawing.Size(952, 399);
            this.listview1.TabIndex = 1;
            this.listview1.UseCompatibleStateImageBehavior = false;
            this.listview1.View = System.Windows.Forms.View.Details;
            this.listview1.DoubleClick += new System.EventHandler(this.listview1_DoubleClick);
            // 
            // colOrder
            // 
            this.colOrder.Text = "排名";
            this.colOrder.Width = 50;
            // 
            // colCode
            // 
            this.colCode.Text = "产品编码";
            this.colCode.Width = 80;
            // 
            // colName
            // 
            this.colName.Text = "产品名称";
            this.colName.Width = 250;
            // 
            // colNum
            // 
            this.colNum.Text = "销售数量";
            this.colNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colNum.Width = 80;
            // 
            // colMoney
            // 
            this.colMoney.Text = "销售金额";
            this.colMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colMoney.Width = 70;
            // 
            // colCost
            // 
            this.colCost.Text = "商品成本";
            this.colCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCost.Width = 80;
            // 
            // colTax
            // 
            this.colTax.Text = "税金";
            this.colTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colTax.Width = 80;
            // 
            // colGrossProfit
            // 
            this.colGrossProfit.Text = "毛利";
            this.colGrossProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colGrossProfit.Width = 80;
            // 
            // colGrossProfitRate
            // 
            this.colGrossProfitRate.Text = "毛利率";
            this.colGrossProfitRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colGrossProfitRate.Width = 80;
            // 
            // colProfit
            // 
            this.colProfit.Text = "利润";
            this.colProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colProfit.Width = 80;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.txtDateEnd);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtDateBeign);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(952, 38);
            this.panel1.TabIndex = 2;
            // 
            // txtDateEnd
            // 
            this.txtDateEnd.Location = new System.Drawing.Point(229, 7);
            this.txtDateEnd.Name = "txtDateEnd";
            this.txtDateEnd.Size = new System.Drawing.Size(110, 21);
            this.txtDateEnd.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(205, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "至";
            // 
            // txtDateBeign
            // 
            this.txtDateBeign.Location = new System.Drawing.Point(90, 7);
            this.txtDateBeign.Name = "txtDateBeign";
            this.txtDateBeign.Size = new System.Drawing.Size(110, 21);
            this.txtDateBeign.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "日期范围：从";
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_search_161;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Location = new System.Drawing.Point(347, 5);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnSearch.Size = new System.Drawing.Size(98, 24);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "查询(&F)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // FrmSaleProfit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(952, 493);
            this.Controls.Add(this.listview1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmSaleProfit";
            this.Text = "销售利润统计报表";
            this.Load += new System.EventHandler(this.FrmSaleProfit_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSaleProfit_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Closing the form, by any route, calls ShowLastForm on this form.
        /// </summary>
        Main parent;
        /// <summary>
        /// Set by the refresh button and cleared at the end of bindList.
        /// </summary>
        bool isRefresh = false;
        /// <summary>
        /// Rows of the last successful load, rebuilt from scratch on each load; null until the
        /// first reply has been bound.
        /// </summary>
        IList<SaleProfitPlus> list;
        /// <summary>
        /// Range of the last successful load; DateEnd is stretched to 23:59:59 of the end day so
        /// the detail dialog covers that whole day.
        /// </summary>
        DateTime DateBegin, DateEnd;
        public FrmSaleProfit(Main parentForm)
        {
            this.parent = parentForm;
            InitializeComponent();

            // Defaults to the previous full month: begin is the 1st of last month, and end is the
            // 1st of this month minus one day, i.e. last month's final day.
            txtDateBeign.Value = DateTime.Parse(AppCache.SystemTime.AddMonths(-1).ToString("yyyy-MM-01"));
            txtDateEnd.Value = DateTime.Parse(AppCache.SystemTime.ToString("yyyy-MM-01")).AddDays(-1);
        }

        private void FrmSaleProfit_Load(object sender, EventArgs e)
        {
            // An image list with no images, sized 1×20, only forces each list row to be 20 pixels
            // tall.
            smallIconList.ImageSize = new Size(1, 20);
            listview1.SmallImageList = smallIconList;

            LoadData();
        }

        public void LoadData()
        {
            // The wait indicator is closed in requestListWorker_RunWorkerCompleted, whatever the
            // outcome.
            Utility.ShowWait(this, null);

            // Each call makes its own worker, so two quick clicks send two requests and whichever
            // finishes last fills the list.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        private void bindList()
        {
            // Index order matches columns 3..9: number, money, cost, tax, gross profit, gross
            // profit rate, profit.
            decimal[] summary = new decimal[7];
            listview1.Items.Clear();
            ListViewItem item;
            foreach (SaleProfitPlus d in list)
            {
                // The rank is the item count before adding, so rows are numbered from 1 in the
                // order the server returned them.
                item = listview1.Items.Add(BuildListItem((listview1.Items.Count + 1).ToString(), d));
                // Replaces the SaleProfitPlus Tag set in BuildListItem with the int ProductId that
                // ShowDetail casts back.
                item.Tag = d.ProductId;

                summary[0] += d.TotalNum;
                summary[1] += d.TotalMoney;
                summary[2] += d.TotalCost;
                summary[3] += d.Taxes;
                summary[4] += d.GrossProfit;
                // The summed rates have no meaning; the sum is overwritten just below.
                summary[5] += d.GrossProfitRate;
                summary[6] += d.Profit;
            }
            // The total rate is total gross profit over total money, rounded to 3 places, e.g. 250
            // / 1000 gives 0.25; it is 0 when nothing was sold, avoiding division by zero.
            if (list.Count > 0 && summary[1] > 0)
                summary[5] = Math.Round(summary[4] / summary[1], 3);
            else
                summary[5] = 0;

            // The totals row has no Tag and is recognized only by its first cell's text; the Excel
            // export also writes it as a row.
            listview1.Items.Add(new ListViewItem(new string[] { "合计", "", "", 
                summary[0].ToString(),
                summary[1].ToString(),
                summary[2].ToString(),
                summary[3].ToString(),
                summary[4].ToString(),
                summary[5].ToString(),
                summary[6].ToString(),
            }));

            if (isRefresh)
            {
                isRefresh = false;
            }
        }

        private ListViewItem BuildListItem(string linenum, SaleProfitPlus data)
        {
            // Cell order must match the column headers built in InitializeComponent; the export
            // relies on indices 1 and 2 being the only text columns.
            ListViewItem i = new ListViewItem(new string[] { 
                    linenum,
                    data.ProductCode,
                    data.Product, 
                    data.TotalNum.ToString(),
                    data.TotalMoney.ToString(),
                    data.TotalCost.ToString(),
                    data.Taxes.ToString(),
                    data.GrossProfit.ToString(),
                    data.GrossProfitRate.ToString(),
                    data.Profit.ToString(),
                });
            i.Tag = data;
            return i;
        }

        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Posts form fields naming the service, the action and the two dates (date only, no
            // time) to the configured server address.
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection postData = new System.Collections.Specialized.NameValueCollection();
            postData.Add("service", "StockService");
            postData.Add("action", "SaleProfitReport");
            postData.Add("param1", txtDateBeign.Value.ToString("yyyy-MM-dd"));
            postData.Add("param2", txtDateEnd.Value.ToString("yyyy-MM-dd"));
            // Status and body text travel to the completion handler through e.Result.
            ResponseResult res = new ResponseResult();
            res.Text = client.Post(Utility.GetHttpServerAddress(), postData);
            res.Status = client.StatusCode;
            client = null;
            e.Result = res;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may be closed while the request is in flight; returning early avoids
            // touching disposed controls.
            if (this.IsDisposed) return;
            ResponseResult responseResult = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError responseError = null;
            // A non-OK status reports an error built from the status; an OK body that parses as an
            // error shows that error; only otherwise is it read as a row array.
            if (responseResult.Status.Equals(HttpStatusCode.OK))
            {
                responseError = Utility.ParseError(responseResult.Text);
                if (responseError == null)
                {
                    IList<SaleProfit> listData;
                    listData = SaleProfit.ParseJSONArray(responseResult.Text);
                    list = new List<SaleProfitPlus>();
                    foreach (SaleProfit d in listData)
                    {
                        SaleProfitPlus plus = new SaleProfitPlus(d);
                        // The product code comes from the local cache; products absent from it get
                        // placeholder text instead of a code.
                        Product p = AppCache.GetProduct(plus.ProductId);
                        if (p != null)
                        {
                            plus.ProductCode = p.Code;
                        }
                        else
                        {
                            plus.ProductCode = "<产品已删除>";
                        }
                        // Amounts are rounded to 2 decimals; GrossProfitRate keeps the server's
                        // value unchanged, and Freight is rounded but not displayed.
                        plus.TotalCost = Math.Round(plus.TotalCost, 2);
                        plus.Freight = Math.Round(plus.Freight, 2);
                        plus.GrossProfit = Math.Round(plus.GrossProfit, 2);
                        plus.Taxes = Math.Round(plus.Taxes, 2);
                        plus.TotalMoney = Math.Round(plus.TotalMoney, 2);
                        plus.TotalNum = Math.Round(plus.TotalNum, 2);
                        plus.Profit = Math.Round(plus.Profit, 2);
                        list.Add(plus);
                    }
                    bindList();
                    // Captured only after binding, so failed loads leave the previous range that
                    // matches the rows still shown.
                    DateBegin = txtDateBeign.Value;
                    DateEnd = DateTime.Parse(txtDateEnd.Value.ToString("yyyy-MM-dd 23:59:59"));
                }
                else
                {
                    Utility.ShowError(responseError);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(responseResult.Status));
            }
        }

        private void FrmSaleProfit_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
            // The flag is set after LoadData returns; bindList runs later on the UI thread, so it
            // still sees true.
            isRefresh = true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Report report = new Report();
            // The template is read from the Reports folder under the startup path; if it is
            // missing, a message is shown and nothing is printed.
            string pathfile = Application.StartupPath + "/Reports/rptSaleProfit.frx";
            if (!File.Exists(pathfile)) { MessageBox.Show("无法加载报表文件"); return; }
            report.Load(pathfile);
            string title = "销售利润统计报表 " + txtDateBeign.Text + "至" + txtDateEnd.Text;
            FastReport.Data.Parameter param = new FastReport.Data.Parameter("ReportTitle"); param.Value = title;
            report.Parameters.Add(param);
            // The template reads the rows under the name "Products", so that name must match the
            // .frx data source.
            report.RegisterData(list, "Products");
            try
            {
                report.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            }
            finally
            {
                report.Dispose();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The setting chooses between a fixed help page and the configured HelpURL plus
            // report.htm.
            if (Properties.Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265347861.htm");
            }
            else
            {
                Utility.ProcessStart(Properties.Settings.Default.HelpURL + "report.htm");
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "Excel文件|*.xls;*.xlsx";
            saveDlg.AddExtension = true;
            saveDlg.DefaultExt = ".xls";
            saveDlg.FileName = "销售统计(产品)_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            saveDlg.CheckPathExists = true;
            if (saveDlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                string savepath = saveDlg.FileName;
                // An empty workbook from resources is written to the chosen path first; if that
                // write fails, the export stops silently.
                if (Utility.SaveResourceToFile(Properties.Resources.oledb_empty, savepath))
                {
                    saveDlg.Dispose();

                    DataSet dsExport = new DataSet();
                    dsExport.Tables.Add("销售统计_产品");
                    // Only code and name (columns 1 and 2) are text columns; every other column,
                    // including rank, becomes a double.
                    for (int i = 0; i < listview1.Columns.Count; i++)
                    {
                        if (i == 1 || i == 2)
                        {
                            dsExport.Tables[0].Columns.Add(listview1.Columns[i].Text);
                        }
                        else
                        {
                            dsExport.Tables[0].Columns.Add(listview1.Columns[i].Text, typeof(double));
                        }
                    }
                    // Rows are taken from the list view's displayed text, not from list, so
                    // exported values equal what is shown, totals row included.
                    for (int i = 0; i < listview1.Items.Count; i++)
                    {
                        object[] obj = new object[listview1.Columns.Count];
                        for (int j = 0; j < listview1.Columns.Count; j++)
                        {
                            if (j == 1 || j == 2)
                            {
                                obj[j] = listview1.Items[i].SubItems[j].Text;
                            }
                            else
                            {
                                obj[j] = Utility.ParseDouble(listview1.Items[i].SubItems[j].Text);
                            }
                        }
                        dsExport.Tables[0].Rows.Add(obj);
                    }

                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(dsExport, savepath);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        dsExport.Dispose();
                    }
                }
            }
        }

        private void ShowDetail()
        {
            // MultiSelect is off, so at most one row is selected.
            if (listview1.SelectedItems.Count > 0)
            {
                DlgSaleStatsDetail frmDetail = new DlgSaleStatsDetail();
                frmDetail.DateBegin = DateBegin;
                frmDetail.DateEnd = DateEnd;
                // The totals row has no product and no int Tag: it opens the freight detail of the
                // period's bills, whose freight the total profit takes off.
                if (listview1.SelectedItems[0].SubItems[0].Text.Equals("合计"))
                {
                    frmDetail.FreightStats = true;
                    frmDetail.Title = "运费";
                    frmDetail.ShowDialog(this);
                    return;
                }
                // Product rows carry the int ProductId Tag set in bindList.
                frmDetail.ItemId = (int)listview1.SelectedItems[0].Tag;
                frmDetail.FreightStats = false;
                // The title uses the product name from column 2.
                frmDetail.Title = "产品-" + listview1.SelectedItems[0].SubItems[2].Text;
                frmDetail.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("要查看明细请先选定某一行记录");
                return;
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ShowDetail();
        }

        private void listview1_DoubleClick(object sender, EventArgs e)
        {
            ShowDetail();
        }
    }
}
