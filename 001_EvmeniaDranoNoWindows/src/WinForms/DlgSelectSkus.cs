/*
 * A modal dialog that lists one product's SKUs in a grid, where the user enters a quantity and a
 * unit price for each. On Load, BuildTable fills rows from product.SkuItems, seeding quantity and
 * price from a prior Result or from the price tier chosen by PriceType. LoadStock then fills the
 * stock column, either from the cached product.StockDetail or from a POST run on a
 * BackgroundWorker, and CheckStockWarning colours rows against stock limits. Edits to a price or
 * quantity cell are checked and re-summed into the status label. On OK the grid is validated and
 * Result is rebuilt as SKU code mapped to [quantity, price]. Callers set Title, Result, PriceType,
 * WareHouseId, IoType and the Hidden flags before showing the dialog, because Load reads them.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;

#endregion

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    ///     选择SKU及填写数量
    /// </summary>
    public class DlgSelectSkus : Form
    {
        /// <summary>
        /// Bold font for rows whose quantity is above zero; noNumFont is for all other rows.
        /// BuildTable and dataGridView1_CellValueChanged both switch between the two.
        /// </summary>
        private readonly Font hasNumFont = new Font("宋体", 9, FontStyle.Bold);

        private readonly Font noNumFont = new Font("宋体", 9);
        protected Button btnCancel;
        protected Button btnOK;

        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colNum;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colStock;
        private IContainer components;
        private DataGridView dataGridView1;
        protected FlowLayoutPanel flowLayoutPanel1;
        private ToolStripStatusLabel labTotal;
        /// <summary>
        /// Backing value for Money: the sum of quantity × price over every row, recomputed from
        /// scratch by SumMoney.
        /// </summary>
        private double money;

        /// <summary>
        ///     产品对象
        /// </summary>
        private Product product;

        private BackgroundWorker requestListWorker;
        private StatusStrip statusStrip1;

        /// <summary>
        ///     对话框标题
        /// </summary>
        private String title = String.Empty;

        /// <summary>
        /// Backing value for TotalNum: the sum of the quantity cells, recomputed from scratch by
        /// SumMoney.
        /// </summary>
        private double total;

        /// <summary>
        ///     返回的SKU及数量集合
        /// </summary>
        private Dictionary<String, Double[]> result;

        protected TableLayoutPanel pnlButtonBar;

        /// <summary>
        ///     价格合计
        /// </summary>
        public double Money
        {
            get { return money; }
            set { money = value; }
        }

        /// <summary>
        ///     对话框标题
        /// </summary>
        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        ///     返回的SKU及数量集合
        /// </summary>
        public Dictionary<String, Double[]> Result
        {
            // Used both ways: BuildTable reads it to prefill rows, and btnOK_Click replaces it
            // only after checkData passes. Each array is [quantity, price]. A price that is not
            // above int.MinValue tells BuildTable to use the PriceType tier instead.
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        ///     合计数量
        /// </summary>
        public double TotalNum
        {
            // Outside writes last only until the next SumMoney call, which resets the value and
            // adds up the grid again.
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        ///     是否屏蔽价格
        /// </summary>
        public bool HiddenPrice { get; set; }

        /// <summary>
        ///     价格类型
        /// </summary>
        public int PriceType { get; set; }

        /// <summary>
        ///     是否屏蔽数量
        /// </summary>
        public bool HiddenNum { get; set; }

        /// <summary>
        ///     仓库ID
        /// </summary>
        public int WareHouseId { get; set; }

        /// <summary>
        ///     输入输出类型
        /// </summary>
        public StorageIO IoType { get; set; } = StorageIO.Input;

        /// <summary>
        ///     构造函数
        /// </summary>
        public DlgSelectSkus()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        public DlgSelectSkus(Product product, bool readOnly)
        {
            // With readOnly set, OK is hidden, Cancel is relabelled and becomes the accept button,
            // and the whole grid rejects edits.
            InitializeComponent();

            // 是否屏蔽回车使用 Tab 的方式进行下个输入框切换
            if (UserSetting.UseEnterForTab)
            {
                // KeyPreview lets the form receive key presses before the focused control, so the
                // shared handler can act on Enter.
                KeyPreview = true;
                KeyPress += Utility.Form_KeyPress;
            }

            // BuildTable and LoadStock dereference this during Load, so it must be non-null by the
            // time the form loads.
            this.product = product;

            if (readOnly)
            {
                btnOK.Visible = false;
                btnCancel.Text = "返回";
                AcceptButton = btnCancel;
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        ///     加载SKU列表
        /// </summary>
        private void DlgSelectSkus_Load(object sender, EventArgs e)
        {
            // The title is applied at Load, so callers may set Title after construction as long as
            // they do it before showing the dialog.
            Text = Title;

            BuildTable();
            if (dataGridView1.Rows.Count > 0)
            {
                // This is an initial focus only; DlgSelectSkus_Shown later moves to the first row
                // that has a quantity.
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells["colNum"];
            }

            // When stock must be fetched, this returns before the stock column is filled.
            // BindStocks then runs in the worker's completion handler.
            LoadStock();

            // 此类型单据价格不可编辑
            if (IoType.Equals(StorageIO.Input))
            {
                // For Input documents the price column is locked and repainted with the code
                // column's background, which drops the yellow editable shade set in the designer.
                dataGridView1.Columns["colPrice"].ReadOnly = true;
                dataGridView1.Columns["colPrice"].DefaultCellStyle.BackColor = dataGridView1.Columns["colCode"].DefaultCellStyle.BackColor;
            }

            // 是否屏蔽价格
            if (HiddenPrice)
            {
                dataGridView1.Columns["colPrice"].Visible = false;
            }

            // 是否屏蔽数量
            if (HiddenNum)
            {
                dataGridView1.Columns["colNum"].Visible = false;
            }

            // The handler is attached only after the rows are built, so BuildTable's Rows.Add
            // calls do not trigger it. Later stock writes from BindStocks do reach it but fail its
            // column check.
            SumMoney();

            // 数量、价格更改时触发
            dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
        }

        /// <summary>
        ///     生成SKU列表
        /// </summary>
        private void BuildTable()
        {
            // A null or empty SKU list cannot be edited, so the user is sent to the product
            // editor.
            if (product.SkuItems == null || product.SkuItems.Count <= 0)
            {
                MessageBox.Show("该产品SKU属性缺失，请先增加SKU属性");
                // 打开编辑产品界面
                var frmProductEdit = new FrmProductEdit((TabProductList)null, product);
                // The grid is rebuilt from the edited product, which the edit puts into the cache
                // as a new object. If SkuItems is still empty, the recursion shows the prompt
                // again. A cancelled edit closes the dialog as cancelled.
                if (frmProductEdit.ShowDialog(this).Equals(DialogResult.OK))
                {
                    // If the cache has no entry for the item, the current object is kept and the
                    // recursion works on it.
                    product = AppCache.GetProduct(product.ItemId) ?? product;
                    // 重新加载相关SKU
                    BuildTable();
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                foreach (SkuItem sku in product.SkuItems)
                {
                    // Both default to 0, so a SKU that is absent from Result starts with quantity
                    // 0.
                    double num = 0, price = 0;
                    if (Result != null && Result.ContainsKey(sku.SkuCode))
                    {
                        num = Result[sku.SkuCode][0];
                        // int.MinValue acts as a "no price stored" marker. For example,
                        // Result["A"] = {3, int.MinValue} with PriceType 1 gives quantity 3 and
                        // price sku.Price1.
                        if (Result[sku.SkuCode][1] > int.MinValue)
                        {
                            price = Result[sku.SkuCode][1];
                        }
                        else
                        {
                            switch (PriceType)
                            {
                                // Tier 0 is cost, which stays 0 when prices are hidden. Any
                                // PriceType other than 0, 1 or 2 leaves the price at 0.
                                case 0:
                                    if (!HiddenPrice)
                                    {
                                        price = sku.Cost;
                                    }

                                    break;
                                case 1:
                                    price = sku.Price1;
                                    break;
                                case 2:
                                    price = sku.Price2;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // This is the same tier choice as above, for SKUs that have no entry in
                        // Result.
                        switch (PriceType)
                        {
                            case 0:
                                if (!HiddenPrice)
                                {
                                    price = sku.Cost;
                                }

                                break;
                            case 1:
                                price = sku.Price1;
                                break;
                            case 2:
                                price = sku.Price2;
                                break;
                        }
                    }

                    // The values follow the designer column order: code, name, stock, price,
                    // quantity. Stock starts at 0 until BindStocks overwrites it.
                    int index = dataGridView1.Rows.Add(sku.SkuCode, sku.SkuName, 0, price, num);
                    // The SkuItem kept in Tag is cast back by GetResult, BindStocks and
                    // CheckStockWarning, so every row must carry one.
                    dataGridView1.Rows[index].Tag = sku;
                    if (num > 0)
                    {
                        dataGridView1.Rows[index].DefaultCellStyle.Font = hasNumFont;
                    }
                    else
                    {
                        dataGridView1.Rows[index].DefaultCellStyle.Font = noNumFont;
                    }
                }
            }
        }

        /// <summary>
        ///     比较SKU编码排序
        /// </summary>
        private int compare(String a, String b)
        {
            // String.CompareTo orders by the current culture, and a null a throws.
            return a.CompareTo(b);
        }

        /// <summary>
        ///     文本框双击
        /// </summary>
        private void txtNum_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     重新计算合计金额
        /// </summary>
        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            // Logs the event, then recomputes both totals over the whole grid.
            Utility.WriteLine("txtNum_TextChanged");
            SumMoney();
        }

        /// <summary>
        ///     合计
        /// </summary>
        private void SumMoney()
        {
            // Both totals are zeroed first, so each call is a full recount rather than an update.
            TotalNum = 0;
            Money = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                object valNum = dataGridView1.Rows[i].Cells["colNum"].Value;
                if (valNum == null)
                {
                    // Empty cells count as 0 toward both totals.
                    valNum = 0;
                }

                object valPrice = dataGridView1.Rows[i].Cells["colPrice"].Value;
                if (valPrice == null)
                {
                    valPrice = 0;
                }

                // Example: rows (2, 3.5) and (1, 10) give TotalNum 3 and Money 2×3.5 + 1×10 = 17.
                TotalNum += Utility.ParseDouble(valNum.ToString());
                Money += Utility.ParseDouble(valNum.ToString()) * Utility.ParseDouble(valPrice.ToString());
            }

            Utility.WriteLine("SumMoney Total=" + TotalNum);
            // Rounding to two decimals applies only to the label; the Money property keeps the
            // unrounded sum.
            string val = (HiddenPrice ? "已屏蔽" : Math.Round(Money, 2).ToString());
            labTotal.Text = "合计数量=" + TotalNum + "，合计金额=" + val;
        }

        /// <summary>
        ///     确定按钮单击事件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 检查数据格式
            if (checkData())
            {
                // Result is replaced only on valid input. Setting DialogResult closes the modal
                // dialog.
                Result = GetResult();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        ///     取消按钮单击事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer already gives this button DialogResult.Cancel, and this handler sets
            // the same value.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        ///     检查数据格式
        /// </summary>
        private bool checkData()
        {
            // Documents other than Input need at least one row whose quantity is away from zero by
            // more than 0.000001. Negative quantities count, so a lone −2 passes this check.
            if (!IoType.Equals(StorageIO.Input))
            {
                //  数量检查  
                bool isOk = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    object valNum = dataGridView1.Rows[i].Cells["colNum"].Value;
                    if (valNum != null && Math.Abs(Utility.ParseDouble(valNum.ToString())) > (double)0.000001m)
                    {
                        isOk = true;
                    }
                }
                if (!isOk)
                {
                    MessageBox.Show("请输入数量");
                    return false;
                }
            }

            //  数量检查
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Every row's quantity and then price must pass CheckNumCell. The first bad cell
                // is reset to 0 and selected, and the check stops there.
                var cell = dataGridView1.Rows[i].Cells["colNum"];
                if (!CheckNumCell(cell))
                {
                    cell.Selected = true;
                    return false;
                }
                cell = dataGridView1.Rows[i].Cells["colPrice"];
                if (!CheckNumCell(cell))
                {
                    cell.Selected = true;
                    return false;
                }
            }
            return true;
        }

        private Dictionary<string, double[]> GetResult()
        {
            // A new dictionary holds every row, including zero quantities. Rows with the same
            // SkuCode overwrite each other, so the later row wins.
            var result = new Dictionary<string, double[]>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                object valNum = dataGridView1.Rows[i].Cells["colNum"].Value;
                double num = 0;
                double price = 0;
                // The price is read only when the quantity cell is non-null; otherwise the entry
                // is {0, 0}.
                if (valNum != null)
                {
                    num = Utility.ParseDouble(valNum.ToString());
                    if (dataGridView1.Rows[i].Cells["colPrice"].Value != null)
                    {
                        price = Utility.ParseDouble(dataGridView1.Rows[i].Cells["colPrice"].Value.ToString());
                    }
                }
                SkuItem skuItem = (SkuItem)dataGridView1.Rows[i].Tag;
                result[skuItem.SkuCode] = new double[] { num, price };
            }
            return result;
        }

        /// <summary>
        ///     加载库存
        /// </summary>
        private void LoadStock()
        {
            // 本地取值
            if (product.StockDetail == null)
            {
                // While a request is running, a second call returns without starting another one.
                if (requestListWorker != null && requestListWorker.IsBusy)
                {
                    return;
                }
                // The wait indicator shown here is cleared by Utility.CancelWait in
                // requestListWorker_RunWorkerCompleted.
                Utility.ShowWait(this, null);
                // The worker is created once and its handlers are attached once; later calls reuse
                // it.
                if (requestListWorker == null)
                {
                    requestListWorker = new BackgroundWorker();
                    requestListWorker.DoWork += requestListWorker_DoWork;
                    requestListWorker.RunWorkerCompleted += requestListWorker_RunWorkerCompleted;
                }
                requestListWorker.RunWorkerAsync();
            }
            else
            {
                // 绑定库存
                BindStocks();
            }
        }

        #region 加载数据

        /// <summary>
        /// Runs on a worker thread and posts form fields naming the service, the action and the
        /// product's ItemId. The response text and status code go to the completion handler through
        /// e.Result. An exception thrown here arrives there as e.Error.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var o = new MyWebClient();
            o.Encoding = System.Text.Encoding.UTF8;
            var postValues = new System.Collections.Specialized.NameValueCollection();

            postValues.Add("service", "StockService");
            postValues.Add("action", "GetStockDetail");
            postValues.Add("param1", "0");
            postValues.Add("param2", product.ItemId.ToString());

            var rr = new ResponseResult();
            rr.Text = o.Post(Utility.GetHttpServerAddress(), postValues);
            rr.Status = o.StatusCode;
            o = null;
            e.Result = rr;
        }

        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the form was closed while the request ran, the handler returns before touching
            // any control.
            if (IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);
            // After an error StockDetail stays null, so the next LoadStock call sends the request
            // again.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            var rr = e.Result as ResponseResult;
            ResponseError re = null;
            if (rr.Status.Equals(HttpStatusCode.OK))
            {
                // A 200 response may still hold an error body. ParseError yields null only when
                // the text is not an error, and only then is the text read as a stock list.
                re = Utility.ParseError(rr.Text);
                if (re == null)
                {
                    // The list is stored on the product, so later dialogs for the same product
                    // object bind from it without sending a request.
                    product.StockDetail = JsonConvert.DeserializeObject(rr.Text, typeof(List<Stock>)) as List<Stock>;
                    // 绑定库存
                    BindStocks();
                }
                else
                {
                    Utility.ShowError(re);
                }
            }
            else
            {
                // A non-200 status is turned into an error from the status code alone.
                Utility.ShowError(Utility.ParseError(rr.Status));
            }
        }

        #endregion

        // 绑定库存
        private void BindStocks()
        {
            var stock = new Dictionary<string, object>();
            // For each row this adds up EndNum over the StockDetail entries with the same SkuCode.
            // With WareHouseId > 0 it takes only the first match in that warehouse. Example: SKU A
            // with 5 in warehouse 1 and 3 in warehouse 2 shows 3 for WareHouseId 2 and 8 for
            // WareHouseId 0.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                var skuItem = (SkuItem)dataGridView1.Rows[i].Tag;
                double total = 0;
                foreach (var item in product.StockDetail)
                {
                    var stk = item;
                    if (skuItem.SkuCode.Equals(stk.SkuCode))
                    {
                        if (WareHouseId > 0)
                        {
                            if (WareHouseId == stk.WareHouseId)
                            {
                                total = stk.EndNum;
                                break;
                            }
                        }
                        else
                        {
                            total += stk.EndNum;
                        }
                    }
                }
                dataGridView1.Rows[i].Cells["colStock"].Value = total;
            }
            // CurrStock adds up every entry for every SKU and warehouse, whatever WareHouseId is.
            double currTotal = 0;
            foreach (var item in product.StockDetail)
            {
                var stk = item;
                currTotal += stk.EndNum;
            }
            product.CurrStock = currTotal;
            // 检查库存报警
            if (product != null && product.ItemId > 0)
            {
                // Warnings are checked only for items with a positive ItemId.
                CheckStockWarning();
            }
        }

        /// <summary>
        ///     检查库存报警
        /// </summary>
        private void CheckStockWarning()
        {
            if (product != null)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // This relies on BindStocks having written a stock value into every row first.
                    double currStock = Utility.ParseDouble(dataGridView1.Rows[i].Cells["colStock"].Value.ToString());
                    var skuItem = dataGridView1.Rows[i].Tag as SkuItem;
                    // 高于上限
                    if ((skuItem.MaxStock != null && currStock >= skuItem.MaxStock))
                    {
                        // Stock at or above MaxStock turns the whole row blue-violet and puts the
                        // limit in the stock cell's tooltip.
                        SetColor(dataGridView1.Rows[i], Color.BlueViolet);
                        dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "高至警戒线:" + skuItem.MaxStock.Value;
                    }
                    // 低于下限
                    if ((skuItem.MinStock != null && currStock <= skuItem.MinStock))
                    {
                        // The upper and lower checks run separately, so a row that meets both ends
                        // with the lower check's colour and tooltip. Example: with MinStock 5,
                        // stock 0 is red ("缺货警报") and stock 3 is orange-red.
                        if (currStock <= 0)
                        {
                            SetColor(dataGridView1.Rows[i], Color.Red);
                            dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "缺货警报";
                        }
                        else
                        {
                            SetColor(dataGridView1.Rows[i], Color.OrangeRed);
                            dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "低至警戒线:" + skuItem.MinStock.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     设置颜色
        /// </summary>
        private void SetColor(DataGridViewRow row, Color color)
        {
            // Sets ForeColor on each cell's own style, which overrides the row default for every
            // column.
            for (int i = 0; i < row.Cells.Count; i++)
            {
                row.Cells[i].Style.ForeColor = color;
            }
        }

        /// <summary>
        ///     获取库存
        /// </summary>
        private double GetStockNum(string skuCode)
        {
            // Returns 0 for any code; the stock shown in the grid comes from BindStocks.
            return 0;
        }

        /// <summary>
        ///     数量、价格更改时触发
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only real rows in the price or quantity columns are handled, so stock writes from
            // BindStocks are ignored.
            if (e.RowIndex >= 0 && (e.ColumnIndex == dataGridView1.Columns["colPrice"].Index || e.ColumnIndex == dataGridView1.Columns["colNum"].Index))
            {
                // The font follows the quantity in the same way as in BuildTable: bold only when
                // the value is above zero.
                if (dataGridView1.Rows[e.RowIndex].Cells["colNum"].Value != null && Utility.ParseDouble(dataGridView1.Rows[e.RowIndex].Cells["colNum"].Value.ToString()) > 0)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.Font = hasNumFont;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.Font = noNumFont;
                }
                // When CheckNumCell resets a cell to 0, that write raises CellValueChanged again.
                // The nested call then sees a valid 0 and runs SumMoney.
                if (CheckNumCell(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex]))
                {
                    SumMoney();
                }
            }
        }

        /// <summary>
        ///     检查数字
        /// </summary>
        private bool CheckNumCell(DataGridViewCell cell)
        {
            // A null cell is written as 0 and counts as valid.
            if (cell.Value == null)
            {
                cell.Value = 0;
            }
            else
            {
                // 检查格式
                var regex = new Regex("^([+-]?)[0-9]*\\.?[0-9]+$");
                // The pattern allows an optional sign, digits and at most one dot that has a digit
                // after it. "12", "-0.5" and ".5" pass; "5.", "1e3" and "" fail.
                if (!regex.IsMatch(cell.Value.ToString()))
                {
                    cell.ErrorText = "格式错误";
                    cell.Value = 0;
                    return false;
                }
                // Clears an error mark left by an earlier failed check.
                cell.ErrorText = string.Empty;
            }
            return true;
        }

        /// <summary>
        ///     双击单元格
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DlgSelectSkus_Shown(object sender, EventArgs e)
        {
            // This runs only when the quantity column is visible and there are rows. It picks the
            // first row with a quantity above 0, or row 0 if none has one.
            if (dataGridView1.Columns["colNum"].Visible && dataGridView1.Rows.Count > 0)
            {
                int index = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Utility.ParseDouble(dataGridView1.Rows[i].Cells["colNum"].Value.ToString()) > 0)
                    {
                        index = i;
                        break;
                    }
                }
                dataGridView1.Focus();
                dataGridView1.CurrentCell = dataGridView1.Rows[index].Cells["colNum"];
                // Starts editing the chosen quantity cell; passing true selects its whole text, so
                // typing replaces the value.
                dataGridView1.BeginEdit(true);
            }
        }

        #region Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer's component container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 318);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(455, 70);
            this.pnlButtonBar.TabIndex = 7;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(118, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(218, 58);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = true;
            this.btnOK.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_Check;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(10, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 38);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(119, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 38);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colStock,
            this.colPrice,
            this.colNum});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 35;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(455, 296);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // colCode
            // 
            this.colCode.HeaderText = "SKU编码";
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.HeaderText = "SKU名称";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colStock
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colStock.DefaultCellStyle = dataGridViewCellStyle1;
            this.colStock.HeaderText = "现有库存";
            this.colStock.Name = "colStock";
            this.colStock.ReadOnly = true;
            this.colStock.Width = 76;
            // 
            // colPrice
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(241)))), ((int)(((byte)(158)))));
            this.colPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.colPrice.HeaderText = "单价";
            this.colPrice.Name = "colPrice";
            this.colPrice.Width = 60;
            // 
            // colNum
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(241)))), ((int)(((byte)(158)))));
            this.colNum.DefaultCellStyle = dataGridViewCellStyle3;
            this.colNum.HeaderText = "数量";
            this.colNum.Name = "colNum";
            this.colNum.Width = 60;
            // 
            // labTotal
            // 
            this.labTotal.Name = "labTotal";
            this.labTotal.Size = new System.Drawing.Size(148, 17);
            this.labTotal.Text = "合计数量=0，合计金额=0";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labTotal});
            this.statusStrip1.Location = new System.Drawing.Point(0, 296);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(455, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // DlgSelectSkus
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(455, 388);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlButtonBar);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectSkus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择商品SKU及数量";
            this.Load += new System.EventHandler(this.DlgSelectSkus_Load);
            this.Shown += new System.EventHandler(this.DlgSelectSkus_Shown);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
