using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Text;

using Top.Api;
using Top.Api.Domain;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using FastReport;
using Jayrock.Json;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// Dialog that takes the selected orders, checks the receiver data, asks STO for electronic
    /// waybill numbers, and prints or previews waybills from a FastReport template. Printing is
    /// allowed only for orders that got a successful response in this dialog.
    /// </summary>
    public class DlgPrintSTO : Form
    {
        private DataGridView grdTrades;
        private ToolTip toolTip1;
        private Panel panel2;
        private Button btnPrint;
        private Button btnCreate;
        private Button btnCancel;
        private CheckBox chkHeader1;
        private Button btnBack;
        private ComboBox lstPrinter;
        private Label label5;
        private Button btnPreview;
        private Button btnRecover;
        private Button btnTemplate;
        private DataGridViewCheckBoxColumn colId;
        private DataGridViewTextBoxColumn colResult;
        private DataGridViewTextBoxColumn colMainNo;
        private DataGridViewTextBoxColumn colOrderId;
        private DataGridViewTextBoxColumn colExplain1;
        private DataGridViewTextBoxColumn colNum;
        private DataGridViewTextBoxColumn colWeight;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colPhone;
        private DataGridViewTextBoxColumn colMobile;
        private DataGridViewTextBoxColumn colState;
        private DataGridViewTextBoxColumn colCity;
        private DataGridViewTextBoxColumn colDistrict;
        private DataGridViewTextBoxColumn colAddress;
        private DataGridViewTextBoxColumn colZipcode;
        private DataGridViewTextBoxColumn colBuyerMessage;
        private DataGridViewTextBoxColumn colMemo;

        private IContainer components = null;
        private List<ExpressMessage> expressList = new List<ExpressMessage>();
        private int sendSareSuccess = 0;
        private Dictionary<string, StoPostOrderResponse> orderResponses = new Dictionary<string, StoPostOrderResponse>();
        private Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string, WlbWaybillCodeV2>();
        private JsonObject STOOption = null;
        private STOApi.STOToken token = null;
        private string wareExplainFormat = "OrderWareExplain";
        private Dictionary<string, byte[]> shopMailQRCodeList = new Dictionary<string, byte[]>();
        private BackgroundWorker requestWorker = null;

        public List<ExpressMessage> ExpressList
        {
            get { return expressList; }
            set { expressList = value; }
        }

        public int SuccessCount
        {
            get { return sendSareSuccess; }
            set { sendSareSuccess = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdTrades = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRecover = new System.Windows.Forms.Button();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lstPrinter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.chkHeader1 = new System.Windows.Forms.CheckBox();
            this.colId = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMainNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExplain1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDistrict = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZipcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyerMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdTrades
            // 
            this.grdTrades.AllowUserToAddRows = false;
            this.grdTrades.AllowUserToOrderColumns = true;
            this.grdTrades.BackgroundColor = System.Drawing.Color.White;
            this.grdTrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colResult,
            this.colMainNo,
            this.colOrderId,
            this.colExplain1,
            this.colNum,
            this.colWeight,
            this.colName,
            this.colPhone,
            this.colMobile,
            this.colState,
            this.colCity,
            this.colDistrict,
            this.colAddress,
            this.colZipcode,
            this.colBuyerMessage,
            this.colMemo});
            this.grdTrades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTrades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdTrades.Location = new System.Drawing.Point(0, 49);
            this.grdTrades.Name = "grdTrades";
            this.grdTrades.RowHeadersWidth = 45;
            this.grdTrades.RowTemplate.Height = 23;
            this.grdTrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdTrades.Size = new System.Drawing.Size(1055, 469);
            this.grdTrades.TabIndex = 15;
            this.grdTrades.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTrades_CellClick);
            this.grdTrades.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdTrades_CurrentCellDirtyStateChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRecover);
            this.panel2.Controls.Add(this.btnTemplate);
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.lstPrinter);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.btnBack);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnCreate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1055, 49);
            this.panel2.TabIndex = 17;
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(776, 5);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(111, 38);
            this.btnRecover.TabIndex = 14;
            this.btnRecover.Text = "恢复模板(&R)";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // btnTemplate
            // 
            this.btnTemplate.Location = new System.Drawing.Point(659, 5);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(111, 38);
            this.btnTemplate.TabIndex = 13;
            this.btnTemplate.Text = "模板设计(&D)";
            this.btnTemplate.UseVisualStyleBackColor = true;
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(893, 5);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(111, 38);
            this.btnPreview.TabIndex = 12;
            this.btnPreview.Text = "打印预览(&V)";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lstPrinter
            // 
            this.lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPrinter.FormattingEnabled = true;
            this.lstPrinter.Location = new System.Drawing.Point(507, 15);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(138, 20);
            this.lstPrinter.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(464, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "打印机";
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(243, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(85, 38);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "返回(&B)";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(126, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(111, 38);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消电子面单(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Evmenia.DranoNo.Windows.Properties.Resources.btn_print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(334, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(113, 38);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "打印面单(&P)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(8, 5);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(112, 38);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "生成电子面单(&E)";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // chkHeader1
            // 
            this.chkHeader1.AutoSize = true;
            this.chkHeader1.Location = new System.Drawing.Point(52, 53);
            this.chkHeader1.Name = "chkHeader1";
            this.chkHeader1.Size = new System.Drawing.Size(15, 14);
            this.chkHeader1.TabIndex = 18;
            this.chkHeader1.UseVisualStyleBackColor = true;
            this.chkHeader1.CheckedChanged += new System.EventHandler(this.chkHeader1_CheckedChanged);
            // 
            // colId
            // 
            this.colId.FalseValue = "False";
            this.colId.Frozen = true;
            this.colId.HeaderText = "";
            this.colId.MinimumWidth = 25;
            this.colId.Name = "colId";
            this.colId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colId.TrueValue = "True";
            this.colId.Width = 25;
            // 
            // colResult
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.colResult.Frozen = true;
            this.colResult.HeaderText = "处理结果";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            this.colResult.Width = 150;
            // 
            // colMainNo
            // 
            this.colMainNo.Frozen = true;
            this.colMainNo.HeaderText = "运单号";
            this.colMainNo.Name = "colMainNo";
            // 
            // colOrderId
            // 
            this.colOrderId.HeaderText = "订单编号";
            this.colOrderId.Name = "colOrderId";
            // 
            // colExplain1
            // 
            this.colExplain1.HeaderText = "商品清单";
            this.colExplain1.Name = "colExplain1";
            this.colExplain1.ReadOnly = true;
            this.colExplain1.ToolTipText = "点击编辑";
            this.colExplain1.Width = 150;
            // 
            // colNum
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNum.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNum.HeaderText = "数量";
            this.colNum.Name = "colNum";
            this.colNum.Width = 55;
            // 
            // colWeight
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWeight.DefaultCellStyle = dataGridViewCellStyle3;
            this.colWeight.HeaderText = "重量";
            this.colWeight.Name = "colWeight";
            this.colWeight.ToolTipText = "点击可编辑";
            this.colWeight.Width = 55;
            // 
            // colName
            // 
            this.colName.HeaderText = "收货人";
            this.colName.Name = "colName";
            this.colName.Width = 70;
            // 
            // colPhone
            // 
            this.colPhone.HeaderText = "固定电话";
            this.colPhone.Name = "colPhone";
            this.colPhone.Width = 80;
            // 
            // colMobile
            // 
            this.colMobile.HeaderText = "手机号码";
            this.colMobile.Name = "colMobile";
            this.colMobile.Width = 80;
            // 
            // colState
            // 
            this.colState.HeaderText = "省份/直辖市";
            this.colState.Name = "colState";
            // 
            // colCity
            // 
            this.colCity.HeaderText = "城市";
            this.colCity.Name = "colCity";
            this.colCity.Width = 80;
            // 
            // colDistrict
            // 
            this.colDistrict.HeaderText = "城区/县";
            this.colDistrict.Name = "colDistrict";
            this.colDistrict.Width = 80;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "街道地址";
            this.colAddress.Name = "colAddress";
            this.colAddress.Width = 150;
            // 
            // colZipcode
            // 
            this.colZipcode.HeaderText = "邮编";
            this.colZipcode.Name = "colZipcode";
            this.colZipcode.Width = 60;
            // 
            // colBuyerMessage
            // 
            this.colBuyerMessage.HeaderText = "买家备注";
            this.colBuyerMessage.Name = "colBuyerMessage";
            // 
            // colMemo
            // 
            this.colMemo.HeaderText = "卖家备注";
            this.colMemo.Name = "colMemo";
            // 
            // DlgPrintSTO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1055, 518);
            this.Controls.Add(this.chkHeader1);
            this.Controls.Add(this.grdTrades);
            this.Controls.Add(this.panel2);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MinimizeBox = false;
            this.Name = "DlgPrintSTO";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印申通电子面单";
            this.Load += new System.EventHandler(this.DlgPrintSTO_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdTrades)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DlgPrintSTO(List<ExpressMessage> ds)
        {
            InitializeComponent();
            ExpressList = ds;
            bindPrinterList();
        }

        private void bindPrinterList()
        {
            string defaultPrinter = UserSetting.DefaultPrinter;
            // With no saved default, the system default printer is selected.
            if (defaultPrinter.Length <= 0)
            {
                System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument();
                defaultPrinter = pDoc.PrinterSettings.PrinterName;
            }

            lstPrinter.Items.Clear();
            try
            {
                for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string pt = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(pt);
                    if (pt.Equals(defaultPrinter))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }

                // 根据历史使用情况，默认选择以下打印机
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-STO"))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-STO"]);
                }
            }
            catch (System.ComponentModel.Win32Exception err)
            {
                Utility.WriteLine(err.ToString());
                MessageBox.Show("没有可用打印机：" + err.Message);
            }
        }

        private void SelectedPrinter(string printer)
        {
            for (int i = 0; i < lstPrinter.Items.Count; i++)
            {
                if (lstPrinter.Items[i].ToString().Equals(printer))
                {
                    lstPrinter.SelectedIndex = i;
                    return;
                }
            }
        }

        private void DlgPrintSTO_Load(object sender, EventArgs e)
        {
            // 打印模板
            if (!string.IsNullOrEmpty(UserSetting.STOELogisticsOption))
            {
                STOOption = new JsonObject();

                try
                {
                    STOOption.Import(new JsonTextReader(new StringReader(UserSetting.STOELogisticsOption)));
                    string sitename = STOOption["SiteName"].ToString();
                    string cusname = STOOption["CusName"].ToString();
                    string cuspwd = STOOption["CusPwd"].ToString();
                    token = STOApi.CreateToken(cusname, cuspwd, sitename);
                }
                catch (Exception)
                {
                    MessageBox.Show("电子面单尚未配置");
                }
            }
            // A missing or unparsable option, or a failed token, closes the dialog before the grid
            // is filled.
            if (token == null)
            {
                MessageBox.Show("电子面单尚未配置");
                DialogResult = DialogResult.Cancel;
                return;
            }

            // An organization-specific template is preferred. The shared default is the fallback.
            string userReport = "rptExpressStoOfficial_" + Utility.Ticket.OrganId + ".frx";
            string userReportFile = Application.StartupPath + "/Reports/" + userReport;
            if (System.IO.File.Exists(userReportFile))
            {
                ParseExplainFormat(userReportFile);
            }
            else
            {
                userReportFile = Application.StartupPath + "/Reports/rptExpressStoOfficial.frx";
                if (System.IO.File.Exists(userReportFile))
                {
                    ParseExplainFormat(userReportFile);
                }
            }

            BindTrades();
        }
        private void ParseExplainFormat(string reportFile)
        {
            Dictionary<string, string> explainTmpl = new Dictionary<string, string>();
            explainTmpl["OrderWareExplain"] = "物件说明(自动)";
            explainTmpl["OrderWareExplain1"] = "物件说明(编码+规格+数量)";
            explainTmpl["OrderWareExplain2"] = "物件说明(名称+规格+数量)";
            explainTmpl["OrderWareExplain3"] = "物件说明(编码+数量)";
            explainTmpl["OrderWareExplain4"] = "物件说明(规格+数量)";
            explainTmpl["OrderWareExplain5"] = "物件说明(名称+数量)";
            explainTmpl["OrderWareExplain6"] = "物件说明(编码+SKU本地名+数量)";
            explainTmpl["OrderWareExplain7"] = "物件说明(编码+规格+数量+货架)";

            string content = Utility.ReadTextFile(reportFile);
            if (!string.IsNullOrEmpty(content))
            {
                foreach (string key in explainTmpl.Keys)
                {
                    // The first format whose "[快递单.<label>]" marker appears in the template wins
                    // and decides which ExpressMessage field fills the goods column. A marker at
                    // position 0 is not counted, because the test is "> 0". If no marker matches,
                    // the field default "OrderWareExplain" stays.
                    if (content.IndexOf("[快递单." + explainTmpl[key] + "]") > 0)
                    {
                        wareExplainFormat = key;
                        break;
                    }
                }
            }
            content = null;
        }

        private void BindTrades()
        {
            grdTrades.Rows.Clear();
            foreach (ExpressMessage item in ExpressList)
            {
                int index = grdTrades.Rows.Add(BuildListItem(item));
                grdTrades.Rows[index].Tag = item;
            }
            // Setting Checked fires CheckedChanged only when the state actually changes. The rows
            // are already created checked.
            chkHeader1.Checked = true;
        }

        private object[] BuildListItem(ExpressMessage form)
        {
            return new object[] {
                true,
                "等待处理",
                form.ExpressCode,
                form.OrderId,
                form[wareExplainFormat],
                form.OrderNum,
                form.Weight,
                form.ReceiverName,
                form.ReceiverTel,
                form.ReceiverMobile,
                form.ReceiverProvince,
                form.ReceiverCity,
                form.ReceiverTown,
                form.ReceiverAddress,
                form.ReceiverZipcode,
                form.BuyerMessage,
                form.OrderNote
            };
        }

        /// <summary>
        /// Sums product weight times quantity over the lines that map to a local product. Closed
        /// and refunded lines are skipped. For example, 0.3 × 2 plus 0.5 × 1 gives 1.1.
        /// </summary>
        private static double GetTradeWeight(Trade trade)
        {
            // 计算物品重量
            double weight = 0.0;
            foreach (Order order in trade.Orders)
            {
                // 判断该订单是否是我们需要的订单
                if (order.NumIid <= 0
                    && (string.IsNullOrEmpty(order.OuterIid)
                    || AppCache.GetProductByCode(order.OuterIid) == null))
                {
                    continue;
                }
                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                {
                    continue;
                }
                if ("SUCCESS".Equals(order.RefundStatus))
                {
                    continue;
                }

                Product product = FrmImportTaobaoOrder.GetProductByTaobaoIdOrOuterId(order.NumIid, order.OuterIid);
                // 增加对SKU的匹配
                if (product == null
                    && !string.IsNullOrEmpty(order.OuterSkuId))
                {
                    product = AppCache.GetCompProductBySkuCode(order.OuterSkuId);
                }

                if (product != null)
                {
                    weight = weight + (product.Weight * order.Num);
                }
            }
            return weight;
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // Ticks are committed at once (grdTrades_CurrentCellDirtyStateChanged), so the value
                // is current; under Mono the current cell's edited value misses ticks set in code.
                // Parsing relies on the cell holding true/false or "True"/"False".
                if (bool.Parse(grd.Rows[i].Cells[0].Value.ToString()))
                {
                    rows.Add(grd.Rows[i]);
                }
            }
            return rows;
        }

        private void OrderCreate()
        {
            List<StoOrderPostData> orders = new List<StoOrderPostData>();
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                ExpressMessage message = rows[i].Tag as ExpressMessage;

                string orderId = GetCellValue(rows[i].Cells["colOrderId"]);

                message.OrderId = orderId;
                message.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                message.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                message.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                message.ReceiverTown = GetCellValue(rows[i].Cells["colDistrict"]);
                message.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                message.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                message.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                // A waybill number already typed in the grid is posted as is. An empty one makes
                // the worker fetch a number.
                message.ExpressCode = GetCellValue(rows[i].Cells["colMainNo"]);
                message.Weight = GetCellValue(rows[i].Cells["colWeight"]);

                StoOrderPostData order = new StoOrderPostData();
                order.billno = message.ExpressCode;
                order.senddate = DateTime.Now.ToString("yyyy-MM-dd");
                order.sendsite = token.SiteName;
                order.sendcus = token.CusName;
                order.sendperson = message.SenderName;
                // The mobile number is preferred. The landline is used only when the mobile is
                // empty. The same rule applies to the receiver.
                order.sendtel = string.IsNullOrEmpty(message.SenderMobile) ? message.SenderTel : message.SenderMobile;
                order.sendprovince = message.SenderProvince;
                order.sendcity = message.SenderCity;
                order.sendarea = message.SenderTown;
                order.sendaddress = message.SenderAddress;
                order.receivecus = message.ReceiverOrgan;
                order.receiveperson = message.ReceiverName;
                order.receivetel = string.IsNullOrEmpty(message.ReceiverMobile) ? message.ReceiverTel : message.ReceiverMobile;
                order.goodsname = "普通货物";
                order.receiveprovince = message.ReceiverProvince;
                order.receivecity = message.ReceiverCity;
                order.receivearea = message.ReceiverTown;
                order.receiveaddress = message.ReceiverAddress;
                // Weight is stored with a "KG" suffix in some places. The suffix is stripped so
                // only the number is sent. For example, "2KG" becomes "2".
                order.weight = string.IsNullOrEmpty(message.Weight) ? string.Empty : message.Weight.Replace("KG", string.Empty);
                order.orderno = message.OrderId;

                orders.Add(order);

                WlbWaybillCodeV2 item = new WlbWaybillCodeV2();
                item.Branch = "申通直联";
                item.ProductType = "STANDARD_EXPRESS";
                item.SellerNick = message.SellerNick;
                item.OrderId = orderId;
                item.CP = "STO";
                item.WaybillCode = order.billno;
                item.Province = message.ReceiverProvince;
                item.City = message.ReceiverCity;
                item.Town = message.ReceiverTown;
                item.Address = message.ReceiverAddress;
                if (!string.IsNullOrEmpty(message.Weight))
                {
                    item.Weight = Utility.ParseDecimal(message.Weight.Replace("KG", string.Empty));
                }
                // The map is keyed by order id, so two checked rows with the same id leave only
                // the last one's data.
                waybillCodeMap[orderId] = item;
            }
            if (orders.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }
            Submit(orders);
        }

        private bool checkData()
        {
            // 主窗体已选中的是否满足要求
            bool hasError = false;

            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            for (int i = 0; i < rows.Count; i++)
            {
                if (IsEmptyCell(rows[i].Cells["colOrderId"]))
                {
                    // Each failed check overwrites ErrorText, so a row shows only its last error,
                    // but hasError still covers all of them.
                    rows[i].ErrorText = "订单编号为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colName"]))
                {
                    rows[i].ErrorText = "收件人为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colState"]))
                {
                    rows[i].ErrorText = "省份/直辖市为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colCity"]))
                {
                    rows[i].ErrorText = "城市为空";
                    hasError = true;
                }
                if (IsEmptyCell(rows[i].Cells["colAddress"]))
                {
                    rows[i].ErrorText = "街道地址为空";
                    hasError = true;
                }
                // A row needs at least one of the two phone numbers.
                if (IsEmptyCell(rows[i].Cells["colPhone"])
                    && IsEmptyCell(rows[i].Cells["colMobile"]))
                {
                    rows[i].ErrorText = "电话和手机号需提供一项";
                    hasError = true;
                }
            }
            return !hasError;
        }

        private bool IsEmptyCell(DataGridViewCell cell)
        {
            return (cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString()));
        }

        private string GetCellValue(DataGridViewCell cell)
        {
            if (cell.Value == null)
            {
                return null;
            }
            else
            {
                return cell.Value.ToString();
            }
        }

        private void Submit(List<StoOrderPostData> orders)
        {
            if (requestWorker != null)
            {
                // This only requests cancellation of a previous run. A new worker and a new
                // progress bar are started either way.
                requestWorker.CancelAsync();
            }

            Utility.ShowProgressBar(this, orders.Count, "正在准备...");
            requestWorker = new BackgroundWorker();
            requestWorker.WorkerSupportsCancellation = true;
            requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
            requestWorker.WorkerReportsProgress = true;
            requestWorker.ProgressChanged += new ProgressChangedEventHandler(requestWorker_ProgressChanged);
            requestWorker.RunWorkerAsync(orders);
        }

        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<StoOrderPostData> items = e.Argument as List<StoOrderPostData>;
            BackgroundWorker worker = sender as BackgroundWorker;

            List<WlbWaybillCodeV2> waybillCodes = new List<WlbWaybillCodeV2>();

            for (int i = 0; i < items.Count; i++)
            {
                StoPostOrderResponse response = null;
                string expnos = items[i].billno;
                bool isNewGenExpnos = false;
                if (string.IsNullOrEmpty(expnos))
                {
                    // Pre-fetched numbers in STOApi.ExpnosQueue are used before a new one is
                    // requested. A request asks for exactly one number per order.
                    if (STOApi.ExpnosQueue.Count > 0)
                    {
                        expnos = STOApi.ExpnosQueue.Dequeue();
                        isNewGenExpnos = true;
                    }
                    else
                    {
                        StoExpnosResponse expnosResponse = STOApi.RequestExpnos(token, 1);
                        // A failed number request is turned into an error response for this order,
                        // so the grid shows the message and the loop moves on to the next order
                        // without posting.
                        if (expnosResponse.IsError
                            || expnosResponse.Expnos == null || expnosResponse.Expnos.Length <= 0)
                        {
                            response = new StoPostOrderResponse();
                            response.IsError = true;
                            response.ErrorCode = expnosResponse.ErrorCode;
                            response.ErrorMessage = expnosResponse.ErrorMessage;
                            response.orderno = items[i].orderno;
                            worker.ReportProgress(i + 1, response);
                            continue;
                        }

                        expnos = expnosResponse.Expnos[0];
                        isNewGenExpnos = true;
                    }
                }
                // The chosen number is written back into the post data, so the order is posted
                // with it. If the queue or the API gave a fresh number, the post uses that one.
                items[i].billno = expnos;

                response = STOApi.PostOrders(token, items[i]);
                // The row lookup in ProgressChanged and the waybillCodeMap lookup both key on
                // orderno, so fall back to the number that was sent when the response leaves it
                // null.
                if (response.orderno == null)
                {
                    response.orderno = items[i].orderno;
                }

                if (!response.IsError && !string.IsNullOrEmpty(response.expno))
                {
                    // waybillCodeMap was filled by OrderCreate under the grid's order id. A
                    // response whose orderno is not in the map still shows in the grid but is not
                    // saved as a waybill record.
                    if (waybillCodeMap.ContainsKey(response.orderno))
                    {
                        WlbWaybillCodeV2 item = waybillCodeMap[response.orderno];
                        item.WaybillCode = response.expno;
                        item.ShortAddress = response.bigchar;

                        waybillCodes.Add(item);
                    }
                }
                else
                {
                    // 未用掉的新单号放回队列
                    if (isNewGenExpnos)
                    {
                        // Only a number taken from the queue or the API in this pass goes back
                        // into the shared queue on failure, so a later order can reuse it. Numbers
                        // the user typed into the grid are never queued.
                        STOApi.ExpnosQueue.Enqueue(expnos);
                    }
                }

                worker.ReportProgress(i + 1, response);
                if (!string.IsNullOrEmpty(AppCache.IpAddress))
                {
                    // The send-order report is skipped when no IP address is cached. It is sent
                    // for every posted order, whether or not the post succeeded.
                    YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress, HardwareInfo.GetSID(), "http://vip.sto.cn/", response.orderno, "申通");
                }
            }

            if (waybillCodes.Count > 0)
            {
                // Waybill records are saved in one batch only after every order has been posted.
                // An exception part-way through the loop means none of them are saved.
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(waybillCodes);
            }

            e.Result = true;
        }

        private void requestWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            StoPostOrderResponse order = e.UserState as StoPostOrderResponse;

            // The row is found by the current text of the order id cell. If that cell was edited
            // after submitting, the result is not shown and nothing is recorded for it.
            DataGridViewRow row = FindRow(order.orderno);
            if (row != null)
            {
                if (order.IsError)
                {
                    row.Cells["colResult"].Value = order.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "下单成功";
                    row.Cells["colMainNo"].Value = order.expno;
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    // Only successful responses go into orderResponses. btnPrint_Click checks this
                    // map, so an order that was not posted successfully here cannot be printed.
                    orderResponses[order.orderno] = order;
                }

                // 运单号更新，因为有可能是自动生成的
                if (!string.IsNullOrEmpty(order.expno))
                {
                    row.Cells["colMainNo"].Value = order.expno;

                    if (row.Tag != null)
                    {
                        ExpressMessage message = row.Tag as ExpressMessage;
                        #region
                        if (message.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(message.Trade.BuyerMemo))
                            {
                                // BuyerMemo holds a comma-separated list of trade ids for merged
                                // orders. Every id gets a trade status record and the waybill
                                // number. long.Parse throws if any piece is not numeric.
                                string[] tids = message.Trade.BuyerMemo.Split(new char[] { ',' });
                                foreach (string tidStr in tids)
                                {
                                    long tid = long.Parse(tidStr);
                                    if (TradeStatusManager.FindTrade(tid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(message.Trade.SellerNick, tid, message.Trade.BuyerNick
                                            , message.Trade.Created, message.Trade.Modified);
                                    }
                                    // 保存物流信息
                                    TradeStatusManager.SaveExpressInfo(tid, "STO", order.expno);

                                    #region 推送自定义消息
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(tid.ToString(), message.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    #endregion

                                    // This is set to 1, not incremented. It only signals that at
                                    // least one order succeeded.
                                    SuccessCount = 1;
                                }
                            }
                            else
                            {
                                // An unmerged trade is recorded under its own Tid.
                                if (TradeStatusManager.FindTrade(message.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(message.Trade.SellerNick, message.Trade.Tid, message.Trade.BuyerNick
                                        , message.Trade.Created, message.Trade.Modified);
                                }
                                // 保存物流信息
                                TradeStatusManager.SaveExpressInfo(message.Trade.Tid, "STO", order.expno);

                                #region 推送自定义消息
                                if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                {
                                    Main.PushTBTradeTraceToQueue(message.Trade.Tid.ToString(), message.Trade.SellerNick, "X_SERVICE_AUDITED");
                                }
                                #endregion

                                SuccessCount = 1;
                            }
                        }
                        #endregion
                    }
                }
            }

            // ProgressPercentage carries the count of finished orders, not a percentage.
            Utility.SetProgressBar(this, e.ProgressPercentage, "下单中，已完成 " + e.ProgressPercentage + " 个...");
        }

        private YundaOrder FindOrder(List<YundaOrder> orders, string orderId)
        {
            foreach (YundaOrder item in orders)
            {
                if (item.order_serial_no.Equals(orderId))
                {
                    return item;
                }
            }
            return null;
        }

        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the dialog has been closed, so no UI is touched then.
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelProgressBar(this);
        }

        private DataGridViewRow FindRow(string orderNo)
        {
            for (int i = 0; i < grdTrades.Rows.Count; i++)
            {
                if (grdTrades.Rows[i].Cells["colOrderId"].Value != null)
                {
                    if (orderNo.Equals(grdTrades.Rows[i].Cells["colOrderId"].Value.ToString()))
                    {
                        return grdTrades.Rows[i];
                    }
                }
            }
            return null;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (checkData())
            {
                OrderCreate();
            }
            else
            {
                MessageBox.Show("数据有误，请先排查红叹号标注的行");
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            MessageBox.Show("取消面单接口已停用。\n请登录申通大客户平台上取消面单！");
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            // 获取已成功的订单数量
            List<string> orderIds = new List<string>();
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].Cells["colOrderId"].Value != null)
                {
                    orderIds.Add(rows[i].Cells["colOrderId"].Value.ToString());
                }
            }
            if (orderIds.Count > 0)
            {
                List<ExpressMessage> items = new List<ExpressMessage>();
                foreach (string orderId in orderIds)
                {
                    if (orderResponses.ContainsKey(orderId))
                    {
                        // 成功订单
                        StoPostOrderResponse response = orderResponses[orderId];
                        DataGridViewRow node = FindRow(orderId);
                        if (node != null)
                        {
                            ExpressMessage message = node.Tag as ExpressMessage;
                            message.OrderId = GetCellValue(node.Cells["colOrderId"]);
                            message.ExpressCode = GetCellValue(node.Cells["colMainNo"]);
                            message.OrderWareExplain = GetCellValue(node.Cells["colExplain1"]);
                            message.OrderNum = GetCellValue(node.Cells["colNum"]);
                            // A positive weight gets "KG" appended for the report. For example,
                            // "1.5" becomes "1.5KG", which OrderCreate strips back to "1.5" for
                            // the post. A zero or unparsable weight prints as empty.
                            double weight = Utility.ParseDouble(GetCellValue(node.Cells["colWeight"]));
                            if (weight > 0)
                            {
                                message.Weight = GetCellValue(node.Cells["colWeight"]) + "KG";
                            }
                            else
                            {
                                message.Weight = string.Empty;
                            }
                            message.ReceiverName = GetCellValue(node.Cells["colName"]);
                            message.ReceiverTel = GetCellValue(node.Cells["colPhone"]);
                            message.ReceiverMobile = GetCellValue(node.Cells["colMobile"]);
                            // The mobile field falls back to the landline, so the template can
                            // show a single phone field.
                            if (string.IsNullOrEmpty(message.ReceiverMobile))
                            {
                                message.ReceiverMobile = message.ReceiverTel;
                            }
                            message.ReceiverProvince = GetCellValue(node.Cells["colState"]);
                            message.ReceiverCity = GetCellValue(node.Cells["colCity"]);
                            message.ReceiverTown = GetCellValue(node.Cells["colDistrict"]);
                            message.ReceiverAddress = GetCellValue(node.Cells["colAddress"]);
                            message.ReceiverZipcode = GetCellValue(node.Cells["colZipcode"]);
                            // For example, the parts 浙江省, 杭州市 and 西湖区 plus the street give a
                            // forepart of "浙江省杭州市西湖区" and the full address with the street
                            // appended.
                            message.ReceiverForepartAdd = message.ReceiverProvince + message.ReceiverCity + message.ReceiverTown;
                            message.ReceiverFullAddress = message.ReceiverProvince + message.ReceiverCity + message.ReceiverTown + message.ReceiverAddress;
                            message.BuyerMessage = GetCellValue(node.Cells["colBuyerMessage"]);
                            message.OrderNote = GetCellValue(node.Cells["colMemo"]);
                            if (!string.IsNullOrEmpty(response.bigchar))
                            {
                                // 大头笔为目的地
                                message.ReceiverSite = response.bigchar;
                            }
                            ShopMail shopMail = AppCache.GetShopMail(message.SellerNick);
                            if (shopMail != null
                                && !string.IsNullOrEmpty(shopMail.Website.Trim()))
                            {
                                // Each seller's QR code is generated once per dialog and then
                                // reused for all of that seller's orders.
                                if (shopMailQRCodeList.ContainsKey(message.SellerNick))
                                {
                                    message.ShopQRCode = shopMailQRCodeList[message.SellerNick];
                                }
                                else
                                {
                                    shopMailQRCodeList[message.SellerNick] = Utility.GetQrCodeBytes(shopMail.Website.Trim());
                                    message.ShopQRCode = shopMailQRCodeList[message.SellerNick];
                                }
                            }

                            items.Add(message);
                        }
                    }
                    else
                    {
                        DataGridViewRow node = FindRow(orderId);
                        if (node != null)
                        {
                            node.Cells["colResult"].Value = "请先下单后再打印";
                            node.Cells["colResult"].Style.ForeColor = Color.Red;
                        }
                    }
                }
                if (items.Count <= 0)
                {
                    MessageBox.Show("打印失败，无有效订单");
                    return;
                }
                // Print and Preview share this handler. The sender decides whether the report is
                // shown or sent to the printer.
                Print(items, sender.Equals(btnPreview));
            }
            else
            {
                MessageBox.Show("没有可打印的订单");
            }
        }

        private void Print(List<ExpressMessage> ds, bool preview)
        {
            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }
            string userReport = "rptExpressStoOfficial_" + Utility.Ticket.OrganId + ".frx";
            string userReportFile = Application.StartupPath + "/Reports/" + userReport;
            if (!System.IO.File.Exists(userReportFile))
            {
                userReport = "rptExpressStoOfficial.frx";
                userReportFile = Application.StartupPath + "/Reports/" + userReport;
            }
            FastReport.Report report = new Report();
            if (!System.IO.File.Exists(userReportFile))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }
            report.Load(userReportFile);
            report.RegisterData(ds, "ExpressForm");
            try
            {
                if (preview)
                {
                    report.Show();
                }
                else
                {
                    report.Prepare();
                    System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
                    settings.PrinterName = lstPrinter.SelectedItem.ToString();
                    report.PrintPrepared(settings);
                    // Printer choice and printed status are saved only after a real print. A
                    // preview never marks orders as printed.
                    UpdatePrintStatus(ds);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            }
            finally
            {
                report.Dispose();
            }
        }

        private void UpdatePrintStatus(List<ExpressMessage> ds)
        {
            // 记录本次选择的打印机
            UserSetting.ExpressTemplatePrinter["E-STO"] = lstPrinter.SelectedItem.ToString();
            // The chosen printer is saved, so the next dialog preselects it.
            UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());

            // 合并订单打印
            foreach (ExpressMessage message in ds)
            {
                if (message.Trade != null && message.Trade.Tid > 0)
                {
                    SetPrintedStatus(message.Trade.Tid, message);
                    if (message.Trade.BuyerMemo != null && message.Trade.BuyerMemo.Length > 0)
                    {
                        string[] orders = message.Trade.BuyerMemo.Split(new char[] { ',' });
                        foreach (string tid in orders)
                        {
                            // Empty pieces are skipped, and so is the main Tid, which was already
                            // marked above.
                            if (tid.Length > 0
                                && long.Parse(tid) != message.Trade.Tid)
                            {
                                SetPrintedStatus(long.Parse(tid), message);
                            }
                        }
                    }
                }
            }
            if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
            {
                Dictionary<string, List<long>> tradeMap = new Dictionary<string, List<long>>();
                foreach (ExpressMessage message in ds)
                {
                    Trade trade = message.Trade;
                    if (trade != null)
                    {
                        if (!tradeMap.ContainsKey(trade.SellerNick))
                        {
                            tradeMap[trade.SellerNick] = new List<long>();
                        }

                        if (message.Trade.BuyerMemo != null && message.Trade.BuyerMemo.Length > 0)
                        {
                            string[] orders = message.Trade.BuyerMemo.Split(new char[] { ',' });
                            foreach (string tidStr in orders)
                            {
                                // Here every comma piece is parsed without the empty check used
                                // above, so a trailing comma throws.
                                tradeMap[trade.SellerNick].Add(long.Parse(tidStr));
                            }
                        }
                        else
                        {
                            tradeMap[trade.SellerNick].Add(trade.Tid);
                        }
                    }
                }
                // Ids are grouped by seller and sent as one trace message per seller. For example,
                // trades 101 and 102 of one seller are pushed as "101;102".
                foreach (string sellerNick in tradeMap.Keys)
                {
                    StringBuilder tid = new StringBuilder();
                    foreach (long tidItem in tradeMap[sellerNick])
                    {
                        if (tid.Length > 0)
                        {
                            tid.Append(";");
                        }
                        tid.Append(tidItem);
                    }
                    if (tid.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(tid.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            // A status record is created first, so the printed flag has a record to update.
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            {
                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId, msg.Trade.BuyerNick
                    , msg.Trade.Created, msg.Trade.Modified);
            }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox sn = sender as CheckBox;
            // The current check cell leaves edit mode first; under Mono it would otherwise write its
            // stale edited state back over the new value when the user moves on.
            grdTrades.CancelEdit();
            for (int i = 0; i < grdTrades.Rows.Count; i++)
            {
                // A bool, as Mono's check box cell draws no string as checked.
                grdTrades.Rows[i].Cells[0].Value = sn.Checked;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region 订单中点击编辑商品明细
        private void grdTrades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Column 4 is the goods list. It is read-only in the grid, so it is edited through
                // a text dialog instead.
                if (e.ColumnIndex == 4)
                { 
                    DlgEditText dlg = new DlgEditText();
                    dlg.Title = "商品清单";
                    dlg.Content = GetCellValue(grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                    {
                        grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.Content;
                    }
                }
            }    
        }
        #endregion

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid.IsCurrentCellDirty)
            {
                if (grid.CurrentCell.ColumnIndex == 0)
                {
                    // Checkbox edits are committed immediately, so the cell value matches what the
                    // user sees without leaving the cell.
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            string userReportFile = Application.StartupPath + "/Reports/rptExpressStoOfficial_" + Utility.Ticket.OrganId + ".frx";
            if (!System.IO.File.Exists(userReportFile))
            {
                if (!System.IO.File.Exists(Application.StartupPath + "/Reports/rptExpressStoOfficial.frx"))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }
                // The default template is copied per organization before designing, so the
                // designer never changes the shared default file.
                System.IO.File.Copy(Application.StartupPath + "/Reports/rptExpressStoOfficial.frx", userReportFile);
            }
            if (!System.IO.File.Exists(userReportFile))
            {
                MessageBox.Show("无法加载报表文件：" + userReportFile);
                return;
            }
            FrmCustomDesigner designer = new FrmCustomDesigner(userReportFile);
            designer.ShowDialog(this);
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认电子面单模板后，之前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                string userReportFile = Application.StartupPath + "/Reports/rptExpressStoOfficial_" + Utility.Ticket.OrganId + ".frx";
                if (System.IO.File.Exists(userReportFile))
                {
                    // Deleting the organization copy makes loading and printing fall back to the
                    // shared default template.
                    System.IO.File.Delete(userReportFile);
                }
                MessageBox.Show("恢复成功！");
            }
        }
    }
}
