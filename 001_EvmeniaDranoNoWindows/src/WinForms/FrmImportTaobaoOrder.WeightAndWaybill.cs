/*
 * Handles the waybill and weight actions of the order-import form for the trade shown in the
 * bottom tabs: changing its express company and tracking number, writing a typed weight into the
 * selected order row, showing a freight estimate, and cancelling a waybill through the Taobao TOP
 * API. Handlers that need the trade read it from tabContainerBottom.Tag. Delivery templates are
 * fetched over HTTP on a BackgroundWorker, cached in AppCache.DeliveryTemplates, and then used to
 * recompute the freight. Waybill cancellation builds its request on the UI thread, calls TOP and
 * marks the code canceled on a worker, and reports the outcome when the worker completes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Reports.WLB;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 通过淘宝API导入订单的主界面
    /// </summary>
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// 重新发货
        /// </summary>
        private void btnReSendWare_Click(object sender, EventArgs e)
        {
            //修改物流公司和快递单号
            DlgChangeCompanyCode dccc = new DlgChangeCompanyCode();
            // The shown trade, with the current company and tracking number as starting values, is
            // handed to the dialog.
            Trade trade = tabContainerBottom.Tag as Trade;
            dccc.Trade = trade;
            // With no company selected, the dialog's company code is left unset.
            if (cmbCompany.SelectedValue != null)
                dccc.CompanyCode = cmbCompany.SelectedValue.ToString();
            dccc.ExpressCode = txtExpressCode.Text;
            dccc.ShowDialog(this);

            // Nothing is stored unless the dialog was closed with OK.
            if (dccc.DialogResult.Equals(DialogResult.OK))
            {
                TopTradeLocal local = null;
                // When FindTrade returns zero or less, a local status record is created and loaded
                // into tradeStatusList, so the lookup below can find it.
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                // If the record exists in storage but is not in tradeStatusList, local stays null
                // and nothing is saved.
                if (tradeStatusList.ContainsKey(trade.Tid))
                {
                    local = tradeStatusList[trade.Tid];
                }
                if (local != null)
                {
                    //保存运单信息
                    if (TradeStatusManager.SaveExpressInfo(trade.Tid, dccc.CompanyCode, dccc.ExpressCode))
                    {
                        // The cached record and the controls are updated only after
                        // SaveExpressInfo reports success.
                        local.ExpressCompany = dccc.CompanyCode;
                        local.ExpressCode = dccc.ExpressCode;
                        // The handler is detached while the value is set in code, so
                        // cmbCompany_SelectedIndexChanged does not run for this change; it is
                        // reattached straight after.
                        cmbCompany.SelectedIndexChanged -= cmbCompany_SelectedIndexChanged;
                        cmbCompany.SelectedValue = dccc.CompanyCode;
                        cmbCompany.SelectedIndexChanged += cmbCompany_SelectedIndexChanged;
                        txtExpressCode.Text = dccc.ExpressCode;

                        RefreshTradeGridView();
                    }
                }
            }
        }

        ///保存重量
        private void btnSaveWeight_Click(object sender, EventArgs e)
        {
            // The grid is taken as control index 1 of the selected tab, and the refunds grid is
            // excluded from weight edits.
            DataGridView grdTaobaoOrders = tabContainer.SelectedTab.Controls[1] as DataGridView;
            if (grdTaobaoOrders != grdAllRefunds)
            {
                if (grdTaobaoOrders.SelectedRows.Count > 0)
                {
                    // Only the first selected row gets the weight, stored in cell 25 as the value
                    // parsed by Utility.ParseDouble.
                    grdTaobaoOrders.SelectedRows[0].Cells[25].Value = Utility.ParseDouble(txtWeight.Text);
                }
            }
        }

        private void txtWeight_TextChanged(object sender, EventArgs e)
        {
            //计算和显示运费
            Trade trade = tabContainerBottom.Tag as Trade;

            // A freight figure is shown only when a trade is present, the bottom tabs are enabled,
            // a company is selected and templates are loaded; otherwise "未知" is shown, which is
            // the case until the template worker completes.
            if (trade != null && tabContainerBottom.Enabled && cmbCompany.SelectedValue != null && AppCache.DeliveryTemplates != null)
            {
                double weight = Utility.ParseDouble(txtWeight.Text);
                // Freight depends on the item count (trade.Num cast to int), the weight, the
                // company code and the receiver's province.
                double freightCost = DlgTakeOutTo.GetFreightCost((int)trade.Num, weight, cmbCompany.SelectedValue.ToString(), trade.ReceiverState);
                txtFreightCost.Text = freightCost.ToString();
            }
            else
            {
                //查询失败
                txtFreightCost.Text = "未知";
            }
        }

        private void txtWeight_KeyDown(object sender, KeyEventArgs e)
        {
            //回车保存重量信息
            if (e.KeyCode == Keys.Return)
            {
                // Enter reuses the save-weight handler, then selects the text so the next typed
                // weight replaces the old one.
                btnSaveWeight_Click(txtWeight, e);
                txtWeight.SelectAll();
            }
        }

        /// <summary>
        /// 加载运费查询用的物流模版
        /// </summary>
        public void LoadDeliveryTemplates()
        {
            // The template request runs on a worker thread so the form stays responsive during the
            // HTTP post.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += requestDeliveryTemplatesWorker_DoWork;
            worker.RunWorkerCompleted += requestDeliveryTemplatesWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        private void requestDeliveryTemplatesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork only builds a ResponseResult and touches no controls, since it does not run
            // on the UI thread.
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("service", "DeliveryTemplateService");
            nvc.Add("action", "GetList");
            ResponseResult result = new ResponseResult();
            // The service and action pairs are posted as form fields, and the HTTP status is kept
            // alongside the body for the completion handler.
            result.Text = client.Post(Utility.GetHttpServerAddress(), nvc);
            result.Status = client.StatusCode;
            client = null;

            e.Result = result;
        }
        private void requestDeliveryTemplatesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the form has been closed, the result is dropped and the cache is not filled.
            if (this.IsDisposed) return;

            ResponseResult rs = e.Result as ResponseResult;
            ResponseError error = null;
            // Only an OK status whose body parses without an error fills the cache; both other
            // outcomes are just logged.
            if (rs.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(rs.Text);
                if (error == null)
                {
                    AppCache.DeliveryTemplates = DeliveryTemplate.ParseJSONArray(rs.Text);
                    // Null arguments are passed because the handler does not use them; this
                    // recomputes the freight for the weight already shown, now that templates
                    // exist.
                    txtWeight_TextChanged(null, null);
                }
                else
                {
                    Utility.WriteLine("requestDeliveryTemplatesWorker error:" + error);
                }
            }
            else
            {
                Utility.WriteLine("requestDeliveryTemplatesWorker error:" + Utility.ParseError(rs.Status));
            }
        }

        /// <summary>
        /// 废弃面单
        /// </summary>
        private void btnRecycleCode_Click(object sender, EventArgs e)
        {
            //废弃面单
            Trade trade = tabContainerBottom.Tag as Trade;
            // Without a trade in the bottom tabs, the button does nothing.
            if (trade != null)
            {
                if (Utility.ShowConfirmDialog("确定取消此面单[" + txtExpressCode.Text.Trim() + "]吗？\n\n说明：物流公司确认此运单无物流信息后，将重新派发新的运单号"))
                {
                    if (cmbCompany.SelectedValue == null)
                    {
                        MessageBox.Show("请选择物流公司");
                        return;
                    }
                    // The company is checked only after the user confirms, so the confirmation can
                    // show an empty choice.
                    string logisticsCode = cmbCompany.SelectedValue.ToString();
                    string waybillCode = txtExpressCode.Text.Trim();

                    // A null instance means the company has no waybill support, and the cancel
                    // stops here.
                    WlbBase wlbInstance = WlbBase.CreateInstance(logisticsCode);
                    if (wlbInstance == null)
                    {
                        MessageBox.Show("暂时不支持该物流公司");
                        return;
                    }
                    // When UniformIdentity is false, the trade's own shop nick picks the Taobao
                    // status; otherwise the main nick is used.
                    string nick = Utility.TaobaoMainNick;
                    //如果需要每家店铺独立，则使用Trade的昵称
                    if (!wlbInstance.UniformIdentity)
                    {
                        nick = trade.SellerNick;
                    }
                    //taobao uid
                    string userId = Utility.Ticket.UserId.ToString();
                    TaobaoStatus status = AppCache.FindTaobaoStatus(nick);
                    if (status != null)
                    {
                        userId = status.UserId.ToString();
                    }

                    // The wait indicator stays up until the completion handler calls CancelWait.
                    Utility.ShowWait(this, "请稍等...");

                    var serviceRequest = new Top.Api.Request.WlbWaybillICancelRequest();
                    // The body is a JSON string carrying cp_code, real_user_id, the order ids from
                    // BuildFullOrderIds, waybill_code and a fixed package_id of -1.
                    serviceRequest.WaybillApplyCancelRequest = "{\"cp_code\":\"" + logisticsCode + "\",\"real_user_id\":\"" + userId + "\"," + "\"trade_order_list\":["
                        + DlgPrintWLB.BuildFullOrderIds(trade.Tid.ToString()) + "],\"waybill_code\":\"" + waybillCode + "\",\"package_id\":\"-1\"}";


                    BackgroundWorker worker = new BackgroundWorker();
                    worker.WorkerSupportsCancellation = true;
                    worker.DoWork += requestCancelWaybillCodeWorker_DoWork;
                    worker.RunWorkerCompleted += requestCancelWaybillCodeWorker_RunWorkerCompleted;
                    // DoWork unpacks the argument array by index, so the order request, seller
                    // nick, company code, waybill code must stay as is.
                    worker.RunWorkerAsync(new object[] { serviceRequest, trade.SellerNick, logisticsCode, waybillCode });
                }
            }
        }
        private void requestCancelWaybillCodeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] param = e.Argument as object[];

            Top.Api.Request.WlbWaybillICancelRequest request = param[0] as Top.Api.Request.WlbWaybillICancelRequest;
            string sellerNick = param[1] as string;
            string logisticsCode = param[2] as string;
            string waybillCode = param[3] as string;

            List<string> waybillCodes = new List<string>();

            // The TOP client is chosen by the trade's seller nick, which can differ from the nick
            // used for the user id.
            TopClient client = AppCache.GetTopClient(sellerNick);
            var serviceResponse = client.Request<Top.Api.Response.WlbWaybillICancelResponse>(request);

            // The code is marked canceled locally only when a response came back, is not an error,
            // and reports CancelResult true.
            if (serviceResponse != null && !serviceResponse.IsError && serviceResponse.CancelResult)
            {
                waybillCodes.Add(waybillCode);
            }

            if (waybillCodes.Count > 0)
            {
                WlbWaybillCodeV2Manager.UpdateCanceled(logisticsCode, waybillCodes);
            }

            // The response, possibly null, goes to the completion handler, which tells the three
            // failure cases apart.
            e.Result = serviceResponse;
        }
        private void requestCancelWaybillCodeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a closed form the handler returns before CancelWait, so no dialog is shown.
            if (this.IsDisposed) return;

            Utility.CancelWait(this);


            Top.Api.Response.WlbWaybillICancelResponse rs = e.Result as Top.Api.Response.WlbWaybillICancelResponse;

            if (rs == null)
            {
                MessageBox.Show("取消失败：无法访问淘宝服务");
            }
            else
            {
                if (rs.IsError)
                {
                    // The message prefers SubErrMsg and falls back to SubErrCode when it is empty.
                    MessageBox.Show("取消失败：" + (string.IsNullOrEmpty(rs.SubErrMsg) ? rs.SubErrCode : rs.SubErrMsg));
                }
                else
                {
                    if (!rs.CancelResult)
                    {
                        MessageBox.Show("取消失败");
                    }
                    else
                    {
                        // The tracking number becomes "0" and the leave handler is run as if the
                        // user had left the box, so it processes the new value.
                        txtExpressCode.Text = "0";
                        txtExpressCode_Leave(txtExpressCode, null);
                        MessageBox.Show("取消成功");
                    }
                }
            }
        }

        private void btnExportOrderToExcel_Click(object sender, EventArgs e)
        {
            ExportTradeOrderToExcel();
        }


        /// <summary>
        /// 运费模版的地区映射配置文件
        /// </summary>
        public static string AreaMapDatPath = Application.StartupPath + "/Data/AreaMap.dat";

        /// <summary>
        /// 物流公司配置文件
        /// </summary>
        public static string LogisticsCompanyDatPath = Application.StartupPath + "/Data/Logistics.dat";

        /// <summary>
        /// Maps long keys to outer id strings; being static, it is shared by every instance of the
        /// form.
        /// </summary>
        static Dictionary<long, string> GiftItemOuterIdMap = new Dictionary<long, string>();
    }
}
