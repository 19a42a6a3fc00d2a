using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.ComponentModel;
using System.IO;
using System.Text;

using Top.Api.Domain;
using Top.Api.Request;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Reports;

using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;

using Jayrock.Json;
using Jayrock.Json.Conversion;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgPrintSF : Form
    {
        /// <summary>待打印的快递物流消息（传入窗体的值）</summary>
        public List<ExpressMessage> ExpressList
        {
            get { return expressList; }
            set { expressList = value; }
        }

        /// <summary>有面单处理成功时置为1（传出窗体的值）</summary>
        public int SuccessCount
        {
            get { return sendSareSuccess; }
            set { sendSareSuccess = value; }
        }

        List<ExpressMessage> expressList = new List<ExpressMessage>();         //需要打印快递单的消息
        int sendSareSuccess = 0;
        Dictionary<string, SfOrderResponse> orderResponses = new Dictionary<string, SfOrderResponse>();
        Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string,WlbWaybillCodeV2>();
        JsonObject sfOption = null;
        string partnerId = "YOUR_PARTNER_ID";
        string pwd = "YOUR_CHECKWORD";

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgPrintSF(List<ExpressMessage> ds)
        {
            InitializeComponent();

            // 添加列表数据
            this.ExpressList = ds;
            bindPrinterList();
        }

        /// <summary>
        /// 初始打印机列表
        /// </summary>
        private void bindPrinterList()
        {
            //获得当前用户设置的默认打印机
            string theCurrentPrinter = UserSetting.DefaultPrinter;
            //如果默认配置为空，使用服务器的默认打印机.
            if (!(theCurrentPrinter.Length > 0))
            {
                System.Drawing.Printing.PrintDocument defaultPrt = new System.Drawing.Printing.PrintDocument();
                theCurrentPrinter = defaultPrt.PrinterSettings.PrinterName;
            }

            lstPrinter.Items.Clear();
            try
            {
                //循环取得所有打印机的队列名称添加到下拉列表
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printQueueName = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(printQueueName);

                    //如果等于当前的打印机则选中
                    if (printQueueName.Equals(theCurrentPrinter))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }

                // A printer saved for this template wins over the default printer when it is still
                // installed.
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-SF"))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-SF"]);
                }
            }
            catch (Win32Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                MessageBox.Show("没有可用打印机：" + ex.Message);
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

        private void DlgPrintSF_Load(object sender, EventArgs e)
        {
            // Credentials and options are read from the saved JSON; without it the field defaults
            // are kept, and sfOption stays null.
            if (!string.IsNullOrEmpty(UserSetting.SFELogisticsOption))
            {
                sfOption = new JsonObject();
                try
                {
                    sfOption.Import(new JsonTextReader(new StringReader(UserSetting.SFELogisticsOption)));
                    partnerId = sfOption["PartnerId"].ToString();
                    pwd = sfOption["Pwd"].ToString();
                }
                catch (System.Exception)
                {
                    MessageBox.Show("电子面单尚未配置");
                }
            }

            BindTrades();
        }

        private void BindTrades()
        {
            grdTrades.Rows.Clear();
            int row;
            foreach (ExpressMessage form in ExpressList)
            {
                row = grdTrades.Rows.Add(BuildListItem(form));
                grdTrades.Rows[row].Tag = form;
            }

            // Ticking the header checkbox runs its change handler, which checks every row.
            chkHeader1.Checked = true;
        }

        private object[] BuildListItem(ExpressMessage form)
        {
            object[] items = new object[17];
            // A bool, which the check box cell draws under .NET and Mono alike; every row starts
            // out selected.
            items[0] = true; // already checked
            items[1] = "等待处理";
            items[2] = form.ExpressCode;
            items[3] = form.OrderId;
            // The WareExplain option names the ExpressMessage field shown as the goods list; an
            // option missing here fails, since sfOption is used without a check.
            object explain = form[sfOption["WareExplain"].ToString()];
            items[4] = explain == null ? string.Empty : explain.ToString();
            items[5] = form.OrderNum;
            items[6] = form.Weight;
            items[7] = form.ReceiverName;
            items[8] = form.ReceiverTel;
            items[9] = form.ReceiverMobile;
            items[10] = form.ReceiverProvince;
            items[11] = form.ReceiverCity;
            items[12] = form.ReceiverTown;
            items[13] = form.ReceiverAddress;
            items[14] = form.ReceiverZipcode;
            items[15] = form.BuyerMessage;
            items[16] = form.OrderNote;

            return items;
        }

        private static double GetTradeWeight(Trade trade)
        {
            double weight = 0;

            foreach (Order order in trade.Orders)
            {
                // Lines that match no product, closed lines and fully refunded lines add no
                // weight.
                if (order.NumIid <= 0 && (string.IsNullOrEmpty(order.OuterIid) || AppCache.GetProductByCode(order.OuterIid) == null))
                {
                    continue;
                }
                else if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                {
                    continue;
                }
                else if ("SUCCESS".Equals(order.RefundStatus))
                {
                    continue;
                }

                Product prod = FrmImportTaobaoOrder.GetProductByTaobaoIdOrOuterId(order.NumIid, order.OuterIid);
                // When no product matches by item id or outer id, the SKU code is tried as a
                // fallback.
                if (prod == null && !string.IsNullOrEmpty(order.OuterSkuId))
                {
                    prod = AppCache.GetCompProductBySkuCode(order.OuterSkuId);                    
                }
                if (prod != null)
                {
                    // Weight is product weight times quantity; for example 0.5 and 3 add 1.5.
                    weight += (prod.Weight * order.Num);
                }
            }

            return weight;
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            for (int row = 0; row < grd.Rows.Count; row++)
            {
                // The check column holds bools (a test may set "True"/"False"), so the value is
                // parsed back with bool.Parse rather than cast. The committed value is read: ticks
                // are committed at once (CurrentCellDirtyStateChanged), and under Mono the current
                // cell's edited value misses ticks set in code.
                if (bool.Parse(grd.Rows[row].Cells[0].Value.ToString()))
                {
                    list.Add(grd.Rows[row]);
                }
            }

            return list;
        }

        private void OrderCreate()
        {
            List<SfOrderRequest> orders = new List<SfOrderRequest>();
            List<DataGridViewRow> selectedRows = GetCheckedRows(grdTrades);
            if (selectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            for (int row = 0; row < selectedRows.Count; row++)
            {
                ExpressMessage expMsg = selectedRows[row].Tag as ExpressMessage;
                string orderNo = GetCellValue(selectedRows[row].Cells["colOrderId"]);
                expMsg.ReceiverName = GetCellValue(selectedRows[row].Cells["colName"]);
                expMsg.ReceiverProvince = GetCellValue(selectedRows[row].Cells["colState"]);
                expMsg.ReceiverCity = GetCellValue(selectedRows[row].Cells["colCity"]);
                expMsg.ReceiverTown = GetCellValue(selectedRows[row].Cells["colDistrict"]);
                expMsg.ReceiverAddress = GetCellValue(selectedRows[row].Cells["colAddress"]);
                expMsg.ReceiverTel = GetCellValue(selectedRows[row].Cells["colPhone"]);
                expMsg.ReceiverMobile = GetCellValue(selectedRows[row].Cells["colMobile"]);
                expMsg.Weight = GetCellValue(selectedRows[row].Cells["colWeight"]);

                SfOrderRequest req = new SfOrderRequest();
                req.orderid = orderNo;
                req.j_contact = expMsg.SenderName;
                req.j_company = expMsg.SenderOrgan;
                req.j_province = expMsg.SenderProvince;
                req.j_city = expMsg.SenderCity;
                req.j_address = expMsg.SenderProvince + expMsg.SenderCity + expMsg.SenderTown + expMsg.SenderAddress;
                // The sender's landline is preferred, with the mobile as fallback.
                if (!string.IsNullOrEmpty(expMsg.SenderTel))
                {
                    req.j_tel = expMsg.SenderTel;
                }
                else
                {
                    req.j_tel = expMsg.SenderMobile;
                }
                req.d_contact = GetCellValue(selectedRows[row].Cells["colName"]);
                req.d_province = GetCellValue(selectedRows[row].Cells["colState"]);
                req.d_city = GetCellValue(selectedRows[row].Cells["colCity"]);
                // The delivery address repeats province, city and district in front of the street,
                // read from the grid as edited.
                req.d_address = GetCellValue(selectedRows[row].Cells["colState"]) + GetCellValue(selectedRows[row].Cells["colCity"]) + GetCellValue(selectedRows[row].Cells["colDistrict"]) + GetCellValue(selectedRows[row].Cells["colAddress"]);
                // A landline is preferred for the contact phone; the mobile is used only when the
                // landline is empty.
                if (!string.IsNullOrEmpty(GetCellValue(selectedRows[row].Cells["colPhone"])))
                {
                    req.d_tel = GetCellValue(selectedRows[row].Cells["colPhone"]);
                }
                else
                {
                    req.d_tel = GetCellValue(selectedRows[row].Cells["colMobile"]);
                }
                req.express_type = sfOption["Type"].ToString();
                req.pay_method = 1; // 寄付月结
                // The monthly account number is sent only for pay method 1.
                if (req.pay_method == 1)
                {
                    req.option.custid = sfOption["Account"].ToString();
                }
                // Line breaks in the goods list become commas, because the cargo text is sent as
                // one line.
                req.option.cargo = GetCellValue(selectedRows[row].Cells["colExplain1"]).Trim().Replace("\n", ",");
                req.option.j_mobile = expMsg.SenderMobile;
                req.option.d_mobile = GetCellValue(selectedRows[row].Cells["colMobile"]);

                orders.Add(req);

                WlbWaybillCodeV2 waybillCode = new WlbWaybillCodeV2();
                waybillCode.Branch = "顺丰直联";
                // The service type code is mapped to a product type name; an unknown code falls
                // back to the standard express type.
                waybillCode.ProductType = BuildProductType(req.express_type);
                waybillCode.SellerNick = expMsg.SellerNick;
                waybillCode.OrderId = orderNo;
                waybillCode.CP = "SF";
                waybillCode.Province = expMsg.ReceiverProvince;
                waybillCode.City = expMsg.ReceiverCity;
                waybillCode.Town = expMsg.ReceiverTown;
                waybillCode.Address = expMsg.ReceiverAddress;
                if (!string.IsNullOrEmpty(expMsg.Weight))
                {
                    // The "KG" suffix is removed before parsing, so "1.5KG" is stored as 1.5.
                    waybillCode.Weight = Utility.ParseDecimal(expMsg.Weight.Replace("KG", string.Empty));
                }
                // Keyed by order id; a repeated order id keeps only the last row's data.
                waybillCodeMap[orderNo] = waybillCode;
            }
            // Guards an empty list even though a selected row always adds a request.
            if (orders.Count <= 0)
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }
            Submit(orders);
        }

        private bool checkData()
        {
            // Every selected row is checked, so all faulty rows get marked in one pass; a row with
            // several faults shows only the last one found.
            bool containsError = false;
            List<DataGridViewRow> selectedRows = GetCheckedRows(grdTrades);
            for (int row = 0; row < selectedRows.Count; row++)
            {
                if (IsEmptyCell(selectedRows[row].Cells["colOrderId"]))
                {
                    selectedRows[row].ErrorText = "订单编号为空";
                    containsError = true;
                }

                if (IsEmptyCell(selectedRows[row].Cells["colName"]))
                {
                    selectedRows[row].ErrorText = "收件人为空";
                    containsError = true;
                }
                if (IsEmptyCell(selectedRows[row].Cells["colState"]))
                {
                    selectedRows[row].ErrorText = "省份/直辖市为空";
                    containsError = true;
                }
                if (IsEmptyCell(selectedRows[row].Cells["colCity"]))
                {
                    selectedRows[row].ErrorText = "城市为空";
                    containsError = true;
                }
                if (IsEmptyCell(selectedRows[row].Cells["colAddress"]))
                {
                    selectedRows[row].ErrorText = "街道地址为空";
                    containsError = true;
                }
                // One of landline or mobile is enough, matching how the phone is chosen in
                // OrderCreate.
                if (IsEmptyCell(selectedRows[row].Cells["colPhone"]) && IsEmptyCell(selectedRows[row].Cells["colMobile"]))
                {
                    selectedRows[row].ErrorText = "电话和手机号需提供一项";
                    containsError = true;
                }
            }

            return !containsError;
        }

        private bool IsEmptyCell(DataGridViewCell cell)
        {
            // A value that is null or turns into an empty string counts as empty; whitespace does
            // not.
            return cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString());
        }

        private string GetCellValue(DataGridViewCell cell)
        {
            if (cell.Value == null)
            {
                // Null is kept apart from an empty string, so callers that concatenate get no text
                // for a null cell.
                return null;
            }
            else
            {
                return cell.Value.ToString();
            }
        }

        private string BuildProductType(string code)
        {
            switch (code)
            {
                case "1":
                    return "STANDARD_EXPRESS";
                case "2":
                    return "顺丰特惠";
                case "3":
                    return "SF_E_COMMERCE";
                case "7":
                    return "电商速配";
            }
            return "STANDARD_EXPRESS";
        }

        /// <summary>提交订单，到BackGroup方法调用因特网接口</summary>
        private void Submit(List<SfOrderRequest> orders)
        {
            // A running worker only gets a cancel request; it does not check it, so it may still
            // finish and report into the grid.
            if (requestWorker != null)
            {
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

        BackgroundWorker requestWorker = null;
        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<SfOrderRequest> orders = e.Argument as List<SfOrderRequest>;
            BackgroundWorker worker = sender as BackgroundWorker;
            SFApi api = new SFApi(partnerId, pwd);
            List<WlbWaybillCodeV2> waybillCodes = new List<WlbWaybillCodeV2>();
            for (int i = 0; i < orders.Count; i++)
            {
                // Each request runs in sequence on the worker thread, and one progress report is
                // sent per order, so the progress count equals the number of orders handled, even
                // when a call fails.
                SfOrderResponse response = api.OrderCreate(orders[i]);
                // The service response may omit the order id; the request's own id is filled in so
                // FindRow can still place the result on the right grid row.
                if (response.OrderId == null)
                {
                    response.OrderId = orders[i].orderid;
                }
                if (!response.IsError)
                {
                    if (!string.IsNullOrEmpty(response.Mailno))
                    {
                        // Only orders built in OrderCreate have an entry in waybillCodeMap; a mail
                        // number for any other id is shown in the grid but is not saved as a
                        // waybill record.
                        if (waybillCodeMap.ContainsKey(response.OrderId))
                        {
                            WlbWaybillCodeV2 waybillCode = waybillCodeMap[response.OrderId];
                            waybillCode.WaybillCode = response.Mailno;
                            // The destination code fills both ShortAddress and ConsigneeCode.
                            waybillCode.ShortAddress = response.DestCode;
                            waybillCode.ShippingCode = response.OriginCode;
                            waybillCode.ConsigneeCode = response.DestCode;
                            waybillCodes.Add(waybillCode);
                        }
                    }
                }
                // The response object is handed to the UI thread through ReportProgress; all grid
                // and trade-status changes happen in the ProgressChanged handler, not here.
                worker.ReportProgress(i + 1, response);

                if (!string.IsNullOrEmpty(AppCache.IpAddress))
                {
                    YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress,
                        HardwareInfo.GetSID(), "http://bsp-oisp.sf-express.com/bsp-oisp/ws/expressService?wsdl",
                        response.OrderId, "顺丰");
                }
            }

            // Waybill records are saved in one batch after the loop, so a failure part way through
            // saves none of the numbers already returned.
            if (waybillCodes.Count > 0)
            {
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(waybillCodes);
            }

            e.Result = true;
        }
        /// <summary>提交订单，单个订单返回
        /// 更新Form界面
        /// </summary>
        private void requestWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SfOrderResponse response = e.UserState as SfOrderResponse;
            DataGridViewRow row = FindRow(response.OrderId);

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
                    row.Cells["colMainNo"].Value = response.Mailno;
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    // Successful create responses are cached by order id; a later print reuses
                    // them instead of querying the service again.
                    orderResponses[response.OrderId] = response;
                }

                if (!string.IsNullOrEmpty(response.Mailno))
                {
                    row.Cells["colMainNo"].Value = response.Mailno;
                    if (row.Tag != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        if (msg.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                            {
                                // BuyerMemo, when set, holds a comma-separated list of trade ids
                                // that share this waybill; each id is parsed with long.Parse, so
                                // any non-numeric entry throws here.
                                string[] relatedTrades = msg.Trade.BuyerMemo.Split(','); ;
                                foreach (string relatedTidString in relatedTrades)
                                {
                                    // For example, a memo of "1001,1002" records the same mail
                                    // number against trades 1001 and 1002, and neither of them
                                    // against msg.Trade.Tid unless it is also listed.
                                    long relatedTid = long.Parse(relatedTidString);
                                    // A status record is created first when none exists, because
                                    // SaveExpressInfo works on an existing trade record.
                                    if (TradeStatusManager.FindTrade(relatedTid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(msg.Trade.SellerNick, relatedTid,
                                            msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(relatedTid, "SF", response.Mailno);
                                    // 发送订单轨迹
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(relatedTid.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    // SuccessCount is a flag, not a counter: it becomes 1 once any
                                    // trade is updated and stays there.
                                    this.SuccessCount = 1;
                                }
                                
                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid,
                                        msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                }
                                TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, "SF", response.Mailno);
                                // 发送订单轨迹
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

        /// <summary>提交订单完成后的界面处理</summary>
        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may already be closed when the worker finishes; the progress bar is then
            // left alone.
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
                    // The first row whose order id matches is returned; duplicate order ids update
                    // only that row.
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

        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> selectedRows = GetCheckedRows(grdTrades);
            if (selectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            List<string> orders = new List<string>();
            for (int row = 0; row < selectedRows.Count; row++)
            {
                if (selectedRows[row].Cells["colOrderId"].Value != null)
                {
                    orders.Add(selectedRows[row].Cells["colOrderId"].Value.ToString());
                }
            }
            if (orders.Count > 0)
            {
                PrintOnly(orders);
            }
            else
            {
                MessageBox.Show("没有可打印的订单");
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            List<DataGridViewRow> selectedRows = GetCheckedRows(grdTrades);
            if (selectedRows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            List<string[]> orders = new List<string[]>();
            for (int row = 0; row < selectedRows.Count; row++)
            {
                if (selectedRows[row].Cells["colOrderId"].Value != null
                    && selectedRows[row].Cells["colMainNo"].Value != null)
                {
                    orders.Add(new string[]{
                        selectedRows[row].Cells["colOrderId"].Value.ToString(),
                        selectedRows[row].Cells["colMainNo"].Value.ToString()
                    });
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

        /// <summary>取消运单，到BackGroup方法调用因特网接口</summary>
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

        BackgroundWorker requestCancelWorker = null;
        private void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string[]> orders = e.Argument as List<string[]>;
            BackgroundWorker worker = sender as BackgroundWorker;
            SFApi api = new SFApi(partnerId, pwd);
            List<string> waybillCodeNOs = new List<string>();
            for (int i = 0; i < orders.Count; i++)
            {
                // The cancel call takes the order id and the waybill number as they appear in the
                // grid, in that order.
                SfOrderCancelResponse response = api.OrderCancel(orders[i][0], orders[i][1]);
                if (response.OrderId == null)
                {
                    response.OrderId = orders[i][0];
                }
                // Every cancel the service accepts is recorded, whether or not the reply named
                // the order.
                if (!response.IsError)
                {
                    waybillCodeNOs.Add(orders[i][1]);
                }
                worker.ReportProgress(i + 1, response);
            }
            if (waybillCodeNOs.Count > 0)
            {
                WlbWaybillCodeV2Manager.UpdateCanceled("SF", waybillCodeNOs);
            }
            e.Result = true;
        }

        private void requestCancelWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SfOrderCancelResponse response = e.UserState as SfOrderCancelResponse;
            DataGridViewRow row = FindRow(response.OrderId);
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
                    // "0" in the waybill column and in the stored express info stands for a
                    // cancelled waybill.
                    row.Cells["colMainNo"].Value = "0";
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                }

                if (!string.IsNullOrEmpty(response.Mailno))
                {
                    row.Cells["colMainNo"].Value = "0";
                    if (row.Tag != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        if (msg.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                            {
                                string[] relatedTrades = msg.Trade.BuyerMemo.Split(','); ;
                                foreach (string relatedTidString in relatedTrades)
                                {
                                    long relatedTid = long.Parse(relatedTidString);
                                    if (TradeStatusManager.FindTrade(relatedTid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(msg.Trade.SellerNick, relatedTid,
                                            msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(relatedTid, "SF", "0");
                                    this.SuccessCount = 1;
                                }

                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid,
                                        msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                }
                                TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, "SF", "0");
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
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelProgressBar(this);
        }

        /// <summary>查询运单后打印，到BackGroup方法调用因特网接口</summary>
        private void PrintOnly(List<string> orders)
        {
            if (requestOrderWorker != null)
            {
                requestOrderWorker.CancelAsync();
            }

            Utility.ShowProgressBar(this, orders.Count, "正在准备...");

            requestOrderWorker = new BackgroundWorker();
            requestOrderWorker.WorkerSupportsCancellation = true;
            requestOrderWorker.DoWork += new DoWorkEventHandler(requestOrderWorker_DoWork);
            requestOrderWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestOrderWorker_RunWorkerCompleted);
            requestOrderWorker.WorkerReportsProgress = true;
            requestOrderWorker.ProgressChanged += new ProgressChangedEventHandler(requestOrderWorker_ProgressChanged);
            requestOrderWorker.RunWorkerAsync(orders);
        }

        BackgroundWorker requestOrderWorker = null;
        private void requestOrderWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> orders = e.Argument as List<string>;
            BackgroundWorker worker = sender as BackgroundWorker;
            SFApi api = new SFApi(partnerId, pwd);
            for (int i = 0; i < orders.Count; i++)
            {
                SfOrderResponse response = null;
                // An order already created or looked up in this dialog is printed from the cached
                // response; only others are queried from the service.
                if (orderResponses.ContainsKey(orders[i]))
                {
                    response = orderResponses[orders[i]];
                }
                else
                {
                    response = api.OrderSearch(orders[i]);
                    if (response.OrderId == null)
                    {
                        response.OrderId = orders[i];
                    }
                }

                worker.ReportProgress(i + 1, response);
            }
            // The order list is passed on as the result so RunWorkerCompleted can build the print
            // set in the same order.
            e.Result = orders;
        }

        private void requestOrderWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SfOrderResponse response = e.UserState as SfOrderResponse;
            DataGridViewRow row = FindRow(response.OrderId);
            if (row != null)
            {
                if (response.IsError)
                {
                    row.Cells["colResult"].Value = response.ErrorMessage;
                    row.Cells["colResult"].Style.ForeColor = Color.Red;
                }
                else
                {
                    row.Cells["colResult"].Value = "查询成功";
                    row.Cells["colMainNo"].Value = response.Mailno;
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                }

                // Trade records and trace messages are updated only the first time an order's mail
                // number is seen, so a second print of the same orders does not repeat them.
                if (!string.IsNullOrEmpty(response.Mailno) && !orderResponses.ContainsKey(response.OrderId))
                {
                    orderResponses[response.OrderId] = response;
                    row.Cells["colMainNo"].Value = response.Mailno;
                    if (row.Tag != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        if (msg.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(msg.Trade.BuyerMemo))
                            {
                                string[] relatedTrades = msg.Trade.BuyerMemo.Split(','); ;
                                foreach (string relatedTidString in relatedTrades)
                                {
                                    long relatedTid = long.Parse(relatedTidString);
                                    if (TradeStatusManager.FindTrade(relatedTid) <= 0)
                                    {
                                        TradeStatusManager.CreateTrade(msg.Trade.SellerNick, relatedTid,
                                            msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                    }
                                    TradeStatusManager.SaveExpressInfo(relatedTid, "SF", response.Mailno);
                                    // 发送订单轨迹
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(relatedTid.ToString(), msg.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    this.SuccessCount = 1;
                                }

                            }
                            else
                            {
                                if (TradeStatusManager.FindTrade(msg.Trade.Tid) <= 0)
                                {
                                    TradeStatusManager.CreateTrade(msg.Trade.SellerNick, msg.Trade.Tid,
                                        msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
                                }
                                TradeStatusManager.SaveExpressInfo(msg.Trade.Tid, "SF", response.Mailno);
                                // 发送订单轨迹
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
            Utility.SetProgressBar(this, e.ProgressPercentage, "查询运单，已完成 " + e.ProgressPercentage + " 个...");
        }

        private void requestOrderWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelProgressBar(this);

            // Only orders with a cached response end up in the print set, so an order whose lookup
            // failed is skipped without stopping the rest.
            List<string> orders = e.Result as List<string>;
            List<ExpressMessage> ds = new List<ExpressMessage>();
            foreach (string order in orders)
            {
                if (orderResponses.ContainsKey(order))
                {
                    SfOrderResponse response = orderResponses[order];
                    DataGridViewRow row = FindRow(order);
                    if (row != null)
                    {
                        ExpressMessage msg = row.Tag as ExpressMessage;
                        // Message fields are refreshed from the grid, so edits made in the dialog
                        // are what gets printed.
                        msg.OrderId = GetCellValue(row.Cells["colOrderId"]);
                        msg.ExpressCode = GetCellValue(row.Cells["colMainNo"]);
                        msg.OrderWareExplain = GetCellValue(row.Cells["colExplain1"]);
                        msg.OrderNum = GetCellValue(row.Cells["colNum"]);
                        // The label prints the grid weight with its unit, as "1.5KG".
                        double weight = Utility.ParseDouble(Convert.ToString(row.Cells["colWeight"].Value).Replace("KG", string.Empty));
                        msg.Weight = weight > 0 ? weight + "KG" : string.Empty;
                        msg.ReceiverName = GetCellValue(row.Cells["colName"]);
                        msg.ReceiverTel = GetCellValue(row.Cells["colPhone"]);
                        msg.ReceiverMobile = GetCellValue(row.Cells["colMobile"]);
                        msg.ReceiverProvince = GetCellValue(row.Cells["colState"]);
                        msg.ReceiverCity = GetCellValue(row.Cells["colCity"]);
                        msg.ReceiverTown = GetCellValue(row.Cells["colDistrict"]);
                        msg.ReceiverAddress = GetCellValue(row.Cells["colAddress"]);
                        msg.ReceiverZipcode = GetCellValue(row.Cells["colZipcode"]);
                        // The front part of the address joins province, city and district; the
                        // full address also adds the street, with no separator between them.
                        msg.ReceiverForepartAdd = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown;
                        msg.ReceiverFullAddress = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown + msg.ReceiverAddress;
                        string colBuyerMessage = GetCellValue(row.Cells["colBuyerMessage"]);
                        string colMemo = GetCellValue(row.Cells["colMemo"]);
                        // The "Area" option picks what goes into the note area of the label; for
                        // example "Custom:Fragile" prints "Fragile", taking everything after the
                        // seven-character prefix.
                        string area = sfOption["Area"].ToString();
                        switch (area)
                        {
                            case "Empty":
                                msg.OrderNote = string.Empty;
                                break;
                            case "BuyerMessage":
                                msg.OrderNote = colBuyerMessage;
                                break;
                            case "OrderNote":
                                msg.OrderNote = colMemo;
                                break;
                            case "BuyerMessageOrderNote":
                                msg.OrderNote = colBuyerMessage + "\n" + colMemo;
                                break;
                            default:
                                if (area.StartsWith("Custom:"))
                                {
                                    msg.OrderNote = area.Substring(7);
                                }
                                else
                                {
                                    msg.OrderNote = string.Empty;
                                }
                                break;
                        }
                        // The origin and destination codes from the service response are printed
                        // as the sender and receiver site codes.
                        msg.SenderSite = response.OriginCode;
                        msg.ReceiverSite = response.DestCode;
                        Dictionary<string, object> data = new Dictionary<string, object>();
                        data["express_type"] = sfOption["Type"].ToString();
                        // The pay method is fixed to 1, the same value sent when the waybill was
                        // created.
                        data["pay_method"] = "1"; // 寄付月结
                        msg.ExtendData = data;
                        ds.Add(msg);
                    }
                }
            }
            if (ds.Count <= 0)
            {
                MessageBox.Show("打印失败，没有有效订单");
                return;
            }

            Print(ds);
        }

        private void Print(List<ExpressMessage> ds)
        {
            // No printing and no status changes happen without a chosen printer.
            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }

            bool useExtend210Template = false;
            // The Extend210 option is read only when present; without it the standard template is
            // used.
            if (this.sfOption != null && this.sfOption.Contains("Extend210"))
            {
                useExtend210Template = bool.Parse(this.sfOption["Extend210"].ToString());
            }

            CustomPrintSF report = useExtend210Template
                ? new CustomPrintSFExtend210(ds, this.sfOption["Account"].ToString())
                : new CustomPrintSF(ds, this.sfOption["Account"].ToString());
            bool result = report.Print(lstPrinter.SelectedItem.ToString());
            // Printer choice, printed flags and trace messages are written only when the report
            // reports success.
            if (result)
            {
                // 记录打印机设置
                UserSetting.ExpressTemplatePrinter["E-SF"] = lstPrinter.SelectedItem.ToString();
                UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());

                // 记录运单号已经打印过
                List<string> expressCodes = new List<string>();
                foreach (ExpressMessage msg in ds)
                {
                    expressCodes.Add(msg.ExpressCode);
                    if (msg.Trade != null && msg.Trade.Tid > 0)
                    {
                        SetPrintedStatus(msg.Trade.Tid, msg);
                        if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                        {
                            string[] relatedTrades = msg.Trade.BuyerMemo.Split(',');
                            foreach (string trade in relatedTrades)
                            {
                                // The main trade is already marked above, so the related list
                                // skips it; empty entries are skipped too.
                                if (trade.Length > 0 && long.Parse(trade) != msg.Trade.Tid)
                                {
                                    SetPrintedStatus(long.Parse(trade), msg);
                                }
                            }
                        }
                    }
                }

                if (expressCodes.Count > 0)
                {
                    WlbWaybillCodeV2Manager.UpdatePrinted("SF", expressCodes);
                }

                // 订单轨迹状态
                if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
                {
                    // Trade ids are grouped per seller, since each trace message goes out for one
                    // seller.
                    Dictionary<string, List<long>> map = new Dictionary<string, List<long>>();
                    foreach (ExpressMessage msg in ds)
                    {
                        Trade trade = msg.Trade;
                        if (trade != null)
                        {
                            if (!map.ContainsKey(trade.SellerNick))
                            {
                                map[trade.SellerNick] = new List<long>();
                            }
                            if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                            {
                                string[] relatedTrades = msg.Trade.BuyerMemo.Split(',');
                                foreach (string trade1 in relatedTrades)
                                {
                                    // Here, unlike the marking loop above, the related ids replace
                                    // the main trade id rather than adding to it.
                                    map[trade.SellerNick].Add(long.Parse(trade1));
                                }
                            }
                            else
                            {
                                map[trade.SellerNick].Add(trade.Tid);
                            }
                        }
                    }
                    foreach (string sellerNick in map.Keys)
                    {
                        StringBuilder tradeIDs = new StringBuilder();
                        foreach (long tradeId in map[sellerNick])
                        {
                            if (tradeIDs.Length > 0)
                            {
                                // Ids in one message are joined with semicolons, for example
                                // "1001;1002".
                                tradeIDs.Append(";");
                            }
                            tradeIDs.Append(tradeId);
                        }
                        if (tradeIDs.Length > 0)
                            Main.PushTBTradeTraceToQueue(tradeIDs.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            // A status record is created first when none exists, so SetPrintedExpress has a record
            // to mark.
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            {
                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId,
                    msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
            }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // The current check cell leaves edit mode first; under Mono it would otherwise write its
            // stale edited state back over the new value when the user moves on.
            grdTrades.CancelEdit();
            for (int row = 0; row < grdTrades.Rows.Count; row++)
            {
                // A bool, as Mono's check box cell draws no string as checked.
                grdTrades.Rows[row].Cells[0].Value = chk.Checked;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void grdTrades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Column 4 is the read-only goods list, which is edited through a separate text
                // dialog instead of in the cell.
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
            DataGridView dgv = sender as DataGridView;
            // The check column's edit is committed as soon as it turns dirty, so
            // EditedFormattedValue and Value agree before a button reads the check state; without
            // it, the last box ticked could be missed by GetCheckedRows.
            if (dgv.IsCurrentCellDirty && dgv.CurrentCell.ColumnIndex == 0)
            {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
