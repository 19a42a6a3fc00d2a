/*
 * Shows a replenishment and slow-selling warning table for products in a chosen category and date
 * range. Product rows, with SKU or spec child rows, are first built from the client-side product
 * cache. A background request then downloads stock, which is summed per checked warehouse into
 * column 8, and its completion starts a second request for sales and profit figures. Those figures
 * fill the sales columns and drive the replenishment and unsalable markers. Stock and sales
 * results are cached in fields, so the filter and warehouse toggles rebuild the table without new
 * requests; detail dialogs, Excel export and the unsalable setting all work on the rows as
 * currently shown.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms.MyControl;

#endregion

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 补货与滞销预警分析
    /// </summary>
    public class FrmStockAnalyse : Form
    {
        #region 窗体设计

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls; treeListView1 holds the analysis rows, and panel1 holds the
        /// date, category, filter and search inputs.
        /// </summary>
        private Panel      panel1;
        private Button     btnSearch;
        protected DateTimePicker txtDateBeign;
        protected Label           label4;
        protected DateTimePicker txtDateEnd;
        private Label label1;
        protected ComboBoxTreeView cmbCatetory;
        protected Label label5;
        private TreeListView treeListView1;
        private ColumnHeader colName;
        private ColumnHeader colCode;
        private ColumnHeader colStock;
        private ColumnHeader colSaleNum;
        private ColumnHeader colSaleMoney;
        private ColumnHeader colCost;
        private ColumnHeader colTaxes;
        private ColumnHeader colProfit;
        private ColumnHeader colReplenishment;
        private ColumnHeader colUnsalable;
        private Panel panel2;
        private ComboBox cmbFilter;
        private Label label2;
        private LinkLabel lnkUnsalableSetting;
        private ToolStripDropDownButton ddlWareHouse;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripDropDownButton ddlExport;
        private ToolStripMenuItem btnExportToExcel;
        private ToolStripButton toolStripButton1;
        private ToolStripButton btnPurchaseDetail;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnBack;
        private ToolStripButton btnRefresh;
        private ToolStripButton btnHelp;
        private ToolStrip toolStrip1;
        private ColumnHeader colSpecProps;

        /// <summary>
        /// Builds the designer layout. The order of the columns added to treeListView1 fixes the
        /// SubItems indices that the rest of the class uses: 0 code, 1 name, 2 spec text, 3 sales
        /// quantity, 4 sales money, 5 cost, 6 taxes, 7 profit, 8 stock, 9 replenishment, 10
        /// unsalable marker. colSpecProps has width 0, so the spec text is carried in each row but
        /// not visible. Reordering the columns here would misplace every value.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.treeListView1 = new System.Windows.Forms.TreeListView();
            this.colCode = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSpecProps = new System.Windows.Forms.ColumnHeader();
            this.colSaleNum = new System.Windows.Forms.ColumnHeader();
            this.colSaleMoney = new System.Windows.Forms.ColumnHeader();
            this.colCost = new System.Windows.Forms.ColumnHeader();
            this.colTaxes = new System.Windows.Forms.ColumnHeader();
            this.colProfit = new System.Windows.Forms.ColumnHeader();
            this.colStock = new System.Windows.Forms.ColumnHeader();
            this.colReplenishment = new System.Windows.Forms.ColumnHeader();
            this.colUnsalable = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbCatetory = new Evmenia.DranoNo.Windows.WinForms.MyControl.ComboBoxTreeView();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDateEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDateBeign = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lnkUnsalableSetting = new System.Windows.Forms.LinkLabel();
            this.ddlWareHouse = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnPurchaseDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListView1
            // 
            this.treeListView1.AllowColumnReorder = true;
            this.treeListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCode,
            this.colName,
            this.colSpecProps,
            this.colSaleNum,
            this.colSaleMoney,
            this.colCost,
            this.colTaxes,
            this.colProfit,
            this.colStock,
            this.colReplenishment,
            this.colUnsalable});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeListView1.Comparer = treeListViewItemCollectionComparer1;
            this.treeListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListView1.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.None;
            this.treeListView1.GridLines = true;
            this.treeListView1.Location = new System.Drawing.Point(0, 94);
            this.treeListView1.Name = "treeListView1";
            this.treeListView1.ShowItemToolTips = true;
            this.treeListView1.Size = new System.Drawing.Size(966, 399);
            this.treeListView1.TabIndex = 4;
            this.treeListView1.UseCompatibleStateImageBehavior = false;
            this.treeListView1.DoubleClick += new System.EventHandler(this.treeListView1_DoubleClick);
            // 
            // colCode
            // 
            this.colCode.Text = "产品编码";
            this.colCode.Width = 110;
            // 
            // colName
            // 
            this.colName.Text = "产品名称";
            this.colName.Width = 320;
            // 
            // colSpecProps
            // 
            this.colSpecProps.Text = "规格属性";
            this.colSpecProps.Width = 0;
            // 
            // colSaleNum
            // 
            this.colSaleNum.Text = "销售数量";
            this.colSaleNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSaleNum.Width = 70;
            // 
            // colSaleMoney
            // 
            this.colSaleMoney.Text = "销售金额";
            this.colSaleMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSaleMoney.Width = 70;
            // 
            // colCost
            // 
            this.colCost.Text = "商品成本";
            this.colCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCost.Width = 70;
            // 
            // colTaxes
            // 
            this.colTaxes.Text = "税金";
            this.colTaxes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colProfit
            // 
            this.colProfit.Text = "利润";
            this.colProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colStock
            // 
            this.colStock.Text = "现有库存";
            this.colStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colStock.Width = 70;
            // 
            // colReplenishment
            // 
            this.colReplenishment.Text = "补货建议";
            this.colReplenishment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colReplenishment.Width = 70;
            // 
            // colUnsalable
            // 
            this.colUnsalable.Text = "滞销提示";
            this.colUnsalable.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colUnsalable.Width = 70;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cmbCatetory);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtDateEnd);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtDateBeign);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(966, 38);
            this.panel1.TabIndex = 2;
            // 
            // cmbCatetory
            // 
            this.cmbCatetory.DropDownHeight = 150;
            this.cmbCatetory.FormattingEnabled = true;
            this.cmbCatetory.IntegralHeight = false;
            this.cmbCatetory.Location = new System.Drawing.Point(412, 7);
            this.cmbCatetory.Name = "cmbCatetory";
            this.cmbCatetory.Size = new System.Drawing.Size(160, 20);
            this.cmbCatetory.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(353, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "产品类别";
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
            this.label4.Location = new System.Drawing.Point(205, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "至";
            // 
            // txtDateBeign
            // 
            this.txtDateBeign.CustomFormat = "";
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
            this.btnSearch.Location = new System.Drawing.Point(587, 5);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.btnSearch.Size = new System.Drawing.Size(85, 24);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "查询(&F)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbFilter);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lnkUnsalableSetting);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(736, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(226, 34);
            this.panel2.TabIndex = 14;
            // 
            // cmbFilter
            // 
            this.cmbFilter.AutoCompleteCustomSource.AddRange(new string[] {
            "全部显示",
            "只列补货产品",
            "只列滞销产品"});
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Items.AddRange(new object[] {
            "显示全部",
            "仅显示补货产品",
            "仅显示滞销产品"});
            this.cmbFilter.Location = new System.Drawing.Point(65, 7);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(93, 20);
            this.cmbFilter.TabIndex = 20;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "显示选项";
            // 
            // lnkUnsalableSetting
            // 
            this.lnkUnsalableSetting.AutoSize = true;
            this.lnkUnsalableSetting.Location = new System.Drawing.Point(167, 11);
            this.lnkUnsalableSetting.Name = "lnkUnsalableSetting";
            this.lnkUnsalableSetting.Size = new System.Drawing.Size(53, 12);
            this.lnkUnsalableSetting.TabIndex = 18;
            this.lnkUnsalableSetting.TabStop = true;
            this.lnkUnsalableSetting.Text = "滞销设置";
            this.lnkUnsalableSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUnsalableSetting_LinkClicked);
            // 
            // ddlWareHouse
            // 
            this.ddlWareHouse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.ddlWareHouse.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Home32;
            this.ddlWareHouse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddlWareHouse.Name = "ddlWareHouse";
            this.ddlWareHouse.Size = new System.Drawing.Size(69, 53);
            this.ddlWareHouse.Text = "筛选仓库";
            this.ddlWareHouse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ddlWareHouse.ToolTipText = "显示指定仓库的库存";
            this.ddlWareHouse.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddlWareHouse_DropDownItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem1.Text = "主仓库";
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
            // btnPurchaseDetail
            // 
            this.btnPurchaseDetail.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_form;
            this.btnPurchaseDetail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPurchaseDetail.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.btnPurchaseDetail.Name = "btnPurchaseDetail";
            this.btnPurchaseDetail.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnPurchaseDetail.Text = "进货明细(&P)";
            this.btnPurchaseDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPurchaseDetail.ToolTipText = "查看所选产品在日期范围内的进货单据";
            this.btnPurchaseDetail.Click += new System.EventHandler(this.btnPurchaseDetail_Click);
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
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddlWareHouse,
            this.ddlExport,
            this.toolStripButton1,
            this.btnPurchaseDetail,
            this.toolStripSeparator1,
            this.btnBack,
            this.btnRefresh,
            this.btnHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(966, 56);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "工具栏";
            // 
            // FrmStockAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(966, 493);
            this.Controls.Add(this.treeListView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.Name = "FrmStockAnalyse";
            this.Text = "补货与滞销预警分析";
            this.Load += new System.EventHandler(this.FrmStockAnalyse_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStockAnalyse_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private bool isRefresh = false;
        /// <summary>
        /// Last stock list downloaded from the server; it stays null until the first successful
        /// load, and the filter and rebind paths check it before working.
        /// </summary>
        private List<Stock> stockList = null;

        /// <summary>
        /// Owning main form; FormClosed calls it to bring back the previous form.
        /// </summary>
        private Main parent;
        /// <summary>
        /// Selected category id. The value 1 is treated as the whole catalogue: BindProducts then
        /// skips category filtering, and the sales request sends "0".
        /// </summary>
        private int currentCategoryId = 1;
        /// <summary>
        /// Worker of the current stock download, kept so a new load can ask a running one to
        /// cancel.
        /// </summary>
        private BackgroundWorker requestStockWorker = null;

        /// <summary>
        /// Sales and profit records from the last sales request; BindSaleData does nothing while
        /// this is null.
        /// </summary>
        List<SaleProfit> saleList;

        /// <summary>
        /// Builds the form state, then fills the warehouse menu, the default dates, the filter and
        /// the category tree; product rows and data are only loaded in the Load event.
        /// </summary>
        public FrmStockAnalyse(Main parentForm)
        {
            parent = parentForm;
            InitializeComponent();

            // Image index 0 is used for product rows and index 1 for SKU or spec child rows in
            // BindProducts.
            ImageList imagePic = new ImageList();
            imagePic.Images.Add(Resources.product_16);
            imagePic.Images.Add(Resources.icon_attr16);
            treeListView1.SmallImageList = imagePic;

            // 加载仓库列表
            ddlWareHouse.DropDownItems.Clear();
            // Each warehouse starts checked: a leading check mark in the text is what
            // GetCheckedWHIds reads, and the warehouse id sits in Tag.
            foreach (WareHouse w in AppCache.WareHouseList)
            {
                ddlWareHouse.DropDownItems.Add("√ " + w.Name).Tag = w.WareHouseId;
            }

            // 日期范围，前天
            txtDateBeign.Value = AppCache.SystemTime.AddDays(-2);
            //至今天
            txtDateEnd.Value   = AppCache.SystemTime;

            // Setting the index raises SelectedIndexChanged, but stockList is still null at this
            // point, so the handler does not rebuild anything.
            cmbFilter.SelectedIndex = 0;

            // Fills the category drop-down and preselects the node for currentCategoryId.
            BindCategorys();
        }

        private void BindCategorys()
        {
            // The category tree is hosted inside the custom combo box; its root is Nodes[0], and
            // the search starts there.
            CategoryTreeView treeView = new CategoryTreeView();
            treeView.Dock = DockStyle.Fill;
            cmbCatetory.SetTreeView(treeView);

            // 定位当前分类的节点
            TreeNode cnode = Utility.FindTreeNode(treeView.Nodes[0], currentCategoryId);
            // When no node has the id, the combo is left with no selection.
            if(cnode != null)
            {
                cmbCatetory.SetCurSelected(cnode);
            }
        }

        /// <summary>
        /// 窗体载入时
        /// </summary>
        private void FrmStockAnalyse_Load(object sender, EventArgs e)
        {
            // Rows must exist before LoadStockList runs, because the stock and sales binds only
            // fill rows that are already in treeListView1.
            BindProducts();
            // 加载库存
            LoadStockList();
        }

        /// <summary>
        /// 绑定产品列表
        /// </summary>
        private void BindProducts()
        {
            // Rebuilds every row from AppCache.ProductList; rows removed by SetVisible and all
            // earlier figures are discarded here.
            treeListView1.Items.Clear();

            // SKU mode decides whether child rows come from SkuItems (Tag is the SKU code) or from
            // tiled spec properties (Tag is the spec text).
            bool skuMode = Utility.EnableSkuMode;
            foreach (Product p in AppCache.ProductList)
            {
                // 按分类过滤，如果categoryId = 1 或者 = 产品的类别ID（或其下级类别，与服务器统计的范围一致）
                if (currentCategoryId != 1 && p.CategoryId != currentCategoryId && !AppCache.IsChildCategory(p.CategoryId, currentCategoryId)) continue;

                //产品
                if (p.Enable.Equals("1") && p.Code.Trim().Length > 0 && !p.Code.Equals("暂缺")) // 只取状态为1的
                {
                    // Only products that are enabled and have a real code get a row. Composite
                    // products get a visible prefix on their name.
                    string productName = null;
                    //组合产品补上前缀
                    if (p.IsComponent == 1)
                    {
                        productName = "[组合]" + p.Name;
                    }
                    else
                    {
                        productName = p.Name;
                    }
                    // Eleven subitems in column order; the sales, cost, tax, profit and
                    // replenishment cells start at "0" and stock starts from the cached CurrStock
                    // until BindStockList overwrites it.
                    TreeListViewItem item = new TreeListViewItem(p.Code, 0);
                    item.SubItems.Add(productName);
                    item.SubItems.Add(string.Empty);
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                    item.SubItems.Add("0");
                    item.SubItems.Add(p.CurrStock.ToString());
                    item.SubItems.Add("0");
                    item.SubItems.Add(string.Empty);
                    // Top-level rows carry the Product in Tag, while child rows carry a string;
                    // the detail handlers rely on this to tell the two apart.
                    item.Tag = p;
                    treeListView1.Items.Add(item);

                    if (skuMode)// sku
                    {
                        if (p.SkuItems != null)
                        {
                            foreach (SkuItem s in p.SkuItems)
                            {
                                // SKU child row: column 0 is the SKU code, and the SKU name fills
                                // both the name and the hidden spec column.
                                TreeListViewItem skuItem = new TreeListViewItem(s.SkuCode, 1);
                                skuItem.SubItems.Add(s.SkuName); 
                                skuItem.SubItems.Add(s.SkuName);
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add(s.Stock.ToString());
                                skuItem.SubItems.Add("0");
                                skuItem.SubItems.Add(string.Empty);
                                // The SKU code in Tag is the key that GetStockNum and
                                // FindSaleProfit match against.
                                skuItem.Tag = s.SkuCode;
                                item.Items.Add(skuItem);
                            }
                        }
                    }
                    else // 规格
                    {
                        // Spec child rows repeat the product code in column 0, and their Tag is
                        // the spec text used as the match key.
                        List<string> specPorpsList = Utility.TileSaleProps(p, 1);
                        if (specPorpsList != null)
                        {
                            for (int i = 0; i < specPorpsList.Count; i++)
                            {
                                // Each spec child starts with the whole product's cached stock;
                                // BindStockList replaces it with the per-spec amount.
                                TreeListViewItem specItem = new TreeListViewItem(p.Code, 1);
                                specItem.SubItems.Add(specPorpsList[i]);
                                specItem.SubItems.Add(specPorpsList[i]);
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add(p.CurrStock.ToString());
                                specItem.SubItems.Add("0");
                                specItem.SubItems.Add(string.Empty);
                                specItem.Tag = specPorpsList[i];
                                item.Items.Add(specItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>加载库存</summary>
        private void LoadStockList()
        {
            // A running download is asked to cancel, and the UI thread sleeps 500 ms before the
            // worker field is replaced by a new one.
            if (requestStockWorker != null && requestStockWorker.IsBusy)
            {
                requestStockWorker.CancelAsync();
                Thread.Sleep(500);
            }
            // The wait indicator is cleared in requestStockWorker_RunWorkerCompleted.
            Utility.ShowWait(this, null);

            requestStockWorker = new BackgroundWorker();
            requestStockWorker.DoWork += requestStockWorker_DoWork;
            requestStockWorker.RunWorkerCompleted += requestStockWorker_RunWorkerCompleted;
            requestStockWorker.WorkerSupportsCancellation = true;
            requestStockWorker.RunWorkerAsync();

            // Refresh stays disabled until the download completes, whatever the result.
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// 下载库存列表后台线程
        /// </summary>
        private void requestStockWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reads the field, which by now points to the worker started by the latest
            // LoadStockList.
            BackgroundWorker workerObject = requestStockWorker;
            if (workerObject != null && workerObject.CancellationPending)
            {
                e.Cancel = true;
                Utility.WriteLine("requestStockWorker Canceled on DoWork");
            }

            // Posts a service/action pair to the configured server address and records the HTTP
            // status next to the body text.
            MyWebClient http = new MyWebClient();
            http.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "GetProductStocksList");
            ResponseResult result = new ResponseResult();
            result.Text = http.Post(Utility.GetHttpServerAddress(), parameters);
            result.Status = http.StatusCode;
            http = null;

            ResponseError error = null;
            // Result stays null for any non-OK status; a ResponseError object is passed on when
            // the body is an error message, and a parsed Stock list otherwise.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //判断返回值是不是异常提示
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    List<Stock> list = Stock.ParseJSONArray(result.Text);
                    e.Result = list;
                }
                else
                {
                    e.Result = error;
                }
            }
        }

        /// <summary>
        /// 合并库存（通过ItemID 产品标识合并|属性|&SkuCode）
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<Stock> MergerStocks(List<Stock> list)
        {
            // Merges records that share item id, spec text and SKU code into one entry by summing
            // EndNum. For example, two records with key "12:red:" holding 3 and 5 become one
            // record holding 8. The first record seen is kept and changed in place, so the input
            // list's object is altered too.
            Dictionary<string, Stock> dic = new Dictionary<string, Stock>();

            foreach (Stock s in list)
            {
                string key = s.ItemId + ":" + s.SpecProps + ":" + s.SkuCode;
                if (dic.ContainsKey(key))
                {
                    Stock stock = dic[key];
                    stock.EndNum += s.EndNum; //合并库存
                }
                else
                {
                    dic[key] = s;
                }
            }
            return new List<Stock>(dic.Values);
        }
       
        /// <summary>
        /// Runs on the UI thread; it stores the stock list and then starts the sales download, so
        /// sales always bind after stock.
        /// </summary>
        private void requestStockWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A form closed during the request has disposed controls, so nothing is touched.
            if (IsDisposed) { return; } //窗体已关闭时不再处理

            Utility.CancelWait(this);

            //下载库存列表异常
            if (e.Result == null)
            {
                // Null means the request did not return HTTP OK.
                MessageBox.Show("访问失败，请稍后重试");
            }
            else
            {
                //异常
                if (e.Result is ResponseError)
                {
                    Utility.ShowError(e.Result as ResponseError);
                }
                else
                {
                    stockList = e.Result as List<Stock>;
                    // BindStockList must run before LoadSaleData, because BindSaleData reads stock
                    // from column 8 to work out replenishment.
                    BindStockList();
                    LoadSaleData(); 
                }
            }
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// For each top-level row, collects the product's stock records and sums them over the
        /// checked warehouses into column 8, per child row when the product has SKUs or specs. It
        /// also writes the total back to the cached Product.CurrStock.
        /// </summary>
        private void BindStockList()
        {
            if (stockList == null) { return; }

            bool skuMode = Utility.EnableSkuMode;

            // 当前选中的复选框
            List<int> checkedWHIds = GetCheckedWHIds();
            
            for (int i = 0; i < treeListView1.Items.Count; i++)
            {
                // Only top-level rows are walked here; child rows are reached through their
                // parent, so every top-level Tag must be a Product.
                Product p = treeListView1.Items[i].Tag as Product;
                List<Stock> stocks = null;
                // Plain products take their own records; composite products get StockDetail
                // computed by Main.SumComponentsStock from the same list.
                if (p.IsComponent == 0)
                {
                   stocks = FindStocks(p.ItemId, stockList);
                    p.StockDetail = stocks;
                }
                else
                {
                    //计算组合产品的库存明细
                    Main.SumComponentsStock(p, stockList);
                    stocks = p.StockDetail;
                }
                double sum = 0;
                // A product with neither specs nor SKUs counts only records that have no spec and
                // no SKU.
                if (p.SpecProps == null && p.SkuItems == null)
                {
                    sum = GetStockNum(stocks, checkedWHIds, null, null);
                }
                else
                {

                    // The parent total is the sum of the children. For example, children holding 4
                    // and 8 give the parent 12, and any default record without spec or SKU is left
                    // out.
                    foreach (TreeListViewItem item in treeListView1.Items[i].Items)
                    {
                        double sum2 = 0;
                        if (skuMode)
                        {
                            sum2 = GetStockNum(stocks, checkedWHIds, null, item.Tag as string);
                        }
                        else
                        {
                            sum2 = GetStockNum(stocks, checkedWHIds, item.Tag as string, null);
                        }
                        
                        sum += sum2;
                        item.SubItems[8].Text = sum2.ToString();
                    }
                }
                // Updating the cached product means a later BindProducts starts its rows from this
                // filtered total.
                p.CurrStock = sum;
                treeListView1.Items[i].SubItems[8].Text = sum.ToString();
            }
        }

        /// <summary>
        /// Returns the ids of warehouse menu items whose text begins with the check mark; an empty
        /// list makes every stock sum 0.
        /// </summary>
        private List<int> GetCheckedWHIds()
        {
            // 当前选中的复选框
            List<int> list = new List<int>();
            for (int i = 0; i < ddlWareHouse.DropDownItems.Count; i++)
            {
                if (ddlWareHouse.DropDownItems[i].Text.StartsWith("√"))
                {
                    list.Add((int)ddlWareHouse.DropDownItems[i].Tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 计算库存
        /// </summary>
        /// <param name="stocks">库存列表</param>
        /// <param name="warehouseIds">仓库列表</param>
        /// <param name="specProps">规格属性</param>
        /// <param name="skuCode">SKU编码</param>
        /// <returns></returns>
        private double GetStockNum(List<Stock> stocks, List<int> warehouseIds, string specProps, string skuCode)
        {
            // For each selected warehouse, adds EndNum from the first record of that warehouse
            // that matches the requested default, spec or SKU key, then stops scanning for that
            // warehouse. For example, with warehouses [1, 2] and default records (1, 4), (2, 6)
            // and (3, 9), the result is 10. Null stocks give 0.
            double sum = 0;
            if (stocks == null) return 0;
            foreach (int t in warehouseIds) //大循环控制选中的仓库
            {
                foreach (Stock stock in stocks)
                {
                    if (stock.WareHouseId != t) continue;
                    // With no spec and no SKU, only records whose own spec and SKU are both empty
                    // count as the product's default stock.
                    if (string.IsNullOrEmpty(specProps) && string.IsNullOrEmpty(skuCode)) //获取产品默认库存
                    {
                        if (string.IsNullOrEmpty(stock.SpecProps) && string.IsNullOrEmpty(stock.SkuCode))
                        {
                            sum += stock.EndNum;
                            break;
                        }
                    }
                    //规格模式的数量计算
                    else if (!string.IsNullOrEmpty(specProps))
                    {
                        // The record's raw spec properties are formatted with
                        // FrmStockQuery.BuildSpecPropsText, so they can be compared with the spec
                        // text used as the child row Tag.
                        if (specProps.Equals(FrmStockQuery.BuildSpecPropsText(stock.SpecProps)))
                        {
                            sum += stock.EndNum;
                            break;
                        }
                    }
                    else if (!string.IsNullOrEmpty(skuCode))
                    {
                        if (skuCode.Equals(stock.SkuCode))
                        {
                            sum += stock.EndNum;
                            break;
                        }
                    }
                }
            }
            return sum;
        }

        /// <summary>
        /// Linear search over top-level rows by product id; returns null when no row matches.
        /// </summary>
        private TreeListViewItem FindItemByItemId(int productId)
        {
            for (int i = 0; i < treeListView1.Items.Count; i++)
            {
                Product p = treeListView1.Items[i].Tag as Product;
                if (p.ItemId == productId) return treeListView1.Items[i];
            }
            return null;
        }

        /// <summary>
        /// Returns a new list with the records of one item, which is empty when there are none.
        /// </summary>
        private List<Stock> FindStocks(int itemId, List<Stock> allStocks)
        {
            List<Stock> itemStocks = new List<Stock>();
            foreach (Stock s in allStocks)
            {
                if (s.ItemId == itemId) itemStocks.Add(s);
            }
            return itemStocks;
        }

        /// <summary>
        /// Starts a fresh worker for every call; unlike the stock load, a running sales request is
        /// not cancelled.
        /// </summary>
        public void LoadSaleData()
        {
             Utility.ShowWait(this, null);

            BackgroundWorker requestListWorker = new BackgroundWorker();
            requestListWorker.DoWork += requestListWorker_DoWork;
            requestListWorker.RunWorkerCompleted += requestListWorker_RunWorkerCompleted;
            requestListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Always returns a ResponseResult, so the completion handler can inspect the status
        /// itself.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient http = new MyWebClient();
            http.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "SaleProfitToSkuReport");
            //是否使用了sku模式
            parameters.Add("param1", AppCache.GetSystemSettingValue("SkuMode", "0")); 
            // A category of 1 or less is sent as "0", and the dates are sent as day strings, so
            // time of day is dropped.
            parameters.Add("param2", currentCategoryId <= 1 ? "0" : currentCategoryId.ToString());
            parameters.Add("param3", txtDateBeign.Value.ToString("yyyy-MM-dd"));
            parameters.Add("param4", txtDateEnd.Value.ToString("yyyy-MM-dd"));
            ResponseResult result = new ResponseResult();
            result.Text = http.Post(Utility.GetHttpServerAddress(), parameters);
            result.Status = http.StatusCode;
            http = null;
            e.Result = result;
        }

        /// <summary>
        /// Shows an error on a non-OK status or an error body; otherwise it replaces saleList and
        /// fills the sales columns.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) { return; } //窗体已关闭时不再处理

            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);

            ResponseError error = null;
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                //判断返回值是不是异常提示
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    saleList = SaleProfit.ParseJSONArray(result.Text);

                    BindSaleData();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void BindSaleData()
        {
            // Fills the sales, cost, tax, profit, replenishment and unsalable cells of every row
            // from saleList, then applies the display filter.
            if (saleList == null) return;

            bool skuMode = Utility.EnableSkuMode;

            //滞销的日均销售额，默认1元
            decimal unsalableOnDay = decimal.Parse(AppCache.GetSystemSettingValue("UnsalableOnDay", "1"));
            //计算日期范围内的天数
            decimal days = decimal.Parse((txtDateEnd.Value - DateTime.Parse(txtDateBeign.Value.ToString("yyyy-MM-dd 00:00:00"))).TotalDays.ToString());

            //商品
            for (int i = 0; i < treeListView1.Items.Count; i++)
            {
                //获取产品
                Product p = treeListView1.Items[i].Tag as Product;
                // Products without specs or SKUs use their own product-level sales record.
                if (p.SpecProps == null && p.SkuItems == null)
                {
                    SaleProfit sp = FindSaleProfit(p.ItemId, skuMode, null);
                    if (sp == null) continue;
                    treeListView1.Items[i].SubItems[3].Text = Math.Round(sp.TotalNum, 2).ToString();
                    treeListView1.Items[i].SubItems[5].Text = Math.Round(sp.TotalCost, 2).ToString();
                    // Users without the sales-amount permission see "*" instead of money, tax and
                    // profit; cost and quantity are always shown.
                    if (Utility.CheckOperation((int)OperationCode.销售金额查看))
                    {
                        treeListView1.Items[i].SubItems[4].Text = Math.Round(sp.TotalMoney, 2).ToString();
                        treeListView1.Items[i].SubItems[6].Text = Math.Round(sp.Taxes, 2).ToString();
                        treeListView1.Items[i].SubItems[7].Text = Math.Round(sp.Profit, 2).ToString();
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[4].Text = "*";
                        treeListView1.Items[i].SubItems[6].Text = "*";
                        treeListView1.Items[i].SubItems[7].Text = "*";
                    }

                    decimal stock = decimal.Parse(treeListView1.Items[i].SubItems[8].Text);
                    // Suggested replenishment is the quantity sold minus current stock, floored at
                    // 0. For example, 12 sold with 5 in stock gives 7 in red, and 3 sold with 5 in
                    // stock gives 0 in black.
                    decimal replenishment = sp.TotalNum - stock;
                    if (replenishment <= 0) replenishment = 0;

                    treeListView1.Items[i].SubItems[9].Text = replenishment.ToString(); 
                    if (replenishment > 0)
                    {
                        treeListView1.Items[i].SubItems[9].ForeColor = Color.Red;
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[9].ForeColor = Color.Black;
                    }

                    //滞销 库存大于0，销售数量小于日均滞销标准
                    if (stock > 0 && sp.TotalNum < (unsalableOnDay * days))
                    {
                        treeListView1.Items[i].SubItems[10].Text = "滞销"; 
                        treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[10].Text = string.Empty;
                    }
                }
                else //sku
                {
                    // A parent with children shows totals built from its children's figures rather
                    // than from a parent-level sales record.
                    SaleProfit totalSp = new SaleProfit();
                    decimal replenihsmentTotal = 0;
                    // isUnsalable records whether any child is marked, and isSalableAll stays true
                    // only while every processed child is marked; children skipped by the null
                    // check affect neither.
                    bool isUnsalable = false; //如果其中一个SKU是滞销的 这个值为true

                    bool isSalableAll = true;
                    foreach (TreeListViewItem subItem in treeListView1.Items[i].Items)
                    {
                        SaleProfit sp = FindSaleProfit(p.ItemId, skuMode, subItem.Tag as string);
                        if(sp == null) continue;
                        subItem.SubItems[3].Text = Math.Round(sp.TotalNum, 2).ToString();
                        subItem.SubItems[5].Text = Math.Round(sp.TotalCost, 2).ToString();
                        if (Utility.CheckOperation((int)OperationCode.销售金额查看))
                        {
                            subItem.SubItems[4].Text = Math.Round(sp.TotalMoney, 2).ToString();
                            subItem.SubItems[6].Text = Math.Round(sp.Taxes, 2).ToString();
                            subItem.SubItems[7].Text = Math.Round(sp.Profit, 2).ToString();
                        }
                        else
                        {
                            subItem.SubItems[4].Text = "*";
                            subItem.SubItems[6].Text = "*";
                            subItem.SubItems[7].Text = "*";
                        }

                        decimal stock = decimal.Parse(subItem.SubItems[8].Text);
                        // Replenishment uses the sales quantity rounded to 2 decimals.
                        decimal replenishment = Math.Round(sp.TotalNum, 2) - stock;
                        if (replenishment <= 0) replenishment = 0;

                        subItem.SubItems[9].Text = replenishment.ToString();
                        if (replenishment > 0)
                        {
                            subItem.SubItems[9].ForeColor = Color.Red;
                        }
                        else
                        {
                            subItem.SubItems[9].ForeColor = Color.Black;
                        }

                        //滞销 库存大于0，销售数量小于日均滞销标准
                        if (stock > 0 && sp.TotalNum < (unsalableOnDay * days))
                        {
                            subItem.SubItems[10].Text = "滞销";
                            subItem.SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);
                            isUnsalable = true;
                        }
                        else
                        {
                            isSalableAll = false;

                            subItem.SubItems[10].Text = string.Empty;
                        }
                        // Totals add the rounded child values, so the parent cells match the sum
                        // of what the children display.
                        totalSp.TotalNum += Math.Round(sp.TotalNum, 2);
                        totalSp.TotalMoney += Math.Round(sp.TotalMoney, 2);
                        totalSp.TotalCost += Math.Round(sp.TotalCost, 2);
                        totalSp.Taxes += Math.Round(sp.Taxes, 2);
                        totalSp.Profit += Math.Round(sp.Profit, 2);

                        // The parent suggestion is the sum of the child suggestions, not a
                        // recalculation from the totals. For example, child A sold 10 with stock 4
                        // (suggest 6) and child B sold 1 with stock 8 (suggest 0) give 6, even
                        // though 11 sold is below the 12 in stock.
                        replenihsmentTotal += replenishment;
                    }
                    
                    treeListView1.Items[i].SubItems[3].Text = totalSp.TotalNum.ToString();
                    treeListView1.Items[i].SubItems[5].Text = totalSp.TotalCost.ToString();
                    if (Utility.CheckOperation((int)OperationCode.销售金额查看))
                    {
                        treeListView1.Items[i].SubItems[4].Text = totalSp.TotalMoney.ToString();
                        treeListView1.Items[i].SubItems[6].Text = totalSp.Taxes.ToString();
                        treeListView1.Items[i].SubItems[7].Text = totalSp.Profit.ToString();
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[4].Text = "*";
                        treeListView1.Items[i].SubItems[6].Text = "*";
                        treeListView1.Items[i].SubItems[7].Text = "*";
                    }
                    treeListView1.Items[i].SubItems[9].Text = replenihsmentTotal.ToString();
                    if (replenihsmentTotal > 0)
                    {
                        treeListView1.Items[i].SubItems[9].ForeColor = Color.Red;
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[9].ForeColor = Color.Black;
                    }

                    // Every child marked gives the parent the full unsalable marker, some marked
                    // gives the orange partial marker, and none gives an empty cell.
                    if (isUnsalable)
                    {
                        if (isSalableAll)
                        {
                            treeListView1.Items[i].SubItems[10].Text = "滞销";
                            treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);
                        }
                        else
                        {
                            treeListView1.Items[i].SubItems[10].Text = "部分";
                            treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(238, 162, 87);
                        }
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[10].Text = string.Empty;
                    }
                }
            } //商品结束
            
            //设置显示
            if (cmbFilter.SelectedItem != null && !"显示全部".Equals(cmbFilter.SelectedItem.ToString()))
            {
                // Filtering removes rows outright, so it has to run after all values are computed.
                SetVisible();
            }
        }

        /// <summary>
        /// Finds the first sales record for the product. With a null key it matches the record
        /// whose Product field is null; in SKU mode the key is compared directly with Product as a
        /// SKU code, and in spec mode with its formatted spec text. When nothing matches, it
        /// returns a new SaleProfit rather than null.
        /// </summary>
        private SaleProfit FindSaleProfit(int itemId, bool skuMode, string specProps)
        {
            foreach (SaleProfit sp in saleList)
            {
                if (sp.ProductId == itemId)
                {
                    //不存在规格和SKU
                    if (sp.Product == null && specProps == null) return sp;
                    if (specProps != null)
                    {
                        if (skuMode) //SKU
                        {
                            if (specProps.Equals(sp.Product)) return sp;
                        }
                        else //规格
                        {
                            if (specProps.Equals(FrmStockQuery.BuildSpecPropsText(sp.Product))) return sp;
                        }
                    }
                }
            }

            return new SaleProfit();
        }

        /// <summary>
        /// 窗体关闭时 显示上级窗体
        /// </summary>
        private void FrmStockAnalyse_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the user to the form recorded by the main window.
            parent.ShowLastForm();
        }

        /// <summary>
        /// 单击返回按钮
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds rows from the product cache, then downloads stock again, which in turn
            // reloads sales.
            BindProducts();
            LoadStockList();

            isRefresh = true;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The category combo keeps the selected category id in Tag; with nothing selected, the
            // search does nothing.
            if (cmbCatetory.Tag == null) return;

            // Rows are rebuilt only when the category changed; date changes only need the reload
            // below, which chains stock and then sales.
            if (((int)cmbCatetory.Tag) != currentCategoryId)
            {
                currentCategoryId = (int)cmbCatetory.Tag;
                BindProducts();
            }

            // 加载库存
            LoadStockList();
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Loads the report template from the Reports folder under the program directory and
            // passes the date range as the ReportTitle parameter.
            Report report = new Report();
            string rptPath = Application.StartupPath + "/Reports/rptSaleProfit.frx";
            if (!File.Exists(rptPath))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }

            report.Load(rptPath);

            //标题
            string title = "销售利润统计报表 " + txtDateBeign.Text + "至" + txtDateEnd.Text;
            Parameter titleParameter = new Parameter("ReportTitle");
            titleParameter.Value = title;
            report.Parameters.Add(titleParameter);

            // The report binds to the raw saleList under the name "Products", not to the rows on
            // screen; the report is disposed whether showing succeeds or fails.
            report.RegisterData(saleList, "Products");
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

        /// <summary>
        /// 查询在线帮助
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help page opened depends on the TopOnlineApp setting; otherwise the configured
            // help base address is used.
            if (Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart(@"http://forum.example/group/thread/report-help.htm");
            }
            else
            {
                Utility.ProcessStart(Settings.Default.HelpURL + "report.htm");
            }
        }

        /// <summary>
        /// 导出为Excel报表
        /// </summary>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            // Exports the rows currently in treeListView1, so rows removed by the display filter
            // are not written.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            dialog.AddExtension = true;
            dialog.DefaultExt = ".xls";
            dialog.FileName = "补货与滞销预警_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string fileName = dialog.FileName;
                // An empty workbook resource is first written to the chosen path, and the export
                // stops if that fails.
                if (!Utility.SaveResourceToFile(Resources.oledb_empty, fileName)) return;
                dialog.Dispose();
                DataSet ds = new DataSet();
                // Twelve columns: the view's eleven plus a SKU code column at index 2, so array
                // positions after it are shifted by one from the view's subitem indices.
                ds.Tables.Add("补货与滞销预警");
                ds.Tables[0].Columns.Add("产品编码");
                ds.Tables[0].Columns.Add("产品名称");
                ds.Tables[0].Columns.Add("SKU编码");
                ds.Tables[0].Columns.Add("规格属性");
                ds.Tables[0].Columns.Add("销售数量", typeof(double));
                ds.Tables[0].Columns.Add("销售金额", typeof(double));
                ds.Tables[0].Columns.Add("商品成本", typeof(double));
                ds.Tables[0].Columns.Add("税金", typeof(double));
                ds.Tables[0].Columns.Add("利润", typeof(double));
                ds.Tables[0].Columns.Add("现有库存", typeof(double));
                ds.Tables[0].Columns.Add("补货建议", typeof(double));
                ds.Tables[0].Columns.Add("滞销提示");
                for (int i = 0; i < treeListView1.Items.Count; i++)
                {
                    //没有子项的产品
                    if (treeListView1.Items[i].Items.Count <= 0)
                    {
                        object[] dr = new object[ds.Tables[0].Columns.Count];
                        dr[0] = treeListView1.Items[i].SubItems[0].Text;
                        dr[1] = treeListView1.Items[i].SubItems[1].Text;
                        dr[3] = treeListView1.Items[i].SubItems[2].Text;
                        // Numeric cells go through Utility.ParseDouble, which also receives the
                        // "*" placeholders shown without the money permission.
                        dr[4] = Utility.ParseDouble(treeListView1.Items[i].SubItems[3].Text);
                        dr[5] = Utility.ParseDouble(treeListView1.Items[i].SubItems[4].Text);
                        dr[6] = Utility.ParseDouble(treeListView1.Items[i].SubItems[5].Text);
                        dr[7] = Utility.ParseDouble(treeListView1.Items[i].SubItems[6].Text);
                        dr[8] = Utility.ParseDouble(treeListView1.Items[i].SubItems[7].Text);
                        dr[9] = Utility.ParseDouble(treeListView1.Items[i].SubItems[8].Text);
                        dr[10] = Utility.ParseDouble(treeListView1.Items[i].SubItems[9].Text);
                        dr[11] = treeListView1.Items[i].SubItems[10].Text;
                        ds.Tables[0].Rows.Add(dr);
                    }
                    else
                    {
                        //SKU或规格子项
                        for (int j = 0; j < treeListView1.Items[i].Items.Count; j++)
                        {
                            // A product with children writes one row per child, repeating the
                            // parent's code and name; child column 0 goes to the SKU column, and
                            // the parent's total row is not exported.
                            object[] dr = new object[ds.Tables[0].Columns.Count];
                            dr[0] = treeListView1.Items[i].SubItems[0].Text;
                            dr[1] = treeListView1.Items[i].SubItems[1].Text;
                            dr[2] = treeListView1.Items[i].Items[j].SubItems[0].Text;
                            dr[3] = treeListView1.Items[i].Items[j].SubItems[2].Text;
                            dr[4] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[3].Text);
                            dr[5] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[4].Text);
                            dr[6] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[5].Text);
                            dr[7] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[6].Text);
                            dr[8] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[7].Text);
                            dr[9] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[8].Text);
                            dr[10] = Utility.ParseDouble(treeListView1.Items[i].Items[j].SubItems[9].Text);
                            dr[11] = treeListView1.Items[i].Items[j].SubItems[10].Text;
                            ds.Tables[0].Rows.Add(dr);
                        }
                    }
                }

                //如果非SKU模式，去掉SKU列
                if (!Utility.EnableSkuMode)
                {
                    // In spec mode the SKU column is dropped entirely before writing.
                    ds.Tables[0].Columns.Remove("SKU编码");
                }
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

        /// <summary>
        /// 查看明细表
        /// </summary>
        /// <param name="product"></param>
        private void ShowDetail(Product product)
        {
            // Opens the sales detail for one product. The range runs from midnight of the begin
            // date to 23:59:59 of the end date, so the whole last day is included.
            DlgSaleStatsDetail dlg = new DlgSaleStatsDetail();
            dlg.ItemId = product.ItemId;
            dlg.DateBegin = txtDateBeign.Value.Date;
            dlg.DateEnd = DateTime.Parse(txtDateEnd.Value.ToString("yyyy-MM-dd 23:59:59"));
            dlg.FreightStats = false;
            dlg.Title = "产品-" + product.Name;
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// 查看所选产品（SKU 行取其产品）在日期范围内的进货明细
        /// </summary>
        private void btnPurchaseDetail_Click(object sender, EventArgs e)
        {
            // A selected child row has a string Tag, so the product is taken from its parent row.
            if (treeListView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请先选定一个产品");
                return;
            }
            TreeListViewItem item = treeListView1.SelectedItems[0];
            Product product = (item.Tag as Product) ?? (item.Parent.Tag as Product);
            DlgPurchaseStatsDetail dlg = new DlgPurchaseStatsDetail();
            dlg.ItemId = product.ItemId;
            dlg.DateBegin = txtDateBeign.Value.Date;
            dlg.DateEnd = DateTime.Parse(txtDateEnd.Value.ToString("yyyy-MM-dd 23:59:59"));
            dlg.Title = "产品-" + product.Name;
            dlg.ShowDialog(this);
        }

        #region 明细表操作

        /// <summary>
        /// Opens the sales detail dialog for the selected product, using the parent's Product when
        /// a child row is selected.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (treeListView1.SelectedItems.Count > 0)
            {
                TreeListViewItem item = treeListView1.SelectedItems[0];
                if (item.Tag is Product)
                {
                    ShowDetail(item.Tag as Product);
                }
                else
                {
                    ShowDetail(item.Parent.Tag as Product);
                }
            }
            else
            {
                MessageBox.Show("请先选定一个产品");
            }
        }

        #endregion

        /// <summary>
        /// 滞销设置
        /// </summary>
        private void lnkUnsalableSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog starts from the stored standard, and on OK the markers are recomputed
            // with the returned value without downloading anything.
            DlgUnsalableSetting dlg = new DlgUnsalableSetting();
            dlg.UnsalableOnDay = decimal.Parse(AppCache.GetSystemSettingValue("UnsalableOnDay", "1"));
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                //刷新滞销
                RefreshUnsalable(dlg.UnsalableOnDay);
            }
        }

        /// <summary>
        /// 刷新滞销
        /// </summary>
        /// <param name="unsalableOnDay">设置的滞销日均标准</param>
        private void RefreshUnsalable(decimal unsalableOnDay)
        {
            //计算日期范围内的天数
            decimal days = (int)(txtDateEnd.Value - txtDateBeign.Value).TotalDays;

            for (int i = 0; i < treeListView1.Items.Count; i++)
            {
                Product p = treeListView1.Items[i].Tag as Product;
                if (p.SpecProps == null && p.SkuItems == null)
                {
                    decimal salenum = decimal.Parse(treeListView1.Items[i].SubItems[3].Text);
                    decimal stock = decimal.Parse(treeListView1.Items[i].SubItems[8].Text);

                    //滞销 库存大于0，销售数量小于日均滞销标准
                    if (stock > 0 && salenum < (unsalableOnDay * days))
                    {
                        treeListView1.Items[i].SubItems[10].Text = "滞销";
                        treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[10].Text = string.Empty;
                    }
                }
                else
                {
                    bool isUnsalable = false; 
                    bool isSalableAll = true;
                    foreach (TreeListViewItem subItem in treeListView1.Items[i].Items)
                    {
                        decimal salenum = decimal.Parse(subItem.SubItems[3].Text);
                        decimal stock = decimal.Parse(subItem.SubItems[8].Text);
                        //滞销 库存大于0，销售数量小于日均滞销标准
                        if (stock > 0 && salenum < (unsalableOnDay * days))
                        {
                            subItem.SubItems[10].Text = "滞销";
                            subItem.SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);

                            isUnsalable = true;
                        }
                        else
                        {
                            isSalableAll = false;

                            subItem.SubItems[10].Text = string.Empty;
                        }
                    }
                    if (isUnsalable)
                    {
                        if (isSalableAll)
                        {
                            treeListView1.Items[i].SubItems[10].Text = "滞销";
                            treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(202, 9, 177);
                        }
                        else
                        {
                            treeListView1.Items[i].SubItems[10].Text = "部分";
                            treeListView1.Items[i].SubItems[10].ForeColor = Color.FromArgb(238, 162, 87);
                        }
                    }
                    else
                    {
                        treeListView1.Items[i].SubItems[10].Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 过滤改变
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works only after stock has loaded. Rows are rebuilt from the caches, because an
            // earlier filter removed rows, and stock and sales are rebound from the stored lists
            // without a request.
            if (cmbFilter.SelectedItem != null && stockList != null)
            {
                BindProducts();
                BindStockList();
                BindSaleData();
            }
        }

        /// <summary>
        /// 根据显示选项设置显示
        /// </summary>
        private void SetVisible()
        {
            //倒序循环，怕删除行时索引减-1，从0开始限制了视图删除，然而倒序rows.count-1是正常删除的
            if (cmbFilter.SelectedItem != null && !"显示全部".Equals(cmbFilter.SelectedItem.ToString()))
            {
                // Walks from the end, because Remove shifts the indices of the rows after the
                // removed one. Only top-level rows are tested, and their children go with them.
                for (int i = this.treeListView1.Items.Count - 1; i >= 0; i--)
                {
                    SetVisible(this.treeListView1.Items[i]);
                }
            }
        }

        /// <summary>
        /// Keeps a row for the replenishment filter when column 9 parses above 0, and for the
        /// unsalable filter when column 10 has any text, including the partial marker.
        /// </summary>
        private void SetVisible(TreeListViewItem treeListViewItem)
        {
            // 补货
            if ("仅显示补货产品".Equals(cmbFilter.SelectedItem.ToString()))
            {
                Utility.WriteLine(treeListViewItem.SubItems[0].Text + "," + Utility.ParseDouble(treeListViewItem.SubItems[9].Text));

                if (Utility.ParseDouble(treeListViewItem.SubItems[9].Text) > 0)
                {
                    return;
                }
                else
                {
                    treeListViewItem.Remove();
                }
            }
            // 滞销
            else if ("仅显示滞销产品".Equals(cmbFilter.SelectedItem.ToString()))
            {
                if (string.IsNullOrEmpty(treeListViewItem.SubItems[10].Text))
                {
                    treeListViewItem.Remove();
                }
                else
                {
                    return;
                }
            }
        }

        private void ddlWareHouse_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Toggles the first character between the check mark and the empty box; Substring(1)
            // keeps the rest of the text, including the space.
            if (e.ClickedItem.Text.StartsWith("√"))
            {
                e.ClickedItem.Text = "□" + e.ClickedItem.Text.Substring(1);
            }
            else
            {
                e.ClickedItem.Text = "√" + e.ClickedItem.Text.Substring(1);
            }

            // Recalculates stock and sales from the cached lists for the new warehouse selection;
            // BindStockList returns early when nothing has been downloaded yet.
            BindProducts();
            BindStockList();
            BindSaleData();
        }

        /// <summary>
        /// 双击查看产品明细表
        /// </summary>
        private void treeListView1_DoubleClick(object sender, EventArgs e)
        {
            // A double click only acts when a row is selected, and then behaves like the detail
            // button.
            if (treeListView1.SelectedItems.Count > 0)
            {
                toolStripButton1_Click(sender, e);
            }
        }
    }
}
