/*
 * Shows one saved stocktake form as a read-only view. The constructor fills the warehouse, type
 * and handler combos from AppCache and locks the editing controls, and the Load event copies the
 * StockForm header into them. Detail lines come from StockForm.Items when set; otherwise a
 * BackgroundWorker posts a GetStockFormDetail request, and its completion handler deserializes the
 * JSON list, stores it on the StockForm and fills the grid. Each grid row keeps its cached Product
 * in Tag. The row builder, export, print and GetItems all address grid cells by position, so they
 * rely on the seven-column order set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Drawing;
using XPTable.Models;
using XPTable.Editors;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Properties;
using Newtonsoft.Json;
using System.Data;
using Evmenia.DranoNo.Components.Enumerations;


namespace Evmenia.DranoNo.Windows.WinForms
{
	/// <summary>
	/// Summary description for FrmStocktakeForm.
	/// </summary>
	public class FrmStocktakeForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The form being shown. BindData, export and print read it. The parameterless constructor
        /// leaves it null, and BindData then binds nothing.
        /// </summary>
        private StockForm stockForm;
        private FormType formType;

        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.ComboBox cmbType;
        protected System.Windows.Forms.Label labType;
        protected System.Windows.Forms.ComboBox cmbWareHouse;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.DateTimePicker txtDate;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.DataGridView grdProducts;
        protected System.Windows.Forms.TableLayoutPanel pnlButtonBar;
        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Label labNode;
        public System.Windows.Forms.TextBox txtNode;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Button btnExport;
        private bool changedItems = false;
        /// <summary>
        /// Starts one day before AppCache.SystemTime and is reset to AppCache.SystemTime when the
        /// form loads.
        /// </summary>
        private DateTime setupTime = AppCache.SystemTime.AddDays(-1);
        private DataGridViewTextBoxColumn Code;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colProps;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colMoney;
        private DataGridViewTextBoxColumn colCount;
        private Button btnPrint;
        private ComboBox txtMaster;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public FrmStocktakeForm()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// The combos can only be bound after InitializeComponent has created them, so data binding
        /// follows that call.
        /// </summary>
        public FrmStocktakeForm(FormType type, StockForm stockForm)
        {
            this.stockForm = stockForm;
            this.formType = type;

            InitializeComponent();

            this.cmbWareHouse.DataSource = AppCache.WareHouseList;
            this.cmbWareHouse.DisplayMember = "Name";
            this.cmbWareHouse.ValueMember = "WareHouseId";

            // The type combo gets a single option, so SelectedIndex 0 always exists.
            IList<Option> list = new List<Option>();
            list.Add(new Option("IA", "库存盘点"));
            this.cmbType.DataSource = list;
            this.cmbType.DisplayMember = "Text";
            this.cmbType.ValueMember = "Value";
            this.cmbType.SelectedIndex = 0;

            // The handler combo is enabled and given AppCache.MasterList only when CheckOperation
            // returns false for this operation code. Otherwise it stays disabled and holds just
            // the text set below.
            this.txtMaster.Enabled = !Utility.CheckOperation((int)OperationCode.点单选择经办人);
            if (txtMaster.Enabled)
            {
                this.txtMaster.DataSource = AppCache.MasterList;
            }
            // NickName is used first, and UserName fills in when NickName is null or empty.
            // BindData later overwrites this with stockForm.Master on Load.
            this.txtMaster.Text = Utility.Ticket.NickName;
            if (string.IsNullOrEmpty(this.txtMaster.Text))
            {
                this.txtMaster.Text = Utility.Ticket.UserName;
            }
            // Appends the form code to the title; a code X gives "库存盘点单 [X]".
            this.Text = this.Text + " [" + stockForm.Code + "]";

            // Makes the view read-only by locking the grid, hiding OK, relabelling Cancel and
            // disabling the combos. The designer has already disabled panel1 as a whole.
            this.grdProducts.ReadOnly = true;
            this.btnOK.Visible = false;
            btnCancel.Text = "返回";
            cmbWareHouse.Enabled = false;
            cmbType.Enabled = false;
        }

        /// <summary>
        /// Runs from Load, after the constructor has bound cmbWareHouse, so setting SelectedValue
        /// to TargetWAID can select the matching warehouse item.
        /// </summary>
        private void BindData()
        {
            if (stockForm != null)
            {
                cmbWareHouse.SelectedValue = stockForm.TargetWAID;
                txtDate.Value = stockForm.CreateDate;
                txtMaster.Text = stockForm.Master;
                txtNode.Text = stockForm.Note;

                if (stockForm.Items == null)
                {
                    // Asynchronous: this returns at once, and the grid stays empty until
                    // requestDetailWorker_RunWorkerCompleted binds the downloaded list.
                    LoadDetailData(stockForm.SBID);
                }
                else
                {
                    BindGridViewItems(stockForm.Items);
                }
                // Clearing CurrentCell leaves no cell focused in the read-only grid.
                this.grdProducts.CurrentCell = null;
            }
        }

        /// <summary>
        /// Appends one row per detail without clearing existing rows. Each row's Tag holds what
        /// AppCache.GetProduct returned, which the print handler reads back. The changed flag is
        /// reset afterwards because loading rows is not a user edit.
        /// </summary>
        private void BindGridViewItems(List<StockFormDetail> items)
        {
            object[] row = null;
            Product p = null;
            Dictionary<string, double> specs = null;

            foreach (StockFormDetail detail in items)
            {
                p = AppCache.GetProduct(detail.ItemId);

                row = BuildRowDataFromDetail(p, detail);
                int index = grdProducts.Rows.Add(row);
                grdProducts.Rows[index].Tag = p;
            }
            changedItems = false;
        }

        /// <summary>
        /// Builds the seven cell values in grid column order. A detail whose product is not found
        /// shows code "[已删]" and unit "件". In SKU mode, the spec is the SKU name, or the bracketed
        /// code when no SKU item matches; for example, SkuCode A01 gives "[A01]". Otherwise the
        /// spec is the simplified SpecProps text, and it stays empty when SpecProps is null.
        /// </summary>
        private object[] BuildRowDataFromDetail(Product product, StockFormDetail sfd)
        {
            object[] row;
            string code = product == null ? "[已删]" : product.Code;
            string name = sfd.ItemName;
            string unit = product == null ? "件" : product.Unit;
            string spec = string.Empty;
            if (Utility.EnableSkuMode)
            {
                if (!String.IsNullOrEmpty(sfd.SkuCode))
                {
                    SkuItem item = AppCache.FindSkuItem(product == null ? null : product.SkuItems, sfd.SkuCode);
                    if (item != null)
                    {
                        spec = item.SkuName;
                    }
                    else
                    {
                        spec = "[" + sfd.SkuCode + "]";
                    }
                }
            }
            else
            {
                if (sfd.SpecProps != null)
                {
                    spec = FrmStockQuery.BuildSpecPropsSimplifyText(sfd.SpecProps);
                }
            }
            // The gain or loss is the after-count stock (Num) minus the before-count stock that
            // FrmStocktake saves in StockNum. For example, Num 12 and StockNum 10 give 2, and
            // Num 7 and StockNum 10 give -3.
            string qthNum = sfd.StockNum.ToString();
            string nowNum = (sfd.Num - sfd.StockNum).ToString();
            // The before-count and gain/loss cells hold strings, while the after-count cell holds
            // the numeric Num. Export and print copy them in this order.
            row = new object[] {
                    code,
                    name,
                    spec,
                    unit,
                    qthNum,
                    sfd.Num,
                    nowNum
                };

            return row;
        }

		/// <summary>
		/// Resets setupTime, binds the header and rows, and then clears the default selection the
		/// grid makes when rows are added.
		/// </summary>
		private void FrmStocktakeForm_Load(object sender, System.EventArgs e)
		{
            Utility.WriteLine("FrmStocktakeForm_Load");
            setupTime = AppCache.SystemTime;

            BindData();
            grdProducts.ClearSelection();
        }

      	protected virtual void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Draws a 1-based row number in each row header, offset 20 by 5 pixels from the row's
		/// top-left; row index 0 is shown as "1". When the inherited row style has no font, the
		/// grid's own font is used.
		/// </summary>
		private void grdProducts_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			using (SolidBrush b = new SolidBrush(Color.Black))
			{
				string rowIndex = e.RowIndex.ToString();
				int index = 0;
				index = Convert.ToInt32(rowIndex) + 1;

				string newRowIndex = index.ToString();
				e.Graphics.DrawString(newRowIndex, e.InheritedRowStyle.Font ?? ((Control)sender).Font, b, e.RowBounds.Location.X+20, e.RowBounds.Location.Y+5);
				SolidBrush brush = new SolidBrush(Color.Red);
			}
		}

        /// <summary>
        /// Shows the wait indicator and passes sbid to the worker as its argument. The completion
        /// handler cancels the wait.
        /// </summary>
        public void LoadDetailData(int sbid)
        {
            Utility.ShowWait(this, null);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestDetailWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDetailWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(sbid);
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls. It posts the service, action and
        /// id to the server, and hands the response text and HTTP status back in a ResponseResult
        /// through e.Result.
        /// </summary>
        private void requestDetailWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient mywc = new MyWebClient();
            mywc.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "GetStockFormDetail");
            parameters.Add("param1", e.Argument.ToString());

            ResponseResult result = new ResponseResult();
            result.Text = mywc.Post(Utility.GetHttpServerAddress(), parameters);
            result.Status = mywc.StatusCode;
            mywc = null;

            e.Result = result;
        }

        private void requestDetailWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The user may close the form before the request finishes. Returning here keeps the
            // handler from touching disposed controls.
            if (this.IsDisposed) return;

            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError err = null;
            // A non-OK status is reported from the status code. An OK response can still carry an
            // error payload, so ParseError checks the body before it is treated as a detail list.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                err = Utility.ParseError(result.Text);
                if (err == null)
                {
                    BindDetailList(result.Text);
                }
                else
                {
                    Utility.ShowError(err);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        private void BindDetailList(string result)
        {
            // Storing the list on stockForm leaves Items non-null, so later binding of this form
            // uses the list without another request.
            stockForm.Items = JsonConvert.DeserializeObject(result, typeof(System.Collections.Generic.List<StockFormDetail>)) as System.Collections.Generic.List<StockFormDetail>;
            BindGridViewItems(stockForm.Items);
        }

        private void txtTaxRate_Leave(object sender, EventArgs e)
        {

        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportToExcel(stockForm.Code);
        }

        /// <summary>
        /// Copies the oledb_empty template resource to the chosen path first. The data is written
        /// only if that copy succeeds.
        /// </summary>
        private void ExportToExcel(string code)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件|*.xls;*.xlsx";
            dialog.AddExtension = true;
            dialog.DefaultExt = ".xls";
            dialog.CheckPathExists = true;
            dialog.FileName = "盘点明细_" + code;

            if (dialog.ShowDialog().Equals(DialogResult.OK))
            {
                string filePath = dialog.FileName;

                if (Utility.SaveResourceToFile(Resources.oledb_empty, filePath))
                {
                    dialog.Dispose();

                    // The table's seven columns mirror the grid's column order, because each row
                    // is copied cell by cell by index. The last column is typed double to hold the
                    // gain/loss values.
                    DataSet ds = new DataSet();
                    ds.Tables.Add("盘点明细表");
                    ds.Tables[0].Columns.Add("产品编号");
                    ds.Tables[0].Columns.Add("产品名称");
                    ds.Tables[0].Columns.Add("规格属性");
                    ds.Tables[0].Columns.Add("计量单位");
                    ds.Tables[0].Columns.Add("盘前库存");
                    ds.Tables[0].Columns.Add("盘后库存");
                    ds.Tables[0].Columns.Add("盈亏值", typeof(double));

                    for (int i = 0; i < grdProducts.Rows.Count; i++)
                    {
                        object[] rowValues = new object[grdProducts.ColumnCount];
                        for (int j = 0; j < grdProducts.ColumnCount; j++)
                        {
                            rowValues[j] = grdProducts.Rows[i].Cells[j].Value;
                        }
                        ds.Tables[0].Rows.Add(rowValues);
                    }

                    // Export errors are shown as a message instead of being thrown. The DataSet is
                    // disposed whether the export succeeds or fails.
                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(ds, filePath);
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

        /// <summary>
        /// Builds a single StockFormForPrint that holds the header values from the controls and one
        /// detail per grid row, then shows it in the stocktake report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<StockFormForPrint> items = new List<StockFormForPrint>();
            StockFormForPrint inv = new StockFormForPrint();

            inv.IOType = 6;
            inv.Title = stockForm.SBCName;
            inv.Code = stockForm.Code;
            inv.TargetHouseWare = AppCache.GetWareHouseName((int)cmbWareHouse.SelectedValue);
            inv.Master = txtMaster.Text;
            inv.Operator = AppCache.GetUserName(Utility.Ticket.UserId);
            inv.CreateDate = txtDate.Value.ToString("yyyy-MM-dd");
            inv.Note = txtNode.Text;
            inv.Items = new List<StockFormDetailPlus>();
            double num = 0;

            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                Product p = grdProducts.Rows[i].Tag as Product;
                StockFormDetailPlus detail = new StockFormDetailPlus();
                // Rows with a Product in Tag take the item id, name, code and model from the
                // product. Other rows fall back to the name and code cells, 1 and 0.
                if (p != null)
                {
                    detail.ItemId = p.ItemId;
                    detail.ItemName = p.Name;
                    detail.ProductCode = p.Code;
                    detail.Model = p.Model;
                    detail.IsComponent = p.IsComponent;
                }
                else
                {
                    detail.ItemName = grdProducts.Rows[i].Cells[1].Value.ToString();
                    detail.ProductCode = grdProducts.Rows[i].Cells[0].Value.ToString();
                }
                detail.SpecProps = grdProducts.Rows[i].Cells[2].Value.ToString();
                detail.Unit = grdProducts.Rows[i].Cells[3].Value.ToString();
                // Cells 4, 5 and 6 carry the before-count, after-count and gain/loss values into
                // Note1, Note and Num.
                detail.Note1 = grdProducts.Rows[i].Cells[4].Value.ToString();
                detail.Note = grdProducts.Rows[i].Cells[5].Value.ToString();
                detail.Num = Utility.ParseDouble(grdProducts.Rows[i].Cells[6].Value.ToString());

                inv.Items.Add(detail);
                // The header total sums the gain/loss column; rows of 2 and -3 give -1.
                num += detail.Num;
            }
            inv.Num = num;
            items.Add(inv);

            FastReport.Report report = new FastReport.Report();
            // The report file is looked up under the application's startup folder. If it is
            // missing, a message is shown and nothing is loaded.
            string path = Application.StartupPath + "/Reports/rptStockForm_Stocktake.frx";
            if (!File.Exists(path))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }
            report.Load(path);
            // The data is registered as a one-element list under the name "StockForm". The report
            // is disposed after Show returns or fails.
            report.RegisterData(items, "StockForm");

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
        /// Rebuilds StockFormDetail objects from the grid, reading each row's Tag as a Product and
        /// the cells by position. Every row must carry a non-null Product in Tag.
        /// </summary>
        private List<StockFormDetail> GetItems()
        {
            List<StockFormDetail> items = new List<StockFormDetail>();

            for (int i = 0; i < grdProducts.Rows.Count; i++)
            {
                Product p = grdProducts.Rows[i].Tag as Product;
                StockFormDetail detail = new StockFormDetail();
                detail.ItemId = p.ItemId;
                detail.ItemName = p.Name;
                detail.SkuCode = p.Code;
                detail.IsComponent = p.IsComponent;
                detail.SpecProps = grdProducts.Rows[i].Cells[2].Value.ToString();
                detail.OrganId = grdProducts.Rows[i].Cells[3].Value.ToString();
                detail.Note1 = grdProducts.Rows[i].Cells[4].Value.ToString();
                detail.Note = grdProducts.Rows[i].Cells[5].Value.ToString();
                detail.Num = Utility.ParseDouble(grdProducts.Rows[i].Cells[6].Value.ToString());

                items.Add(detail);
            }

            return items;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components container is disposed only when disposing is true, before
			// the base form is disposed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.grdProducts = new System.Windows.Forms.DataGridView();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNode = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.DateTimePicker();
            this.cmbWareHouse = new System.Windows.Forms.ComboBox();
            this.labNode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labType = new System.Windows.Forms.Label();
            this.pnlButtonBar = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtMaster = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdProducts
            // 
            this.grdProducts.AllowUserToAddRows = false;
            this.grdProducts.AllowUserToDeleteRows = false;
            this.grdProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Code,
            this.colName,
            this.colProps,
            this.colUnit,
            this.colPrice,
            this.colMoney,
            this.colCount});
            this.grdProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProducts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdProducts.Location = new System.Drawing.Point(0, 71);
            this.grdProducts.Name = "grdProducts";
            this.grdProducts.RowHeadersWidth = 30;
            this.grdProducts.RowTemplate.Height = 23;
            this.grdProducts.Size = new System.Drawing.Size(738, 273);
            this.grdProducts.TabIndex = 1;
            this.grdProducts.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdProducts_RowPostPaint);
            // 
            // Code
            // 
            this.Code.HeaderText = "产品编码";
            this.Code.Name = "Code";
            this.Code.Width = 80;
            // 
            // colName
            // 
            this.colName.HeaderText = "产品名称";
            this.colName.Name = "colName";
            this.colName.Width = 160;
            // 
            // colProps
            // 
            this.colProps.HeaderText = "商品规格";
            this.colProps.Name = "colProps";
            this.colProps.Width = 160;
            // 
            // colUnit
            // 
            this.colUnit.FillWeight = 59F;
            this.colUnit.HeaderText = "单位";
            this.colUnit.Name = "colUnit";
            this.colUnit.Width = 54;
            // 
            // colPrice
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPrice.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPrice.FillWeight = 94F;
            this.colPrice.HeaderText = "盘前库存";
            this.colPrice.Name = "colPrice";
            this.colPrice.ToolTipText = "显示\"未记录\"说明是旧版数据，未保存该数值";
            this.colPrice.Width = 80;
            // 
            // colMoney
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMoney.DefaultCellStyle = dataGridViewCellStyle2;
            this.colMoney.FillWeight = 125F;
            this.colMoney.HeaderText = "盘后库存";
            this.colMoney.Name = "colMoney";
            this.colMoney.ToolTipText = "显示\"未记录\"说明是旧版数据，未保存该数值";
            this.colMoney.Width = 80;
            // 
            // colCount
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCount.DefaultCellStyle = dataGridViewCellStyle3;
            this.colCount.FillWeight = 64F;
            this.colCount.HeaderText = "盈亏值";
            this.colCount.Name = "colCount";
            this.colCount.Width = 80;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Evmenia.DranoNo.Windows.Properties.Resources.bg_putin_header;
            this.panel1.Controls.Add(this.txtMaster);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtNode);
            this.panel1.Controls.Add(this.txtDate);
            this.panel1.Controls.Add(this.cmbWareHouse);
            this.panel1.Controls.Add(this.labNode);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbType);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(738, 71);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(39, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "经 办 人";
            // 
            // txtNode
            // 
            this.txtNode.Location = new System.Drawing.Point(343, 42);
            this.txtNode.Name = "txtNode";
            this.txtNode.Size = new System.Drawing.Size(330, 21);
            this.txtNode.TabIndex = 5;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(563, 11);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(110, 21);
            this.txtDate.TabIndex = 2;
            // 
            // cmbWareHouse
            // 
            this.cmbWareHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWareHouse.FormattingEnabled = true;
            this.cmbWareHouse.Location = new System.Drawing.Point(343, 11);
            this.cmbWareHouse.Name = "cmbWareHouse";
            this.cmbWareHouse.Size = new System.Drawing.Size(110, 20);
            this.cmbWareHouse.TabIndex = 1;
            // 
            // labNode
            // 
            this.labNode.AutoSize = true;
            this.labNode.BackColor = System.Drawing.Color.Transparent;
            this.labNode.Location = new System.Drawing.Point(283, 46);
            this.labNode.Name = "labNode";
            this.labNode.Size = new System.Drawing.Size(53, 12);
            this.labNode.TabIndex = 2;
            this.labNode.Text = "备　　注";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(283, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "目标仓库";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Enabled = false;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(99, 13);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(110, 20);
            this.cmbType.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(503, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "盘点日期";
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.BackColor = System.Drawing.Color.Transparent;
            this.labType.Location = new System.Drawing.Point(39, 17);
            this.labType.Name = "labType";
            this.labType.Size = new System.Drawing.Size(53, 12);
            this.labType.TabIndex = 0;
            this.labType.Text = "单据类型";
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.ColumnCount = 1;
            this.pnlButtonBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 344);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonBar.RowCount = 1;
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.pnlButtonBar.Size = new System.Drawing.Size(738, 70);
            this.pnlButtonBar.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnPrint);
            this.flowLayoutPanel1.Controls.Add(this.btnExport);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(145, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(448, 58);
            this.flowLayoutPanel1.TabIndex = 0;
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
            this.btnOK.Size = new System.Drawing.Size(95, 38);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(125, 10);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 38);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExport.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_export;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(240, 10);
            this.btnExport.Margin = new System.Windows.Forms.Padding(10);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(89, 38);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "导出(&E)";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.icon_undo;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(349, 10);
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
            // txtMaster
            // 
            this.txtMaster.FormattingEnabled = true;
            this.txtMaster.Location = new System.Drawing.Point(98, 43);
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new System.Drawing.Size(111, 20);
            this.txtMaster.TabIndex = 7;
            // 
            // FrmStocktakeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(738, 414);
            this.Controls.Add(this.grdProducts);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.panel1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStocktakeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库存盘点单";
            this.Load += new System.EventHandler(this.FrmStocktakeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
    }
}
