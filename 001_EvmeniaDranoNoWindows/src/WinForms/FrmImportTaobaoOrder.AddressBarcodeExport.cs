/*
 * Handles several grid and toolbar actions of the Taobao order import window: opening a stock form
 * fetched from the HTTP server, changing a trade's shipping address through the TOP API,
 * barcode-driven finding and shipping of orders, row check-box toggling, and exporting trades or
 * refunds to Excel. Network work runs on BackgroundWorker instances whose DoWork handlers only
 * make the request and whose RunWorkerCompleted handlers update the UI on the form thread, each
 * pairing with the wait indicator shown before the worker starts. Barcode scans fill sendwareList,
 * which SendWareBatch then ships, and they read and extend the shared tradeStatusList cache of
 * local trade status. Each grid handler treats the second control of the selected tab page as the
 * active DataGridView and its first column as the check-box column holding "True" or "False" text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Trans;
using System.Collections.Specialized;
using System.Net;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Evmenia.DranoNo.Windows.Properties;
using System.Linq;
using System.Web;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Components.Enumerations;

/// <summary>
/// 导入淘宝订单窗口
/// </summary>
namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// Runs on a worker thread: posts service StockService, action GetStockForm and the stock
        /// form id from e.Argument as param1, and hands the body text and HTTP status back as a
        /// ResponseResult for the completed handler.
        /// </summary>
        private void requestStockFormWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webClient = new MyWebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection data = new NameValueCollection();
            data.Add("service", "StockService");
            data.Add("action", "GetStockForm");
            data.Add("param1", e.Argument.ToString());

            ResponseResult result = new ResponseResult();

            result.Text = webClient.Post(Utility.GetHttpServerAddress(), data);
            result.Status = webClient.StatusCode;
            // Drops the local reference to the client after the call; the result is carried only
            // through e.Result.
            webClient = null;
            e.Result = result;
        }

        /// <summary>
        /// Runs on the UI thread once the stock form request finishes; it ends the wait indicator,
        /// then either opens the form or shows the error.
        /// </summary>
        private void requestStockFormWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can outlive the window; once disposed, showing dialogs owned by it is
            // skipped.
            if (this.IsDisposed)
            {
                return;
            }

            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            ResponseError error = null;
            // An HTTP 200 body can still carry an error, so ParseError is tried first and the body
            // is parsed as a StockForm only when no error is found.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    StockForm stockForm = StockForm.ParseJSON(result.Text);
                    //出库单
                    if (stockForm.IOType == (int)StorageIO.Out)
                    {
                        FrmTakeOut form = new FrmTakeOut(FormType.Edit, stockForm, true);
                        form.ShowDialog(this);
                    }//入库单
                    else
                    {
                        FrmPutInBasic form = new FrmPutInBasic(FormType.View, stockForm, true);
                        form.ShowDialog(this);
                    }
                }
                else
                {
                    Utility.ShowError(error);
                }
            }
            else
            {
                // For a non-200 response the status code itself is turned into the error shown.
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }

        /// <summary>
        /// Polls for trades whose local status changed and, when any exist, submits them; IsClosing
        /// is cleared first so the submit runs as a normal update rather than as part of closing
        /// the window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            List<TopTradeStatus> list = TradeStatusManager.GetChangedList();
            if (list.Count > 0)
            {
                Utility.WriteLine("Begin SubmitUpdateStatus, count=" + list.Count);
                IsClosing = false;
                SubmitUpdateStatus(list);
            }
        }

        /// <summary>
        /// SelectAll only highlights rows; it leaves the check-box column unchanged, so the check
        /// menu items below act on this selection.
        /// </summary>
        private void menuCheckAll_Click(object sender, EventArgs e)
        {
            // The grid is found by position: the second control on the selected tab page.
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;
            list.SelectAll();
        }

        /// <summary>
        /// Writes "True" into the check cell of each selected row, whatever its current value.
        /// </summary>
        private void menuInversion_Click(object sender, EventArgs e)
        {
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;
            for (int i = 0; i < list.SelectedRows.Count; i++)
            {
                list.SelectedRows[i].Cells[0].Value = true.ToString();
            }
        }

        /// <summary>
        /// Writes "False" into the check cell of each selected row.
        /// </summary>
        private void menuUnChecked_Click(object sender, EventArgs e)
        {
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;
            for (int i = 0; i < list.SelectedRows.Count; i++)
            {
                list.SelectedRows[i].Cells[0].Value = false.ToString();
            }
        }

        private void lvWaitSended_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {

        }

        //修改地址
        private void btnUpdateAddress_Click(object sender, EventArgs e)
        {
            // The trade shown in the bottom detail tabs is kept in their Tag; with no trade there,
            // the click does nothing.
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null)
            {
                // A partially shipped trade and a distribution (fenxiao) trade are refused with a
                // message before any validation or request.
                if (trade.Status.Equals("SELLER_CONSIGNED_PART"))
                {
                    MessageBox.Show("订单已部分发货，不能修改地址");
                    return;
                }

                if ("fenxiao".Equals(trade.Type))
                {
                    MessageBox.Show("分销商订单不能修改地址");
                    return;
                }

                // Only when the required fields pass does the wait indicator appear and the worker
                // start, so a failed check leaves the form usable.
                if (CheckShippingaddress())
                {
                    Utility.ShowWait(this, null);
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(requestUpdateAddressWorker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestUpdateAddressWorker_RunWorkerCompleted);

                    // All address fields are trimmed text from the detail boxes; phone, mobile,
                    // district and zip may be empty since CheckShippingaddress does not require
                    // them.
                    TradeShippingaddressUpdateRequest req = new TradeShippingaddressUpdateRequest();
                    req.Tid = trade.Tid;
                    req.ReceiverName = txtReceiverName.Text.Trim();
                    req.ReceiverPhone = txtReceiverPhone.Text.Trim();
                    req.ReceiverMobile = txtReceiverMobile.Text.Trim();
                    req.ReceiverState = txtReceiverState.Text.Trim();
                    req.ReceiverCity = txtReceiverCity.Text.Trim();
                    req.ReceiverDistrict = txtReceiverDict.Text.Trim();
                    req.ReceiverAddress = txtReceiverAddress.Text.Trim();
                    req.ReceiverZip = txtReceiverZip.Text.Trim();

                    // The seller nick travels with the request because DoWork picks the TOP client
                    // by seller.
                    worker.RunWorkerAsync(new object[] { trade.SellerNick, req });
                }
            }
        }

        /// <summary>
        /// Checks, in this order, receiver name, province, city and street address; the first empty
        /// one (after trimming) gets a tooltip and the check returns false, so at most one tooltip
        /// shows per click.
        /// </summary>
        private bool CheckShippingaddress()
        {

            if (!(txtReceiverName.Text.Trim().Length > 0))
            {
                Utility.ShowToolTip(txtReceiverName, "请输入收件人姓名", true);
                return false;
            }

            if (!(txtReceiverState.Text.Trim().Length > 0))
            {
                Utility.ShowToolTip(txtReceiverState, "请输入收件人省份", true);
                return false;
            }

            if (!(txtReceiverCity.Text.Trim().Length > 0))
            {
                Utility.ShowToolTip(txtReceiverCity, "请输入收件人城市", true);
                return false;
            }

            if (!(txtReceiverAddress.Text.Trim().Length > 0))
            {
                Utility.ShowToolTip(txtReceiverAddress, "请输入收件人街道地址", true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unpacks the seller nick and request packed by btnUpdateAddress_Click, sends the request
        /// through that seller's TOP client, and only when TOP reports no error saves the same
        /// address fields to the local trade store, so the local copy follows a successful remote
        /// change.
        /// </summary>
        private void requestUpdateAddressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg = e.Argument as object[];
            string sellerNick = arg[0] as string;
            TradeShippingaddressUpdateRequest request = arg[1] as TradeShippingaddressUpdateRequest;

            TopClient client = AppCache.GetTopClient(sellerNick);
            TradeShippingaddressUpdateResponse response = client.Request(request);
            if (!response.IsError)
            {
                TBTradeManager.SaveAddress(request.Tid.Value, request.ReceiverName, request.ReceiverPhone, request.ReceiverMobile, request.ReceiverState, request.ReceiverCity, request.ReceiverDistrict, request.ReceiverAddress, request.ReceiverZip);
            }
            // The response is returned whether or not it is an error; the completed handler
            // decides what to show.
            e.Result = response;
        }

        /// <summary>
        /// Reports the outcome of the address update and, on success, copies the new address into
        /// the in-memory trade and rebinds the grid.
        /// </summary>
        private void requestUpdateAddressWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);
            // An exception in DoWork leaves e.Error set; the response is then treated as missing
            // and a busy-server message is shown.
            TradeShippingaddressUpdateResponse response = e.Error == null ? e.Result as TradeShippingaddressUpdateResponse : null;

            if (response == null)
            {
                MessageBox.Show("更改失败，服务器正忙");
                return;
            }

            if (response.IsError)
            {
                // The TOP sub-error message and sub-error code are joined directly after the
                // failure text.
                MessageBox.Show(string.Format("更改失败 {0}{1}", response.SubErrMsg, response.SubErrCode));
            }
            else
            {

                // The trade is looked up by the id echoed in the response rather than taken from
                // the bottom tab Tag, which may have changed while the request ran.
                Trade trade = FindTrade(response.Trade.Tid);

                if (trade != null)
                {
                    // Values are read again from the text boxes at completion time, not from the
                    // request that was sent.
                    trade.ReceiverName = txtReceiverName.Text.Trim();
                    trade.ReceiverPhone = txtReceiverPhone.Text.Trim();
                    trade.ReceiverMobile = txtReceiverMobile.Text.Trim();
                    trade.ReceiverState = txtReceiverState.Text.Trim();
                    trade.ReceiverCity = txtReceiverCity.Text.Trim();
                    trade.ReceiverDistrict = txtReceiverDict.Text.Trim();
                    trade.ReceiverAddress = txtReceiverAddress.Text.Trim();
                    trade.ReceiverZip = txtReceiverZip.Text.Trim();

                    //重新绑定
                    RefreshTradeGridView();
                }

                MessageBox.Show("交易地址修改成功");
            }
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog; the offending
        /// cell value is only logged.
        /// </summary>
        private void lvWaitSended_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView list = sender as DataGridView;
            Utility.WriteLine(list.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        #region 条码输入相关
        /// <summary>
        /// Opens the scan-to-ship dialog with this form as its owner argument, and rebinds the
        /// trade list only when the dialog reports at least one success.
        /// </summary>
        private void btnBarcodeMode_Click(object sender, EventArgs e)
        {
            DlgScanSendGoods dlg = new DlgScanSendGoods(this);
            dlg.ShowDialog(this);
            if (dlg.Success > 0)
            {
                BindList(tradeList);
            }
        }

        /// <summary>
        /// Focus on the barcode box turns barcode mode on and relabels the button; leaving the box
        /// turns it off again.
        /// </summary>
        private void txtBarcode_Enter(object sender, EventArgs e)
        {
            btnBarcodeMode.Text = "关闭扫描(&C)";
            this.BarcodeMode = true;
        }

        private void txtBarcode_Leave(object sender, EventArgs e)
        {
            btnBarcodeMode.Text = "扫描模式(&C)";
            this.BarcodeMode = false;
        }

        /// <summary>
        /// A scanner ends each code with a line break, so the last completed code is the
        /// second-to-last line. Example: text "YT12345\r\n" gives Lines ["YT12345", ""], so index
        /// 0, "YT12345", is looked up. The length test ignores text of three characters or fewer.
        /// </summary>
        private void txtBarcode_TextChanged(object sender, EventArgs e)
        {
            if (txtBarcode.Text.Length > 3 && txtBarcode.Lines.Length > 1)
            {
                string barcode = txtBarcode.Lines[txtBarcode.Lines.Length - 2];
                selectedRowByBarcode(barcode);
            }
        }


        /// <summary>
        /// Escape clears the scanned text and moves focus to the mail number box, which also fires
        /// the Leave handler and ends barcode mode.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            //如果按下的是退出
            if (e.KeyCode.Equals(Keys.Escape))
            {
                txtBarcode.Text = string.Empty;
                this.ActiveControl = txtMailNum;
            }
        }

        /// <summary>
        /// Matches a scanned code against the waybill number column of the active grid; depending
        /// on BarcodeAction it either checks the matching rows (Find) or queues them for shipping
        /// (Send), then ships any queued rows in one batch.
        /// </summary>
        private void selectedRowByBarcode(string code)
        {
            Utility.Log("this.ActiveControl=" + this.ActiveControl);
            Utility.Log("selectedRowByBarcode code=" + code);

            // Codes shorter than three characters are ignored before any grid work.
            if (code.Length < 3)
            {
                return;
            }
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;

            //查找运单号所在的列
            int indexONum = -1;
            for (int i = 0; i < list.Columns.Count; i++)
            {
                if (list.Columns[i].HeaderText.Equals("运单号"))
                {
                    indexONum = i;
                    break;
                }
            }
            bool success = false;

            // The shipping queue is rebuilt on every scan, so only rows matching this code are
            // sent.
            sendwareList = new List<SendWareItem>();

            if (indexONum >= 0)
            {
                for (int i = 0; i < list.Rows.Count; i++)
                {
                    // Every row whose waybill text equals the code is processed, so one code can
                    // match several trades.
                    if (list.Rows[i].Cells[indexONum].Value != null && code == list.Rows[i].Cells[indexONum].Value.ToString())
                    {
                        //处理操作 发货、查找
                        if ("Find".Equals(BarcodeAction))
                        {
                            list.Rows[i].Cells[0].Value = true.ToString();
                        }
                        else if ("Send".Equals(BarcodeAction))
                        {
                            Trade trade = list.Rows[i].Tag as Trade;
                            TopTradeLocal localInfo = null;
                            // A trade with no local status record gets one created and cached in
                            // tradeStatusList before its express details are read.
                            if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                            {
                                TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                                tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                            }
                            if (tradeStatusList.ContainsKey(trade.Tid))
                            {
                                localInfo = tradeStatusList[trade.Tid];
                            }
                            // A row is queued only when it is waiting to ship or partly shipped
                            // and both express company and waybill code are non-empty; other
                            // matching rows are still selected and counted as found.
                            if (localInfo != null && (trade.Status.Equals("WAIT_SELLER_SEND_GOODS") || trade.Status.Equals("SELLER_CONSIGNED_PART")) && localInfo.ExpressCompany.Length > 0 && localInfo.ExpressCode.Length > 0)
                            {
                                // A waybill failing the format check stops the whole scan: the
                                // message names the buyer, the cursor moves to column 9 of that
                                // row, and nothing queued so far is shipped.
                                if (CheckExpressCode(localInfo.ExpressCompany, localInfo.ExpressCode))
                                {
                                    // Partly shipped trades pass their unshipped sub-order ids
                                    // from GetSubTid so only those orders are sent.
                                    sendwareList.Add(new SendWareItem(trade.Tid, localInfo.ExpressCompany, localInfo.ExpressCode, trade, false, GetSubTid(trade)));
                                }
                                else
                                {
                                    MessageBox.Show(string.Format("\"{0}\"的订单，运单号“{1}”格式是错误的，请更正后再发货", trade.BuyerNick, localInfo.ExpressCode));
                                    list.CurrentCell = list.Rows[i].Cells[9];
                                    return;
                                }
                            }
                        }
                        list.CurrentCell = list.Rows[i].Cells[0];
                        success = true;
                    }
                }
            }


            if (!success)
            {
                Utility.WriteLine("找不到运单号：" + code + " 对应的订单");
            }

            //发货包裹
            if (sendwareList.Count > 0)
            {
                SendWareBatch();
            }

        }

        /// <summary>
        /// Lists the sub-order ids still waiting to ship, comma-separated, for a partly shipped
        /// trade. Example: orders 11 and 13 waiting and 12 shipped gives "11,13". Returns null for
        /// any other trade status or when no sub-order is waiting.
        /// </summary>
        public static string GetSubTid(Trade trade)
        {
            if ("SELLER_CONSIGNED_PART".Equals(trade.Status))
            {

                StringBuilder sb = new StringBuilder();
                foreach (Order order in trade.Orders)
                {
                    if ("WAIT_SELLER_SEND_GOODS".Equals(order.Status))
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(order.Oid);
                    }
                }
                if (sb.Length > 0)
                {
                    return sb.ToString();
                }

                return null;
            }
            return null;
        }


        #endregion

        //切换选中行的勾选状态
        private void lvWaitSended_KeyDown(object sender, KeyEventArgs e)
        {
            // Space flips the check cell of every selected row; EditedFormattedValue is read so a
            // check box still being edited is flipped from its displayed state.
            if (e.KeyCode.Equals(Keys.Space))
            {
                DataGridView list = sender as DataGridView;
                if (list.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < list.SelectedRows.Count; i++)
                    {
                        if (bool.Parse(list.SelectedRows[i].Cells[0].EditedFormattedValue.ToString()))
                        {
                            list.SelectedRows[i].Cells[0].Value = false.ToString();
                        }
                        else
                        {
                            list.SelectedRows[i].Cells[0].Value = true.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The refund tab has its own export built from grid cells; every other tab exports trade
        /// objects.
        /// </summary>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab.Name.Equals("tabAllRefund"))
            {
                ExportRefundToExcel();
                return;
            }

            ExportTradeToExcel();
        }

        /// <summary>
        /// Exports the checked trades of the active grid, or all trades held for it in tradeMaps
        /// when none are checked, into a fixed set of 29 columns.
        /// </summary>
        private void ExportTradeToExcel()
        {
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;

            List<Trade> tradeList = GetCheckedTrades(list);
            if (!(tradeList.Count > 0))
            {
                tradeList = tradeMaps[list.Name];
            }
            if (!(tradeList.Count > 0))
            {
                MessageBox.Show("没有订单可导出");
                return;
            }

            // Read once so every row uses the same SKU mode setting.
            bool enableSkuMode = Utility.EnableSkuMode;

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            fileDialog.AddExtension = true;
            fileDialog.DefaultExt = ".xls";
            fileDialog.FileName = "订单列表(" + CurrentNick.Replace(":", string.Empty) + ")_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            fileDialog.CheckPathExists = true;

            if (fileDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string filePath = fileDialog.FileName;
                // An empty workbook resource is first written to the chosen path, and the export
                // continues only if that succeeds; otherwise the method ends silently.
                if (Utility.SaveResourceToFile(Resources.oledb_empty, filePath))
                {
                    fileDialog.Dispose();

                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add("订单列表");
                    dataSet.Tables[0].Columns.Add("订单编号");
                    dataSet.Tables[0].Columns.Add("卖家会员名");
                    dataSet.Tables[0].Columns.Add("宝贝标题");
                    dataSet.Tables[0].Columns.Add("买家会员名");
                    dataSet.Tables[0].Columns.Add("发货状态");
                    dataSet.Tables[0].Columns.Add("物流公司");
                    dataSet.Tables[0].Columns.Add("运单号");
                    dataSet.Tables[0].Columns.Add("买家留言");
                    dataSet.Tables[0].Columns.Add("卖家备注");
                    dataSet.Tables[0].Columns.Add("交易时间");
                    dataSet.Tables[0].Columns.Add("付款时间");
                    dataSet.Tables[0].Columns.Add("货到付款");
                    dataSet.Tables[0].Columns.Add("退款状态");
                    dataSet.Tables[0].Columns.Add("订单数", typeof(double));
                    dataSet.Tables[0].Columns.Add("宝贝数量", typeof(double));
                    dataSet.Tables[0].Columns.Add("交易金额", typeof(double));
                    dataSet.Tables[0].Columns.Add("实付金额", typeof(double));
                    dataSet.Tables[0].Columns.Add("物流方式");
                    dataSet.Tables[0].Columns.Add("邮费", typeof(double));
                    dataSet.Tables[0].Columns.Add("收货人");
                    dataSet.Tables[0].Columns.Add("收货地址");
                    dataSet.Tables[0].Columns.Add("邮编");
                    dataSet.Tables[0].Columns.Add("手机号码");
                    dataSet.Tables[0].Columns.Add("联系电话");
                    dataSet.Tables[0].Columns.Add("宝贝详情");
                    dataSet.Tables[0].Columns.Add("重量", typeof(double));
                    dataSet.Tables[0].Columns.Add("订单状态");
                    dataSet.Tables[0].Columns.Add("发货时间");
                    dataSet.Tables[0].Columns.Add("支付宝账号");
                    for (int i = 0; i < tradeList.Count; i++)
                    {
                        object[] arr = new object[dataSet.Tables[0].Columns.Count];
                        Trade trade = tradeList[i];
                        // The status record used for this row is fetched before the cache is
                        // filled, so a trade missing from tradeStatusList is cached for later use
                        // but this row gets whatever FindTradeStatus returned.
                        TopTradeLocal localInfo = FindTradeStatus(trade.Tid);
                        if (!tradeStatusList.ContainsKey(trade.Tid))
                        {
                            tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                        }

                        arr[0] = trade.Tid.ToString();
                        arr[1] = trade.SellerNick;
                        arr[2] = trade.Title;
                        arr[3] = trade.BuyerNick;

                        // Waiting for buyer confirmation, finished and buyer-signed count as
                        // shipped; every other status is written as not shipped.
                        if (trade.Status.Equals("WAIT_BUYER_CONFIRM_GOODS") || trade.Status.Equals("TRADE_FINISHED") || trade.Status.Equals("TRADE_BUYER_SIGNED"))
                        {
                            arr[4] = "已发货";
                        }
                        else
                        {
                            arr[4] = "未发货";
                        }
                        if (AppCache.LogisticsCompanyList != null)
                        {
                            // The logistics company name is filled only when a company list is
                            // loaded and the stored company code maps to a non-empty name;
                            // otherwise the cell stays empty.
                            if (localInfo != null && localInfo.ExpressCompany != null && localInfo.ExpressCompany.Length > 0 && AppCache.GetLogisticsCompanyName(localInfo.ExpressCompany).Length > 0)
                            {
                                arr[5] = AppCache.GetLogisticsCompanyName(localInfo.ExpressCompany);
                            }
                        }
                        else
                        {
                            arr[5] = null;
                        }
                        if (localInfo != null)
                        {
                            arr[6] = localInfo.ExpressCode;
                        }
                        arr[7] = trade.BuyerMessage;
                        string mark = string.Empty;
                        // Seller flags 1 to 5 become a colour prefix (red, yellow, green, blue,
                        // purple) before the memo; any other flag leaves the memo bare.
                        switch (trade.SellerFlag)
                        {
                            case 1:
                                mark = "红:";
                                break;
                            case 2:
                                mark = "黄:";
                                break;
                            case 3:
                                mark = "绿:";
                                break;
                            case 4:
                                mark = "蓝:";
                                break;
                            case 5:
                                mark = "紫:";
                                break;

                        }
                        arr[8] = mark + trade.SellerMemo;
                        arr[9] = trade.Created;
                        arr[10] = trade.PayTime;
                        if (trade.Type.Equals("cod"))
                        {
                            arr[11] = "YES";
                        }
                        else
                        {
                            arr[11] = "NO";
                        }
                        arr[12] = GetRefundStatusText(trade.Orders);
                        arr[13] = trade.Orders.Count;
                        arr[14] = trade.Num;
                        arr[15] = trade.TotalFee;
                        // Amount actually paid is payment minus postage. Example: payment "105.00"
                        // and post fee "5.00" gives 100.
                        arr[16] = Utility.ParseDouble(trade.Payment) - Utility.ParseDouble(trade.PostFee);
                        string post = string.Empty;

                        // Unknown shipping types leave the text empty; when IsLgtype is set the
                        // aging type is appended in parentheses, e.g. "快递(x)".
                        switch (trade.ShippingType)
                        {
                            case "free":
                                post = "卖家包邮";
                                break;
                            case "post":
                                post = "平邮";
                                break;
                            case "express":
                                post = "快递";
                                break;
                            case "ems":
                                post = "EMS";
                                break;
                            case "virtual":
                                post = "虚拟发货";
                                break;
                        }
                        if (trade.IsLgtype)
                        {
                            post = post + "(" + trade.LgAgingType + ")";
                        }
                        arr[17] = post;
                        arr[18] = trade.PostFee;
                        arr[19] = trade.ReceiverName;
                        // Province, city, district and street are joined with no separator into
                        // one address cell.
                        arr[20] = trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict + trade.ReceiverAddress;
                        arr[21] = trade.ReceiverZip;
                        arr[22] = trade.ReceiverMobile;
                        arr[23] = trade.ReceiverPhone;
                        StringBuilder detail = new StringBuilder();
                        // Orders whose refund succeeded are left out of the item detail; each
                        // remaining order goes on its own line.
                        for (int j = 0; j < trade.Orders.Count; j++)
                        {
                            Order order = trade.Orders[j];
                            if (!"SUCCESS".Equals(order.RefundStatus))
                            {
                                if (detail.Length > 0)
                                {
                                    detail.AppendLine();
                                }
                                string sku = null;
                                // JD trades use the outer SKU id as the SKU text; others take the
                                // SKU name from the properties string, with the fenxiao flag
                                // passed along.
                                if ("JD".Equals(trade.TradeFrom))
                                {
                                    sku = order.OuterSkuId;
                                }
                                else
                                {
                                    sku = GetSkuName(order.SkuPropertiesName, trade.Type.Equals("fenxiao"));
                                }
                                // Each line reads name, optional "/outerSkuId" when SKU mode is on
                                // and the id exists, the SKU text, then the quantity. Example:
                                // name "Cup", outer SKU "C1", SKU "Red", quantity 2 gives "Cup/C1
                                // Red(2件); ".
                                detail.Append(string.Format("{0}{1} {2}({3}件); ", GetProductNameForPrint(order.NumIid, order.Title, order.Snapshot, order.OuterIid), (enableSkuMode && !string.IsNullOrEmpty(order.OuterSkuId)) ? ("/" + order.OuterSkuId) : string.Empty, sku, order.Num));
                            }
                        }
                        arr[24] = detail.ToString();
                        // The weight column is filled from AvailableConfirmFee parsed as a number.
                        arr[25] = Utility.ParseDouble(trade.AvailableConfirmFee);
                        arr[26] = GetOrderStatusText(trade.Status);
                        arr[27] = trade.ConsignTime;
                        arr[28] = trade.BuyerAlipayNo;
                        dataSet.Tables[0].Rows.Add(arr);
                    }
                    // Any export exception is shown to the user, and the data set is disposed
                    // either way.
                    try
                    {
                        //导出
                        ExcelManager.ExportExcelWithMyXls(dataSet, filePath);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        dataSet.Dispose();
                    }
                }
            }

        }

        /// <summary>
        /// Exports the refund grid as shown: checked rows, or all rows when none are checked, with
        /// one output column per grid column after the first.
        /// </summary>
        private void ExportRefundToExcel()
        {
            DataGridView list = grdAllRefunds;
            List<DataGridViewRow> checkedList = GetCheckedRows(list);
            if (!(checkedList.Count > 0))
            {
                for (int i = 0; i < list.Rows.Count; i++)
                {
                    checkedList.Add(list.Rows[i]);
                }
            }
            if (!(checkedList.Count > 0))
            {
                MessageBox.Show("没有订单可导出");
                return;
            }

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            fileDialog.AddExtension = true;
            fileDialog.DefaultExt = ".xls";
            fileDialog.FileName = "退款单列表(" + CurrentNick.Replace(":", string.Empty) + ")_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            fileDialog.CheckPathExists = true;

            if (fileDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string filePath = fileDialog.FileName;
                if (Utility.SaveResourceToFile(Resources.oledb_empty, filePath))
                {
                    fileDialog.Dispose();

                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add("退款单列表");
                    // Column 0 is the check-box column and is skipped, so grid column j becomes
                    // data column j-1.
                    for (int i = 1; i < list.Columns.Count; i++)
                    {
                        // The money test is a substring search in "订单总金额,退还金额", so any header
                        // contained in that text becomes a double column.
                        if ("订单总金额,退还金额".IndexOf(list.Columns[i].HeaderText) >= 0)
                        {
                            dataSet.Tables[0].Columns.Add(list.Columns[i].HeaderText, typeof(double));
                        }
                        else
                        {
                            dataSet.Tables[0].Columns.Add(list.Columns[i].HeaderText);
                        }
                    }

                    for (int i = 0; i < checkedList.Count; i++)
                    {
                        object[] arr = new object[list.Columns.Count - 1];
                        for (int j = 1; j < list.Columns.Count; j++)
                        {
                            if ("订单总金额,退还金额".IndexOf(list.Columns[j].HeaderText) >= 0)
                            {
                                // Money cells are parsed to numbers so they match the double
                                // column type; other cells are copied as their raw values.
                                arr[j - 1] = Utility.ParseDouble(checkedList[i].Cells[j].Value.ToString());
                            }
                            else
                            {
                                arr[j - 1] = checkedList[i].Cells[j].Value;
                            }
                        }
                        dataSet.Tables[0].Rows.Add(arr);
                    }

                    // Same export and error reporting as the trade export; the data set is
                    // disposed whether or not writing fails.
                    try
                    {
                        //导出
                        ExcelManager.ExportExcelWithMyXls(dataSet, filePath);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        dataSet.Dispose();
                    }
                }
            }
        }
    }
}
