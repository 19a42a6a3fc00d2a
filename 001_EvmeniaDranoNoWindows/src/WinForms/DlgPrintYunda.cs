using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Top.Api.Domain;

using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Dbase;


namespace Evmenia.DranoNo.Windows.WinForms
{
	/// <summary>
	/// 打印韵达电子面单
	/// </summary>
	public class DlgPrintYunda : Form
	{

		private DataGridView grdTrades;
		private ToolTip toolTip1;
		private Panel panel2;
		private Button btnAuto;
		private Button btnPrint;
		private Button btnCreate;
		private Button btnCancel;
		private CheckBox chkHeader1;
		private Button btnBack;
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
		private DataGridViewTextBoxColumn colArea1;
		private DataGridViewTextBoxColumn colArea2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.grdTrades = new System.Windows.Forms.DataGridView();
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
			this.colArea1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colArea2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnCreate = new System.Windows.Forms.Button();
			this.btnAuto = new System.Windows.Forms.Button();
			this.chkHeader1 = new System.Windows.Forms.CheckBox();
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
            this.colMemo,
            this.colArea1,
            this.colArea2});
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
			this.colMainNo.ReadOnly = true;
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
			// colArea1
			// 
			this.colArea1.HeaderText = "自定义区域一";
			this.colArea1.Name = "colArea1";
			this.colArea1.Width = 120;
			// 
			// colArea2
			// 
			this.colArea2.HeaderText = "自定义区域二";
			this.colArea2.Name = "colArea2";
			this.colArea2.Width = 120;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnBack);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnPrint);
			this.panel2.Controls.Add(this.btnCreate);
			this.panel2.Controls.Add(this.btnAuto);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1055, 49);
			this.panel2.TabIndex = 17;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(477, 6);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(85, 38);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "返回(&B)";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(360, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(111, 38);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消电子面单(&C)";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(243, 6);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(111, 38);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "打印电子面单(&P)";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnCreate
			// 
			this.btnCreate.Location = new System.Drawing.Point(125, 6);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(112, 38);
			this.btnCreate.TabIndex = 1;
			this.btnCreate.Text = "生成电子面单(&E)";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// btnAuto
			// 
			this.btnAuto.Location = new System.Drawing.Point(6, 6);
			this.btnAuto.Name = "btnAuto";
			this.btnAuto.Size = new System.Drawing.Size(113, 38);
			this.btnAuto.TabIndex = 0;
			this.btnAuto.Text = "一键下单打印(&A)";
			this.btnAuto.UseVisualStyleBackColor = true;
			this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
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
			// DlgPrintYunda
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1055, 518);
			this.Controls.Add(this.chkHeader1);
			this.Controls.Add(this.grdTrades);
			this.Controls.Add(this.panel2);
			this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
			this.MinimizeBox = false;
			this.Name = "DlgPrintYunda";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "打印韵达电子面单";
			this.Load += new System.EventHandler(this.DlgPrintYunda_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdTrades)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Property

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
		#endregion

		#region Local Variable

		private System.ComponentModel.IContainer components = null;

		List<ExpressMessage> expressList = new List<ExpressMessage>();

		/// <summary>
		/// 发货发送宝贝成功个数
		/// </summary>
		private int sendSareSuccess = 0;

		/// <summary>
		/// 韵达电子面单配置
		/// </summary>
		private Jayrock.Json.JsonObject yundaOption = null;

		/// <summary>
		/// WORKER返回的最后结果
		/// </summary>
		Dictionary<string, YundaOrderResponse> responses = new Dictionary<string, YundaOrderResponse>();

		/// <summary>
		/// 根据订单编号查找运单号
		/// </summary>
		Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string, WlbWaybillCodeV2>();

		private string partnerId = "YOUR_PARTNER_ID";
		private string pwd = "YOUR_PASSWORD";

		private int port = 9090;

		// 下单打印
		private BackgroundWorker requestWorker = null;

		// 打印
		private BackgroundWorker requestPdfWorker = null;

		// 取消
		private BackgroundWorker requestCancelWorker = null;
		#endregion

		#region Set UI

		public DlgPrintYunda(List<ExpressMessage> ds)
		{
			InitializeComponent();
			ExpressList = ds;
		}

		#endregion

		#region Window Event Callback
		/// <summary>
		/// Without a valid stored option the placeholder credentials and port 9090 stay in effect.
		/// A failed parse only shows a message, and the dialog still opens.
		/// </summary>
		private void DlgPrintYunda_Load(object sender, EventArgs e)
		{
			// 检查韵达电子面单配置
			if (!string.IsNullOrEmpty(UserSetting.YundaELogisticsOption))
			{
				yundaOption = new Jayrock.Json.JsonObject();
				try
				{
					yundaOption.Import(new Jayrock.Json.JsonTextReader(new StringReader(UserSetting.YundaELogisticsOption)));
					partnerId = yundaOption["PartnerId"].ToString();
					pwd = yundaOption["Pwd"].ToString();
					port = int.Parse(yundaOption["Port"].ToString());
				}
				catch (Exception)
				{
					MessageBox.Show("电子面单尚未配置");
				}
			}

			BindTrades();
		}

		private void BindTrades()
		{
			this.grdTrades.Rows.Clear();
			foreach (ExpressMessage form in ExpressList)
			{
				int rowIndex = this.grdTrades.Rows.Add(BuildListItem(form));
				this.grdTrades.Rows[rowIndex].Tag = form;
			}

			this.chkHeader1.Checked = true;
		}
		#endregion

		#region 物流一键发货
		/// <summary>
		/// The array positions must match the grid's column order, which has 19 columns from colId
		/// to colArea2. The custom areas come from the "Area1" and "Area2" option keys and are
		/// empty when no option is set.
		/// </summary>
		private object[] BuildListItem(ExpressMessage form)
		{
			object[] item = new object[19];
			item[0] = true;
			item[1] = "等待处理";
			item[2] = form.ExpressCode;
			item[3] = form.OrderId;
			item[4] = form.OrderWareExplain;
			item[5] = form.OrderNum;
			item[6] = form.Weight;
			item[7] = form.ReceiverName;
			item[8] = form.ReceiverTel;
			item[9] = form.ReceiverMobile;
			item[10] = form.ReceiverProvince;
			item[11] = form.ReceiverCity;
			item[12] = form.ReceiverTown;
			item[13] = form.ReceiverAddress;
			item[14] = form.ReceiverZipcode;
			item[15] = form.BuyerMessage;
			item[16] = form.OrderNote;
			if (yundaOption != null && yundaOption.Contains("Area1"))
			{
				item[17] = GetCustomArea(form, yundaOption["Area1"].ToString());
			}
			else
			{
				item[17] = string.Empty;
			}

			if (yundaOption != null && yundaOption.Contains("Area2"))
			{
				item[18] = GetCustomArea(form, yundaOption["Area2"].ToString());
			}
			else
			{
				item[18] = string.Empty;
			}

			return item;
		}

		// 获取自定义区域的值，值选项集合是固定的
		private string GetCustomArea(ExpressMessage form, string format)
		{
			switch (format)
			{
				case "BuyerMessage": return form.BuyerMessage;
				case "OrderNote": return form.OrderNote;
				case "BuyerMessageOrderNote": return form.BuyerMessage + "\n" + form.OrderNote;
				// Item lists have their trailing newline removed and their remaining lines joined
				// with " / ", so "a\nb\n" becomes "a / b".
				case "OrderWareExplain": return ClearEndLine(form.OrderWareExplain).Replace("\n", " / ");
				case "OrderWareExplain1": return ClearEndLine(form.OrderWareExplain1).Replace("\n", " / ");
				case "OrderWareExplain2": return ClearEndLine(form.OrderWareExplain2).Replace("\n", " / ");
				case "OrderWareExplain3": return ClearEndLine(form.OrderWareExplain3).Replace("\n", " / ");
				case "OrderWareExplain4": return ClearEndLine(form.OrderWareExplain4).Replace("\n", " / ");
				case "OrderWareExplain5": return ClearEndLine(form.OrderWareExplain5).Replace("\n", " / ");
				case "OrderWareExplain6": return ClearEndLine(form.OrderWareExplain6).Replace("\n", " / ");
				default:
					if (format.StartsWith("Custom:"))
					{
						return format.Substring(7);
					}
					break;
			}
			return string.Empty;
		}

		// 用作电子面单的商品清单不用使用最后一个换行符
		private string ClearEndLine(string explain)
		{
			// Only one trailing "\n" is removed. A null value throws here.
			if (explain.EndsWith("\n"))
			{
				return explain.Substring(0, explain.Length - 1);
			}
			return explain;
		}

		// 获取选中的行
		private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
		{
			List<DataGridViewRow> checkedRows = new List<DataGridViewRow>();
			for (int i = 0; i < grd.Rows.Count; i++)
			{
				// The check column holds bools (Mono draws the text "True" unchecked). Ticks are
				// committed at once, so the value is read; under Mono the current cell's edited value
				// misses ticks set in code.
				if (bool.Parse(grd.Rows[i].Cells[0].Value.ToString()))
				{
					checkedRows.Add(grd.Rows[i]);
				}
			}
			return checkedRows;
		}

		/// <summary>
		/// Edited cell values are written back into the ExpressMessage before building the request,
		/// so the trade data matches what was booked.
		/// </summary>
		private void OrderAndPrint(bool autoPrint)
		{
			// 获取需要下单打印的订单
			List<YundaOrder> orders = new List<YundaOrder>();
			List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
			if (checkedRows.Count <= 0)
			{
				MessageBox.Show("请先选择订单");
				return;
			}

			for (int i = 0; i < checkedRows.Count; i++)
			{
				ExpressMessage form = checkedRows[i].Tag as ExpressMessage;
				string orderId = GetCellValue(checkedRows[i].Cells["colOrderId"]);

				// 编辑后，会影响数据的同步
				form.ReceiverName = GetCellValue(checkedRows[i].Cells["colName"]);
				form.ReceiverProvince = GetCellValue(checkedRows[i].Cells["colState"]);
				form.ReceiverCity = GetCellValue(checkedRows[i].Cells["colCity"]);
				form.ReceiverTown = GetCellValue(checkedRows[i].Cells["colDistrict"]);
				form.ReceiverAddress = GetCellValue(checkedRows[i].Cells["colAddress"]);
				form.ReceiverTel = GetCellValue(checkedRows[i].Cells["colPhone"]);
				form.ReceiverMobile = GetCellValue(checkedRows[i].Cells["colMobile"]);
				form.Weight = GetCellValue(checkedRows[i].Cells["colWeight"]);

				YundaOrder order = new YundaOrder();
				order.order_serial_no = orderId;
				order.khddh = order.order_serial_no;
				// The weight is parsed from the raw cell text, while the saved waybill drops a
				// "KG" suffix before parsing, so "1.5KG" is handled differently in the two places.
				order.weight = Utility.ParseDouble(GetCellValue(checkedRows[i].Cells["colWeight"]));
				order.size = string.Empty;
				order.remark = GetCellValue(checkedRows[i].Cells["colMemo"]);
				order.cus_area1 = GetCellValue(checkedRows[i].Cells["colArea1"]);
				order.cus_area2 = GetCellValue(checkedRows[i].Cells["colArea2"]);
				order.sender = new YundaOrderSender();
				order.sender.company = form.SenderOrgan;
				order.sender.name = form.SenderName;
				order.sender.city = string.Format("{0},{1},{2}", form.SenderProvince, form.SenderCity, form.SenderTown);
				order.sender.address = order.sender.city + " " + form.SenderAddress;
				order.sender.mobile = form.SenderMobile;
				order.sender.phone = form.SenderTel;
				order.sender.postcode = form.SenderZipcode;
				order.receiver = new YundaOrderReceiver();
				order.receiver.name = GetCellValue(checkedRows[i].Cells["colName"]);
				order.receiver.city = string.Format("{0},{1},{2}", GetCellValue(checkedRows[i].Cells["colState"]), GetCellValue(checkedRows[i].Cells["colCity"]), GetCellValue(checkedRows[i].Cells["colDistrict"]));
				order.receiver.address = order.receiver.city + " " + GetCellValue(checkedRows[i].Cells["colAddress"]);
				order.receiver.mobile = GetCellValue(checkedRows[i].Cells["colMobile"]);
				order.receiver.phone = GetCellValue(checkedRows[i].Cells["colPhone"]);
				order.receiver.postcode = GetCellValue(checkedRows[i].Cells["colZipcode"]);
				order.items = new List<YundaOrderItem>();
				YundaOrderItem item = new YundaOrderItem();
				item.name = "普通货物";
				item.number = 1;
				order.items.Add(item);

				orders.Add(order);

				WlbWaybillCodeV2 waybillCode = new WlbWaybillCodeV2();
				waybillCode.Branch = "韵达直联";
				waybillCode.ProductType = "STANDARD_EXPRESS";
				waybillCode.SellerNick = form.SellerNick;
				waybillCode.OrderId = orderId;
				waybillCode.CP = "YUNDA";
				waybillCode.Province = form.ReceiverProvince;
				waybillCode.City = form.ReceiverCity;
				waybillCode.Town = form.ReceiverTown;
				waybillCode.Address = form.ReceiverAddress;
				if (!string.IsNullOrEmpty(form.Weight))
				{
					waybillCode.Weight = Utility.ParseDecimal(form.Weight.Replace("KG", string.Empty));
				}
				// The map is keyed by order id and later runs overwrite earlier ones, so the
				// worker pairs each returned mail number with the most recent request details.
				waybillCodeMap[orderId] = waybillCode;
			}

			if (orders.Count <= 0)
			{
				MessageBox.Show("没有可打印的订单数据");
				return;
			}

			Submit(orders, autoPrint);
		}

		/// <summary>
		/// Every check runs, so a row missing several fields only shows the last error text set on
		/// it. Either a landline or a mobile number is enough.
		/// </summary>
		private bool checkData()
		{
			bool hasEmptyCell = false;

			List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
			for (int i = 0; i < checkedRows.Count; i++)
			{
				if (IsEmptyCell(checkedRows[i].Cells["colOrderId"]))
				{
					checkedRows[i].ErrorText = "订单编号为空";
					hasEmptyCell = true;
				}
				if (IsEmptyCell(checkedRows[i].Cells["colName"]))
				{
					checkedRows[i].ErrorText = "收件人为空";
					hasEmptyCell = true;
				}
				if (IsEmptyCell(checkedRows[i].Cells["colState"]))
				{
					checkedRows[i].ErrorText = "省份/直辖市为空";
					hasEmptyCell = true;
				}
				if (IsEmptyCell(checkedRows[i].Cells["colCity"]))
				{
					checkedRows[i].ErrorText = "城市为空";
					hasEmptyCell = true;
				}
				if (IsEmptyCell(checkedRows[i].Cells["colAddress"]))
				{
					checkedRows[i].ErrorText = "街道地址为空";
					hasEmptyCell = true;
				}
				if (IsEmptyCell(checkedRows[i].Cells["colPhone"]) && IsEmptyCell(checkedRows[i].Cells["colMobile"]))
				{
					checkedRows[i].ErrorText = "电话和手机号需提供一项";
					hasEmptyCell = true;
				}
			}

			return !hasEmptyCell;
		}

		private bool IsEmptyCell(DataGridViewCell cell)
		{
			return cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString());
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

		private void Submit(List<YundaOrder> orders, bool autoPrint)
		{
			// The earlier worker is only asked to cancel. DoWork never checks for cancellation, so
			// both workers can finish and both update the grid.
			if (requestWorker != null)
			{
				requestWorker.CancelAsync();
			}

			Utility.ShowWait(this, null);

			requestWorker = new BackgroundWorker();
			requestWorker.WorkerSupportsCancellation = true;
			requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
			requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);

			requestWorker.RunWorkerAsync(new object[] { orders, autoPrint });
		}

		private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] arguments = e.Argument as object[];
			List<YundaOrder> orders = arguments[0] as List<YundaOrder>;
			bool autoPrint = (bool)arguments[1];

			// 顺序非常重要，不要随便调整次序

			Dictionary<string, YundaOrderResponse> responses = YundaApi.PostOrders(orders, partnerId, pwd);

			List<WlbWaybillCodeV2> waybillCodes = new List<WlbWaybillCodeV2>();
			// Only orders that came back with status 1 and a mail number are saved, and only when
			// OrderAndPrint filled waybillCodeMap for that order id; any other response is skipped
			// here but still reaches the grid.
			foreach (string orderId in responses.Keys)
			{
				YundaOrderResponse response = responses[orderId];
				if (response.Status == 1 && !string.IsNullOrEmpty(response.MailNo))
				{
					if (waybillCodeMap.ContainsKey(orderId))
					{
						WlbWaybillCodeV2 waybillCode = waybillCodeMap[orderId];
						waybillCode.WaybillCode = response.MailNo;
						waybillCodes.Add(waybillCode);
					}
				}
			}

			// 保留运单
			if (waybillCodes.Count > 0)
			{
				WlbWaybillCodeV2Manager.SaveWlbWaybillCode(waybillCodes);
			}

			if (!string.IsNullOrEmpty(AppCache.IpAddress))
			{
				List<string> ycOrders = new List<string>();
				foreach (string orderId in responses.Keys)
				{
					ycOrders.Add(orderId);
				}
				YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress, HardwareInfo.GetSID(), "http://order.yundasys.com:10235/cus_order/"
					, ycOrders, "韵达");
			}

			#region 打印
			if (autoPrint)
			{
				List<string> toRequest = new List<string>();

				foreach (string orderId in responses.Keys)
				{
					YundaOrderResponse response = responses[orderId];
					// 刷新
					if (response.Status == 0 && "更新订单请使用更新接口".Equals(response.Message))
					{
						toRequest.Add(orderId);
					}
				}

				if (toRequest.Count > 0)
				{
					// Refetched responses replace the first ones under the same order id, so a
					// refetched order can turn from status 0 into a printable one.
					Dictionary<string, YundaOrderResponse> pdfResponses = YundaApi.RequestOrders(toRequest, partnerId, pwd);
					foreach (string orderId in pdfResponses.Keys)
					{
						responses[orderId] = pdfResponses[orderId];
					}
				}

				StringBuilder builder = new StringBuilder();
				List<string> printedOrderId = new List<string>();
				// The loop walks the submitted orders instead of the response keys, so the print
				// data keeps the grid's selection order. An order with no response gets a
				// placeholder that shows the missing PDF message.
				foreach (YundaOrder order in orders)
				{
					if (responses.ContainsKey(order.order_serial_no))
					{
						YundaOrderResponse response = responses[order.order_serial_no];
						// 可打印状态
						if (response.Status == 1 && !string.IsNullOrEmpty(response.PdfInfo))
						{
							if (builder.Length > 0)
							{
								// All PDF payloads are joined with "@" and sent in one print call.
								// With three printable orders the string is "p1@p2@p3", with one
								// it is just "p1".
								builder.Append("@");
							}
							builder.Append(response.PdfInfo);
							printedOrderId.Add(order.order_serial_no);
						}
					}
					else
					{
						responses[order.order_serial_no] = new YundaOrderResponse(order.order_serial_no);
						responses[order.order_serial_no].Message = "缺少PDF打印信息";
					}
				}

				if (builder.Length > 0)
				{
					string error = YundaApi.Print(builder.ToString(), port);
					if (error != null)
					{
						// One print call covers the whole batch, so a print error is applied to
						// every response, including orders that were never sent to the printer.
						YundaOrderResponse.SetErrorResponse(responses, error);
					}
					else
					{
						List<string> mailNos = new List<string>();
						foreach (string orderId in printedOrderId)
						{
							responses[orderId].PrintStatus = 1;
							responses[orderId].Message = "打印成功";
							mailNos.Add(responses[orderId].MailNo);
						}
						// 保留运单
						if (mailNos.Count > 0)
						{
							WlbWaybillCodeV2Manager.UpdatePrinted("YUNDA", mailNos);
						}
					}
				}
			}
			#endregion

			e.Result = responses;
		}

		private YundaOrder FindOrder(List<YundaOrder> orders, string orderId)
		{
			foreach (YundaOrder order in orders)
			{
				if (order.order_serial_no.Equals(orderId))
				{
					return order;
				}
			}
			return null;
		}

		private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A worker can finish after the dialog has closed, so no controls are touched once it
			// is disposed.
			if (this.IsDisposed)
			{
				return;
			}
			Utility.CancelWait(this);
			Dictionary<string, YundaOrderResponse> responses = e.Result as Dictionary<string, YundaOrderResponse>;
			// Every response is copied into the shared cache first, which PrintOnly later reads to
			// skip refetching. Rows are matched by the current order id cell text, so a row whose
			// id was edited after submitting is not updated.
			foreach (string orderId in responses.Keys)
			{
				YundaOrderResponse response = responses[orderId];
				this.responses[orderId] = response;
				DataGridViewRow row = FindRow(orderId);
				if (row != null)
				{
					if (response.Status == 0)
					{
						// 打印失败
						row.Cells["colResult"].Value = response.Message;
						row.Cells["colResult"].Style.ForeColor = Color.Red;
					}
					else
					{
						// 打印成功
						row.Cells["colResult"].Value = response.Message;
						row.Cells["colMainNo"].Value = response.MailNo;
						row.Cells["colResult"].Style.ForeColor = Color.Blue;
					}

					if (!string.IsNullOrEmpty(response.MailNo))
					{
						row.Cells["colMainNo"].Value = response.MailNo;
						if (row.Tag != null)
						{
							ExpressMessage form = row.Tag as ExpressMessage;
							if (form.Trade != null)
							{
								#region 合并订单

								// A non-empty BuyerMemo holds a comma-separated list of merged
								// trade ids, and each one gets the mail number and print state.
								// long.Parse throws on a blank or non-numeric part, for example
								// "1,,2".
								if (!string.IsNullOrEmpty(form.Trade.BuyerMemo))
								{
									string[] tids = form.Trade.BuyerMemo.Split(',');
									foreach (string tid in tids)
									{
										long itid = long.Parse(tid);
										if (TradeStatusManager.FindTrade(itid) <= 0)
										{
											TradeStatusManager.CreateTrade(form.Trade.SellerNick, itid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
										}
										TradeStatusManager.SaveExpressInfo(itid, "YUNDA", response.MailNo);
										// A printed waybill sends the logistics-printed trace. One
										// that was only booked sends the audited trace instead.
										if (response.PrintStatus == 1)
										{
											TradeStatusManager.SetPrintedExpress(itid, true);
											if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
											{
												Main.PushTBTradeTraceToQueue(itid.ToString(), form.Trade.SellerNick, "X_LOGISTICS_PRINTED");
											}
										}
										else
										{
											if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
											{
												Main.PushTBTradeTraceToQueue(itid.ToString(), form.Trade.SellerNick, "X_SERVICE_AUDITED");
											}
										}
										// SuccessCount is set to 1 whenever any trade was updated;
										// it is not a count of updated trades.
										SuccessCount = 1;
									}
								}
								else
								{
									if (TradeStatusManager.FindTrade(form.Trade.Tid) <= 0)
									{
										TradeStatusManager.CreateTrade(form.Trade.SellerNick, form.Trade.Tid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
									}
									TradeStatusManager.SaveExpressInfo(form.Trade.Tid, "YUNDA", response.MailNo);
									if (response.PrintStatus == 1)
									{
										TradeStatusManager.SetPrintedExpress(form.Trade.Tid, true);
										if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
										{
											Main.PushTBTradeTraceToQueue(form.Trade.Tid.ToString(), form.Trade.SellerNick, "X_LOGISTICS_PRINTED");
										}
									}
									else
									{
										if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
										{
											Main.PushTBTradeTraceToQueue(form.Trade.Tid.ToString(), form.Trade.SellerNick, "X_SERVICE_AUDITED");
										}
									}
									SuccessCount = 1;
								}
								#endregion
							}
						}
					}
				}
			}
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
				OrderAndPrint(false);
			}
			else
			{
				MessageBox.Show("数据有误，请先排查红叹号标注的行");
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			// 获取需要下单打印的订单
			List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
			if (checkedRows.Count <= 0)
			{
				MessageBox.Show("请先选择订单");
				return;
			}

			List<string> orders = new List<string>();
			for (int i = 0; i < checkedRows.Count; i++)
			{
				if (checkedRows[i].Cells["colOrderId"].Value != null)
				{
					orders.Add(checkedRows[i].Cells["colOrderId"].Value.ToString());
				}
			}

			if (orders.Count <= 0)
			{
				MessageBox.Show("没有可打印的订单");
				return;
			}

			PrintOnly(orders);
		}

		private void PrintOnly(List<string> orders)
		{
			if (requestPdfWorker != null)
			{
				requestPdfWorker.CancelAsync();
			}

			Utility.ShowWait(this, null);

			requestPdfWorker = new BackgroundWorker();
			requestPdfWorker.WorkerSupportsCancellation = true;
			requestPdfWorker.DoWork += new DoWorkEventHandler(requestPdfWorker_DoWork);
			requestPdfWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestPdfWorker_RunWorkerCompleted);

			requestPdfWorker.RunWorkerAsync(orders);
		}

		private void requestPdfWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			List<string> orders = e.Argument as List<string>;

			Dictionary<string, YundaOrderResponse> toPrint = new Dictionary<string, YundaOrderResponse>();

			List<string> filtered = new List<string>();
			foreach (string orderId in orders)
			{
				// A cached response with PDF data is printed without a server call. Every other
				// order id, including ones never placed in this dialog, is sent to RequestOrders
				// to fetch its data.
				if (responses.ContainsKey(orderId) && !string.IsNullOrEmpty(responses[orderId].PdfInfo))
				{
					toPrint[orderId] = responses[orderId];
				}
				else
				{
					filtered.Add(orderId);
				}
			}

			if (filtered.Count > 0)
			{
				Dictionary<string, YundaOrderResponse> pdfResponses = YundaApi.RequestOrders(filtered, partnerId, pwd);
				foreach (string orderId in pdfResponses.Keys)
				{
					toPrint[orderId] = pdfResponses[orderId];
				}
			}

			StringBuilder builder = new StringBuilder();
			List<string> printedOrderId = new List<string>();
			foreach (string orderId in orders)
			{
				if (toPrint.ContainsKey(orderId))
				{
					YundaOrderResponse response = toPrint[orderId];
					// 可打印
					if (response.Status == 1 && !string.IsNullOrEmpty(response.PdfInfo))
					{
						if (builder.Length > 0)
						{
							builder.Append("@");
						}
						builder.Append(response.PdfInfo);
						printedOrderId.Add(orderId);
					}
				}
				else
				{
					// An order with no response at all gets a placeholder response, so the
					// completed handler still writes a message on its row.
					toPrint[orderId] = new YundaOrderResponse(orderId);
					toPrint[orderId].Message = "缺少PDF打印信息";
				}
			}

			if (builder.Length > 0)
			{
				string error = YundaApi.Print(builder.ToString(), port);
				if (error != null)
				{
					YundaOrderResponse.SetErrorResponse(toPrint, error);
				}
				else
				{
					List<string> mailNos = new List<string>();
					foreach (string orderId in printedOrderId)
					{
						toPrint[orderId].PrintStatus = 1;
						toPrint[orderId].Message = "打印成功";
						mailNos.Add(toPrint[orderId].MailNo);
					}
					// 保留运单
					if (mailNos.Count > 0)
					{
						WlbWaybillCodeV2Manager.UpdatePrinted("YUNDA", mailNos);
					}
				}
			}

			e.Result = toPrint;
		}

		private void requestPdfWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}
			Utility.CancelWait(this);
			// The shadowing local holds this run's results. The field of the same name holds the
			// cache that is kept across runs.
			Dictionary<string, YundaOrderResponse> responses = e.Result as Dictionary<string, YundaOrderResponse>;
			foreach (string orderId in responses.Keys)
			{
				YundaOrderResponse response = responses[orderId];

				this.responses[orderId] = response;
				DataGridViewRow row = FindRow(orderId);
				if (row != null)
				{
					if (response.Status == 0)
					{
						// 打印失败
						row.Cells["colResult"].Value = response.Message;
						row.Cells["colResult"].Style.ForeColor = Color.Red;
					}
					else
					{
						// 打印成功
						row.Cells["colResult"].Value = response.Message;
						row.Cells["colMainNo"].Value = response.MailNo;
						row.Cells["colResult"].Style.ForeColor = Color.Blue;
					}

					if (!string.IsNullOrEmpty(response.MailNo))
					{
						row.Cells["colMainNo"].Value = response.MailNo;
						if (row.Tag != null)
						{
							ExpressMessage form = row.Tag as ExpressMessage;
							if (form.Trade != null)
							{
								#region 合并订单

								if (!string.IsNullOrEmpty(form.Trade.BuyerMemo))
								{
									string[] tids = form.Trade.BuyerMemo.Split(',');
									foreach (string tid in tids)
									{
										long itid = long.Parse(tid);
										if (TradeStatusManager.FindTrade(itid) <= 0)
										{
											TradeStatusManager.CreateTrade(form.Trade.SellerNick, itid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
										}
										// Print-only completion never writes the mail number to
										// trades, because the booking step already stored it. It
										// only sets the printed flag.
										if (response.PrintStatus == 1)
										{
											TradeStatusManager.SetPrintedExpress(itid, true);
											if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
											{
												Main.PushTBTradeTraceToQueue(itid.ToString(), form.Trade.SellerNick, "X_LOGISTICS_PRINTED");
											}
										}
										SuccessCount = 1;
									}
								}
								else
								{
									if (TradeStatusManager.FindTrade(form.Trade.Tid) <= 0)
									{
										TradeStatusManager.CreateTrade(form.Trade.SellerNick, form.Trade.Tid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
									}
									if (response.PrintStatus == 1)
									{
										TradeStatusManager.SetPrintedExpress(form.Trade.Tid, true);
										if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
										{
											Main.PushTBTradeTraceToQueue(form.Trade.Tid.ToString(), form.Trade.SellerNick, "X_LOGISTICS_PRINTED");
										}
									}
									SuccessCount = 1;
								}
								#endregion
							}
						}
					}
				}
			}
		}

		private void btnCancel_Click_1(object sender, EventArgs e)
		{
			// 获取需要取消的订单
			List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
			if (checkedRows.Count <= 0)
			{
				MessageBox.Show("请先选择订单");
				return;
			}

			List<string> orders = new List<string>();
			for (int i = 0; i < checkedRows.Count; i++)
			{
				if (checkedRows[i].Cells["colOrderId"].Value != null)
				{
					orders.Add(checkedRows[i].Cells["colOrderId"].Value.ToString());
				}
			}

			if (orders.Count <= 0)
			{
				MessageBox.Show("没有可取消的订单");
				return;
			}

			if (Utility.ShowConfirmDialog("确定取消这" + orders.Count + "个电子面单吗？"))
			{
				Cancel(orders);
			}
		}

		private void Cancel(List<string> orders)
		{
			if (requestCancelWorker != null)
			{
				requestCancelWorker.CancelAsync();
			}

			Utility.ShowWait(this, null);

			requestCancelWorker = new BackgroundWorker();
			requestCancelWorker.WorkerSupportsCancellation = true;
			requestCancelWorker.DoWork += new DoWorkEventHandler(requestCancelWorker_DoWork);
			requestCancelWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCancelWorker_RunWorkerCompleted);

			requestCancelWorker.RunWorkerAsync(orders);
		}

		private void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			List<string> orders = e.Argument as List<string>;

			// The result handed to the completed handler is the server's cancel response, not the
			// cache, so rows show what the server reported for each order.
			Dictionary<string, YundaOrderResponse> response = YundaApi.CancelOrders(orders, partnerId, pwd);

			// 删除已经打印的面单纪录
			List<string> canceledMailNos = new List<string>();
			foreach (string orderId in orders)
			{
				// Only orders that the server reports as cancelled and that have a cached response
				// are removed from the cache and marked cancelled in storage. A cancelled order
				// with no cached response keeps its stored waybill record.
				if (response.ContainsKey(orderId) && response[orderId].Status == 1)
				{
					if (responses.ContainsKey(orderId))
					{
						canceledMailNos.Add(responses[orderId].MailNo);
						responses.Remove(orderId);
					}
				}
			}

			if (canceledMailNos.Count > 0)
			{
				WlbWaybillCodeV2Manager.UpdateCanceled("YUNDA", canceledMailNos);
			}

			e.Result = response;
		}

		private void requestCancelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}
			Utility.CancelWait(this);
			Dictionary<string, YundaOrderResponse> responses = e.Result as Dictionary<string, YundaOrderResponse>;
			foreach (string orderId in responses.Keys)
			{
				YundaOrderResponse response = responses[orderId];

				this.responses[orderId] = response;
				DataGridViewRow row = FindRow(orderId);
				if (row != null)
				{
					if (response.Status == 0)
					{
						// 取消失败
						row.Cells["colResult"].Value = response.Message;
						row.Cells["colResult"].Style.ForeColor = Color.Red;
					}
					else
					{
						// 取消成功
						row.Cells["colResult"].Value = response.Message;
						// "0" is written as the mail number of a cancelled waybill, here and in
						// the trade record below, so its row no longer shows the old number.
						row.Cells["colMainNo"].Value = "0";
						row.Cells["colResult"].Style.ForeColor = Color.Blue;
					}

					if (!string.IsNullOrEmpty(response.MailNo))
					{
						row.Cells["colMainNo"].Value = "0";
						if (row.Tag != null)
						{
							ExpressMessage form = row.Tag as ExpressMessage;
							if (form.Trade != null)
							{
								#region 合并订单

								if (!string.IsNullOrEmpty(form.Trade.BuyerMemo))
								{
									string[] tids = form.Trade.BuyerMemo.Split(',');
									foreach (string tid in tids)
									{
										long itid = long.Parse(tid);
										if (TradeStatusManager.FindTrade(itid) <= 0)
										{
											TradeStatusManager.CreateTrade(form.Trade.SellerNick, itid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
										}
										TradeStatusManager.SaveExpressInfo(itid, "YUNDA", "0");
										SuccessCount = 1;
									}
								}
								else
								{
									if (TradeStatusManager.FindTrade(form.Trade.Tid) <= 0)
									{
										TradeStatusManager.CreateTrade(form.Trade.SellerNick, form.Trade.Tid, form.Trade.BuyerNick, form.Trade.Created, form.Trade.Modified);
									}
									TradeStatusManager.SaveExpressInfo(form.Trade.Tid, "YUNDA", "0");
									SuccessCount = 1;
								}
								#endregion
							}
						}
					}
				}
			}
		}

		private void btnAuto_Click(object sender, EventArgs e)
		{
			if (checkData())
			{
				OrderAndPrint(true);
			}
			else
			{
				MessageBox.Show("数据有误，请先排查红叹号标注的行");
			}
		}

		private void chkHeader1_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			// The current check cell leaves edit mode first; under Mono it would otherwise write its
			// stale edited state back over the new value when the user moves on.
			grdTrades.CancelEdit();
			for (int i = 0; i < grdTrades.Rows.Count; i++)
			{
				// Ticking the header box overwrites every row's check state with its own state.
				grdTrades.Rows[i].Cells[0].Value = chk.Checked;
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		private void grdTrades_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				// Column 4 is the read-only item list. It is edited through a separate dialog
				// because the cell itself cannot be typed in.
				if (e.ColumnIndex == 4)
				{
					DlgEditText dlg = new DlgEditText();
					dlg.Title = "商品清单";
					dlg.Content = GetCellValue(this.grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex]);
					if (dlg.ShowDialog(this).Equals(DialogResult.OK))
					{
						this.grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dlg.Content;
					}
				}
			}
		}

		private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			DataGridView grd = sender as DataGridView;

			if (grd.IsCurrentCellDirty)
			{
				// A checkbox change is committed at once, so the checked state is current when a
				// button reads it.
				if (grd.CurrentCell.ColumnIndex == 0)
				{
					grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
		}
	}
}
