/*
 * Shows purchase statistics as a tree: each purchase form is a parent row, its detail lines are
 * child rows, and a final row holds the totals. The tree can be exported to an Excel file. The
 * caller sets the filter properties before showing the form. Load fills the caption and calls
 * LoadData, which starts a BackgroundWorker. DoWork posts the filters to the HTTP server, and
 * RunWorkerCompleted parses the reply and calls bindList. The export reads the displayed cell text
 * back out of the tree, so it depends on the column order set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using System.Data;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// Filter properties must be set before the form loads, because Load sends the request straight
    /// away and the worker thread reads them.
    /// </summary>
    public class DlgPurchaseStatsDetail : Form
    {
        private TreeListView treeListView1;
        private ColumnHeader colName;
        private ColumnHeader colType;
        private ColumnHeader colNum;
        private ColumnHeader colPrice;
        private ColumnHeader colMoney;
        private ColumnHeader colFreight;
        private ColumnHeader colTax;
        private ColumnHeader colDate;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem excelToolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        /// <summary>
        /// Owns contextMenuStrip1, which is created with this container, so Dispose releases the
        /// menu through it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base Form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order here fixes the SubItems indexes used in bindList and the export: 0
        /// name, 1 type, 2 quantity, 3 price, 4 money, 5 freight, 6 tax, 7 date. The caption holds
        /// a {0} placeholder that is filled in on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeListViewItemCollection.TreeListViewItemCollectionComparer itemComparer = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.treeListView1 = new TreeListView();
            this.colName = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.colNum = new ColumnHeader();
            this.colPrice = new ColumnHeader();
            this.colMoney = new ColumnHeader();
            this.colFreight = new ColumnHeader();
            this.colTax = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.excelToolStripMenuItem1 = new ToolStripMenuItem();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListView1
            // 
            this.treeListView1.AllowColumnReorder = true;
            this.treeListView1.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colType,
                this.colNum,
                this.colPrice,
                this.colMoney,
                this.colFreight,
                this.colTax,
                this.colDate});
            itemComparer.Column = 0;
            itemComparer.SortOrder = SortOrder.None;
            this.treeListView1.Comparer = itemComparer;
            this.treeListView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeListView1.Dock = DockStyle.Fill;
            this.treeListView1.ExpandMethod = TreeListViewExpandMethod.None;
            this.treeListView1.GridLines = true;
            this.treeListView1.HideSelection = false;
            this.treeListView1.Location = new Point(0, 0);
            this.treeListView1.MultiSelect = false;
            this.treeListView1.Name = "treeListView1";
            this.treeListView1.Size = new Size(869, 421);
            this.treeListView1.Sorting = SortOrder.None;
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
            this.colNum.TextAlign = HorizontalAlignment.Right;
            this.colNum.Width = 80;
            // 
            // colPrice
            // 
            this.colPrice.Text = "单价";
            this.colPrice.TextAlign = HorizontalAlignment.Right;
            this.colPrice.Width = 70;
            // 
            // colMoney
            // 
            this.colMoney.Text = "金额";
            this.colMoney.TextAlign = HorizontalAlignment.Right;
            this.colMoney.Width = 80;
            // 
            // colFreight
            // 
            this.colFreight.Text = "支付运费";
            this.colFreight.TextAlign = HorizontalAlignment.Right;
            this.colFreight.Width = 70;
            // 
            // colTax
            // 
            this.colTax.Text = "税金";
            this.colTax.TextAlign = HorizontalAlignment.Right;
            // 
            // colDate
            // 
            this.colDate.Text = "日期";
            this.colDate.TextAlign = HorizontalAlignment.Center;
            this.colDate.Width = 90;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.excelToolStripMenuItem1,
                this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(130, 48);
            // 
            // excelToolStripMenuItem1
            // 
            this.excelToolStripMenuItem1.Name = "excelToolStripMenuItem1";
            this.excelToolStripMenuItem1.Size = new Size(129, 22);
            this.excelToolStripMenuItem1.Text = "导出Excel";
            this.excelToolStripMenuItem1.Click += new EventHandler(this.excelToolStripMenuItem1_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(129, 22);
            this.closeToolStripMenuItem.Text = "关闭返回";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // DlgPurchaseStatsDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(869, 421);
            this.Controls.Add(this.treeListView1);
            this.Icon = Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPurchaseStatsDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "采购统计-明细表：{0}    (右击表格可进行导出Excel)";
            this.Load += new EventHandler(this.DlgSaleStatsDetail_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sent as param3; the default 0 goes to the server as "0".
        /// </summary>
        private int itemId = 0;
        /// <summary>
        /// 商品编号
        /// </summary>
        public int ItemId
        {
            set { itemId = value; }
            get { return itemId; }
        }
        private int warehouseId = 0;
        /// <summary>
        /// 仓库编号
        /// </summary>
        public int WarehouseId
        {
            set { warehouseId = value; }
            get { return warehouseId; }
        }
        /// <summary>
        /// Sent as param1 in "yyyy-MM-dd HH:mm:ss" form, so the default is sent as "0001-01-01
        /// 00:00:00".
        /// </summary>
        private DateTime dateBegin = DateTime.MinValue;
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime DateBegin
        {
            set { dateBegin = value; }
            get { return dateBegin; }
        }
        /// <summary>
        /// Read from AppCache.SystemTime when the form is constructed, not when the request is
        /// sent.
        /// </summary>
        private DateTime dateEnd = AppCache.SystemTime;
        /// <summary>
        /// 终止日期
        /// </summary>
        public DateTime DateEnd
        {
            set { dateEnd = value; }
            get { return dateEnd; }
        }
        /// <summary>
        /// A null value is sent as the literal text "[null]", which keeps it distinct from an empty
        /// name.
        /// </summary>
        private string master = null;
        /// <summary>
        /// 经手人姓名
        /// </summary>
        public string Master
        {
            set { master = value; }
            get { return master; }
        }
        /// <summary>
        /// Sent unchanged as param6, so the default sends an empty value.
        /// </summary>
        private string company = string.Empty;
        /// <summary>
        /// 往来客户
        /// </summary>
        public string Company
        {
            set { company = value; }
            get { return company; }
        }
        /// <summary>
        /// When true, each form's freight is added to its money total; the freight column and
        /// freight total are filled either way.
        /// </summary>
        private bool useFreight = true;
        /// <summary>
        /// 进货单据是否包含运费
        /// </summary>
        public bool UseFreight
        {
            set { useFreight = value; }
            get { return useFreight; }
        }
        /// <summary>
        /// Substituted into the {0} placeholder of the caption on Load.
        /// </summary>
        private string title = string.Empty;
        /// <summary>
        /// 统计体头行信息
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        /// <summary>
        /// Image index 0, the form icon, is used for parent rows and index 1, the attribute icon,
        /// for detail rows; bindList relies on this order.
        /// </summary>
        public DlgPurchaseStatsDetail()
        {
            InitializeComponent();
            //为列表加载图标
            ImageList smallImageList = new ImageList();
            smallImageList.Images.Add(Resources.icon_form);
            smallImageList.Images.Add(Resources.icon_attr16);
            this.treeListView1.SmallImageList = smallImageList;
        }
        /// <summary>
        /// Formats the caption only here, so a later call to LoadData refreshes the data without
        /// changing the caption.
        /// </summary>
        private void DlgSaleStatsDetail_Load(object sender, EventArgs e)
        {
            this.Text = string.Format(this.Text, this.Title);
            this.LoadData();
        }
        /// <summary>
        /// Each call starts a fresh worker with no argument. The wait indicator shown here is
        /// cancelled in the completion handler, and bindList clears the tree before refilling it.
        /// </summary>
        public void LoadData()
        {
            Utility.ShowWait(this, null);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += this.requestListWorker_DoWork;
            worker.RunWorkerCompleted += this.requestListWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        private void bindList(List<StockForm> list)
        {
            // Running totals: index 0 is quantity, 1 money, 2 freight and 3 tax, written to
            // columns 2, 4, 5 and 6 of the totals row.
            double[] subTotal = new double[4];
            bool enableSku = Utility.EnableSkuMode;

            this.treeListView1.Items.Clear();
            foreach (StockForm obj in list)
            {
                // Parent row text is "[Code]Master:Company" with image 0. Quantity, money and tax
                // start as "0" and are overwritten once the details are summed.
                TreeListViewItem item = new TreeListViewItem("[" + obj.Code + "]" + obj.Master + ":" + obj.Company, 0);
                item.SubItems.Add(obj.SBCName);
                item.SubItems.Add("0");
                item.SubItems.Add("");
                item.SubItems.Add("0");
                item.SubItems.Add(obj.Freight.ToString());
                // Freight is added to the overall total whether or not UseFreight is set.
                subTotal[2] += obj.Freight;
                item.SubItems.Add("0");
                item.SubItems.Add(obj.CreateDate.ToString("yyyy-MM-dd"));
                item.Tag = obj;

                // Per-form sums of detail quantity (total1), money (total2) and tax (total3).
                double total1 = 0;
                double total2 = 0;
                double total3 = 0;
                int index = 1;
                //明细
                if (obj.Items != null)
                {
                    // Child rows are numbered from 1 using a format pattern that
                    // DlgSaleStatsDetail.NoFormatString builds from the detail count.
                    string orderFormat = DlgSaleStatsDetail.NoFormatString(obj.Items.Count);
                    foreach (StockFormDetail detail in obj.Items)
                    {
                        // The product may be missing from the cache; its code prefix is then left
                        // out.
                        Product product = AppCache.GetProduct(detail.ItemId);
                        string skuStr = string.Empty;
                        // In SKU mode the SKU name is shown. If the product or the SKU cannot be
                        // found, the raw code is shown instead; for example, an unmatched SkuCode
                        // "A1" gives "(A1)".
                        if (enableSku)
                        {
                            if (!string.IsNullOrEmpty(detail.SkuCode))
                            {
                                SkuItem skuInstance = null;
                                if (product != null)
                                {
                                    skuInstance = AppCache.FindSkuItem(product.SkuItems, detail.SkuCode);
                                    if (skuInstance != null)
                                    {
                                        skuStr = "(" + skuInstance.SkuName + ")";
                                    }
                                }
                                if (skuInstance == null)
                                {
                                    skuStr = "(" + detail.SkuCode + ")";
                                }
                            }
                        }
                        else
                        {
                            // Outside SKU mode the spec properties, if any, are shown in
                            // simplified form.
                            if (!string.IsNullOrEmpty(detail.SpecProps))
                            {
                                skuStr = "(" + FrmStockQuery.BuildSpecPropsSimplifyText(detail.SpecProps) + ")";
                            }
                        }
                        // For example, with product code P01, item name Bolt and SKU text "(Red)",
                        // the name is the formatted index followed by "[P01]Bolt(Red)".
                        string itemName = index.ToString(orderFormat)
                            + (product != null ? "[" + product.Code + "]" : string.Empty) + detail.ItemName + skuStr;
                        index++;

                        TreeListViewItem itemDetail = new TreeListViewItem(itemName, 1);
                        itemDetail.SubItems.Add(obj.SBCName);
                        itemDetail.SubItems.Add(detail.Num.ToString());
                        itemDetail.SubItems.Add(detail.Price.ToString());
                        // Money shows DiscountMoney and the tax column shows DiscountPM; freight
                        // and date stay blank on detail rows.
                        itemDetail.SubItems.Add(detail.DiscountMoney.ToString());
                        itemDetail.SubItems.Add("");
                        itemDetail.SubItems.Add(detail.DiscountPM.ToString());
                        itemDetail.SubItems.Add("");
                        item.Items.Add(itemDetail);

                        total1 += detail.Num;
                        total2 += detail.DiscountMoney;
                        total3 += detail.DiscountPM;
                    }
                }
                if (this.UseFreight)
                {
                    total2 += obj.Freight;
                }
                // The discount is subtracted after the freight is added. For example, details
                // worth 100, freight 10 and discount 5 give 105 with UseFreight and 95 without.
                total2 -= obj.Discount;
                // SubItems[0] is the row text, so indexes 2, 4 and 6 line up with the quantity,
                // money and tax columns.
                item.SubItems[2].Text = total1.ToString();
                item.SubItems[4].Text = Math.Round(total2, 2).ToString();
                item.SubItems[6].Text = Math.Round(total3, 2).ToString();

                subTotal[0] += total1;
                subTotal[1] += total2;
                subTotal[3] += total3;
                this.treeListView1.Items.Add(item);

                // Logs the server's Money next to the computed total so the two can be compared.
                Utility.WriteLine("SBID={0},Money1={1},Money2={2}", obj.SBID, obj.Money, total2);
            }
            // The totals row is added last and has no image index, so it also becomes the last row
            // of the export.
            TreeListViewItem subItem = new TreeListViewItem("合计:" + list.Count + "个单据");
            subItem.SubItems.Add("");
            subItem.SubItems.Add(subTotal[0].ToString());
            subItem.SubItems.Add("");
            subItem.SubItems.Add(Math.Round(subTotal[1], 2).ToString());
            subItem.SubItems.Add(Math.Round(subTotal[2], 2).ToString());
            subItem.SubItems.Add(Math.Round(subTotal[3], 2).ToString());
            subItem.SubItems.Add("");
            this.treeListView1.Items.Add(subItem);
        }
        #region 后台线程
        /// <summary>
        /// Runs on a worker thread and only builds and posts the request. Parsing and any touching
        /// of the UI happen in the completion handler.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] args = e.Argument as string[];

            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection form = new NameValueCollection();
            form.Add("service", "StockService");
            form.Add("action", "PurchaseStatsDetail");
            //其他参数
            form.Add("param1", DateBegin.ToString("yyyy-MM-dd HH:mm:ss"));
            form.Add("param2", DateEnd.ToString("yyyy-MM-dd HH:mm:ss"));
            form.Add("param3", ItemId.ToString());
            form.Add("param4", WarehouseId.ToString());
            form.Add("param5", this.Master == null ? "[null]" : this.Master);
            form.Add("param6", Company);
            ResponseResult result = new ResponseResult();
            // The post is synchronous on the worker thread; the response text and HTTP status are
            // handed back through e.Result.
            result.Text = client.Post(Utility.GetHttpServerAddress(), form);
            result.Status = client.StatusCode;
            client = null;

            e.Result = result;
        }
        /// <summary>
        /// Runs on the UI thread. If the form was closed while loading, it returns before touching
        /// any control.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            { return; }
            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);

            ResponseError error = null;
            // A non-OK status is reported as an error built from the status. An OK reply is
            // checked for an error payload before it is parsed as a list of forms.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    List<StockForm> list = StockForm.ParseJSONArray(result.Text);
                    //生成列表项
                    this.bindList(list);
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
        #endregion
        /// <summary>
        /// Setting DialogResult closes the modal dialog.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Copies the empty workbook resource to the chosen path first. The table is built and
        /// exported only if that copy succeeds.
        /// </summary>
        private void excelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            dialog.AddExtension = true;
            dialog.DefaultExt = ".xls";
            dialog.FileName = "采购统计明细表";
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string path = dialog.FileName;
                if (Utility.SaveResourceToFile(Resources.oledb_empty, path))
                {
                    dialog.Dispose();
                    //保存excel
                    DataSet ds = new DataSet();
                    //第一步创建表
                    ds.Tables.Add("采购统计明细表");
                    for (int i = 0; i < this.treeListView1.Columns.Count; i++)
                    {
                        // A column counts as numeric, typed double, when its header is not found
                        // in the text "名称,类型,日期"; the name, type and date columns stay as text.
                        if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[i].Text) < 0)
                        {
                            ds.Tables[0].Columns.Add(this.treeListView1.Columns[i].Text, typeof(double));
                        }
                        else
                        {
                            ds.Tables[0].Columns.Add(this.treeListView1.Columns[i].Text);
                        }
                    }
                    for (int i = 0; i < this.treeListView1.Items.Count; i++)
                    {
                        // Parent row values are taken from the displayed text, and numeric cells
                        // are converted with Utility.ParseDouble.
                        object[] children1 = new object[this.treeListView1.Columns.Count];
                        for (int j = 0; j < this.treeListView1.Columns.Count; j++)
                        {
                            if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[j].Text) < 0)
                                children1[j] = Utility.ParseDouble(this.treeListView1.Items[i].SubItems[j].Text);
                            else
                                children1[j] = this.treeListView1.Items[i].SubItems[j].Text;
                        }
                        ds.Tables[0].Rows.Add(children1);
                        // Child rows are written right after their parent, and the first cell is
                        // prefixed with a full-width space and an arrow to show the nesting.
                        if (this.treeListView1.Items[i].Items != null)
                        {
                            for (int j = 0; j < this.treeListView1.Items[i].Items.Count; j++)
                            {
                                object[] children2 = new object[this.treeListView1.Columns.Count];
                                for (int k = 0; k < this.treeListView1.Columns.Count; k++)
                                {
                                    if (k == 0)
                                    {
                                        children2[k] = "　-->" + this.treeListView1.Items[i].Items[j].SubItems[k].Text;
                                    }
                                    else
                                    {
                                        if ("名称,类型,日期".IndexOf(this.treeListView1.Columns[k].Text) < 0)
                                            children2[k] = Utility.ParseDouble(this.treeListView1.Items[i].Items[j].SubItems[k].Text);
                                        else
                                            children2[k] = this.treeListView1.Items[i].Items[j].SubItems[k].Text;
                                    }
                                }
                                ds.Tables[0].Rows.Add(children2);
                            }
                        }
                    }
                    // Any export exception is shown to the user, and the DataSet is disposed
                    // whether or not the export succeeds.
                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(ds, path);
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
    }
}
