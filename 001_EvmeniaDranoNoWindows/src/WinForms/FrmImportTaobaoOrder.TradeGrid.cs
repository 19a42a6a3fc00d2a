/*
 * Fills and edits the trade grids of the order import form in virtual mode. A background worker
 * downloads trades for the chosen shop, time range and status. It keeps only shippable statuses,
 * strips closed orders, appends gift orders and reads each trade's local print and ship status
 * from SQLite. On completion the trades replace the form's trade list, the local statuses are
 * merged into tradeStatusList and the list is bound. BuildCellValue turns a trade and its local
 * status into the value shown in each column, and grdTrades_CellValuePushed writes user edits of
 * the check box, logistics company, express code and expected fee back to the local records, using
 * the trade lists kept in tradeMaps per grid name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Linq;

using System.Windows.Forms;
using System.Drawing.Imaging;

using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Util;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Jayrock.Json;
using Top.Api.Response;
using System.Data.SQLite;

using Top.Api;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// Returns the display value for one column of a trade row. Column numbers are fixed grid
        /// positions, and any column not listed, 0 and 8 included, yields null. Status columns look
        /// up the trade's local record through FindTradeStatus. A missing record gives null rather
        /// than an "unprinted" text, so trades with no local row show blank cells.
        /// </summary>
        private object BuildCellValue(Trade trade, int columnIndex)
        {
            object value = null;
            TopTradeLocal tradeLocal;

            switch (columnIndex)
            {
                case 1:
                    value = trade.SellerNick;
                    break;
                case 2:
					value = trade.Title;
                    break;
                case 3:
                    value = trade.BuyerNick;
                    break;
                case 4:
                    // Express-label print state: IsExpress above zero shows a tick with the print
                    // time as month, day and time; otherwise the text is "未打印".
                    tradeLocal = FindTradeStatus(trade.Tid);
                    if (tradeLocal == null)
                    {
                        value = null;
                    }
                    else if (tradeLocal.IsExpress > 0)
                    {
                        value = "√已打印(" + tradeLocal.ExpressTime.ToString("M月dd日 HH:mm:ss") + ")";
                    }
                    else
                    {
                        value = "未打印";
                    }
                    break;
                case 5:
                    // Receipt print state, built the same way from IsReceipt and ReceiptTime.
                    tradeLocal = FindTradeStatus(trade.Tid);
                    if (tradeLocal == null)
                    {
                        value = null;
                    }
                    else if (tradeLocal != null && tradeLocal.IsReceipt > 0)
                    {
                        value = "√已打印(" + tradeLocal.ReceiptTime.ToString("M月dd日 HH:mm:ss") + ")";
                    }
                    else
                    {
                        value = "未打印";
                    }
                    break;
                case 6:
                    tradeLocal = FindTradeStatus(trade.Tid);
                    // Statuses the platform already treats as shipped, and closed trades that have
                    // logistics, show as shipped even without a local record. The time comes from
                    // the API's ConsignTime when present, else from the local send time, else no
                    // time is shown.
                    if (trade.Status.Equals("WAIT_BUYER_CONFIRM_GOODS") || trade.Status.Equals("TRADE_FINISHED")
                            || trade.Status.Equals("TRADE_BUYER_SIGNED") || (trade.Status.Equals("TRADE_CLOSED") && HasLogistics(trade)))
                    {
                        string consignTimeStr = string.Empty;
                        if (!string.IsNullOrEmpty(trade.ConsignTime))
                        {
                            // ConsignTime must match "yyyy-MM-dd HH:mm:ss" exactly, or ParseExact
                            // throws.
                            DateTime consignTime = DateTime.ParseExact(trade.ConsignTime, "yyyy-MM-dd HH:mm:ss", null);
                            consignTimeStr = "(" + consignTime.ToString("M月dd日 HH:mm:ss") + ")";
                        }
                        else
                        {
                            if (tradeLocal != null && tradeLocal.IsSendWare > 0)
                            {
                                consignTimeStr = "(" + tradeLocal.SendWareTime.ToString("M月dd日 HH:mm:ss") + ")";
                            }
                        }
                        value = "√已发货" + consignTimeStr;
                    }
                    else
                    {
                        // Every other status depends wholly on the local record: no record gives
                        // null, IsSendWare above zero gives the local send time, and anything else
                        // gives "未发货".
                        if (tradeLocal == null)
                        {
                            value = null;
                        }
                        else
                        {
                            if (tradeLocal.IsSendWare > 0)
                            {
                                value = "√已发货(" + tradeLocal.SendWareTime.ToString("M月dd日 HH:mm:ss") + ")";
                            }
                            else
                            {
                                value = "未发货";
                            }
                        }
                    }
                    break;
                case 7:
                    tradeLocal = FindTradeStatus(trade.Tid);
                    // Stays null unless the company list is loaded and the local company code
                    // resolves to a non-empty name through GetLogisticsCompanyName. The value
                    // returned is the code itself, not the name, because the combo cell holds
                    // codes.
                    if (AppCache.LogisticsCompanyList != null)
                    {
                        if (tradeLocal != null && tradeLocal.ExpressCompany != null && tradeLocal.ExpressCompany.Length > 0 && AppCache.GetLogisticsCompanyName(tradeLocal.ExpressCompany).Length > 0)
                        {
                            value = tradeLocal.ExpressCompany;
                        }
                    }
                    else
                    {
                        value = null;
                    }



                    break;
                case 9:
                    // Gives an empty string, not null, when the trade has no local record.
                    tradeLocal = FindTradeStatus(trade.Tid);
                    if (tradeLocal != null)
                    {
                        value = tradeLocal.ExpressCode;
                    }
                    else
                    {
                        value = string.Empty;
                    }
                    break;
                case 10:

                    tradeLocal = FindTradeStatus(trade.Tid);
                    // Stock-out state, built like the print columns from IsTakeOut and
                    // TakeOutTime.
                    if (tradeLocal == null)
                    {
                        value = null;
                    }
                    else if (tradeLocal != null && tradeLocal.IsTakeOut > 0)
                    {
                        value = "√已出库(" + tradeLocal.TakeOutTime.ToString("M月dd日 HH:mm:ss") + ")";
                    }
                    else
                    {
                        value = "未出库";
                    }
                    break;
                case 11:
                    value = trade.BuyerMessage;
                    break;
                case 12:
                    {
                        // A seller flag from 1 to 5 prefixes a colour label to the memo; for
                        // example, flag 3 with memo "x" gives "绿:x". Any other flag shows the memo
                        // alone, and concatenating with an empty string turns a null memo into "".
                        long sellerFlag = trade.SellerFlag;
                        if (sellerFlag > 0 && sellerFlag <= 5)
                        {
                            string flagcolor = "";
                            switch (sellerFlag)
                            {
                                case 1:
                                    flagcolor = "红:";
                                    break;
                                case 2:
                                    flagcolor = "黄:";
                                    break;
                                case 3:
                                    flagcolor = "绿:";
                                    break;
                                case 4:
                                    flagcolor = "蓝:";
                                    break;
                                case 5:
                                    flagcolor = "紫:";
                                    break;
                            }
                            value = flagcolor + trade.SellerMemo;
                        }
                        else
                        {
                            value = string.Empty + trade.SellerMemo;
                        }
                    }
                    break;
                case 13:
                    value = trade.ReceiverName;
                    break;
                case 14:

                    // A paid trade shows its pay time normalised to "yyyy-MM-dd HH:mm:ss"; an
                    // unpaid one shows only the current system date.
                    if (trade.PayTime != null)
                    {
                        value = DateTime.Parse(trade.PayTime).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        value = AppCache.SystemTime.ToString("yyyy-MM-dd");
                    }

                    break;
                case 15:
                    value = GetRefundStatusText(trade.Orders);
                    break;
                case 16:
                    // Num here is the total that the load worker computed from the kept orders,
                    // gifts included.
                    value = trade.Num;
                    break;
                case 17:
                    value = Utility.ParseDouble(trade.Payment);
                    break;
                case 18:
                    value = trade.PostFee;
                    break;
                case 19:
                    // The four address parts are joined with no separator.
                    value = trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict + trade.ReceiverAddress;
                    break;
                case 20:
                    value = trade.ReceiverZip;
                    break;
                case 21:
                    // Cash-on-delivery trades (type "cod") get a tick and all others a cross.
                    if (trade.Type.Equals("cod"))
                    {
                        value = "√";
                    }
                    else
                    {
                        value = "×";
                    }
                    break;
                case 22:
                    string shippingType = string.Empty;
                    // Shipping types other than the five listed give an empty label. For IsLgtype
                    // trades the aging type is appended in parentheses, so "express" with aging
                    // type "X" reads "快递(X)".
                    switch (trade.ShippingType)
                    {
                        case "free":
                            shippingType = "卖家包邮";
                            break;
                        case "post":
                            shippingType = "平邮";
                            break;
                        case "express":
                            shippingType = "快递";
                            break;
                        case "ems":
                            shippingType = "EMS";
                            break;
                        case "virtual":
                            shippingType = "虚拟发货";
                            break;
                        default: break;
                    }
                    if (trade.IsLgtype)
                    {
                        shippingType += "(" + trade.LgAgingType + ")";
                    }
                    value = shippingType;
                    break;
                case 23:
                    // Lists one line per order whose refund has not succeeded, each as "name sku
                    // count件;". AppendLine is added only before the second and later lines, so the
                    // text has no leading break. Gift orders from AddPromotionToOrders carry
                    // "NO_REFUND", so they are listed too.
                    StringBuilder products = new StringBuilder();
                    for (int i = 0; i < trade.Orders.Count; i++)
                    {
                        Order order = trade.Orders[i];
                        if (!"SUCCESS".Equals(order.RefundStatus))
                        {
                            if (products.Length > 0)
                            {
                                products.AppendLine();
                            }
                            string skunames = null;
                            // For trades from "JD" the outer SKU id serves as the SKU name. Other
                            // trades derive it from SkuPropertiesName, passing whether the trade
                            // is a "fenxiao" one.
                            if ("JD".Equals(trade.TradeFrom))
                            {
                                skunames = order.OuterSkuId;    //注意这里和淘宝不一样
                            }
                            else
                            {
                                skunames = GetSkuName(order.SkuPropertiesName, trade.Type.Equals("fenxiao"));
                            }
                            products.Append(string.Format("{0} {1} {2}件;", GetProductNameForPrint(order.NumIid, order.Title, order.Snapshot, order.OuterIid), skunames, order.Num));
                        }
                    }
                    value = products.ToString();
                    break;
                case 24:
                    value = GetOrderStatusText(trade.Status);
                    break;
                case 25: // 预计到账
                    // The same column is editable; grdTrades_CellValuePushed saves changes to it.
                    value = Utility.ParseDouble(trade.AvailableConfirmFee); //预期收益
                    break;
                default:
                    value = null;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Virtual-mode write-back that runs when the user commits a cell edit. It stores the value
        /// for the trade at that row in the grid's own list in tradeMaps, keyed by the grid's Name.
        /// Header cells with negative indices are ignored, and so are rows beyond that list.
        /// </summary>
        private void grdTrades_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            Trade trade = null;
            DataGridView dataGridView = sender as DataGridView;
            if (tradeMaps.ContainsKey(dataGridView.Name))
            {
                if (e.RowIndex < tradeMaps[dataGridView.Name].Count)//API刚返回tradeMaps里没有任何数据，增加个判断防止下标越界
                    trade = tradeMaps[dataGridView.Name][e.RowIndex];
            }

            if (trade == null)
                return;
            switch (e.ColumnIndex)
            {
                // Edits to this column are accepted but nothing is stored.
                case 8://快递打印
                    break;
                case 0:
                    // Check state is kept per grid and per trade under the key "gridName-tid", so
                    // one trade can be ticked in one grid and unticked in another. e.Value must
                    // parse as a boolean string.
                    tradeCheckedMaps[dataGridView.Name + "-" + trade.Tid] = bool.Parse(e.Value.ToString());
                    break;
                case 7:
                    TopTradeLocal tradeLocal1 = null;
                    if (e.Value != null)
                    {
                        // ComboCellValue resolves the pushed value against the combo cell to give
                        // the logistics company code.
                        string logisticsCompany = Utility.ComboCellValue((DataGridViewComboBoxCell)dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex], e.Value).ToString();

                        Utility.WriteLine(dataGridView.Name + "_CellValuePushed:" + trade.Tid + " " + trade.BuyerNick + " " + logisticsCompany);
                        //检查待发货的物流公司是否可用
                        //无人值守是可以增加此检查，在线物流的情况下
                        if (dataGridView == lvWaitSended)
                        {
                            //离线发货的情况下不检物流轨迹，除非设置了强制在线检查物流状态选项
                            if (!Utility.ApplyTBOfflineSend || UserSetting.AlwayOnlineLogistics)
                            {
                                // A cached reachability result sets the check icon to OK, or to a
                                // warning with a tooltip. A trade and company pair that was never
                                // checked gets an empty icon and is queued in
                                // checkOnlineLogisticsQueue for a later check.
                                if (AppCache.ExistTradeReachable(trade.Tid, logisticsCompany))
                                {
                                    bool reachabled = AppCache.IsReachable(trade.Tid, logisticsCompany);
                                    if (reachabled)//如果物流公司是可用的，添加确定信号
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].Value = Properties.Resources.icon_ok_16;
                                        dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].ToolTipText = string.Empty;
                                    }
                                    else
                                    {
                                        dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].Value = Properties.Resources.icon_warning_16;

                                        dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].ToolTipText = "不在配送范围";
                                    }
                                }
                                else//如果从来没有检查过，添加检查队列
                                {

                                    dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].Value = Properties.Resources.icon_empty;
                                    dataGridView.Rows[e.RowIndex].Cells["colCheckExpress1"].ToolTipText = string.Empty;
                                    checkOnlineLogisticsQueue.Enqueue(new object[] { trade, logisticsCompany });
                                }
                            }
                        }


                        //create trade status if not exist
                        if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                        {
                            // When FindTrade returns zero or less, a local status row is created
                            // and a fresh copy is put in tradeStatusList. This gives the change
                            // below a record to update.
                            TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                            tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                        }
                        if (tradeStatusList.ContainsKey(trade.Tid))
                        {
                            tradeLocal1 = tradeStatusList[trade.Tid];
                        }
                        // Nothing is saved when the company is unchanged. After a successful save,
                        // the in-memory record is updated and cmbCompany is set with its
                        // SelectedIndexChanged handler detached, so setting it does not run
                        // cmbCompany_SelectedIndexChanged. The grid is then refreshed.
                        if (tradeLocal1 != null && !tradeLocal1.ExpressCompany.Equals(logisticsCompany))
                        {
                            //modify trade status local and sqlite
                            if (TradeStatusManager.SaveExpressCompany(trade.Tid, logisticsCompany))
                            {
                                tradeLocal1.ExpressCompany = logisticsCompany;
                                cmbCompany.SelectedIndexChanged -= cmbCompany_SelectedIndexChanged;
                                cmbCompany.SelectedValue = logisticsCompany;
                                cmbCompany.SelectedIndexChanged += cmbCompany_SelectedIndexChanged;
                                //触发更新轨迹
                                RefreshTradeGridView();
                                if (Utility.EnableTBTradeTrace("X_SERVICE_AUDITED"))
                                {
                                    // When the trace for "X_SERVICE_AUDITED" is enabled, the trade
                                    // is queued for that trace push.
                                    Main.PushTBTradeTraceToQueue(trade.Tid.ToString(), trade.SellerNick, "X_SERVICE_AUDITED");
                                }
                            }
                        }
                    }
                    break;
                case 9:
                    // A cleared express code cell arrives as null and is stored as an empty
                    // string.
                    string expressCode = e.Value != null ? e.Value.ToString() : string.Empty;

                    tradeLocal1 = null;
                    //create trade status if not exist
                    if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                    {
                        TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                        tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                    }
                    if (tradeStatusList.ContainsKey(trade.Tid))
                    {
                        tradeLocal1 = tradeStatusList[trade.Tid];
                    }
                    // As with the company, the code is saved only when it differs. The record, the
                    // express code text box and the grid are updated only after SaveExpressCode
                    // succeeds.
                    if (tradeLocal1 != null && !tradeLocal1.ExpressCode.Equals(expressCode))
                    {
                        //modify trade status local and sqlite
                        if (TradeStatusManager.SaveExpressCode(trade.Tid, expressCode))
                        {
                            tradeLocal1.ExpressCode = expressCode;
                            txtExpressCode.Text = expressCode;
                            RefreshTradeGridView();
                        }
                    }
                    break;
                case 25://预计收益
                    if (e.Value != null)
                    {
                        // The edited fee is parsed and written back to the trade as text, then
                        // saved through SaveTradeWeight. That method takes a map of trade id to
                        // value, which here holds only this trade.
                        Dictionary<long, double> fees = new Dictionary<long, double>();
                        fees[trade.Tid] = Utility.ParseDouble(e.Value.ToString());
                        trade.AvailableConfirmFee = fees[trade.Tid].ToString();
                        RefreshTradeGridView();
                        TBTradeManager.SaveTradeWeight(fees);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the time window and status filter from query, downloads the trades and filters
        /// them in place. The result goes back through e.Result as { trades, local statuses, error
        /// message }. An exception during the download and filtering is caught, and its message is
        /// returned with both lists null.
        /// </summary>
        private void requestListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string status = null;
            string StartTime, EndTime;

            // With query[1] equal to "spec", the window is dateRate when it is set, or else the
            // last four days up to one hour past system time. Otherwise query[1] is taken as a
            // date, joined with the current time of day, and the window runs to one hour ahead.
            if ("spec".Equals(query[1]))
            {
                if (dateRate == null)
                {
                    StartTime = AppCache.SystemTime.AddDays(-4).ToString("yyyy-MM-dd HH:mm:ss");
                    EndTime = AppCache.SystemTime.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    StartTime = dateRate[0].ToString("yyyy-MM-dd HH:mm:ss");
                    EndTime = dateRate[1].ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            else
            {
                StartTime = query[1] + " " + AppCache.SystemTime.ToString("HH:mm:ss");
                EndTime = AppCache.SystemTime.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
            }

            // When query[2] is "ALL", status stays null and no status filter is passed.
            if (!"ALL".Equals(query[2]))
            {
                status = query[2];
            }

            try
            {
                // ALL_SHOP fetches trades for every seller nick from GetAllSellerNicks; UsePaytime
                // is passed through to the query.
                List<Trade> tradeList = TBTradeManager.GetTradeList(ALL_SHOP.Equals(CurrentNick) ? GetAllSellerNicks() : CurrentNick, StartTime, EndTime, UserSetting.UsePaytime, status);

                // Walking backward lets RemoveAt drop the current trade without shifting any trade
                // not yet visited.
                for (int i = tradeList.Count - 1; i >= 0; i--)
                {
                    Trade trade = tradeList[i];

                    if (UserSetting.AlertNotpay)
                    {
                        if (trade.Status.Equals("WAIT_BUYER_PAY") || trade.Status.Equals("PAY_PENDING"))
                        {
                            // With AlertNotpay on, buyers of unpaid trades are recorded as keys in
                            // buyersWaitPay before those trades are dropped below.
                            buyersWaitPay[trade.BuyerNick] = null;
                        }
                    }

                    // Only these statuses are kept, and closed trades only when they have
                    // logistics; every other trade is removed from the list.
                    if (trade.Status.Equals("WAIT_SELLER_SEND_GOODS") || trade.Status.Equals("WAIT_BUYER_CONFIRM_GOODS")
                        || trade.Status.Equals("TRADE_FINISHED")
                        || trade.Status.Equals("TRADE_BUYER_SIGNED")
                        || trade.Status.Equals("SELLER_CONSIGNED_PART")
                        || (trade.Status.Equals("TRADE_CLOSED") && HasLogistics(trade))
                        || trade.Status.Equals("WAIT_BUYER_CONFIRM_GOODS_ACOUNTED")
                        || trade.Status.Equals("PAY_ACOUNTED_GOODS_CONFIRM")
                        || trade.Status.Equals("PAY_WAIT_ACOUNT_GOODS_CONFIRM"))
                    {
                        // Non-"fenxiao" trades still waiting to ship, fully or partly, are grouped
                        // per buyer in tradeGroupByBuyer.
                        if (!"fenxiao".Equals(trade.Type) && (trade.Status.Equals("WAIT_SELLER_SEND_GOODS")
                            || trade.Status.Equals("SELLER_CONSIGNED_PART")))
                        {
                            if (!tradeGroupByBuyer.ContainsKey(trade.BuyerNick))
                            {
                                tradeGroupByBuyer[trade.BuyerNick] = new List<Trade>();
                            }
                            tradeGroupByBuyer[trade.BuyerNick].Add(trade);
                        }

                        if (trade.Orders != null)
                        {
                            // Orders closed by Taobao are removed backward for the same reason. A
                            // trade with no Orders list is dropped outright.
                            for (int k = trade.Orders.Count - 1; k >= 0; k--)
                            {
                                Order order = trade.Orders[k];
                                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                                {
                                    trade.Orders.RemoveAt(k);
                                }
                            }
                        }
                        else
                        {
                            tradeList.RemoveAt(i);
                            continue;
                        }

                        // Gifts are added after the closed orders are stripped, so that check
                        // never removes them and they count toward Num.
                        if (UserSetting.TradeIncludeGift)
                        {
                            AddPromotionToOrders(trade);
                        }

                        // Num becomes the count of the kept orders (gifts included); Title is cleared, so
                        // the grid's title column shows null and the product column lists the orders instead.
                        trade.Num = trade.Orders.Sum(o => o.Num);
                        trade.Title = null;
                        continue;
                    }
                    else
                    {
                        tradeList.RemoveAt(i);
                        continue;
                    }
                }

                Utility.WriteLine("donwload tradeList:" + tradeList.Count);

                List<long> tradeIdList = new List<long>();
                for (int i = 0; i < tradeList.Count; i++)
                {
                    tradeIdList.Add(tradeList[i].Tid);
                }
                // This local list is separate from the tradeStatusList member used by the grid. It
                // holds the SQLite status rows for the kept trade ids and is merged into that
                // member in RunWorkerCompleted.
                List<TopTradeLocal> tradeStatusList = TradeStatusManager.GetTrades(tradeIdList);

                Utility.WriteLine("GetLocalTradeStatusList From Sqlite:" + tradeStatusList.Count);

                // Shop titles are fetched only for nicks not yet cached in AppCache; when all
                // shops are shown, every known shop is checked.
                if (ALL_SHOP.Equals(CurrentNick))
                {
                    foreach (TaobaoStatus taobaoStatus in AppCache.TaobaoStatusList)
                    {
                        if (!AppCache.ExistShopTitle(taobaoStatus.Nick))
                        {
                            AppCache.SetShopTitle(taobaoStatus.Nick, GetShopName(taobaoStatus.Nick));
                        }
                    }
                }
                else
                {
                    if (!AppCache.ExistShopTitle(CurrentNick))
                    {
                        AppCache.SetShopTitle(CurrentNick, GetShopName(CurrentNick));
                    }
                }

                e.Result = new object[] { tradeList, tradeStatusList, null };
            }
            catch (Exception ex)
            {
                e.Result = new object[] { null, null, ex.Message };
            }
        }

        /// <summary>
        /// Turns each promotion detail that names a gift into an extra zero-priced Order on the
        /// trade. A gift with a positive id becomes a "[赠品]" item. Its outer ids come from
        /// GiftItemOuterIdMap or, on a cache miss, from the JD or Taobao API, and are then cached.
        /// A detail with no usable id gets NumIid -1 and the "[促销]" prefix.
        /// </summary>
        private void AddPromotionToOrders(Trade trade)
        {
            if (trade.PromotionDetails != null)
            {
                foreach (PromotionDetail detail in trade.PromotionDetails)
                {
                    if (!string.IsNullOrEmpty(detail.GiftItemName))
                    {
                        Order order = new Order();
                        // long.Parse throws on a non-numeric GiftItemId; only an empty id is
                        // checked first.
                        if (!string.IsNullOrEmpty(detail.GiftItemId) && long.Parse(detail.GiftItemId) > 0) //增加long.parse判断避免出错
                        {
                            //detail数据送过来的赠品记录
                            order.NumIid = long.Parse(detail.GiftItemId);
                            //订单赠品的numiid是临时的id，实际不能作为satu 查询（当前还是0），需要使用点击赠品的外部id去匹配本地sku商家编码
                            if (order.NumIid > 1000)
                            {
                                // Ids above 1000 are resolved through the cache first. For JD the
                                // cached value packs outer id, outer SKU id and title as
                                // newline-separated parts, so "A\nB\nT" gives OuterIid "A",
                                // OuterSkuId "B" and Title "T". A value without exactly three
                                // parts leaves the order unfilled. Taobao caches only the outer
                                // id.
                                if (GiftItemOuterIdMap.ContainsKey(order.NumIid))
                                {
                                    if ("JD".Equals(trade.TradeFrom))
                                    {
                                        string[] ary = GiftItemOuterIdMap[order.NumIid].Split('\n');
                                        if (ary.Length == 3)
                                        {
                                            order.OuterIid = ary[0];
                                            order.OuterSkuId = ary[1];
                                            order.Title = ary[2];
                                        }
                                    }
                                    else
                                    {
                                        order.OuterIid = GiftItemOuterIdMap[order.NumIid];
                                    }
                                }
                                else
                                {
                                    if ("JD".Equals(trade.TradeFrom))
                                    {
                                        // On a JD cache miss the SKU supplies the outer SKU id and
                                        // the ware id, and the ware supplies the item number and
                                        // title. The three parts are cached even when the ware
                                        // lookup fails, and any missing part is packed as an empty
                                        // string.
                                        JsonObject skuObj = JdUtil.GetSku(order.NumIid, CurrentNick, "ware_id,outer_id");
                                        if (skuObj != null)
                                        {
                                            order.OuterSkuId = (string)skuObj["outer_id"];
                                            if (skuObj.Contains("ware_id"))
                                            {
                                                long wareId = Utility.ParseLong(skuObj["ware_id"].ToString());
                                                JsonObject wareObj = JdUtil.GetWare(wareId, CurrentNick, "title,item_num");
                                                if (wareObj != null)
                                                {
                                                    order.OuterIid = (string)wareObj["item_num"];
                                                    order.Title = (string)wareObj["title"];
                                                }
                                            }
                                            GiftItemOuterIdMap[order.NumIid] = order.OuterIid + "\n" + order.OuterSkuId + "\n" + order.Title;
                                        }
                                    }
                                    else
                                    {
                                        // On a Taobao cache miss the item's outer id is fetched,
                                        // and it is cached only when the item is found.
                                        Item item = FrmImportTaobao.GetItemDetailPlus(order.NumIid, CurrentNick, "outer_id");
                                        if (item != null)
                                        {
                                            order.OuterIid = item.OuterId;
                                            GiftItemOuterIdMap[order.NumIid] = order.OuterIid;
                                        }
                                    }
                                }
                            }
                            // When no outer id was found, the gift name fills OuterIid, since
                            // GiftItemName is non-empty here by the check above.
                            if (string.IsNullOrEmpty(order.OuterIid))
                            {
                                if (string.IsNullOrEmpty(detail.GiftItemName))
                                {
                                    order.OuterIid = detail.GiftItemId;
                                }
                                else
                                {
                                    order.OuterIid = detail.GiftItemName;
                                }
                            }
                        }
                        else
                        {
                            //来自赠品条件
                            order.NumIid = -1;
                        }

                        // The title is set here for every gift order, replacing any title taken
                        // from the cache or the JD ware above.
                        order.Title = (order.NumIid > 0 ? "[赠品]" : "[促销]") + detail.GiftItemName;
                        if (!string.IsNullOrEmpty(detail.GiftItemNum))
                        {
                            // A missing quantity counts as 1; a non-numeric one makes int.Parse
                            // throw.
                            order.Num = int.Parse(detail.GiftItemNum);
                        }
                        else
                        {
                            order.Num = 1;
                        }
                        if (!string.IsNullOrEmpty(detail.DiscountFee))
                        {
                            order.DiscountFee = detail.DiscountFee;
                        }
                        // Price and total fee are "0". "NO_REFUND" keeps the gift listed in the
                        // product column, which skips only orders whose refund is "SUCCESS".
                        order.Price = "0";
                        order.TotalFee = "0";
                        order.RefundStatus = "NO_REFUND";
                        order.Status = string.Empty;
                        trade.Orders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the load and returns at once if the form was disposed in the meantime.
        /// Otherwise it ends the wait display and re-enables the search controls before reading the
        /// three-element result.
        /// </summary>
        private void requestListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            btnRefresh.Enabled = true;
            btnSearch.Enabled = true;
            cmbCheckExpress.Enabled = true;

            object[] results = e.Result as object[];
            // The trade list field is replaced even on failure, when it becomes null.
            tradeList = results[0] as List<Trade>;

            List<TopTradeLocal> tradeLocalList = results[1] as List<TopTradeLocal>;
            string msg = results[2] as string;

            // Only a non-empty download without an error merges the local rows into
            // tradeStatusList by TradeId, overwriting older entries, and binds the trades. An
            // empty result or an error binds null, and a message box appears only for an error.
            if (tradeList != null && tradeList.Count > 0 && msg == null)
            {
                foreach (TopTradeLocal local in tradeLocalList)
                {
                    tradeStatusList[local.TradeId] = local;
                }

                WhenLoadTradesCompleted();
            }
            else
            {
                if (msg != null)
                {
                    // "session" anywhere in the message, the start included, means an expired
                    // authorization.
                    if (msg.IndexOf("session") >= 0)
                    {
                        MessageBox.Show("授权已过期，请重新登录淘宝授权");
                    }
                    else
                    {
                        MessageBox.Show("发生错误：" + msg + "，操作中断");
                    }
                }
                BindList(null);
            }
        }

        //初始化订单页面
        private void WhenLoadTradesCompleted()
        {
            // Binds the current tradeList field to the grid.
            BindList(tradeList);
        }
    }
}
