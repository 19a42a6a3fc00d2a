/*
 * Supplies the order-import form's stock and status labels, its trade and refund searches, the
 * refund grids and the return-to-warehouse and take-out dialogs. A refund search runs
 * TBRefundManager.GetRefundList on a background worker and fills grdAllRefunds on completion.
 * Selecting a row loads the full trade, caches it on the row and binds the detail tabs.
 * BindTabRefund fetches refunds one by one on a second worker to fill grdRefund, whose checked
 * rows feed btnBuildRefundForm_Click and ImportRefundForms. Local take-out records come from
 * TradeStatusManager and are cached in tradeStatusList, which btnSearch, selection and export code
 * share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.DataProviders.Entities;

using XPTable;
using XPTable.Events;
using XPTable.Models;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Jayrock.Json;
using Jayrock.Json.Conversion;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// Labels an order line "缺货(n)" or "有货(n)" from the summed EndNum of the stock rows
        /// matching the order's SKU or sale properties. The line is out of stock when the sum is at
        /// most zero, or when the order is WAIT_SELLER_SEND_GOODS and the sum is below order.Num.
        /// For example, a sum of 2 with Num 3 gives "缺货(2)" while awaiting shipment, but "有货(2)" in
        /// any other status. Returns an empty string when product is null or no branch finds a
        /// match.
        /// </summary>
        private static string StockoutTip(Order order, Product product) {
            string tip = string.Empty;
            if (product != null) {
                #region 有货和缺货
                // Fills order.Iid as a side effect whenever a product is given, even if no tip is
                // produced.
                order.Iid = product.ItemId.ToString();
                // The branches below run only when stock rows exist; a null or empty StockDetail
                // is handled at the end.
                if ((product.StockDetail != null) && (product.StockDetail.Count > 0)) {
                    // SKU mode matches stock rows by SkuCode; otherwise rows are matched by their
                    // SpecProps XML.
                    if (Utility.EnableSkuMode) {
                        // skuMode
                        if ((product.SkuItems == null) || (product.IsComponent == 1)) {
                            // 无属性
                            double srcNum = 0;
                            // Without SKU items, or for a component product, only stock rows that
                            // carry neither a SkuCode nor SpecProps are counted.
                            foreach (Stock stock in product.StockDetail) {
                                if (string.IsNullOrEmpty(stock.SkuCode) && string.IsNullOrEmpty(stock.SpecProps)) {
                                    srcNum += stock.EndNum;
                                }
                            }
                            if ((srcNum <= 0) ||
                                (("WAIT_SELLER_SEND_GOODS".Equals(order.Status)) && (srcNum < order.Num))) {
                                tip = "缺货(" + srcNum + ")";
                            } else {
                                tip = "有货(" + srcNum + ")";
                            }
                        } else if (product.SkuItems != null) {
                            // 有属性
                            SkuItem item = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId);
                            // Falls back to OuterIid when OuterSkuId finds no SKU item; if both
                            // miss, the tip stays empty.
                            if (item == null) {
                                item = AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                            }
                            if (item != null) {
                                double srcNum = 0;
                                foreach (Stock stock in product.StockDetail) {
                                    // Sums every stock row whose SkuCode equals the matched item's
                                    // code.
                                    if ((stock.SkuCode != null) && stock.SkuCode.Equals(item.SkuCode)) {
                                        srcNum += stock.EndNum;
                                    }
                                }
                                if ((srcNum <= 0) ||
                                    (("WAIT_SELLER_SEND_GOODS".Equals(order.Status)) && (srcNum < order.Num))) {
                                    tip = "缺货(" + srcNum + ")";
                                } else {
                                    tip = "有货(" + srcNum + ")";
                                }
                            }
                        }
                    } else {
                        // 尺码/颜色
                        if ((product.SpecProps == null) || (product.IsComponent == 1)) {
                            // 无属性
                            double srcNum = 0;
                            foreach (Stock stock in product.StockDetail) {
                                if (string.IsNullOrEmpty(stock.SkuCode) && string.IsNullOrEmpty(stock.SpecProps)) {
                                    srcNum += stock.EndNum;
                                }
                            }
                            if ((srcNum <= 0) ||
                                (("WAIT_SELLER_SEND_GOODS".Equals(order.Status)) && (srcNum < order.Num))) {
                                tip = "缺货(" + srcNum + ")";
                            } else {
                                tip = "有货(" + srcNum + ")";
                            }
                        } else if ((product.SpecProps != null) && (order.SkuId != null)
                            && !string.IsNullOrEmpty(order.SkuPropertiesName)) {
                            // 有属性
                            if (product.SalePropsValidOptions == null) {
                                // Parses the sale properties lazily so that SalePropsValidOptions
                                // is populated before it is tiled.
                                Utility.ParseSaleProps(product);
                            }
                            // Each returned string is parsed as a JSON object of property name to
                            // value, one object per combination.
                            List<string> strset = Utility.TileSaleProps(product.SalePropsValidOptions, 2);
                            if (strset != null) {
                                foreach (string p in strset) {
                                    JsonObject jo = JsonConvert.Import(p) as JsonObject;
                                    bool match = false;
                                    List<string> formatProps = new List<string>();
                                    // Builds ":value;" fragments, one per property, for fuzzy
                                    // matching against the order's property text.
                                    foreach (object key in jo.Names) {
                                        string name = key as string;
                                        formatProps.Add(":" + jo[name] + ";");
                                    }
                                    // A trailing ";" is appended so that the order's last property
                                    // ends the same way as the fragments.
                                    match = DlgTakeOutTo.FuzzyMatchProperties(FrmImportTaobao.escapeProps(order.SkuPropertiesName) + ";", formatProps);
                                    // Retries with ClearTbOrderProps when a "[" appears after the
                                    // first character; a "[" at index 0 does not trigger the
                                    // retry.
                                    if (!match && order.SkuPropertiesName.IndexOf("[") > 0) {
                                        match = DlgTakeOutTo.FuzzyMatchProperties(FrmImportTaobao.escapeProps(FrmImportTaobao.ClearTbOrderProps(order.SkuPropertiesName)) + ";", formatProps);
                                    }
                                    if (match) {
                                        double srcNum = 0;
                                        // Rebuilds the props XML in the JSON object's name order;
                                        // the comparison below is an exact string match against
                                        // stock.SpecProps, so the element order and formatting
                                        // must match the stored form.
                                        StringBuilder sb = new StringBuilder(@"<SaleProps>");
                                        foreach (object key in jo.Names) {
                                            string name = key as string;
                                            sb.AppendFormat(@"<Prop Name=""{0}"" Value=""{1}"" />", name, jo[name]);
                                        }
                                        sb.Append(@"</SaleProps>");
                                        string props = sb.ToString();
                                        foreach (Stock stock in product.StockDetail) {
                                            if ((stock.SpecProps != null) && stock.SpecProps.Equals(props)) {
                                                srcNum += stock.EndNum;
                                            }
                                        }
                                        if ((srcNum <= 0) ||
                                            (("WAIT_SELLER_SEND_GOODS".Equals(order.Status)) && (srcNum < order.Num))) {
                                            tip = "缺货(" + srcNum + ")";
                                        } else {
                                            tip = "有货(" + srcNum + ")";
                                        }
                                        // Stops at the first matching combination, so later
                                        // combinations are never counted.
                                        break;
                                    }
                                }
                            }
                        } else if ((product.SpecProps != null) && (order.SkuId == null)) {
                            // 有属性,但订单无属性，并且只有一个销售属性可选
                            if (product.SalePropsValidOptions == null) {
                                Utility.ParseSaleProps(product);
                            }
                            List<string> strset = Utility.TileSaleProps(product.SalePropsValidOptions, 2);
                            // Only a product with exactly one combination is resolved, because an
                            // order without SkuId cannot pick among several; in every other case
                            // the tip stays empty.
                            if ((strset != null) && (strset.Count == 1)) {
                                JsonObject jo = JsonConvert.Import(strset[0]) as JsonObject;
                                double srcNum = 0;
                                StringBuilder sb = new StringBuilder(@"<SaleProps>");
                                foreach (object key in jo.Names) {
                                    string name = key as string;
                                    sb.AppendFormat(@"<Prop Name=""{0}"" Value=""{1}"" />", name, jo[name]);
                                }
                                sb.Append(@"</SaleProps>");
                                string props = sb.ToString();
                                foreach (Stock stock in product.StockDetail) {
                                    if ((stock.SpecProps != null) && stock.SpecProps.Equals(props)) {
                                        srcNum += stock.EndNum;
                                    }
                                }
                                if ((srcNum <= 0) ||
                                    (("WAIT_SELLER_SEND_GOODS".Equals(order.Status)) && (srcNum < order.Num))) {
                                    tip = "缺货(" + srcNum + ")";
                                } else {
                                    tip = "有货(" + srcNum + ")";
                                }
                            }
                        }
                    }
                } else {
                    // A null StockDetail yields an error tip asking for a restart, while an empty
                    // list yields "缺货(0)".
                    if (product.StockDetail == null) {
                        tip = "数据异常，请重启软件";
                    } else {
                        tip = "缺货(0)";
                    }
                }
                #endregion 库存
            }
            return tip;
        }

        /// <summary>
        /// Merges the refund states of a trade's orders into one label: "无" when no order is
        /// refunding, the shared label when every refunding order has the same one, and "多单退款" as
        /// soon as two labels differ. For example, WAIT_SELLER_AGREE plus SUCCESS returns "多单退款",
        /// while two WAIT_SELLER_AGREE orders return "待卖家同意".
        /// </summary>
        public static string GetRefundStatusText(List<Order> orders) {
            string refundStatus = "无";
            if (orders != null) {
                foreach (Order o in orders) {
                    if ((o.RefundStatus != null) && !o.RefundStatus.Equals("NO_REFUND")) {
                        string refund = GetRefundStatusText(o.RefundStatus);
                        // A length of one or less means the value is still the "无" placeholder, so
                        // an unknown code (which also maps to "无") is replaced by the next
                        // refunding order.
                        if (refundStatus.Length <= 1) {
                            refundStatus = refund;
                        } else if (!refund.Equals(refundStatus)) {
                            return "多单退款";
                        }
                    }
                }
            }
            return refundStatus;
        }

        /// <summary>
        /// Maps memo flag values 0 to 5 to their icons; any other value falls back to the flag-0
        /// icon.
        /// </summary>
        public static Image GetFlag(long flag) {
            switch (flag) {
                case 0:
                    return Properties.Resources.op_memo_0;
                case 1:
                    return Properties.Resources.op_memo_1;
                case 2:
                    return Properties.Resources.op_memo_2;
                case 3:
                    return Properties.Resources.op_memo_3;
                case 4:
                    return Properties.Resources.op_memo_4;
                case 5:
                    return Properties.Resources.op_memo_5;
                default:
                    return Properties.Resources.op_memo_0;
            }
        }

        /// <summary>
        /// Fills query with the buyer in slot 0, the creation-date bound in slot 1 and the status
        /// in slot 2 before downloading or loading.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            query[0] = txtBuyer.Text.Trim();
            if ("0".Equals(cmbCreateDate.SelectedValue)) {
                query[1] = "spec";
            } else {
                // A selected value of 7 gives the date seven days before AppCache.SystemTime as
                // yyyy-MM-dd; the value "0" is sent as "spec" instead.
                query[1] = AppCache.SystemTime.AddDays(-int.Parse(cmbCreateDate.SelectedValue.ToString())).ToString("yyyy-MM-dd");
            }
            // The status filter applies only while its panel is visible; otherwise "ALL" is used.
            if (pnlStatus.Visible && !"ALL".Equals(cmbStatus.SelectedValue)) {
                query[2] = (string)cmbStatus.SelectedValue;
            } else {
                query[2] = "ALL";
            }

            // Only a click on the button itself downloads when the setting is on; calls with any
            // other sender just reload local data.
            if (sender == btnSearch && UserSetting.SearchOrderAutoDownload) {
                DownloadTrades();
            } else {
                LoadData();
            }
        }

        /// <summary>
        /// Downloads only on a real button click with the setting on; any other caller reloads the
        /// refund list directly.
        /// </summary>
        private void btnSearchRefund_Click(object sender, EventArgs e) {
            if (UserSetting.SearchOrderAutoDownload && sender == btnSearchRefund) {
                DownloadRefunds();
            } else {
                LoadRefunds();
            }
        }

        /// <summary>
        /// Starts the refund search unless one is already running. The worker is created once and
        /// then reused, so its handlers are attached only once. The argument order (buyer, start
        /// time, status, mail number) must match the indices read in
        /// requestRefundListWorker_DoWork.
        /// </summary>
        public void LoadRefunds() {
            if (requestRefundListWorker != null && requestRefundListWorker.IsBusy) {
                Utility.WriteLine("正在加载，请等待...");
                return;
            }

            // The wait indicator shown here is cleared in
            // requestRefundListWorker_RunWorkerCompleted.
            Utility.ShowWait(this, null);
            grdAllRefunds.Rows.Clear();
            chkHeader5.Checked = false;
            if (requestRefundListWorker == null) {
                requestRefundListWorker = new BackgroundWorker();
                requestRefundListWorker.DoWork += new DoWorkEventHandler(requestRefundListWorker_DoWork);
                requestRefundListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestRefundListWorker_RunWorkerCompleted);
            }
            // The combo value is a day count subtracted from AppCache.SystemTime to give the
            // search start.
            DateTime start = AppCache.SystemTime.AddDays(-int.Parse(cmbRefundTime.SelectedValue.ToString()));
            requestRefundListWorker.RunWorkerAsync(new object[] { txtRefundBuyer.Text.Trim(), start,
                cmbRefundStatus.SelectedValue.ToString(), txtReturnMailno.Text});
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. It passes a null status for "ALL" so
        /// no status filter applies. An exception is caught and returned as its message, so the
        /// completion handler always receives a [refunds, error] pair.
        /// </summary>
        private void requestRefundListWorker_DoWork(object sender, DoWorkEventArgs e) {
            object[] args = e.Argument as object[];
            string buyer = (string)args[0];
            DateTime start = (DateTime)args[1];
            string refundStatus = (string)args[2];
            if ("ALL".Equals(refundStatus)) {
                refundStatus = null;
            }
            string returnMailNo = (string)args[3];
            
            // For the all-shops entry the seller argument is the quoted list from
            // GetAllSellerNicks rather than a single nick.
            string seller = ALL_SHOP.Equals(CurrentNick) ? GetAllSellerNicks() : CurrentNick;
            string error = null;
            List<Refund> refunds = null;
            try {
                refunds = TBRefundManager.GetRefundList(seller,
                    start.ToString("yyyy-MM-dd HH:mm:ss"), AppCache.SystemTime.ToString("yyyy-MM-dd HH:mm:ss"), buyer, refundStatus, returnMailNo);
            } catch (Exception ex) {
                error = ex.Message;
            }
            e.Result = new object[] { refunds, error };
        }

        // 淘宝查询每个店铺 refunds 需要传入 seller_nick，这多个 SellerNick 查询条件比较麻烦，
        // 因此生成"('123', '234')"网sql语句where中拼，这么做的唯一目的就是为了减少网络请求数
        private string GetAllSellerNicks() {
            // Nicks "a" and "o'b" produce "('a','o''b')": each single quote is doubled, and an
            // empty shop list gives "()".
            StringBuilder sb = new StringBuilder("(");
            foreach (TaobaoStatus status in AppCache.TaobaoStatusList) {
                // A length above one means at least one nick already follows the opening
                // parenthesis, so a comma is needed.
                if (sb.Length > 1) {
                    sb.Append(",");
                }
                sb.AppendFormat("'{0}'", (status.Nick ?? string.Empty).Replace("'", "''"));
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Returns early if the form was disposed while the worker ran, because touching its
        /// controls would then throw.
        /// </summary>
        private void requestRefundListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (IsDisposed) {
                return;
            }
            Utility.CancelWait(this);
            object[] r = e.Result as object[];
            List<Refund> refunds = r[0] as List<Refund>;
            // Rows are added only for a non-empty list with no error; an error shows a message,
            // and an empty result just refreshes the tab count.
            if ((refunds != null) && (refunds.Count > 0) && (r[1] == null)) {
                foreach (Refund refund in refunds) {
                    // Closed refunds are left out of the grid, so the tab count below reflects
                    // only the rows shown.
                    if (refund.Status.Equals("CLOSED")) {
                        continue;
                    }
                    // 显示入库信息
                    TopTradeLocal local = TradeStatusManager.GetTrade(refund.RefundId);
                    string log = "未入库";
                    if (local != null) {
                        if (local.IsTakeOut == 1) {
                            log = "√已入库(" + local.TakeOutTime.ToString("M月dd日 HH:mm:ss") + ")";
                        }
                    }

                    // Values must follow the grid's column order; the first cell is the checkbox,
                    // stored as the string "False".
                    int row = grdAllRefunds.Rows.Add("False", refund.SellerNick, refund.RefundId, refund.BuyerNick,
                        refund.Title, refund.TotalFee, refund.RefundFee, refund.Created,
                        GetOrderStatusText(refund.OrderStatus), GetRefundStatusText(refund.Status), GetGoodStatusText(refund.GoodStatus),
                        log, refund.Reason, refund.Desc, refund.CompanyName, refund.Sid, refund.Tid);
                    // The row's Tag holds the Refund that grdAllRefunds_SelectionChanged reads
                    // back.
                    grdAllRefunds.Rows[row].Tag = refund;
                    // Finished refunds are greyed and those awaiting seller approval are shown in
                    // red.
                    if (refund.Status.Equals("SUCCESS")) {
                        grdAllRefunds.Rows[row].DefaultCellStyle.ForeColor = Color.Gray;
                    } else if (refund.Status.Equals("WAIT_SELLER_AGREE")) {
                        grdAllRefunds.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
                    }
                }
                tabAllRefund.Text = "退款单(" + grdAllRefunds.Rows.Count + ")";
                tabAllRefund.Tag = true;
                // Calls the selection handler by hand so the detail tabs follow the newly filled
                // grid.
                grdAllRefunds_SelectionChanged(grdAllRefunds, null);
            } else {
                if (r[1] != null) {
                    MessageBox.Show("发生错误：" + (string)r[1] + "，操作中断");
                } else {
                    tabAllRefund.Text = "退款单(" + grdAllRefunds.Rows.Count + ")";
                }
            }
        }

        /// <summary>
        /// Maps Taobao trade status codes to display labels; both closed codes share one label, and
        /// unknown codes give an empty string.
        /// </summary>
        public static string GetOrderStatusText(string status) {
            switch (status) {
                case "TRADE_NO_CREATE_PAY": return "非支付宝交易";
                case "PAY_PENDING": return "付款确认中";
                case "WAIT_BUYER_PAY": return "待买家付款";
                case "WAIT_SELLER_SEND_GOODS": return "待卖家发货";
                case "SELLER_CONSIGNED_PART": return "卖家部分发货";
                case "WAIT_BUYER_CONFIRM_GOODS": return "待买家确认收货";
                case "TRADE_BUYER_SIGNED": return "买家已签收";
                case "TRADE_FINISHED": return "交易成功";
                case "WAIT_SELLER_CONFIRM_PAY": return "待确认收款";
                case "TRADE_REFUNDING": return "退款中";
                case "TRADE_CLOSED":
                case "TRADE_CLOSED_BY_TAOBAO": return "交易关闭";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// A null status gives an empty string, but an unknown code gives "无"; the list overload
        /// above depends on that "无" placeholder.
        /// </summary>
        public static string GetRefundStatusText(string status) {
            if (status == null) {
                return string.Empty;
            }
            switch (status) {
                case "WAIT_SELLER_AGREE": return "待卖家同意";
                case "WAIT_BUYER_RETURN_GOODS": return "待买家退货";
                case "WAIT_SELLER_CONFIRM_GOODS": return "待卖家确认收货";
                case "SELLER_REFUSE_BUYER": return "卖家拒绝退款";
                case "CLOSED": return "退款关闭";
                case "SUCCESS": return "退款成功";
                default: return "无";
            }
        }

        /// <summary>
        /// Maps the buyer's goods status to a label, or an empty string for any other value.
        /// </summary>
        private string GetGoodStatusText(string status) {
            switch (status) {
                case "BUYER_NOT_RECEIVED": return "未收到货";
                case "BUYER_RECEIVED": return "已收到货";
                case "BUYER_RETURNED_GOODS": return "已退货";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Binds the selected refund's trade to the detail tabs. The full trade is fetched once per
        /// row and cached in the first cell's Tag, so selecting that row again skips the fetch.
        /// </summary>
        private void grdAllRefunds_SelectionChanged(object sender, EventArgs e) {
            if (grdAllRefunds.SelectedRows.Count > 0 && grdAllRefunds.SelectedRows[0].Tag != null) {
                Refund refund = grdAllRefunds.SelectedRows[0].Tag as Refund;
                Trade trade = grdAllRefunds.SelectedRows[0].Cells[0].Tag as Trade;
                if (trade == null) {
                    trade = LoadTradeFullInfo(refund.Tid, refund.SellerNick);
                    //订单不存在时,显示提示信息
                    if (trade.Orders != null) {
                        grdAllRefunds.SelectedRows[0].Cells[0].Tag = trade;
                        // Creates a local status entry when none is cached, so the logistics
                        // fields below always have a target.
                        TopTradeLocal local = FindTradeStatus(trade.Tid);
                        if (local == null) {
                            local = new TopTradeLocal();
                            local.TradeId = trade.Tid;
                            tradeStatusList[trade.Tid] = local;
                        }
                        // Only elements 0 (company) and 2 (code) of the logistics result are
                        // stored here.
                        string[] status = GetTradeLogistics(trade);
                        if (status != null) {
                            local.ExpressCompany = status[0];
                            local.ExpressCode = status[2];
                        }
                    } else {
                        tabContainerBottom.Enabled = false;
                        tabContainerBottom.Tag = null;
                        MessageBox.Show("获取订单失败");
                        return;
                    }
                }
                tabContainerBottom.Enabled = true;
                BindTradeDetail(trade);
            } else {
                // With no selected row, or a row without a refund, the detail tabs are disabled
                // and their bound trade is cleared.
                tabContainerBottom.Enabled = false;
                tabContainerBottom.Tag = null;
            }
        }

        /// <summary>
        /// Clears the refund tab and disables its buttons until a fetch finishes; with an empty id
        /// list they stay disabled. A busy earlier worker is only asked to cancel and a new worker
        /// replaces it. The old worker ends with a null result at its next check, so its completion
        /// handler leaves the grid alone and only re-enables the buttons.
        /// </summary>
        private void BindTabRefund(List<long> refundIds, string sellerNick) {
            grdRefund.Rows.Clear();
            chkRefund.Checked = false;
            btnBuildRefundForm.Enabled = false;
            btnRefundMsg.Enabled = false;
            btnViewRefund.Enabled = false;
            tabHadRefund.Text = "退货处理";
            if (refundIds.Count > 0) {
                if (requestRefundWorker != null && requestRefundWorker.IsBusy) {
                    requestRefundWorker.CancelAsync();
                }
                requestRefundWorker = new BackgroundWorker();
                requestRefundWorker.DoWork += new DoWorkEventHandler(requestRefundWorker_DoWork);
                requestRefundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestRefundWorker_RunWorkerCompleted);
                requestRefundWorker.WorkerSupportsCancellation = true;
                requestRefundWorker.RunWorkerAsync(new object[] { sellerNick, refundIds });
            }
        }

        /// <summary>
        /// Fetches each refund id with its own RefundGetRequest, in order, checking for
        /// cancellation before each call. Failed responses are logged and skipped and null
        /// responses are dropped, so the result can hold fewer refunds than ids.
        /// </summary>
        private void requestRefundWorker_DoWork(object sender, DoWorkEventArgs e) {
            object[] args = e.Argument as object[];
            string sellerNick = args[0] as string;
            List<long> orderIds = args[1] as List<long>;
            List<Refund> refunds = new List<Refund>();
            BackgroundWorker worker = sender as BackgroundWorker;
            for (int i = 0; i < orderIds.Count; i++) {
                if (worker != null && worker.CancellationPending) {
                    e.Result = null;
                    return;
                }
                TopClient client = AppCache.GetTopClient(sellerNick);
                RefundGetRequest req = new RefundGetRequest();
                // The fields requested cover what requestRefundWorker_RunWorkerCompleted writes
                // into the grid columns, including price, num, good_return_time and
                // refund_remind_timeout.
                req.Fields = "refund_id,tid,seller_nick,buyer_nick,oid,total_fee,status,created,refund_fee,order_status,good_status,reason,desc,num_iid,title,price,num,good_return_time,company_name,sid,refund_remind_timeout";
                req.RefundId = orderIds[i];
                RefundGetResponse rsp = client.Request<RefundGetResponse>(req);
                if (rsp != null && !rsp.IsError && rsp.Refund != null) {
                    refunds.Add(rsp.Refund);
                } else if (rsp != null) {
                    Utility.WriteLine("RefundGetRequest Error: {0}, {1}, {2}, {3}",
                        new object[] { rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg });
                }
            }
            e.Result = refunds;
        }

        /// <summary>
        /// An exception thrown in DoWork arrives here as e.Error and is shown as a message; a null
        /// result leaves the grid unchanged. The three buttons are re-enabled in every case.
        /// </summary>
        private void requestRefundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            List<Refund> refunds = null;
            if (e.Error != null) {
                MessageBox.Show("发生错误：" + e.Error.Message + "，操作中断");
            } else {
                refunds = e.Result as List<Refund>;
            }
            if (refunds != null) {
                grdRefund.Rows.Clear();
                foreach (Refund refund in refunds) {
                    // 显示入库信息
                    TopTradeLocal local = TradeStatusManager.GetTrade(refund.RefundId);
                    string log = "未入库";
                    if (local != null) {
                        if (local.IsTakeOut == 1) {
                            log = "√已入库(" + local.TakeOutTime.ToString("M月dd日 HH:mm:ss") + ")";
                        }
                    }
                    int row = grdRefund.Rows.Add("False", refund.RefundId, refund.Title, refund.Price, refund.Num, refund.RefundFee,
                        refund.Created, GetOrderStatusText(refund.OrderStatus), GetRefundStatusText(refund.Status), GetGoodStatusText(refund.GoodStatus),
                        log, refund.Reason, refund.Desc, refund.GoodReturnTime, refund.CompanyName, refund.Sid,
                        GetTimeOutText(refund.RefundRemindTimeout));
                    grdRefund.Rows[row].Tag = refund;
                }
                // The tab count is the number of refunds fetched, not the number of ids requested.
                tabHadRefund.Text = "退货处理(" + refunds.Count + ")";
                // Checking the header box runs chkRefund_CheckedChanged, which marks every row as
                // selected.
                chkRefund.Checked = true;
            }
            btnBuildRefundForm.Enabled = true;
            btnRefundMsg.Enabled = true;
            btnViewRefund.Enabled = true;
        }

        /// <summary>
        /// Returns an empty string unless a timeout exists; otherwise the Timeout text is parsed
        /// with DateTime.Parse and compared against AppCache.SystemTime by Utility.GetTimeOutText.
        /// </summary>
        private string GetTimeOutText(RefundRemindTimeout refundRemindTimeout) {
            if (refundRemindTimeout != null && refundRemindTimeout.ExistTimeout) {
                DateTime pre = DateTime.Parse(refundRemindTimeout.Timeout);
                Utility.WriteLine(refundRemindTimeout.Timeout);
                return Utility.GetTimeOutText(pre, AppCache.SystemTime);
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes "True" or "False" as strings because btnBuildRefundForm_Click reads the cells
        /// back with bool.Parse.
        /// </summary>
        private void chkRefund_CheckedChanged(object sender, EventArgs e) {
            CheckBox chk = sender as CheckBox;
            for (int i = 0; i < grdRefund.Rows.Count; i++) {
                grdRefund.Rows[i].Cells[0].Value = chk.Checked.ToString();
            }
        }

        /// <summary>
        /// Gathers the checked refunds for the bound trade and asks again for any refund already
        /// received into stock. Once the user ticks SoOn, that first answer applies to every later
        /// repeat without more prompts. For example, three repeats answered No with SoOn ticked are
        /// all skipped after a single dialog. If nothing remains, a message is shown; otherwise the
        /// chosen dialog settings go into ImportRefundForms.
        /// </summary>
        private void btnBuildRefundForm_Click(object sender, EventArgs e) {
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null) {
                DialogResult result = DialogResult.No;
                bool soon = false;
                List<Refund> refunds = new List<Refund>();
                Dictionary<long, Trade> trades = new Dictionary<long, Trade>();
                for (int i = 0; i < grdRefund.Rows.Count; i++) {
                    // Cells hold "True" or "False" strings, which bool.Parse turns back into the
                    // checked state.
                    if (bool.Parse(grdRefund.Rows[i].Cells[0].Value.ToString())) {
                        Refund refund = grdRefund.Rows[i].Tag as Refund;
                        TopTradeLocal local = TradeStatusManager.GetTrade(refund.RefundId);
                        if (local != null && local.IsTakeOut == 1) {
                            if (soon) {
                                if (!result.Equals(DialogResult.Yes)) {
                                    continue;
                                }
                            } else {
                                DlgQuestion dlg = new DlgQuestion(string.Format("退款单(买家={0}，商品={1})在{2}已入库过\n是否再次入库？", refund.BuyerNick, refund.Title, local.TakeOutTime.ToString("yyyy-MM-dd")));
                                result = dlg.ShowDialog(this);
                                soon = dlg.SoOn;
                                if (!result.Equals(DialogResult.Yes)) {
                                    continue;
                                }
                            }
                        }
                        refunds.Add(refund);
                    }
                }
                if (refunds.Count <= 0) {
                    MessageBox.Show("请钩选要退货入库的退款单");
                    return;
                }
                // The refund import gets only the currently bound trade, keyed by its Tid.
                trades[trade.Tid] = trade;
                DlgRefundTo f = new DlgRefundTo();
                f.CanMergeAll = false;
                f.TotalCount = refunds.Count;
                // The operator defaults to the ticket's nickname, falling back to the user name
                // when the nickname is empty.
                f.Master = string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName;
                if (f.ShowDialog(this).Equals(DialogResult.OK)) {
                    // The warehouse and refund-time choice are stored on the form before
                    // ImportRefundForms is called.
                    this.warehouseId = f.WareHouseId;
                    this.useRefundTime = f.UseRefundTime;
                    ImportRefundForms(refunds, trades, f.FreightCost, f.Master, f.CreateDate);
                }
            }
        }

        /// <summary>
        /// Sends the bound trade to the take-out dialog, creating its local status record first if
        /// the database has none. A trade already taken out (IsTakeOut above zero) needs
        /// confirmation. Afterwards the status of each successful trade is reloaded into
        /// tradeStatusList and the trade list is rebound.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) {
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null) {
                TopTradeLocal local = null;
                //本地找不到则插入
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0) {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created,
                        trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                // The local record comes only from the in-memory cache, so a trade found in the
                // database but not cached gets no repeat confirmation.
                if (tradeStatusList.ContainsKey(trade.Tid)) {
                    local = tradeStatusList[trade.Tid];
                }
                if (local != null && local.IsTakeOut > 0) {
                    if (!Utility.ShowQuestionDialog(string.Format("本订单在{0}出库过，是否再次出库？", local.ExpressTime.ToString("yyyy-MM-dd")))) {
                        return;
                    }
                }
                DlgTakeOutTo f = new DlgTakeOutTo();
                f.CanMergeAll = false;
                f.TotalCount = 1;
                f.Master = string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName;
                List<Trade> trades = new List<Trade>();
                trades.Add(trade);
                f.Trades = trades;

                // The dialog's result is ignored; success is judged from SuccessTradeIds alone.
                f.ShowDialog(this);

                if (f.SuccessTradeIds.Count > 0) {
                    // Reloads from the database so the cached status shows the take-out that was
                    // just recorded before the list is rebound.
                    List<TopTradeLocal> stadata = TradeStatusManager.GetTrades(f.SuccessTradeIds);
                    foreach (TopTradeLocal f2 in stadata) {
                        tradeStatusList[f2.TradeId] = f2;
                    }
                    BindList(tradeList);
                }
            }
        }

    }
}
