/*
 * Builds a grid of every combination of a product's sale-property options, shows the stock for
 * each combination, and collects a quantity per combination plus a unit price. Load generates the
 * property columns and rows, binds stock directly or after an asynchronous server request, then
 * attaches the edit handlers that keep the status-bar totals current. Each row's Tag holds a key
 * like Name="Value",Name="Value"; these keys seed quantities from Result before display and form
 * Result after OK. Property columns go in front of the designer's stock and quantity columns, so
 * with n properties those sit at indices n and n+1.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Components.Enumerations;
using System.ComponentModel;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgSelectProps : Form
    {
        private string title = string.Empty;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// Keyed by the combination key; when set before the dialog loads, matching rows start with
        /// these quantities, and after OK it is replaced by the quantity of every row, zero
        /// quantities included.
        /// </summary>
        private Dictionary<string, double> result = null;

        /// <summary>
        /// 返回的结果
        /// </summary>
        public Dictionary<string, double> Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Inverse of ParseKeyFromProps: returns null for null or empty input, otherwise one Prop
        /// per Name="Value" pair, built with a null first argument. For Color="Red",Size="S" it
        /// yields two Props, (Color, Red) and (Size, S); text containing no pair yields an empty
        /// list.
        /// </summary>
        public static List<Prop> ParsePropFromString(string key)
        {
            if (key == null || key.Length <= 0) { return null; }
            List<Prop> result = new List<Prop>();
            // A name runs up to the next = and may not contain a quote, a value may not contain a
            // quote, and each pair must be followed by a comma or the end of the string.
            Regex r1 = new Regex("([^=\"]+)=\\\"([^\"]+)\\\"(,|$)");
            for (Match m = r1.Match(key); m.Success; m = m.NextMatch())
            {
                result.Add(new Prop(null,m.Groups[1].Value, m.Groups[2].Value));
            }
            return result;
        }

        /// <summary>
        /// Joins Name="Value" pairs with commas in list order, the same format GetPropLinkName
        /// builds from grid cells; null or empty input gives an empty string.
        /// </summary>
        public static string ParseKeyFromProps(List<Prop> props)
        {
            if (props == null || props.Count <= 0) { return string.Empty; }
            StringBuilder linkName = new StringBuilder();
            foreach (Prop p in props)
            {
                if (linkName.Length > 0)
                {
                    linkName.Append(",");
                }
                linkName.Append(p.Name + "=\"" + p.Value + "\"");
            }
            return linkName.ToString();
        }

        /// <summary>
        /// Sum of the quantity column, recomputed by SumMoney; checkData uses it for the zero check
        /// and the projected stock.
        /// </summary>
        private double total = 0;
        /// <summary>
        /// 数量合计
        /// </summary>
        public double Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public double Price
        {
            get {
                // Falls back to 0 when the box is empty or fails its validation, so Money is 0
                // rather than derived from text that fails the format check.
                if (txtPrice.Text.Length > 0 && txtPrice.Validate(false))
                {
                    return Utility.ParseDouble(txtPrice.Text);
                }
                return 0;
            }
            set
            {
                txtPrice.Text = value.ToString();
            }
        }

        private bool hiddenPrice = false;

        /// <summary>
        /// 是否隐藏单价
        /// </summary>
        public bool HiddenPrice
        {
            get { return hiddenPrice; }
            set { hiddenPrice = value; }
        }

        private bool hiddenNum = false;
        /// <summary>
        /// 是否隐藏数量
        /// </summary>
        public bool HiddenNum
        {
            get { return hiddenNum; }
            set { hiddenNum = value; }
        }

        private int wareHouseId = 0;
        /// <summary>
        /// 操作的仓库ID，平时为0，当为库存转储时设为提供库存的仓库ID
        /// </summary>
        public int WareHouseId
        {
            get { return wareHouseId; }
            set { wareHouseId = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public double Money
        {
            // Example: price 1.5 and row quantities 2 and 3 give Total 5 and Money 7.5.
            get { return Price * Total; }
        }
        /// <summary>
        /// 库存操作类型
        /// </summary>
        private StorageIO ioType = StorageIO.StockBack;

        /// <summary>
        /// StockBack, the default, makes the price read-only and skips the nonzero-total check and
        /// stock-limit prompts; Stock and Sale choose the direction used when projecting stock in
        /// checkData.
        /// </summary>
        public StorageIO IoType
        {
            get { return ioType; }
            set { ioType = value; }
        }

        /// <summary>
        /// Rows whose quantity is above zero use the bold font, others the regular one; buildTable
        /// and the cell-change handler both apply this rule.
        /// </summary>
        System.Drawing.Font noNumFont = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
        System.Drawing.Font hasNumFont = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// Set by the two-argument constructor and may be replaced in buildTable after the
        /// product's properties are edited.
        /// </summary>
        Product product = null;

        public DlgSelectProps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With readOnly set, only the return button remains and acts as the default button, and
        /// the price is locked, so the dialog cannot return OK.
        /// </summary>
        public DlgSelectProps(Product product, bool readOnly)
        {
            this.InitializeComponent();
            this.product = product;

            // KeyPreview lets the form's KeyPress handler see keys before the focused control
            // does, which the Enter-as-Tab setting needs.
            if (UserSetting.UseEnterForTab)
            {
                this.KeyPreview = true;
                this.KeyPress += new KeyPressEventHandler(Utility.Form_KeyPress);
            }
            if (readOnly)
            {
                //隐藏确定按钮
                this.btnOK.Visible = false;
                //取消按钮改“返回”
                this.btnCancel.Text = "返回";
                //把取消按钮显示为默认按钮（以接收回车键）
                this.AcceptButton = this.btnCancel;
                //把单价设为不可输入
                this.txtPrice.ReadOnly = true;
            }
        }

        /// <summary>
        /// Order matters: the grid columns and rows must exist before LoadStock writes stock into
        /// them and before SumMoney reads the quantity column.
        /// </summary>
        private void DlgSelectProps_Load(object sender, EventArgs e)
        {
            this.Text = this.Title;
            buildTable();
            LoadStock();
            if (IoType.Equals(StorageIO.StockBack))
            {
                txtPrice.ReadOnly = true;
            }

            if (IoType.Equals(StorageIO.StockBack))
            {
                txtPrice.ReadOnly = true;
            }
            if (HiddenPrice)
            {
                this.pnlPrice.Visible = false;
            }
            if (HiddenNum)
            {
                this.dataGridView1.Columns["colNum"].Visible = false;
            }

            // The initial sum covers quantities seeded from Result; the handlers are attached
            // afterwards, so row creation in buildTable does not route through them.
            this.SumMoney();
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            this.txtPrice.TextChanged += new EventHandler(txtNum_TextChanged);
            this.txtPrice.Leave += new EventHandler(txtPrice_Leave);
        }

        /// <summary>
        /// If the product has no usable options, asks the user to edit it and retries; otherwise
        /// creates one read-only column per property and one row per option combination.
        /// </summary>
        private void buildTable()
        {
            // The options are parsed and stored on the product, so later calls reuse them.
            if (product.SalePropsValidOptions == null)
            {
                Utility.ParseSaleProps(product);
            }

            if (product.SalePropsValidOptions == null
                || product.SalePropsValidOptions.Count <= 0)
            {
                MessageBox.Show("该产品规格属性缺失，请先编辑其规格属性");
                FrmProductEdit f = new FrmProductEdit(null, product);
                DialogResult edited = f.ShowDialog(this);
                // The edit puts the product into the cache as a new object.
                product = AppCache.GetProduct(product.ItemId) ?? product;
                // Rebuilds recursively with the refreshed product; if it still lacks options, the
                // prompt and edit form appear again.
                if (edited.Equals(DialogResult.OK) && product.SpecProps != null)
                {
                    buildTable();
                }
                else
                {
                    // Setting DialogResult to Cancel ends the modal dialog with a cancel result.
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                //创建Grid
                int[] matrix = new int[product.SalePropsValidOptions.Count];
                // pitchTotal becomes the product of all option counts, which is the number of
                // rows; a property with no options makes it 0 and no rows are added.
                int index = 0, pitchTotal = 1;
                string key;
                foreach (string k in product.SalePropsValidOptions.Keys)
                {
                    key = k;
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.HeaderText = key;
                    col.Name = key;
                    col.ReadOnly = true;
                    col.Width = 100;
                    // Inserting at index shifts the designer's stock and quantity columns right,
                    // keeping the property columns first in key order.
                    dataGridView1.Columns.Insert(index, col);

                    pitchTotal *= product.SalePropsValidOptions[key].Count;
                    matrix[index] = product.SalePropsValidOptions[key].Count;
                    index++;
                }

                //加入行
                List<string> rowLabels = new List<string>();
                index = 0;
                foreach (string k in product.SalePropsValidOptions.Keys)
                {
                    key = k;
                    for (int i = 0; i < pitchTotal; i++)
                    {
                        // Mixed-radix counting: each property's pitch is the product of the counts
                        // after it. With Color (Red, Blue) and Size (S, M, L), pitchTotal is 6;
                        // Color's pitch is 3, giving indices 0,0,0,1,1,1, and Size's pitch is 1,
                        // giving 0,1,2,0,1,2, so the rows are Red S, Red M, Red L, Blue S, Blue M,
                        // Blue L.
                        int t = i / GetPitch(matrix, index) % product.SalePropsValidOptions[key].Count;
                        // The first property creates each label and later ones append with a
                        // newline separator, which the Split below relies on.
                        if (rowLabels.Count <= i)
                        {
                            rowLabels.Add(product.SalePropsValidOptions[key][t].Text);
                        }
                        else
                        {
                            rowLabels[i] = rowLabels[i] + "\n" + product.SalePropsValidOptions[key][t].Text;
                        }
                    }
                    index++;
                }

                // Sorts the joined labels by string comparison, so rows are ordered by the first
                // property's text and then by the later ones.
                rowLabels.Sort(new Comparison<string>(compare));

                for (int i = 0; i < rowLabels.Count; i++)
                {
                    string[] cells = rowLabels[i].Split('\n');
                    // Row values are the property texts followed by 0 for stock, filled later by
                    // bindStocks, and 0 for quantity.
                    object[] os = new object[cells.Length + 2];
                    for (int c = 0; c < cells.Length; c++)
                    {
                        os[c] = cells[c];
                    }
                    os[cells.Length] = 0d;
                    os[cells.Length + 1] = 0d;

                    // The key uses the inserted column names, so it matches the Name="Value"
                    // format read by ParsePropFromString.
                    string linkName = GetPropLinkName(cells);
                    if (this.Result != null)
                    {
                        if (Result.ContainsKey(linkName))
                        {
                            os[cells.Length + 1] = Result[linkName];
                        }
                    }
                    int rowIndex = dataGridView1.Rows.Add(os);
                    // The Tag key is what GetResult, bindStocks and GetStockNum use to identify
                    // the row, independent of its sorted position.
                    dataGridView1.Rows[rowIndex].Tag = linkName;
                    if (Utility.ParseDouble(os[cells.Length + 1].ToString()) > 0)
                    {
                        dataGridView1.Rows[rowIndex].DefaultCellStyle.Font = hasNumFont;
                    }
                    else
                    {
                        dataGridView1.Rows[rowIndex].DefaultCellStyle.Font = noNumFont;
                    }
                }
            }
        }

        /// <summary>
        /// Comparison delegate for the row sort; string.CompareTo compares using the current
        /// culture.
        /// </summary>
        private int compare(string a, string b)
        {
            return a.CompareTo(b);
        }

        private void txtNum_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the product of the entries after position m, and 1 for the last position. For
        /// counts {2, 3, 4}: m=0 gives 12, m=1 gives 4, m=2 gives 1.
        /// </summary>
        private int GetPitch(int[] matrix, int m)
        {
            int pitch = 1;
            for (int i = m + 1; i < matrix.Length; i++)
            {
                pitch *= matrix[i];
            }
            return pitch;
        }

        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            Utility.WriteLine("txtNum_TextChanged");
            this.SumMoney();
        }

        /// <summary>
        /// Reads the quantity column at index n+1 of every row, skipping null cells, then writes
        /// the total and the money rounded to two places into the status bar; the money part is
        /// replaced by a fixed text when the price is hidden.
        /// </summary>
        private void SumMoney()
        {
            Total = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                object o = dataGridView1.Rows[i].Cells[product.SalePropsValidOptions.Keys.Count + 1].Value;
                if (o != null)
                {
                    Total += Utility.ParseDouble(o.ToString());
                }
            }

            Utility.WriteLine("SumMoney Total=" + Total);
            string money = (this.HiddenPrice) ? "已屏蔽" : Math.Round(Money, 2).ToString();
            labTotal.Text = "合计数量=" + Total + "，合计金额=" + money;
        }

        private void txtNum_Leave(object sender, EventArgs e)
        {
            FormatTextBox t = sender as FormatTextBox;
            if (!t.Validate())
            {
                t.Focus();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Result is replaced only after checkData passes; setting DialogResult to OK closes
            // the modal dialog.
            if (this.checkData())
            {
                this.Result = GetResult();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns false, leaving the dialog open, at the first failing check: zero total, a
        /// malformed quantity cell, an invalid price, or a declined stock-limit prompt.
        /// </summary>
        private bool checkData()
        {
            //如果是库存转储，则不作库存数量及上下限的判断
            if (!IoType.Equals(StorageIO.StockBack))
            {
                if (this.Total == 0)
                {
                    MessageBox.Show("请输入数量");
                    return false;
                }
            }
            
            // CheckNumCell resets a malformed cell to 0, and the cell is selected so the user sees
            // which one failed.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewCell c = dataGridView1.Rows[i].Cells[product.SalePropsValidOptions.Keys.Count + 1];
                if (!CheckNumCell(c))
                {
                    c.Selected = true;
                    return false;
                }
            }
            if (!txtPrice.Validate())
            {
                return false;
            }

            // Projects the stock after the operation from CurrStock, which bindStocks sets as the
            // sum of all stock entries. Example: CurrStock 10, a sale of 8 and MinStock 5 give 2,
            // below the limit, so the user is asked whether to continue.
            if (this.product != null
                && !this.IoType.Equals(StorageIO.StockBack))
            {
                //提示库存警戒
                double currNum = 0;
                string op = string.Empty;
                // For types other than Stock and Sale the projection stays 0, and both prompts are
                // skipped because each also tests the type.
                if (IoType.Equals(StorageIO.Stock))
                {
                    currNum = product.CurrStock + Total;
                    op = "入库";
                }
                else if (IoType.Equals(StorageIO.Sale))
                {
                    currNum = product.CurrStock - Total;
                    op = "出库";
                }

                // Exceeding the maximum prompts only for Stock operations and falling below the
                // minimum only for Sale operations; answering no keeps the dialog open.
                if (product.MaxStock.HasValue
                    && currNum > product.MaxStock.GetValueOrDefault()
                    && product.MaxStock.HasValue
                    && this.IoType.Equals(StorageIO.Stock))
                {
                    if (!Utility.ShowQuestionDialog("操作警报：当前产品库存数将为：" + currNum + "，超出预设库存上限：" + product.MaxStock + "\n是否继续" + op + "？"))
                    {
                       return false;
                    }
                }
                if (product.MinStock.HasValue
                    && currNum < product.MinStock.GetValueOrDefault()
                    && product.MinStock.HasValue
                    && this.IoType.Equals(StorageIO.Sale))
                {
                    if (!Utility.ShowQuestionDialog("操作警报：当前产品库存数将为：" + currNum + "，低于预设库存下限：" + product.MinStock + "\n是否继续" + op + "？"))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one entry per row from the Tag key, treating a null quantity as 0; rows sharing a
        /// key are added together rather than rejected.
        /// </summary>
        private Dictionary<string, double> GetResult()
        {
            Dictionary<string, double> dic = new Dictionary<string, double>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                object o = dataGridView1.Rows[i].Cells[product.SalePropsValidOptions.Keys.Count + 1].Value;
                double num = 0;
                if (o != null)
                {
                    num = Utility.ParseDouble(o.ToString());
                }
                string linkName = (string)dataGridView1.Rows[i].Tag;
                if (dic.ContainsKey(linkName))
                {
                    dic[linkName] = dic[linkName] + num;
                }
                else
                {
                    dic.Add(linkName, num);
                }
            }
            return dic;
        }

        /// <summary>
        /// Relies on buildTable having inserted the property columns at the front, so cell i pairs
        /// with the name of column i. For cells Red and S under columns Color and Size it returns
        /// Color="Red",Size="S".
        /// </summary>
        private string GetPropLinkName(string[] props)
        {
            StringBuilder linkName = new StringBuilder();
            for (int i = 0; i < props.Length; i++)
            {
                if (i > 0)
                {
                    linkName.Append(",");
                }
                linkName.Append(dataGridView1.Columns[i].Name + "=\"" + props[i] + "\"");
            }
            return linkName.ToString();
        }

        /// <summary>
        /// Keeps focus in the price box until its value passes validation.
        /// </summary>
        private void txtPrice_Leave(object sender, EventArgs e)
        {
            if (!txtPrice.Validate())
            {
                txtPrice.Focus();
            }
        }

        #region 库存
        /// <summary>
        /// Stock already stored on the product is bound at once; otherwise it is fetched on a
        /// background worker and bound when the request completes, with a wait indicator shown
        /// meanwhile.
        /// </summary>
        private void LoadStock()
        {
            if (product.StockDetail == null)
            {
                // A request already in flight is not started a second time.
                if (this.requestListWorker != null && this.requestListWorker.IsBusy) { return; }
                Utility.ShowWait(this, null);

                // The worker is created and its handlers attached once, so repeated calls do not
                // subscribe the handlers again.
                if (this.requestListWorker == null)
                {
                    this.requestListWorker = new BackgroundWorker();
                    this.requestListWorker.DoWork += new DoWorkEventHandler(requestListWorker_DoWork);
                    this.requestListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestListWorker_RunWorkerCompleted);
                }
                this.requestListWorker.RunWorkerAsync();
            }
            else
            {
                bindStocks();
            }
        }

        BackgroundWorker requestListWorker = null;

        /// <summary>
        /// Runs on a worker thread and posts the stock request to the server, returning the body
        /// and HTTP status in a ResponseResult; it touches no controls.
        /// </summary>
        void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Trans.MyWebClient c = new Trans.MyWebClient();
            c.Encoding = Encoding.UTF8;
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "GetStockDetail");
            parameters.Add("param1", "0");
            // param2 carries the product's item ID; param1 is sent as "0".
            parameters.Add("param2", product.ItemId.ToString());

            Evmenia.DranoNo.Windows.Entities.ResponseResult result = new Evmenia.DranoNo.Windows.Entities.ResponseResult();
            result.Text = c.Post(Utility.GetHttpServerAddress(), parameters);
            result.Status = c.StatusCode;
            c = null;
            e.Result = result;
        }

        /// <summary>
        /// Runs after the request finishes; an exception thrown in DoWork arrives in e.Error and is
        /// shown as a message.
        /// </summary>
        void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the request ran, in which case nothing is
            // updated.
            if (this.IsDisposed) { return; }

            Utility.CancelWait(this);
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            Evmenia.DranoNo.Windows.Entities.ResponseResult result = e.Result as Evmenia.DranoNo.Windows.Entities.ResponseResult;
            Evmenia.DranoNo.Windows.Entities.ResponseError error = null;

            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    //请求成功
                    product.StockDetail = Newtonsoft.Json.JsonConvert.DeserializeObject(result.Text, typeof(List<Stock>)) as List<Stock>;
                    // The stock list is now stored on the product, so a later LoadStock for the
                    // same product object binds without a new request.
                    bindStocks();
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                // A non-OK HTTP status is turned into an error and shown, and the stock column
                // keeps its zero values.
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// Writes each row's stock into the stock column at index n, recomputes CurrStock as the
        /// sum of EndNum over every stock entry, then colours rows against the stock limits.
        /// </summary>
        private void bindStocks()
        {
            Dictionary<string, object> v = new Dictionary<string, object>();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                string linkName = (string)dataGridView1.Rows[i].Tag;
                dataGridView1.Rows[i].Cells[product.SalePropsValidOptions.Keys.Count].Value = GetStockNum(linkName);

                if (!v.ContainsKey(linkName))
                {
                    v.Add(linkName, null);
                }
            }

            double t = 0.0;
            foreach (Stock s in product.StockDetail)
            {
                t += s.EndNum;
            }
            product.CurrStock = t;
            if (product != null)
            {
                this.CheckStockWarning();
            }
        }

        /// <summary>
        /// Colours whole rows by their stock value: at or above MaxStock blue-violet, at or below
        /// MinStock orange-red, and at or below zero red. The minimum check runs second, so it wins
        /// when both limits apply. Example: with MinStock 5, stock 3 gives orange-red and stock 0
        /// gives red.
        /// </summary>
        private void CheckStockWarning()
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                double stock = Utility.ParseDouble(this.dataGridView1.Rows[i].Cells["colStock"].Value.ToString());
                if (this.product.MaxStock.HasValue
                    && stock >= this.product.MaxStock.Value)
                {
                    this.SetColor(this.dataGridView1.Rows[i], Color.BlueViolet);
                    this.dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "高于警戒线:" + this.product.MaxStock.Value;
                }
                if (this.product.MinStock.HasValue
                    && stock <= this.product.MinStock.Value)
                {
                    if (stock <= 0)
                    {
                        this.SetColor(this.dataGridView1.Rows[i], Color.Red);
                        this.dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "缺货警报";
                    }
                    else
                    {
                        this.SetColor(this.dataGridView1.Rows[i], Color.OrangeRed);
                        this.dataGridView1.Rows[i].Cells["colStock"].ToolTipText = "低于警戒线:" + this.product.MinStock.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the foreground colour on each cell of the row, so the whole row shows the warning.
        /// </summary>
        private void SetColor(DataGridViewRow row, Color color)
        {
            for (int i = 0; i < row.Cells.Count; i++)
            {
                row.Cells[i].Style.ForeColor = color;
            }
        }

        /// <summary>
        /// Converts the row key to Props and then to XML, and compares it after trimming with each
        /// stock entry's SpecProps. With WareHouseId set, returns the first matching entry of that
        /// warehouse; otherwise sums matching entries across warehouses. Example: Red/S holding 4
        /// in one warehouse and 6 in another gives 10, or 4 when WareHouseId is the first
        /// warehouse's ID. No match gives 0.
        /// </summary>
        private double GetStockNum(string linkName)
        {
            string prop = Prop.ToXml(DlgSelectProps.ParsePropFromString(linkName));
            double num = 0;
            if (product.StockDetail != null)
            {
                foreach (Stock s in product.StockDetail)
                {
                    // When both the entry's SpecProps and the converted key are null, that entry's
                    // EndNum is returned directly.
                    if (s.SpecProps == null && prop == null)
                    {
                        return s.EndNum;
                    }
                    else if (s.SpecProps !=null && prop != null
                        && s.SpecProps.Trim().Equals(prop.Trim())) 
                    {
                        if (this.WareHouseId > 0)
                        {
                            if (this.WareHouseId == s.WareHouseId)
                            {
                                return s.EndNum;
                            }
                        }
                        else
                        {
                            num += s.EndNum;
                        }
                    }
                }
            }
            return num;
        }
        #endregion

        /// <summary>
        /// Reacts only to the quantity column at index n+1; changes to the stock column written by
        /// bindStocks are ignored here.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0
                && e.ColumnIndex == (product.SalePropsValidOptions.Keys.Count + 1))
            {
                // Applies the bold-for-nonzero font rule, then re-sums only when the cell passes
                // CheckNumCell.
                if (dataGridView1.Rows[e.RowIndex].Cells["colNum"].Value != null
                   && Utility.ParseDouble(dataGridView1.Rows[e.RowIndex].Cells["colNum"].Value.ToString()) > 0)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.Font = hasNumFont;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.Font = noNumFont;
                }

                //检测数量数据是否正常
                if (this.CheckNumCell(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex]))
                {
                    this.SumMoney();
                }
            }
        }

        /// <summary>
        /// Null becomes 0 and counts as valid. Other values must be an optional sign followed by
        /// digits with at most one decimal point and at least one digit after it: "12", "-3", ".5"
        /// and "1.5" pass; "1.", "1e3" and "abc" are reset to 0 with an error text and return
        /// false. A valid value clears any earlier error text.
        /// </summary>
        private bool CheckNumCell(DataGridViewCell cell)
        {
            if (cell.Value == null)
            {
                cell.Value = 0;
            }
            else
            {
                Regex r1 = new Regex("^([+-]?)[0-9]*\\.?[0-9]+$");
                if (!r1.IsMatch(cell.Value.ToString()))
                {
                    cell.ErrorText = "格式错误";
                    cell.Value = 0;
                    return false;
                }
                cell.ErrorText = string.Empty;
            }
            return true;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Runs once the form is visible, where focus changes take effect: places the cursor in the
        /// quantity cell of the first row with a quantity above zero, or of the first row
        /// otherwise, and starts editing it with its text selected.
        /// </summary>
        private void DlgSelectProps_Shown(object sender, EventArgs e)
        {
            if (this.dataGridView1.Columns["colNum"].Visible
                && this.dataGridView1.Rows.Count > 0)
            {
                int index = 0;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // buildTable fills every quantity cell with a number, so Value is set here
                    // before any user edit.
                    if (Utility.ParseDouble(this.dataGridView1.Rows[i].Cells["colNum"].Value.ToString()) > 0)
                    {
                        index = i;
                        break;
                    }
                }
                this.dataGridView1.Focus();
                this.dataGridView1.CurrentCell = this.dataGridView1.Rows[index].Cells["colNum"];
                this.dataGridView1.BeginEdit(true);
            }
        }
    }
}
