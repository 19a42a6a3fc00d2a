using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Domain;
using Jayrock.Json;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgPrintUC : Form
    {
        private DataGridView grdTrades;
        private ToolTip toolTip1;
        private Panel panel2;
        private Button btnPrint;
        private Button btnCreate;
        private Button btnCancel;
        private List<ExpressMessage> expressList = new List<ExpressMessage>();
        private int sendSareSuccess = 0;
        private CheckBox chkHeader1;
        private Dictionary<string, UCExpressApi.UCExpressOrderInfoPushResponse> orderResponses = new Dictionary<string, UCExpressApi.UCExpressOrderInfoPushResponse>();
        private Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string, WlbWaybillCodeV2>();
        private JsonObject ucOption = null;
        private Button btnBack;
        private string wareExplainFormat = "OrderWareExplain";
        private Dictionary<string, byte[]> shopMailQRCodeList = new Dictionary<string, byte[]>();
        private BackgroundWorker requestWorker = null;
        private BackgroundWorker requestCancelWorker = null;
        private ComboBox lstPrinter;
        private Label label5;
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
        private Button btnPreview;
        private Button btnRecover;
        private Button btnTemplate;
        private string customerId;
        private string customerPwd;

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

        public DlgPrintUC(List<ExpressMessage> ds)
        {
            InitializeComponent();
            ExpressList = ds;
            bindPrinterList();
        }

        private void bindPrinterList()
        {
            // A stored default printer wins; with none, the system default printer is selected.
            string printer = UserSetting.DefaultPrinter;
            if (printer.Length == 0)
            {
                PrintDocument doc = new PrintDocument();
                printer = doc.PrinterSettings.PrinterName;
            }

            lstPrinter.Items.Clear();

            try
            {
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; ++i)
                {
                    string name = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(name);
                    if (name.Equals(printer))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }

                // A printer remembered for this label type overrides the default chosen above; a
                // name no longer installed leaves the earlier choice.
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-UC"))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-UC"]);
                }
            }
            catch (Win32Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
            }
        }

        private void SelectedPrinter(String printer)
        {
            for (int i = 0; i < lstPrinter.Items.Count; ++i)
            {
                if (lstPrinter.Items[i].ToString().Equals(printer))
                {
                    lstPrinter.SelectedIndex = i;
                    break;
                }
            }
        }

        private void DlgPrintUC_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(UserSetting.UCELogisticsOption))
            {
                ucOption = new JsonObject();
                try
                {
                    // A missing key or bad JSON shows the not-configured message here and again in
                    // the check below.
                    ucOption.Import(new JsonTextReader(new StringReader(UserSetting.UCELogisticsOption)));
                    this.customerId = ucOption["CustomerId"].ToString();
                    this.customerPwd = ucOption["Pwd"].ToString();
                }
                catch (Exception)
                {
                    MessageBox.Show("电子面单尚未配置");
                }
            }

            // The dialog closes as cancelled unless both the customer id and password were read
            // from the saved option.
            if (string.IsNullOrEmpty(this.customerId) || string.IsNullOrEmpty(this.customerPwd))
            {
                MessageBox.Show("电子面单尚未配置");
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // The organisation's own template takes precedence over the shared one; with
                // neither present the default explain format is kept.
                string reportFile2 = Application.StartupPath + "/Reports/" + "rptExpressUcOfficial_" + Utility.Ticket.OrganId + ".frx";
                string reportFile = Application.StartupPath + "/Reports/rptExpressUcOfficial.frx";

                if (File.Exists(reportFile2))
                {
                    ParseExplainFormat(reportFile2);
                }
                else if (File.Exists(reportFile))
                {
                    ParseExplainFormat(reportFile);
                }

                BindTrades();
            }
        }

        private void ParseExplainFormat(string reportFile)
        {
            Dictionary<string, string> maps = new Dictionary<string, string>();
            maps["OrderWareExplain"] = "物件说明(自动)";
            maps["OrderWareExplain1"] = "物件说明(编码+规格+数量)";
            maps["OrderWareExplain2"] = "物件说明(名称+规格+数量)";
            maps["OrderWareExplain3"] = "物件说明(编码+数量)";
            maps["OrderWareExplain4"] = "物件说明(规格+数量)";
            maps["OrderWareExplain5"] = "物件说明(名称+数量)";
            maps["OrderWareExplain6"] = "物件说明(编码+SKU本地名+数量)";
            maps["OrderWareExplain7"] = "物件说明(编码+规格+数量+货架)";

            string content = Utility.ReadTextFile(reportFile);
            if (!string.IsNullOrEmpty(content))
            {
                foreach (string key in maps.Keys)
                {
                    // The first label field found in the template decides which explain text fills
                    // the list column; a match at index 0 is ignored because IndexOf must be
                    // greater than 0.
                    if (content.IndexOf("[快递单." + maps[key] + "]") > 0)
                    {
                        wareExplainFormat = key;
                        break;
                    }
                }
            }

            content = null;
        }

        /// <summary>
        /// 绑定订单列表
        /// </summary>
        private void BindTrades()
        {
            grdTrades.Rows.Clear();

            int i;
            foreach (ExpressMessage form in ExpressList)
            {
                i = grdTrades.Rows.Add(BuildListItem(form));
                grdTrades.Rows[i].Tag = form;
            }
            // Under Mono the first row's tick went into edit mode (EditOnEnter) before its value was set; drop that edit
            // so the unticked edit is not committed when the grid loses the focus.
            grdTrades.CancelEdit();
            // Setting the header box raises its CheckedChanged handler, which ticks every row; if
            // it was already checked no event fires, but the rows are already built checked.
            chkHeader1.Checked = true;
        }

        private object[] BuildListItem(ExpressMessage form)
        {
            // The order of values must match the grid's column order, beginning with the checkbox
            // column.
            return new object[] 
                { 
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

        private static double GetTradeWeight(Trade trade)
        {
            double weight = 0d;
            Product prod = null;
            foreach (Order order in trade.Orders)
            {
                if (order.NumIid <= 0 && (string.IsNullOrEmpty(order.OuterIid) || AppCache.GetProductByCode(order.OuterIid) == null))
                {
                    continue;
                }

                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status)) //淘宝关闭的订单不计算
                {
                    continue;
                }

                if ("SUCCESS".Equals(order.RefundStatus)) // 退货不计算
                {
                    continue;
                }

                prod = FrmImportTaobaoOrder.GetProductByTaobaoIdOrOuterId(order.NumIid, order.OuterIid);
                if (prod == null && !string.IsNullOrEmpty(order.OuterSkuId))
                {
                    prod = AppCache.GetCompProductBySkuCode(order.OuterSkuId);
                }
                if (prod != null)
                {
                    weight += prod.Weight * order.Num;
                }
            }

            return weight;
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // The checkbox column holds bools (Mono draws the text "True" unchecked). The committed value
                // is read: ticks are committed at once (CurrentCellDirtyStateChanged), and under
                // Mono the current cell's edited value misses ticks set in code.
                if (bool.Parse(grd.Rows[i].Cells[0].Value.ToString()))
                {
                    rows.Add(grd.Rows[i]);
                }
            }
            return rows;
        }

        /// <summary>
        /// 下单
        /// </summary>
        private void OrderCreate()
        {
            List<UCExpressApi.UCExpressOrderInfoPushRequest> ds = new List<UCExpressApi.UCExpressOrderInfoPushRequest>();
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            for (int i = 0; i < rows.Count; ++i)
            {
                ExpressMessage msg = rows[i].Tag as ExpressMessage;
                // The order id is taken from the grid cell, which may have been edited, and is
                // written back so the request's orderCode matches the row and its map entry.
                string orderId = GetCellValue(rows[i].Cells["colOrderId"]);
                msg.OrderId = orderId;

                // Grid edits are written back into the message before the request is built, so the
                // request and the saved waybill record use what staff typed.
                msg.ReceiverName = GetCellValue(rows[i].Cells["colName"]);
                msg.ReceiverProvince = GetCellValue(rows[i].Cells["colState"]);
                msg.ReceiverCity = GetCellValue(rows[i].Cells["colCity"]);
                msg.ReceiverTown = GetCellValue(rows[i].Cells["colDistrict"]);
                msg.ReceiverAddress = GetCellValue(rows[i].Cells["colAddress"]);
                msg.ReceiverTel = GetCellValue(rows[i].Cells["colPhone"]);
                msg.ReceiverMobile = GetCellValue(rows[i].Cells["colMobile"]);
                msg.Weight = GetCellValue(rows[i].Cells["colWeight"]);

                UCExpressApi.UCExpressOrderInfoPushRequest one = new UCExpressApi.UCExpressOrderInfoPushRequest();
                one.customerId = customerId;
                one.orderCode = msg.OrderId;
                one.senderName = msg.SenderName;
                one.senderPostcode = msg.SenderZipcode;
                one.senderPhone = msg.SenderTel;
                one.senderMobile = msg.SenderMobile;
                one.senderProvince = msg.SenderProvince;
                one.senderCity = msg.SenderCity;
                // An empty county is replaced by a fixed placeholder for both sender and receiver,
                // so the request never sends an empty county.
                one.senderCounty = string.IsNullOrEmpty(msg.SenderTown) ? "其他区" : msg.SenderTown;
                one.senderAddress = msg.SenderAddress;
                one.receiverName = msg.ReceiverName;
                one.receiverPostcode = msg.ReceiverZipcode;
                one.receiverPhone = msg.ReceiverTel;
                one.receiverMobile = msg.ReceiverMobile;
                one.receiverProvince = msg.ReceiverProvince;
                one.receiverCity = msg.ReceiverCity;
                one.receiverCounty = string.IsNullOrEmpty(msg.ReceiverTown) ? "其他区" : msg.ReceiverTown;
                one.receiverAddress = msg.ReceiverAddress;

                // Weight is read as text with an optional "KG" suffix; for example "1.5KG" is sent
                // as 1.5, and an empty cell is sent as 0.
                one.goodsWeight = string.IsNullOrEmpty(msg.Weight) ? 0 : Utility.ParseDouble(msg.Weight.Replace("KG", string.Empty));

                ds.Add(one);

                #region 下单即存一份单号并更新

                WlbWaybillCodeV2 wbc = new WlbWaybillCodeV2();
                wbc.Branch = "优速直联";
                wbc.ProductType = "STANDARD_EXPRESS";
                wbc.SellerNick = msg.SellerNick;
                wbc.OrderId = orderId;
                wbc.CP = "UC";
                wbc.Province = msg.ReceiverProvince;
                wbc.City = msg.ReceiverCity;
                wbc.Town = msg.ReceiverTown;
                wbc.Address = msg.ReceiverAddress;
                if (!string.IsNullOrEmpty(msg.Weight))
                {
                    wbc.Weight = Utility.ParseDecimal(msg.Weight.Replace("KG", string.Empty));
                }
                // The waybill record is prepared before the request is sent and keyed by order id;
                // a repeat booking of the same order replaces the earlier entry.
                waybillCodeMap[orderId] = wbc;
                #endregion
            }

            if (ds.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }

            Submit(ds);
        }

        /// <summary>
        /// Every check on a row sets the same ErrorText, so when a row has several problems only
        /// the last failing check's message is shown, though all of them mark the data as bad.
        /// </summary>
        private bool checkData()
        {
            bool error = false;
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            for (int i = 0; i < rows.Count; ++i)
            {
                if (IsEmptyCell(rows[i].Cells["colOrderId"]))
                {
                    rows[i].ErrorText = "订单编号为空";
                    error = true;
                }
                if (IsEmptyCell(rows[i].Cells["colName"]))
                {
                    rows[i].ErrorText = "收件人为空";
                    error = true;
                }
                if (IsEmptyCell(rows[i].Cells["colState"]))
                {
                    rows[i].ErrorText = "省份/直辖市为空";
                    error = true;
                }
                if (IsEmptyCell(rows[i].Cells["colCity"]))
                {
                    rows[i].ErrorText = "城市为空";
                    error = true;
                }
                if (IsEmptyCell(rows[i].Cells["colAddress"]))
                {
                    rows[i].ErrorText = "街道地址为空";
                    error = true;
                }
                // A row passes when either the landline or the mobile number is filled in.
                if (IsEmptyCell(rows[i].Cells["colPhone"]) && IsEmptyCell(rows[i].Cells["colMobile"]))
                {
                    rows[i].ErrorText = "电话和手机号需提供一项";
                    error = true;
                }
            }
            return !error;
        }

        private bool IsEmptyCell(DataGridViewCell cell)
        {
            return (cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString()));
        }

        private string GetCellValue(DataGridViewCell cell)
        {
            if (cell.Value == null) return null;
            return cell.Value.ToString();
        }

        private void Submit(List<UCExpressApi.UCExpressOrderInfoPushRequest> orders)
        {
            // A running worker is only asked to cancel; the new worker starts straight away, and
            // the old one's progress events still reach the grid.
            if (requestWorker != null)
            {
                requestWorker.CancelAsync();
            }

            // The progress bar's maximum is the number of orders, matching the per-order counts
            // the worker reports.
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
            List<UCExpressApi.UCExpressOrderInfoPushRequest> orders =
                e.Argument as List<UCExpressApi.UCExpressOrderInfoPushRequest>;
            BackgroundWorker worker = sender as BackgroundWorker;

            List<WlbWaybillCodeV2> dsWaybill = new List<WlbWaybillCodeV2>();

            for (int i = 0; i < orders.Count; ++i)
            {
                // Orders are pushed one at a time and in list order, so a failed response for one
                // order does not stop the rest of the batch.
                UCExpressApi.UCExpressOrderInfoPushResponse response = UCExpressApi.OrderInfoPush(customerId, customerPwd, orders[i]);

                // The response may come back without an order code; falling back to the request's
                // code keeps FindRow and the waybillCodeMap lookup working for that row.
                if (response.orderCode == null)
                {
                    response.orderCode = orders[i].orderCode;
                }

                // Only a successful response that also carries a bill code is queued for saving;
                // an order missing from waybillCodeMap is skipped, so only orders prepared by
                // OrderCreate are stored.
                if (!response.IsError && !string.IsNullOrEmpty(response.billCode))
                {
                    if (waybillCodeMap.ContainsKey(response.orderCode))
                    {
                        WlbWaybillCodeV2 wbc = waybillCodeMap[response.orderCode];
                        wbc.WaybillCode = response.billCode;
                        wbc.ShortAddress = response.destination;
                        dsWaybill.Add(wbc);
                    }
                }

                // Progress is reported once per order with the response as user state; the
                // progress value is the count of orders done so far (for example 3 of 5), which
                // the handler shows directly rather than as a percentage.
                worker.ReportProgress(i + 1, response);

                if (!string.IsNullOrEmpty(AppCache.IpAddress))
                {
                    YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress, HardwareInfo.GetSID(), "http://www.uc-logistics.com/ucebill/services/OrderInfService?wsdl", response.orderCode, "优速");
                }
            }

            // All waybill records for the batch are saved in one call after the loop, so nothing
            // is written when every order failed.
            if (dsWaybill.Count > 0)
            {
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(dsWaybill);
            }

            e.Result = true;
        }

        private void requestWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UCExpressApi.UCExpressOrderInfoPushResponse response = e.UserState as UCExpressApi.UCExpressOrderInfoPushResponse;
            DataGridViewRow row = FindRow(response.orderCode);
            if (row != null)
            {
                if (response.IsError)
                {
                    row.Cells["colResult"].Value = response.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "下单成功";
                    row.Cells["colMainNo"].Value = response.billCode;
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    // Only successful responses are kept in orderResponses; printing uses this map
                    // as the list of orders allowed onto a label.
                    orderResponses[response.orderCode] = response;
                }

                // The trade records are updated only for a created waybill, as with the other
                // couriers.
                if (!response.IsError && !string.IsNullOrEmpty(response.billCode))
                {
                    row.Cells["colMainNo"].Value = response.billCode;

                    if (row.Tag != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        if (msg.Trade != null)
                        {
                            //修改：判断是否是合并订单，如果是则拆分BuyerMemo中的订单号，如果不是既存一条记录，并将快递单更新至订单
                            if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                            {
                                var subTid = msg.Trade.BuyerMemo.Split(',');
                                foreach (string tid in subTid)
                                {
                                    var subTidValue = long.Parse(tid);
                                    if (TradeStatusManager.FindTrade(subTidValue) <= 0) { TradeStatusManager.CreateTrade(msg.Trade.SellerNick, subTidValue, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified); }
                                    TradeStatusManager.SaveExpressInfo(subTidValue, "UC", response.billCode);
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(subTidValue.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    // SuccessCount is set to 1 rather than incremented, so callers
                                    // can only tell whether at least one trade was updated.
                                    this.SuccessCount = 1;
                                }
                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0) { TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified); }
                                TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, "UC", response.billCode);
                                if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                {
                                    Main.PushTBTradeTraceToQueue(msg.Trade.Tid.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                }
                                this.SuccessCount = 1;
                            }

                        }
                    }
                }
            }

            Utility.SetProgressBar(this, e.ProgressPercentage, "下单中，已完成 " + e.ProgressPercentage + " 个...");
        }

        private YundaOrder FindOrder(List<YundaOrder> orders, string orderId)
        {
            List<YundaOrder>.Enumerator enumerator = orders.GetEnumerator();
            while (enumerator.MoveNext())
            {
                YundaOrder order = enumerator.Current;
                if (order.order_serial_no.Equals(orderId))
                {
                    return order;
                }
            }
            return null;
        }


        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the dialog has closed, so the progress bar is left alone
            // once the form is disposed.
            if (IsDisposed)
                return;
            Utility.CancelProgressBar(this);
        }

        private DataGridViewRow FindRow(string orderNo)
        {
            for (int i = 0; i < grdTrades.Rows.Count; ++i)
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
            DialogResult = DialogResult.Cancel;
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
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            List<string[]> orders = new List<string[]>();
            for (int i = 0; i < rows.Count; ++i)
            {
                // Rows are offered for cancelling only when both the order id and the waybill
                // number cells have a value.
                if (rows[i].Cells["colOrderId"].Value != null && rows[i].Cells["colMainNo"].Value != null)
                {
                    orders.Add(new string[] {
                        rows[i].Cells["colOrderId"].Value.ToString(),
                        rows[i].Cells["colMainNo"].Value.ToString() });
                }
            }

            if (orders.Count > 0)
            {
                if (Utility.ShowConfirmDialog("确定取消这" + orders.Count + "个电子面单吗？"))
                {
                    Cancel(orders);
                }
            }
            else
            {
                MessageBox.Show("没有可取消的订单");
            }
        }

        private void Cancel(List<string[]> orders)
        {
            if (requestCancelWorker != null)
            {
                requestCancelWorker.CancelAsync();
            }

            Utility.ShowProgressBar(this, orders.Count, "正在准备...");

            requestCancelWorker = new BackgroundWorker();
            requestCancelWorker.WorkerSupportsCancellation = true;
            requestCancelWorker.DoWork += new DoWorkEventHandler(requestCancelWorker_DoWork);
            requestCancelWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCancelWorker_RunWorkerCompleted);
            requestCancelWorker.WorkerReportsProgress = true;
            requestCancelWorker.ProgressChanged += new ProgressChangedEventHandler(requestCancelWorker_ProgressChanged);

            requestCancelWorker.RunWorkerAsync(orders);
        }

        private void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string[]> orders = e.Argument as List<string[]>;
            BackgroundWorker worker = sender as BackgroundWorker;

            List<string> list = new List<string>();

            for (int i = 0; i < orders.Count; ++i)
            {
                // Cancelling is keyed by the order id; the waybill number in the second slot is
                // used only for marking the local record.
                UCExpressApi.UCExpressOrderCancelResponse response = UCExpressApi.OrderCancel(customerId, customerPwd, orders[i][0]);
                if (response.orderCode == null)
                {
                    response.orderCode = orders[i][0];
                }

                // Waybill numbers are collected only for successful cancels, and all of them are
                // marked cancelled in one call after the loop.
                if (!response.IsError)
                {
                    list.Add(orders[i][1]);
                }

                worker.ReportProgress(i + 1, response);
            }

            // 成功取消的做个标记
            if (list.Count > 0)
            {
                WlbWaybillCodeV2Manager.UpdateCanceled("UC", list);
            }

            e.Result = true;
        }

        private void requestCancelWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UCExpressApi.UCExpressOrderCancelResponse response = e.UserState as UCExpressApi.UCExpressOrderCancelResponse;
            DataGridViewRow row = FindRow(response.orderCode);

            if (row != null)
            {
                if (response.IsError)
                {
                    row.Cells["colResult"].Value = response.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "取消成功";
                    // "0" replaces the waybill number in the grid so a later cancel picks it up as
                    // the row's current value.
                    row.Cells["colMainNo"].Value = "0";
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    // Removing the response means the order can no longer be printed until it is
                    // booked again.
                    orderResponses.Remove(response.orderCode);
                }

                // The trade records are reset only when the cancel response carries a bill code;
                // "0" is written as the waybill number to mean none.
                if (!string.IsNullOrEmpty(response.billCode))
                {
                    row.Cells["colMainNo"].Value = "0";

                    if (row.Tag != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        if (msg.Trade != null)
                        {
                            //修改：判断是否是合并订单，如果是则拆分BuyerMemo中的订单号，如果不是既存一条记录，并将快递单更新至订单
                            if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                            {
                                var subTid = msg.Trade.BuyerMemo.Split(',');
                                foreach (string tid in subTid)
                                {
                                    var subTidValue = long.Parse(tid);
                                    if (TradeStatusManager.FindTrade(subTidValue) <= 0) { TradeStatusManager.CreateTrade(msg.Trade.SellerNick, subTidValue, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified); }
                                    TradeStatusManager.SaveExpressInfo(subTidValue, "UC", "0");
                                    this.SuccessCount = 1;
                                }
                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0) { TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified); }
                                TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, "UC", "0");
                                this.SuccessCount = 1;
                            }

                        }
                    }
                }
            }
            Utility.SetProgressBar(this, e.ProgressPercentage, "取消运单，已完成 " + e.ProgressPercentage + " 个...");
        }

        private void requestCancelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
                return;
            Utility.CancelProgressBar(this);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetCheckedRows(grdTrades);
            if (rows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            List<string> orders = new List<string>();
            for (int i = 0; i < rows.Count; ++i)
            {
                if (rows[i].Cells["colOrderId"].Value != null)
                {
                    orders.Add(rows[i].Cells["colOrderId"].Value.ToString());
                }
            }

            if (orders.Count > 0)
            {
                List<ExpressMessage> lst = new List<ExpressMessage>();

                foreach (string orderId in orders)
                {
                    // Only orders booked successfully in this session can be printed; other
                    // checked rows are marked in the grid instead.
                    if (orderResponses.ContainsKey(orderId))
                    {
                        UCExpressApi.UCExpressOrderInfoPushResponse response = orderResponses[orderId];
                        DataGridViewRow row = FindRow(orderId);
                        if (row != null)
                        {
                            ExpressMessage msg = row.Tag as ExpressMessage;

                            msg.OrderId = GetCellValue(row.Cells["colOrderId"]);
                            msg.ExpressCode = GetCellValue(row.Cells["colMainNo"]);
                            msg.OrderWareExplain = GetCellValue(row.Cells["colExplain1"]);
                            msg.OrderNum = GetCellValue(row.Cells["colNum"]);

                            // The weight gets a "KG" suffix for the label only when it parses
                            // above zero; otherwise the label shows no weight.
                            double weight = Utility.ParseDouble(GetCellValue(row.Cells["colWeight"]));
                            if (weight > 0)
                            {
                                msg.Weight = GetCellValue(row.Cells["colWeight"]) + "KG";
                            }
                            else
                            {
                                msg.Weight = string.Empty;
                            }
                            msg.ReceiverName = GetCellValue(row.Cells["colName"]);
                            msg.ReceiverTel = GetCellValue(row.Cells["colPhone"]);
                            msg.ReceiverMobile = GetCellValue(row.Cells["colMobile"]);
                            // The label always has a number in the mobile field, falling back to
                            // the landline.
                            if (string.IsNullOrEmpty(msg.ReceiverMobile))
                            {
                                msg.ReceiverMobile = msg.ReceiverTel;
                            }
                            msg.ReceiverProvince = GetCellValue(row.Cells["colState"]);
                            msg.ReceiverCity = GetCellValue(row.Cells["colCity"]);
                            msg.ReceiverTown = GetCellValue(row.Cells["colDistrict"]);
                            msg.ReceiverAddress = GetCellValue(row.Cells["colAddress"]);
                            msg.ReceiverZipcode = GetCellValue(row.Cells["colZipcode"]);

                            msg.ReceiverForepartAdd = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown;
                            msg.ReceiverFullAddress = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown + msg.ReceiverAddress;

                            msg.BuyerMessage = GetCellValue(row.Cells["colBuyerMessage"]);
                            msg.OrderNote = GetCellValue(row.Cells["colMemo"]);

                            if (!string.IsNullOrEmpty(response.destination))
                            {
                                msg.ReceiverSite = response.destination;
                            }

                            ShopMail shopMail = AppCache.GetShopMail(msg.SellerNick);
                            // QR code images are built once per seller and cached for the life of
                            // the dialog.
                            if (shopMail != null && !string.IsNullOrEmpty(shopMail.Website.Trim()))
                            {
                                if (shopMailQRCodeList.ContainsKey(msg.SellerNick))
                                {
                                    msg.ShopQRCode = shopMailQRCodeList[msg.SellerNick];
                                }
                                else
                                {
                                    shopMailQRCodeList[msg.SellerNick] = Utility.GetQrCodeBytes(shopMail.Website.Trim());
                                    msg.ShopQRCode = shopMailQRCodeList[msg.SellerNick];
                                }
                            }
                            msg.Extend1 = "标准快递";

                            lst.Add(msg);
                        }
                    }
                    else
                    {
                        DataGridViewRow row = FindRow(orderId);
                        if (row != null)
                        {
                            row.Cells["colResult"].Value = "请先下单后再打印";
                            row.Cells["colResult"].Style.ForeColor = Color.Red;
                        }
                    }
                }

                if (lst.Count <= 0)
                {
                    MessageBox.Show("打印失败，无有效订单");
                    return;
                }

                // The preview button shares this handler; the sender decides between preview and
                // printing.
                Print(lst, sender.Equals(this.btnPreview));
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

            // 根据当前登录账户查询模板
            string reportFile = Application.StartupPath + "/Reports/" + "rptExpressUcOfficial_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(reportFile))
            {
                reportFile = Application.StartupPath + "/Reports/rptExpressUcOfficial.frx";
            }

            if (!File.Exists(reportFile))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }

            FastReport.Report rpt = new FastReport.Report();
            rpt.Load(reportFile);
            rpt.RegisterData(ds, "ExpressForm");

            try
            {
                if (preview)
                {
                    // Preview does not mark anything as printed or remember the printer.
                    rpt.Show();
                }
                else
                {
                    rpt.Prepare();

                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterName = lstPrinter.SelectedItem.ToString();
                    rpt.PrintPrepared(printerSettings);
                    // Print status is recorded only after the job was handed to the printer
                    // without an exception.
                    UpdatePrintStatus(ds);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("显示报表时错误：" + e.Message);
            }
            finally
            {
                // The report is disposed whether it showed, printed or failed.
                rpt.Dispose();
            }
        }

        /// <summary>
        /// Creates the local trade record if it is missing, since marking printed needs an existing
        /// row.
        /// </summary>
        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            { TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified); }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }

        private void UpdatePrintStatus(List<ExpressMessage> ds)
        {
            // 存储选中打印机
            UserSetting.ExpressTemplatePrinter["E-UC"] = lstPrinter.SelectedItem.ToString();
            UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());

            ExpressMessage msg;

            // 在数据库中标记面单状态
            foreach (ExpressMessage row in ds)
            {
                msg = row;
                if (msg.Trade != null && msg.Trade.Tid > 0)
                {
                    SetPrintedStatus(msg.Trade.Tid, msg);
                    if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                    {
                        string[] split = msg.Trade.BuyerMemo.Split(',');
                        foreach (string sid in split)
                        {

                            // The main trade was already marked above, so its own id is skipped
                            // when it also appears in the merged list; empty entries are skipped
                            // too.
                            if (sid.Length > 0 && long.Parse(sid) != msg.Trade.Tid)
                            {
                                SetPrintedStatus(long.Parse(sid), msg);
                            }
                        }
                    }
                }
            }

            //更新成功后发送打单痕迹
            if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
            {
                // Trace events are grouped per seller and sent as one semicolon-separated list;
                // for example tids 11 and 12 become "11;12".
                Dictionary<string, List<long>> printedTids = new Dictionary<string, List<long>>();
                foreach (ExpressMessage row in ds)
                {
                    msg = row;
                    Trade trade = msg.Trade;
                    if (trade != null)
                    {
                        if (!printedTids.ContainsKey(trade.SellerNick))
                        {
                            printedTids[trade.SellerNick] = new List<long>();
                        }

                        //修改：判断是否是合并订单，如果是则拆分BuyerMemo中的订单号，如果不是则发送原仓储单
                        if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                        {
                            var subTid = msg.Trade.BuyerMemo.Split(',');
                            foreach (string sid in subTid)
                            {
                                printedTids[trade.SellerNick].Add(long.Parse(sid));
                            }
                        }
                        else
                        {
                            printedTids[trade.SellerNick].Add(trade.Tid);
                        }
                    }
                }

                foreach (string sellerNick in printedTids.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long num in printedTids[sellerNick])
                    {
                        if (sb.Length > 0) { sb.Append(";"); }
                        sb.Append(num);
                    }

                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox obj = sender as CheckBox;
            for (int i = 0; i < grdTrades.Rows.Count; ++i)
            {
                grdTrades.Rows[i].Cells[0].Value = obj.Checked;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void grdTrades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Column 4 is the goods list, which is read-only in the grid and edited through a
                // text dialog.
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

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grd = sender as DataGridView;
            // Committing the checkbox edit at once makes the tick take effect immediately instead
            // of when the cell loses focus.
            if (grd.IsCurrentCellDirty && grd.CurrentCell.ColumnIndex == 0)
            {
                grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            string reportFile = Application.StartupPath + "/Reports/rptExpressUcOfficial_" + Utility.Ticket.OrganId + ".frx";
            
            // 如果不存在客户端模板，则以系统的模板为蓝本生成一份
            if (!File.Exists(reportFile))
            {
                // 保存相应的模板
                string templateFile = Application.StartupPath + "/Reports/rptExpressUcOfficial.frx";
                if (!File.Exists(templateFile))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }

                File.Copy(templateFile, reportFile);
            }

            if (!File.Exists(reportFile))
            {
                MessageBox.Show("无法加载报表文件：" + reportFile);
                return;
            }

            FrmCustomDesigner frm = new FrmCustomDesigner(reportFile);
            frm.ShowDialog(this);
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认电子面单模板后，之前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                string reportFile = Application.StartupPath + "/Reports/rptExpressUcOfficial_" + Utility.Ticket.OrganId + ".frx";
                if (File.Exists(reportFile))
                {
                    // Removing the organisation's copy makes loading and printing fall back to the
                    // shared template.
                    File.Delete(reportFile);
                }

                MessageBox.Show("恢复成功！");
            }
        }
    }
}
