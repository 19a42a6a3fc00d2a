using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Drawing.Printing;

using Top.Api.Domain;

using Jayrock.Json;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Reports;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 打印圆通电子面单界面
    /// </summary>
    public partial class DlgPrintYTO : Form
    {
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

        /// <summary>
        /// 将要打印的物流单据集合
        /// </summary>
        private List<ExpressMessage> expressList = new List<ExpressMessage>();

        private int sendSareSuccess = 0;

        /// <summary>
        /// 圆通下单结果集合
        /// </summary>
        private Dictionary<string, YTOOrderResponse> orderResponses = new Dictionary<string, YTOOrderResponse>();

        /// <summary>
        /// 生成中预生成的Map,为了用map对应上物流单号
        /// </summary>
        private Dictionary<string, WlbWaybillCodeV2> waybillCodeMap = new Dictionary<string, WlbWaybillCodeV2>();

        /// <summary>
        /// 圆通电子面单配置
        /// </summary>
        private JsonObject ytoOption = null;

        /// <summary>
        /// 电子面单客户编码
        /// </summary>
        string clientId = "K10101010";

        string partnerId = "123456";

        private BackgroundWorker requestWorker = null;

        private BackgroundWorker requestCancelWorker = null;

        public DlgPrintYTO(List<ExpressMessage> ds)
        {
            this.InitializeComponent();

            ExpressList = ds;

            bindPrinterList();
        }

        private void bindPrinterList()
        {
            string defaultPrinter = UserSetting.DefaultPrinter;
            // An empty saved setting falls back to the system default printer. Per-template
            // printers chosen in bindPrinterList override both.
            if (defaultPrinter.Length <= 0)
            {
                PrintDocument printDoc = new PrintDocument();
                defaultPrinter = printDoc.PrinterSettings.PrinterName;
            }

            lstPrinter.Items.Clear();
            try
            {
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    string printer = PrinterSettings.InstalledPrinters[i];
                    lstPrinter.Items.Add(printer);
                    if (printer.Equals(defaultPrinter))
                    {
                        lstPrinter.SelectedIndex = i;
                    }
                }

                // Runs after the loop, so the printer saved for this template wins over the
                // default selection. A saved name that is no longer installed leaves the default
                // selected.
                if (UserSetting.ExpressTemplatePrinter.ContainsKey("E-YTO"))
                {
                    SelectedPrinter(UserSetting.ExpressTemplatePrinter["E-YTO"]);
                }
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Utility.WriteLine(e.ToString());
                MessageBox.Show("没有可用打印机：" + e.Message);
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

        private void DlgPrintYTO_Load(object sender, EventArgs e)
        {


            if (!string.IsNullOrEmpty(UserSetting.YTOELogisticsOption))
            {
                ytoOption = new JsonObject();
                try
                {
                    ytoOption.Import(new JsonTextReader(new StringReader(UserSetting.YTOELogisticsOption)));
                    clientId = ytoOption["ClientId"].ToString();
                    partnerId = ytoOption["PartnerId"].ToString();
                    // Extend180 alone controls whether the template design, restore and preview
                    // buttons appear. They are hidden in the designer.
                    if (bool.Parse(ytoOption["Extend180"].ToString()))
                    {
                        btnTemplate.Visible = true;
                        btnRecover.Visible = true;
                        btnPreview.Visible = true;
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show("电子面单尚未配置");
                }
            }

            // Runs after the option is loaded because BuildListItem reads WareExplain from
            // ytoOption.
            BindTrades();
        }

        private void BindTrades()
        {
            grdTrades.Rows.Clear();
            foreach (ExpressMessage msg in ExpressList)
            {
                int rowId = grdTrades.Rows.Add(BuildListItem(msg));
                grdTrades.Rows[rowId].Tag = msg;
            }
            chkHeader1.Checked = true;
        }

        private object[] BuildListItem(ExpressMessage form)
        {
            // The first element is the bool true (Mono draws the text "True" unchecked). Element
            // order must follow the designer's column order, colId through
            // colMemo. ytoOption is dereferenced here without a null check, so this throws when no
            // YTO option is stored.
            object[] objArray = new object[] { true, "等待处理", form.ExpressCode, form.OrderId, form[ytoOption["WareExplain"].ToString()], form.OrderNum, form.Weight, form.ReceiverName, form.ReceiverTel, form.ReceiverMobile, form.ReceiverProvince, form.ReceiverCity, form.ReceiverTown, form.ReceiverAddress, form.ReceiverZipcode, form.BuyerMessage, form.OrderNote };
            return objArray;
        }


        /// <summary>
        /// 计算订单重量
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        private static double GetTradeWeight(Trade trade)
        {
            double weight = 0;
            foreach (Order order in trade.Orders)
            {
                // Lines that match no local product at all are skipped. Lines closed by Taobao or
                // fully refunded do not add to the weight either.
                if (order.NumIid <= 0 && (string.IsNullOrEmpty(order.OuterIid) || AppCache.GetProductByCode(order.OuterIid) == null))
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
                if (product == null && !string.IsNullOrEmpty(order.OuterSkuId))
                {
                    // Falls back to the SKU code when neither the Taobao id nor the outer id
                    // matches a product.
                    product = AppCache.GetCompProductBySkuCode(order.OuterSkuId);
                }

                if (product != null)
                {
                    // Weight is the product's unit weight times quantity. For example 0.5 × 3 adds
                    // 1.5.
                    weight += product.Weight * order.Num;
                }
            }

            return weight;
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> checkedRows = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // Column 0 holds bools (chkHeader1 writes its Checked); bool.Parse reads them and the
                // strings "True"/"False", and throws on any other text.
                // The committed value is read: ticks are committed at once, and under Mono the
                // current cell's edited value misses ticks set in code.
                if (bool.Parse(grd.Rows[i].Cells[0].Value.ToString()))
                {
                    checkedRows.Add(grd.Rows[i]);
                }
            }
            return checkedRows;
        }
        private void OrderCreate()
        {
            List<YTOOrderRequest> list = new List<YTOOrderRequest>();

            List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
            if (checkedRows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }

            for (int i = 0; i < checkedRows.Count; i++)
            {
                ExpressMessage he = checkedRows[i].Tag as ExpressMessage;

                // Grid values override the message, so edits made by the user in the grid are what
                // gets booked.
                string orderId = GetCellValue(checkedRows[i].Cells["colOrderId"]);
                he.ReceiverName = GetCellValue(checkedRows[i].Cells["colName"]);
                he.ReceiverProvince = GetCellValue(checkedRows[i].Cells["colState"]);
                he.ReceiverCity = GetCellValue(checkedRows[i].Cells["colCity"]);
                he.ReceiverTown = GetCellValue(checkedRows[i].Cells["colDistrict"]);
                he.ReceiverAddress = GetCellValue(checkedRows[i].Cells["colAddress"]);
                he.ReceiverTel = GetCellValue(checkedRows[i].Cells["colPhone"]);
                he.ReceiverMobile = GetCellValue(checkedRows[i].Cells["colMobile"]);
                he.Weight = GetCellValue(checkedRows[i].Cells["colWeight"]);

                YTOOrderRequest so = new YTOOrderRequest();

                so.clientID = clientId;
                so.tradeNo = orderId;

                // txLogisticID is "LP" followed by the order id, for example "LP123" for order
                // 123. CancelOrder receives the plain order id.
                so.txLogisticID = "LP" + so.tradeNo;
                so.orderType = 1;
                so.serviceType = 1;

                so.sender = new YtoMember();
                so.sender.name = he.SenderName;
                so.sender.postCode = he.SenderZipcode;
                so.sender.phone = he.SenderTel;
                so.sender.mobile = he.SenderMobile;
                so.sender.prov = he.SenderProvince;
                // City and town are sent in one field, joined with a comma, for example "杭州市,西湖区".
                // A null town gives "杭州市,".
                so.sender.city = he.SenderCity + "," + he.SenderTown;
                so.sender.address = he.SenderAddress;

                so.receiver = new YtoMember();
                so.receiver.name = he.ReceiverName;
                so.receiver.postCode = he.ReceiverZipcode;
                so.receiver.phone = he.ReceiverTel;
                so.receiver.mobile = he.ReceiverMobile;
                so.receiver.prov = he.ReceiverProvince;
                so.receiver.city = he.ReceiverCity + "," + he.ReceiverTown;
                so.receiver.address = he.ReceiverAddress;

                so.items = new List<YtoItem>();

                YtoItem item = new YtoItem();
                // A fixed generic item name is sent for every order; the real goods list is used
                // only when printing.
                item.itemName = "普通货品";
                so.items.Add(item);

                list.Add(so);

                // Pre-built now and keyed by order id so that the worker can fill in the waybill
                // code when the response arrives. A repeated order id overwrites the earlier
                // entry.
                WlbWaybillCodeV2 waybillCode = new WlbWaybillCodeV2();
                waybillCode.Branch = "圆通直联";
                waybillCode.ProductType = "STANDARD_EXPRESS";       //快递产品
                waybillCode.SellerNick = he.SellerNick;
                waybillCode.OrderId = orderId;

                waybillCode.CP = "YTO";

                waybillCode.Province = he.ReceiverProvince;
                waybillCode.City = he.ReceiverCity;
                waybillCode.Town = he.ReceiverTown;
                waybillCode.Address = he.ReceiverAddress;

                if (!string.IsNullOrEmpty(he.Weight))
                {
                    // The grid weight may carry a "KG" suffix added when printing, so it is
                    // removed before parsing.
                    waybillCode.Weight = Utility.ParseDecimal(he.Weight.Replace("KG",string.Empty));
                }

                waybillCodeMap[orderId] = waybillCode;
            }

            if (!(list.Count > 0))
            {
                MessageBox.Show("没有可打印的订单数据");
                return;
            }

            Submit(list);
        }

        /// <summary>
        /// Returns true when every checked row passes. A row with several problems shows only the
        /// last message, because each check overwrites ErrorText. Error texts are never cleared
        /// here, so a fixed row keeps showing its old error.
        /// </summary>
        private bool checkData()
        {
            bool result = false;
            List<DataGridViewRow> checkedRows = GetCheckedRows(grdTrades);
            for (int i = 0; i < checkedRows.Count; i++)
            {
                if (IsEmptyCell(checkedRows[i].Cells["colOrderId"]))
                {
                    checkedRows[i].ErrorText = "订单编号为空";
                    result = true;
                }
                if (IsEmptyCell(checkedRows[i].Cells["colName"]))
                {
                    checkedRows[i].ErrorText = "收件人为空";
                    result = true;
                }
                if (IsEmptyCell(checkedRows[i].Cells["colState"]))
                {
                    checkedRows[i].ErrorText = "省份/直辖市为空";
                    result = true;
                }
                if (IsEmptyCell(checkedRows[i].Cells["colCity"]))
                {
                    checkedRows[i].ErrorText = "城市为空";
                    result = true;
                }
                if (IsEmptyCell(checkedRows[i].Cells["colAddress"]))
                {
                    checkedRows[i].ErrorText = "街道地址为空";
                    result = true;
                }
                // At least one of fixed phone or mobile is required; district and zipcode may be
                // empty.
                if (IsEmptyCell(checkedRows[i].Cells["colPhone"]) && IsEmptyCell(checkedRows[i].Cells["colMobile"]))
                {
                    checkedRows[i].ErrorText = "电话和手机号需提供一项";
                    result = true;
                }
            }
            return !result;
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
            return cell.Value.ToString();
        }

        private void Submit(List<YTOOrderRequest> orders)
        {
            // A previous worker is only asked to cancel. Its DoWork never checks
            // CancellationPending, so it keeps running alongside the new one.
            if (requestWorker != null)
            {
                requestWorker.CancelAsync();
            }
            Utility.ShowProgressBar(this, orders.Count, "正在准备...");     
            requestWorker = new BackgroundWorker();
            requestWorker.WorkerSupportsCancellation = true;
            requestWorker.DoWork += new DoWorkEventHandler(this.requestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestWorker_RunWorkerCompleted);
            requestWorker.WorkerReportsProgress = true;
            requestWorker.ProgressChanged += new ProgressChangedEventHandler(this.requestWorker_ProgressChanged);

            requestWorker.RunWorkerAsync(orders);
        }

        void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {


            List<YTOOrderRequest> orders = e.Argument as List<YTOOrderRequest>;

            BackgroundWorker worker = sender as BackgroundWorker;
            List<WlbWaybillCodeV2> waybillCodeV2s = new List<WlbWaybillCodeV2>();
            for (int i = 0; i < orders.Count; i++)
            {
                YTOOrderResponse response = YTOApi.PostOrder(orders[i], clientId, partnerId);
                // The response is matched back to its grid row and waybill entry by OrderId. A
                // failed request may come back without one, so the request's tradeNo, which is the
                // row's order id, is put in its place. Without it FindRow would get a null
                // orderNo.
                if (response.OrderId == null)
                {
                    response.OrderId = orders[i].tradeNo;//下单错误时，取不到orderId
                }
                // Only successful bookings that carry a mail number are saved. The pre-built entry
                // from OrderCreate is completed here and collected for one batch save after the
                // loop.
                if (!response.IsError && !string.IsNullOrEmpty(response.Mailno))
                {//保存物流单号 和 物流方
                    if (waybillCodeMap.ContainsKey(response.OrderId))
                    {
                        WlbWaybillCodeV2 waybillCode = waybillCodeMap[response.OrderId];
                        waybillCode.WaybillCode = response.Mailno;

                        waybillCode.ShortAddress = response.DestSite;
                        waybillCodeV2s.Add(waybillCode);
                    }


                }
                // The response travels as UserState so the grid is updated on the UI thread in
                // ProgressChanged. The percentage argument is really the count of orders done so
                // far, starting at 1; the progress bar was sized with orders.Count.
                worker.ReportProgress(i + 1, response);

                if (!string.IsNullOrEmpty(AppCache.IpAddress))
                {
                    YchSDK.SendOrder(Utility.Ticket.UserId, AppCache.IpAddress, HardwareInfo.GetSID(), "http://service.yto56.net.cn/", response.OrderId, "圆通");
                }

            }

            // Saves all successful waybills in one call after every request has finished. A
            // request that throws ends DoWork before this point, so nothing from that run is
            // saved.
            if (waybillCodeV2s.Count > 0)
            {
                WlbWaybillCodeV2Manager.SaveWlbWaybillCode(waybillCodeV2s);
            }

            e.Result = true;
        }

        void requestWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Rows are found by order id, so if two rows share an id only
            // the first is updated.
            YTOOrderResponse response = e.UserState as YTOOrderResponse;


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
                    // Only successful bookings are kept here. btnPrint_Click prints only orders
                    // found in this map, so an order must be booked in this session before it can
                    // be printed.
                    orderResponses[response.OrderId] = response;
                }
                
                if (!string.IsNullOrEmpty(response.Mailno))
                {
                    row.Cells["colMainNo"].Value = response.Mailno;
                    if (row.Tag != null)
                    {
                        ExpressMessage context = row.Tag as ExpressMessage;
                        if (context.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(context.Trade.BuyerMemo))
                            {
                                // BuyerMemo is read as a comma-separated list of trade ids. When
                                // it is set, every listed trade gets the mail number instead of
                                // Trade.Tid. long.Parse throws on an empty or non-numeric entry,
                                // for example "1,,2" or a trailing comma.
                                string[] tidArr = context.Trade.BuyerMemo.Split(',');
                                foreach (string tidStr in tidArr)
                                {
                                    long tid = long.Parse(tidStr);
                                    // 先检查本地是否有订单记录
                                    if (TradeStatusManager.FindTrade(tid) <= 0)
                                    {
                                        // 插入聚石塔订单记录
                                        TradeStatusManager.CreateTrade(context.Trade.SellerNick, tid, context.Trade.BuyerNick, context.Trade.Created, context.Trade.Modified);
                                    }
                                    // 设置物流单号到订单记录
                                    TradeStatusManager.SaveExpressInfo(tid, "YTO", response.Mailno);
                                    if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                    {
                                        Main.PushTBTradeTraceToQueue(tid.ToString(), context.Trade.SellerNick, "X_SERVICE_AUDITED");
                                    }
                                    // The property is set to 1, not incremented, so it only
                                    // signals that at least one order succeeded. It does not count
                                    // them.
                                    SuccessCount = 1;
                                }
                            }
                            else
                            {
                                // 先检查本地是否有订单记录
                                if (TradeStatusManager.FindTrade(context.Trade.Tid) <= 0)
                                {
                                    // 插入聚石塔订单记录
                                    TradeStatusManager.CreateTrade(context.Trade.SellerNick, context.Trade.Tid, context.Trade.BuyerNick, context.Trade.Created, context.Trade.Modified);
                                }
                                // 设置物流单号到订单记录
                                TradeStatusManager.SaveExpressInfo(context.Trade.Tid, "YTO", response.Mailno);
                                if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                {
                                    Main.PushTBTradeTraceToQueue(context.Trade.Tid.ToString(), context.Trade.SellerNick, "X_SERVICE_AUDITED");
                                }
                                // The property is set to 1, not incremented, so it only signals
                                // that at least one order succeeded.
                                SuccessCount = 1;
                            }
                        }
                    }
                }
            }

            Utility.SetProgressBar(this, e.ProgressPercentage, "下单中，已完成 " + e.ProgressPercentage + " 个...");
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

        void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may already be closed when the worker finishes, so the progress bar is
            // not touched then.
            if(IsDisposed)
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
                    // Compares the row's current text, which the user may have edited, with the
                    // order id from the response.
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
            List<DataGridViewRow> checkedRows = this.GetCheckedRows(grdTrades);
            if (checkedRows.Count <= 0)
            {
                MessageBox.Show("请先选择订单");
                return;
            }
            List<string[]> orders = new List<string[]>();
            for (int i = 0; i < checkedRows.Count; i++)
            {
                // Rows without an order id or mail number are skipped. A row already cancelled
                // shows "0" in colMainNo and is still sent.
                if (checkedRows[i].Cells["colOrderId"].Value != null && checkedRows[i].Cells["colMainNo"].Value != null)
                {
                    orders.Add(new string[] { checkedRows[i].Cells["colOrderId"].Value.ToString(), checkedRows[i].Cells["colMainNo"].Value.ToString() });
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
            requestCancelWorker.DoWork += new DoWorkEventHandler(this.requestCancelWorker_DoWork);
            requestCancelWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.requestCancelWorker_RunWorkerCompleted);
            requestCancelWorker.WorkerReportsProgress = true;
            requestCancelWorker.ProgressChanged += new ProgressChangedEventHandler(this.requestCancelWorker_ProgressChanged);

            requestCancelWorker.RunWorkerAsync(orders);
        }

        void requestCancelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string[]> orders = e.Argument as List<string[]>;

            BackgroundWorker worker = sender as BackgroundWorker;
            List<string> successMailno = new List<string>();
            for (int i = 0; i < orders.Count; i++)
            {
                YTOOrderResponse response = YTOApi.CancelOrder(orders[i][0], orders[i][1], clientId, partnerId);
                if (response.OrderId == null)
                {
                    // As with booking, the order id is restored from the request so the grid row
                    // can still be found.
                    response.OrderId = orders[i][0];//取消错误时，取不到orderId
                }
                if (!response.IsError)
                {
                    // Collects the mail numbers of successful cancels for one batch update after
                    // the loop.
                    successMailno.Add(orders[i][1]);
                }
                worker.ReportProgress(i + 1, response);
            }

            if (successMailno.Count > 0)
            {
                WlbWaybillCodeV2Manager.UpdateCanceled("YTO",successMailno);
            }

            e.Result = true;
        }

        void requestCancelWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            YTOOrderResponse response = e.UserState as YTOOrderResponse;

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
                    // "0" marks the row as cancelled. It is also the value written to the trade
                    // records below in place of a mail number.
                    row.Cells["colMainNo"].Value = "0";
                    row.Cells["colResult"].Style.ForeColor = Color.Blue;
                    // Removing the response means a cancelled order can no longer be printed until
                    // it is booked again.
                    orderResponses.Remove(response.OrderId);
                }

                // This block only runs when the cancel response echoes a mail number. A successful
                // cancel without one updates the grid but not the trade records.
                if (!string.IsNullOrEmpty(response.Mailno))
                {
                    row.Cells["colMainNo"].Value = "0";
                    if (row.Tag != null)
                    {
                        ExpressMessage context = row.Tag as ExpressMessage;
                        if (context.Trade != null)
                        {
                            if (!string.IsNullOrEmpty(context.Trade.BuyerMemo))
                            {
                                string[] tidArr = context.Trade.BuyerMemo.Split(',');
                                foreach (string tidStr in tidArr)
                                {
                                    // long.Parse throws on an empty or non-numeric entry in
                                    // BuyerMemo.
                                    long tid = long.Parse(tidStr);
                                    // 先检查本地是否有订单记录
                                    if (TradeStatusManager.FindTrade(tid) <= 0)
                                    {
                                        // 插入聚石塔订单记录
                                        TradeStatusManager.CreateTrade(context.Trade.SellerNick, tid, context.Trade.BuyerNick, context.Trade.Created, context.Trade.Modified);
                                    }
                                    // 设置物流单号到订单记录
                                    TradeStatusManager.SaveExpressInfo(tid, "YTO", "0");
                                    SuccessCount = 1;
                                }
                            }
                            else
                            {
                                // 先检查本地是否有订单记录
                                if (TradeStatusManager.FindTrade(context.Trade.Tid) <= 0)
                                {
                                    // 插入聚石塔订单记录
                                    TradeStatusManager.CreateTrade(context.Trade.SellerNick, context.Trade.Tid, context.Trade.BuyerNick, context.Trade.Created, context.Trade.Modified);
                                }
                                // 设置物流单号到订单记录
                                TradeStatusManager.SaveExpressInfo(context.Trade.Tid, "YTO", "0");
                                SuccessCount = 1;
                            }
                        }
                    }
                }
            }

            Utility.SetProgressBar(this, e.ProgressPercentage, "取消运单，已完成 " + e.ProgressPercentage + " 个...");
        }

        void requestCancelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            Utility.CancelProgressBar(this);
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> checkedRows = this.GetCheckedRows(grdTrades);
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

            List<ExpressMessage> msgs = new List<ExpressMessage>();
            foreach (string orderId in orders)
            {
                if (orderResponses.ContainsKey(orderId))
                {
                    YTOOrderResponse or = orderResponses[orderId];
                    DataGridViewRow row = FindRow(orderId);
                    if (row != null)
                    {
                        ExpressMessage he = row.Tag as ExpressMessage;
                        he.OrderId = GetCellValue(row.Cells["colOrderId"]);
                        he.ExpressCode = GetCellValue(row.Cells["colMainNo"]);
                        he.OrderWareExplain = GetCellValue(row.Cells["colExplain1"]);
                        he.OrderNum = GetCellValue(row.Cells["colNum"]);
                        // The weight is taken from the grid, which the user may have edited. "KG"
                        // is added only for a positive weight, for example "1.5" becomes "1.5KG".
                        // OrderCreate strips that suffix again before parsing.
                        double wt = Utility.ParseDouble(GetCellValue(row.Cells["colWeight"]));
                        if (wt > 0)
                        {
                            he.Weight = GetCellValue(row.Cells["colWeight"]) + "KG";
                        }
                        else
                        {
                            he.Weight = string.Empty;
                        }
                        he.ReceiverName = GetCellValue(row.Cells["colName"]);
                        he.ReceiverTel = GetCellValue(row.Cells["colPhone"]);
                        he.ReceiverMobile = GetCellValue(row.Cells["colMobile"]);
                        // A missing mobile number falls back to the fixed phone number.
                        if (string.IsNullOrEmpty(he.ReceiverMobile)) he.ReceiverMobile = he.ReceiverTel;
                        he.ReceiverProvince = GetCellValue(row.Cells["colState"]);
                        he.ReceiverCity = GetCellValue(row.Cells["colCity"]);
                        he.ReceiverTown = GetCellValue(row.Cells["colDistrict"]);
                        he.ReceiverAddress = GetCellValue(row.Cells["colAddress"]);
                        he.ReceiverZipcode = GetCellValue(row.Cells["colZipcode"]);
                        // Forepart is province+city+town; the full address adds the street. For
                        // example "浙江省" "杭州市" "西湖区" "文三路1号" becomes "浙江省杭州市西湖区文三路1号".
                        he.ReceiverForepartAdd = he.ReceiverProvince + he.ReceiverCity + he.ReceiverTown;
                        he.ReceiverFullAddress = he.ReceiverProvince + he.ReceiverCity + he.ReceiverTown + he.ReceiverAddress;
                        he.BuyerMessage = GetCellValue(row.Cells["colBuyerMessage"]);
                        he.OrderNote = GetCellValue(row.Cells["colMemo"]);

                        if (!string.IsNullOrEmpty(or.DestSite))
                        {
                            he.ReceiverSite = or.DestSite;
                        }
                        if (he.Trade != null)
                        {
                            List<TakelistItem> items = new List<TakelistItem>();
                            foreach (Order order in he.Trade.Orders)
                            {
                                // Trades closed by Taobao and items with a successful refund are
                                // left off the pick list. GetTradeWeight uses the same rule.
                                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                                {
                                    continue;
                                }
                                if ("SUCCESS".Equals(order.RefundStatus))
                                {
                                    continue;
                                }
                                TakelistItem listItem = new TakelistItem();
                                listItem.Code = order.OuterIid;
                                listItem.SkuName = FrmImportTaobaoOrder.GetSkuName(order.SkuPropertiesName, "fenxiao".Equals(he.Trade.Type));
                                listItem.SkuCode = order.OuterSkuId;
                                listItem.Num = order.Num;
                                //名称：优先取Snapshot，再取商品建档
                                string title = order.Snapshot;
                                if (string.IsNullOrEmpty(title))
                                {
                                    Product product = FrmImportTaobaoOrder.GetProductByTaobaoIdOrOuterId(order.NumIid, order.OuterIid);
                                    if (product != null)
                                    {
                                        title = product.Name;
                                    }
                                    else
                                    {
                                        product = AppCache.GetProductBySkuCode(order.OuterSkuId);
                                        if (product != null)
                                        {
                                            title = product.Name;
                                        }
                                        else
                                        {
                                            title = order.Title;
                                        }
                                    }
                                }
                                listItem.Name = title;
                                items.Add(listItem);
                            }
                            he.ExtendData = items;
                        }

                        msgs.Add(he);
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

            if (msgs.Count <= 0)
            {
                MessageBox.Show("打印失败，无有效订单");
            }
            else
            {
                // The preview flag comes from the sender, so btnPreview_Click has to pass
                // btnPreview itself and not its own sender.
                Print(msgs, sender == btnPreview);
            }
        }

        private void Print(List<ExpressMessage> ds,bool preview)
        {
            if (lstPrinter.SelectedIndex < 0)
            {
                Utility.ShowToolTip(lstPrinter, "请选择打印机", ToolTipIcon.Error);
                return;
            }

            // Both flags default to false when the option is missing or lacks the key, which falls
            // back to the plain CustomPrintYTO template. bool.Parse throws if a stored value is
            // not "true"/"false".
            bool extendTemplate = false;
            bool noLogo = false;
            if (ytoOption != null)
            {
                if(ytoOption.Contains("Extend"))
                {
                    extendTemplate = bool.Parse(ytoOption["Extend"].ToString());
                }

                if(ytoOption.Contains("Extend180"))
                {
                    noLogo = bool.Parse(ytoOption["Extend180"].ToString());
                }
            }


            CustomPrintYTO crp = null;
            // "Extend" takes priority over "Extend180". Only the Extend180 template honours
            // preview, so Preview prints normally with the other two.
            if (extendTemplate)
            {
                crp = new CustomPrintYTOExtend(ds);
            }
            else if (noLogo)
            {
                CustomPrintYTOExtend180 p180 = new CustomPrintYTOExtend180(ds);
                    p180.Preview = preview;
                crp = p180;
            }
            else
            {
                crp = new CustomPrintYTO(ds);
            }

            bool succeed = crp.Print(lstPrinter.SelectedItem.ToString());
            if (succeed)
            {
                // The printer is remembered only after a successful print. bindPrinterList selects
                // it again next time.
                UserSetting.ExpressTemplatePrinter["E-YTO"] = lstPrinter.SelectedItem.ToString();
                UserSetting.SaveSettingValue("ExpressTemplatePrinter", UserSetting.ExpressTemplatePrinterToString());

                // 回写本地订单表，已检查物流单
                List<string> printedExpresses = new List<string>();
                foreach (ExpressMessage item in ds)
                {
                    ExpressMessage msg = item;
                    printedExpresses.Add(msg.ExpressCode);
                    if(msg.Trade != null && msg.Trade.Tid > 0)
                    {   
                        SetPrintedStatus(msg.Trade.Tid, msg);
                        if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                        {
                            string[] tidArr = msg.Trade.BuyerMemo.Split(',');
                            foreach (string tidStr in tidArr)
                            {
                                // The main trade was already marked just above, so its own id is
                                // skipped here. Empty entries are skipped, but any other
                                // non-numeric entry still makes long.Parse throw.
                                if (tidStr.Length > 0 && long.Parse(tidStr) != msg.Trade.Tid)
                                {
                                    SetPrintedStatus(long.Parse(tidStr), msg);
                                }
                            }
                        }
                    }
                }

                // 电子面单表也标记为已打印
                if (printedExpresses.Count > 0)
                {
                    WlbWaybillCodeV2Manager.UpdatePrinted("YTO", printedExpresses);
                }
                // 客户端追踪已检查物流单
                if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))
                {
                    // Trade ids are grouped by seller nick so that one trace message per seller is
                    // queued. Inside a message the ids are joined with ';', for example seller A
                    // with trades 11 and 12 gives "11;12".
                    Dictionary<string, List<long>> dic = new Dictionary<string, List<long>>();
                    foreach (ExpressMessage msg in ds)
                    {
                        Trade trade = msg.Trade;
                        if (trade != null)
                        {
                            if (!dic.ContainsKey(trade.SellerNick))
                            {
                                dic[trade.SellerNick] = new List<long>();
                            }
                            if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                            {
                                string[] tidArr = msg.Trade.BuyerMemo.Split(',');
                                foreach (string tidStr in tidArr)
                                {
                                    // Unlike the loop above, empty entries are not skipped here,
                                    // so an empty entry in BuyerMemo makes long.Parse throw.
                                    dic[trade.SellerNick].Add(long.Parse(tidStr));
                                }
                            }
                            else
                            {
                                dic[trade.SellerNick].Add(trade.Tid);
                            }

                        }
                    }
                    foreach (string sellerNick in dic.Keys)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (long tid in dic[sellerNick])
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(";");
                            }
                            sb.Append(tid);
                        }
                        if (sb.Length > 0)
                        {
                            Main.PushTBTradeTraceToQueue(sb.ToString(), sellerNick, "X_LOGISTICS_PRINTED");
                        }
                    }
                }
            }
        }

        private static void SetPrintedStatus(long tradeId, ExpressMessage msg)
        {
            if (TradeStatusManager.FindTrade(tradeId) <= 0)
            {
                TradeStatusManager.CreateTrade(msg.Trade.SellerNick, tradeId, msg.Trade.BuyerNick, msg.Trade.Created, msg.Trade.Modified);
            }
            TradeStatusManager.SetPrintedExpress(tradeId, true);
        }

        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // The current check cell leaves edit mode first; under Mono it would otherwise write its
            // stale edited state back over the new value when the user moves on.
            this.grdTrades.CancelEdit();
            for (int i = 0; i < this.grdTrades.Rows.Count; i++)
            {
                this.grdTrades.Rows[i].Cells[0].Value = chk.Checked;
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
                // Column 4 is colExplain1, which is read-only in the grid and edited only through
                // this dialog. Reordering the columns in the designer changes this index.
                if (e.ColumnIndex == 4)
                {//编辑详情
                    DlgEditText frm = new DlgEditText();
                    frm.Title = "商品清单";
                    frm.Content = GetCellValue(this.grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    if (frm.ShowDialog(this).Equals(DialogResult.OK))
                    {
                        this.grdTrades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.Content;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the checkbox edit straight away. Without this the cell keeps its old value until
        /// focus leaves it, so GetCheckedRows, which reads EditedFormattedValue from column 0,
        /// could disagree with what the user just clicked.
        /// </summary>
        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.IsCurrentCellDirty && dgv.CurrentCell.ColumnIndex == 0)
            {//当第一个选择框被编辑时，提交选中状态
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }


        private void btnTemplate_Click(object sender, EventArgs e)
        {
            // Each organisation gets its own copy of the template, created on first design from
            // the shared default file.
            string path = Application.StartupPath + "/Reports/rptExpressYtoOfficial180_" + Utility.Ticket.OrganId + ".frx";
            if (!File.Exists(path))
            {
                if (!File.Exists(Application.StartupPath + "/Reports/rptExpressYtoOfficial180.frx"))
                {
                    MessageBox.Show("找不到报表模板文件");
                    return;
                }
                File.Copy(Application.StartupPath + "/Reports/rptExpressYtoOfficial180.frx", path);
            }

            if (!File.Exists(path))
            {
                MessageBox.Show("无法加载报表文件：" + path);
                return;
            }

            FrmCustomDesigner frm = new FrmCustomDesigner(path);
            frm.ShowDialog(this);
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (Utility.ShowConfirmDialog("恢复默认电子面单模板后，之前对该报表所做的修改将丢失.\n确定要恢复吗？"))
            {
                // Deleting the organisation's copy is enough to restore it, because the next
                // design or print falls back to the shared default file.
                string path = Application.StartupPath + "/Reports/rptExpressYtoOfficial180_" + Utility.Ticket.OrganId + ".frx";
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                MessageBox.Show("恢复成功！");
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            btnPrint_Click(btnPreview, e);
        }

    }
}
