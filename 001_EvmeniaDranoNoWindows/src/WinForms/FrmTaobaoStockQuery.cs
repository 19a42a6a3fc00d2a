/*
 * Looks up a product in the locally cached product list by keyword, then fetches that product's
 * live stock from the Taobao open API on a background worker and lists it per SKU. A search with
 * several matches fills the floating lvProduct dropdown, and the user picks one row. A search with
 * exactly one match goes straight to LoadStocks. LoadStocks stores the chosen product in a field
 * and starts the worker. The worker's completion handler then fills listView1 using that stored
 * product's name and ParseStockProps, which turns each SKU's property ids into readable
 * "name=value" text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api;
using Top.Api.Domain;
using Trade = Top.Api.Domain.Trade;
using Product = Evmenia.DranoNo.DataProviders.Entities.Product;
using Top.Api.Request;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class FrmTaobaoStockQuery : Form
    {
        /// <summary>
        /// Assigned to both list views in the constructor; no images are ever added, so its
        /// 22-pixel height only sets the row height.
        /// </summary>
        private ImageList imgList = new ImageList();

        public FrmTaobaoStockQuery()
        {
            InitializeComponent();
            imgList.ImageSize = new Size(1, 22);
            lvProduct.SmallImageList = imgList;
            listView1.SmallImageList = imgList;
            this.Text += "，已绑定淘宝会员：" + Utility.TaobaoMainNick;
        }

        private void txtKeyword_Enter(object sender, EventArgs e)
        {
            txtKeyword.SelectAll();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // An empty keyword hides the dropdown and runs no search. The keyword is lowercased
            // here because findProduct compares it against lowercased fields, making the search
            // case-insensitive.
            if (txtKeyword.Text.Length > 0)
            {
                List<Product> list =
                    findProduct(txtKeyword.Text.ToLower());
                // Several matches let the user choose from the dropdown, one match loads stock
                // directly, and none shows a message.
                if (list.Count > 1)
                {
                    BindProdictList(list);
                }
                else if (list.Count == 1)
                {
                    LoadStocks(list[0]);
                }
                else
                {
                    MessageBox.Show("没有“" + txtKeyword.Text + "”相关的产品");
                }
            }
            else
            {
                lvProduct.Visible = false;
            }
        }




        private void BindProdictList(List<Product> list)
        {
            lvProduct.Items.Clear();
            lvProduct.Visible = true;
            foreach (Product p in list)
            {
                ListViewItem lvi = new ListViewItem(
                    new[] {p.Code, p.Name});
                lvi.Name = "item_" + p.ItemId;
                lvi.Tag = p;
                lvProduct.Items.Add(lvi);
            }
            // The dropdown is a 25-pixel header plus 24 pixels per row, capped at three visible
            // rows. For example, 5 matches give 25+72=97 pixels and 2 matches give 73; longer
            // lists scroll.
            int rows = list.Count > 3
                ? 3
                : list.Count;
            lvProduct.Height = 25 + rows*24;
            // Focus moves to the list and its first row is selected, so pressing Enter picks it at
            // once through lvProduct_PreviewKeyDown. The caller passes only lists with more than
            // one product, so Items[0] exists.
            ActiveControl = lvProduct;
            lvProduct.Items[0].Selected = true;
        }

        private List<Product> findProduct(string keyword)
        {
            List<Product> list = new List<Product>();
            foreach (Product p in AppCache.ProductList)
            {
                // Products whose Enable is "0" are left out of every search.
                if (p.Enable.Equals("0"))
                {
                    continue;
                }
                // A product matches when the keyword is a substring of any of six fields, with
                // null fields treated as empty. It must also have a positive TaobaoId, because
                // that id is what the stock request sends.
                if (((p.Name ?? "").ToLower().IndexOf(keyword) >= 0
                     || (p.ShortName ?? "").ToLower().IndexOf(keyword) >= 0
                     || (p.Code ?? "").ToLower().IndexOf(keyword) >= 0
                     || (p.Model ?? "").ToLower().IndexOf(keyword) >= 0
                     || (p.Brand ?? "").ToLower().IndexOf(keyword) >= 0
                     || (p.Barcode ?? "").ToLower().IndexOf(keyword) >= 0)
                    &&
                    p.TaobaoId>0)
                {
                    list.Add(p);
                }
            }
            return list;
        }

        /// <summary>
        /// Set before the request starts because the completion handler reads its Name for every
        /// result row.
        /// </summary>
        private Product product;
        private void LoadStocks(Product p)
        {
            product = p;
            lvProduct.Visible = false;
            // Old results are cleared first, so the list shows only the product now being queried.
            listView1.Items.Clear();
            LoadStockList(p.TaobaoId);
        }
        private void lvProduct_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter picks the selected dropdown row; its Tag holds the Product stored by
            // BindProdictList.
            if (e.KeyCode.Equals(Keys.Return) &&
                lvProduct.SelectedIndices.Count > 0)
            {
                LoadStocks(
                    lvProduct.SelectedItems[0].Tag as Product
                    );
            }
        }

        private void lvProduct_Click(object sender, EventArgs e)
        {
            if (lvProduct.SelectedIndices.Count > 0)
            {
                LoadStocks(
                    lvProduct.SelectedItems[0].Tag as Product
                    );
            }
        }

        /// <summary>
        /// 失去焦点隐藏下拉菜单
        /// </summary>
        private void lvProduct_Leave(
            object sender, EventArgs e)
        {
            Utility.WriteLine(
                "lvProduct_Leave");
            lvProduct.Visible = false;
        }

        private void FrmTaobaoStockQuery_MouseDown(
            object sender, MouseEventArgs e)
        {
            // Clicking the form background closes the dropdown.
            lvProduct.Visible = false;
        }

        private void txtKeyword_PreviewKeyDown(
            object sender,
            PreviewKeyDownEventArgs e)
        {
            // Enter in the keyword box runs the same search as the query button.
            if (e.KeyCode.Equals(Keys.Return))
            {
                btnQuery_Click(sender, e);
            }
        }

        #region 查询库存

        /// <summary>
        /// Created lazily on the first query and reused after that, so its two handlers are
        /// attached only once.
        /// </summary>
        private BackgroundWorker requestStockWorker =
            null;

        private void LoadStockList(long itemId)
        {
            // A new request is ignored while one is still running.
            if (requestStockWorker != null && requestStockWorker.IsBusy)
            {
                return;
            }
            // The results list stays disabled and a wait indicator shows until the completion
            // handler runs.
            listView1.Enabled = false;
            Utility.ShowWait(this, null);
            if (requestStockWorker == null)
            {
                requestStockWorker = new BackgroundWorker();
                requestStockWorker.DoWork +=
                    new DoWorkEventHandler(
                        requestStockWorker_DoWork);
                requestStockWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                        requestStockWorker_RunWorkerCompleted);
            }
            // The item id travels as the worker argument and is unboxed as long in DoWork.
            requestStockWorker.RunWorkerAsync(itemId);
        }

        private void requestStockWorker_DoWork(
            object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no controls. The client is built per call from
            // the app key, secret and the session key for the bound nick, and only the fields
            // needed for SKU stock are requested.
            ItemGetRequest req =
                new ItemGetRequest();
            req.Fields =
                "num_iid,props_name,property_alias,sku";
            req.NumIid =
                (long) e.Argument;
            TopClient client = new TopClient(
                Utility.TaoBaoMainAppkey,
                Utility.TaoBaoMainAppSecret,
                Utility.GetSessionKey(
                    Utility.TaobaoMainNick));
            ItemGetResponse rep =
                client.Request<ItemGetResponse>(req);
            // An API error yields a null Result; an exception thrown by Request reaches the
            // completion handler as e.Error.
            if (rep != null && !rep.IsError)
            {
                e.Result = rep.Item;
            }
            else
            {
                e.Result = null;
            }
        }

        private void requestStockWorker_RunWorkerCompleted(object sender,
                                                           RunWorkerCompletedEventArgs e)
        {
            // The form may have closed while the request ran, so no controls are touched in that
            // case.
            if (this.IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);
            Item item =
                e.Error == null ? e.Result as Item : null;
            // A null result means the request failed or returned an error, because DoWork stores
            // null in that case or throws.
            if (item != null) {
                // With SKUs, the handler adds one row per SKU plus a "合计" row that sums their
                // quantities; SKUs holding 3 and 5 give a total of 8. Without SKUs, it adds a
                // single row with the item's overall Num.
                if (item.Skus != null){
                    long allnum = 0;
                    foreach (Sku sku in item.Skus)
                    {
                        ListViewItem lvi;
                        lvi = new ListViewItem(
                            product.Name);
                        lvi.SubItems.Add(
                            ParseStockProps(
                                item.PropsName,
                                item.PropertyAlias,
                                sku));
                        lvi.SubItems.Add(
                            sku.Quantity.ToString());
                        listView1.Items.Add(lvi);
                        allnum += sku.Quantity;
                    }
                    ListViewItem lviHeji;
                    lviHeji = new ListViewItem(
                        "合计");
                    lviHeji.SubItems.Add(
                        string.Empty);
                    lviHeji.SubItems.Add(
                        allnum.ToString());
                    listView1.Items.Add(lviHeji);

                }
                else
                {
                    ListViewItem lvi;
                    lvi = new ListViewItem(
                        product.Name);
                    lvi.SubItems.Add(
                        string.Empty);
                    lvi.SubItems.Add(
                        item.Num.ToString());
                    listView1.Items.Add(lvi);
                }
                // The list is re-enabled only on success; after a failure it stays disabled until
                // a later query succeeds.
                listView1.Enabled = true;
            }
            else
            {
                MessageBox.Show("查询淘宝宝贝库存失败");
            }

        }

        /// <summary>
        /// sku.Properties is a semicolon-separated list of "pid:vid" pairs. For each pair, rex1
        /// looks in propertyAlias for "pid:vid:alias", a custom value name. rex2 looks for
        /// "pid:vid:propName:valueName". A pair p1:v1 with propsName "p1:v1:颜色:黑色" and no alias
        /// yields "颜色=黑色", and the parts are joined with "，".
        /// </summary>
        private string ParseStockProps(
            string propsName,
            string propertyAlias,
            Sku sku)
        {
            StringBuilder sb = new StringBuilder();
            string[] propArrary =
                sku.Properties.Split(
                    new[] {';'});
            foreach (string prop in propArrary)
            {
                var rex1 =
                    new Regex(
                        @"\W?" + prop + @":([^:;]+)\W?");
                var m1 =
                    rex1.Match(
                        propertyAlias ?? string.Empty);
                string pidName = null;
                string pidvName = null;
                if (m1.Success)
                {
                    pidvName =
                        m1.Groups[1].
                            Value;
                }
                var rex2 =
                    new Regex(
                    @"\W?" + prop + @":([^:;]+):([^:;]+)\W?");
                var m2 =
                    rex2.Match(propsName);
                if (m2.Success)
                {
                    pidName =
                        m2.Groups[1].
                            Value;
                    // An alias found in propertyAlias takes priority over the value name in
                    // propsName.
                    if (pidvName == null)
                    {
                        pidvName =
                            m2.Groups[2].
                                Value;
                    }
                    if (sb.Length > 0)
                    {
                        sb.Append("，");
                    }
                    sb.AppendFormat(
                        "{0}={1}",
                        pidName,
                        FrmImportTaobao.escapeProps
                            (pidvName)
                        );
                }
                // The fallback to sku.PropertiesName runs only when neither the alias nor
                // propsName supplied a value. A pair found only in propertyAlias therefore adds
                // nothing to the text.
                if (pidvName == null)
                {
                    m1 =
                        rex2.Match(
                            sku.PropertiesName);
                    if (m1.Success)
                    {
                        pidName =
                            m1.Groups[1].
                                Value;
                        pidvName =
                            m1.Groups[2].
                                Value;
                        if (sb.Length > 0)
                        {
                            sb.Append("，");
                        }
                        sb.AppendFormat(
                            "{0}={1}",
                            pidName,
                            FrmImportTaobao.escapeProps
                                (pidvName)
                            );
                    }
                }
            }
            return sb.ToString();
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog as cancelled; the designer also makes this the form's
            // CancelButton, so Esc does the same.
            DialogResult =
                DialogResult.Cancel;
        }

        #region 窗体设计器生成的代码

        private IContainer components = null;
        private Label label1;
        private TextBox txtKeyword;
        private Button btnQuery;
        private ListView lvProduct;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        protected PictureBox pictureBox1;
        private ColumnHeader colName;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView listView1;
        private Panel panel1;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lvProduct is added to the form's Controls before listView1 and panel1, so it sits on top
        /// of them as a floating dropdown. panel1 docks to the top and listView1 fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtKeyword = new TextBox();
            this.btnQuery = new Button();
            this.lvProduct = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.pictureBox1 = new PictureBox();
            this.colName = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.listView1 = new ListView();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            ((ISupportInitialize) (this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品关键字";
            // 
            // txtKeyword
            // 
            this.txtKeyword.BorderStyle = BorderStyle.FixedSingle;
            this.txtKeyword.Location = new Point(70, 9);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new Size(222, 21);
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.Text = "商品名称/编码/型号";
            this.txtKeyword.PreviewKeyDown += new PreviewKeyDownEventHandler(this.txtKeyword_PreviewKeyDown);
            this.txtKeyword.Enter += new EventHandler(this.txtKeyword_Enter);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(298, 5);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(87, 29);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询库存(&A)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // lvProduct
            // 
            this.lvProduct.BorderStyle = BorderStyle.FixedSingle;
            this.lvProduct.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader3,
                this.columnHeader4});
            this.lvProduct.FullRowSelect = true;
            this.lvProduct.GridLines = true;
            this.lvProduct.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvProduct.Location = new Point(85, 41);
            this.lvProduct.MultiSelect = false;
            this.lvProduct.Name = "lvProduct";
            this.lvProduct.Size = new Size(330, 107);
            this.lvProduct.TabIndex = 4;
            this.lvProduct.UseCompatibleStateImageBehavior = false;
            this.lvProduct.View = View.Details;
            this.lvProduct.Visible = false;
            this.lvProduct.Leave += new EventHandler(this.lvProduct_Leave);
            this.lvProduct.PreviewKeyDown += new PreviewKeyDownEventHandler(this.lvProduct_PreviewKeyDown);
            this.lvProduct.Click += new EventHandler(this.lvProduct_Click);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "商品编号";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "商品名称(请选择一个再继续)";
            this.columnHeader4.Width = 220;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = Resources.btn_search_161;
            this.pictureBox1.Location = new Point(273, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // colName
            // 
            this.colName.Text = "商品名称";
            this.colName.Width = 220;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "商品规格";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "最新库存";
            this.columnHeader2.TextAlign = HorizontalAlignment.Right;
            // 
            // listView1
            // 
            this.listView1.BackColor = SystemColors.Window;
            this.listView1.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.columnHeader1,
                this.columnHeader2});
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.Enabled = false;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new Point(15, 50);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(706, 293);
            this.listView1.TabIndex = 3;
            this.listView1.TabStop = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.txtKeyword);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(15, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(706, 40);
            this.panel1.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(391, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmTaobaoStockQuery
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(736, 353);
            this.Controls.Add(this.lvProduct);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel1);
            this.Icon = Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTaobaoStockQuery";
            this.Padding = new Padding(15, 10, 15, 10);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "淘宝店面库存查询";
            this.MouseDown += new MouseEventHandler(this.FrmTaobaoStockQuery_MouseDown);
            ((ISupportInitialize) (this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
