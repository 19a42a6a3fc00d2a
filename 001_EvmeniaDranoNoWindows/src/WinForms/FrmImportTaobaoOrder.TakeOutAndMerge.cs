/*
 * Handles taking checked online-shop trades out of stock and checked refunds back into stock for
 * this import form, and holds the static helpers that merge trades and turn their orders into
 * stock-form lines. The take-out button filters the selected grid's checked trades against local
 * take-out records and hands the rest to DlgTakeOutTo, then refreshes the local records and
 * rebinds the list. The refund button filters checked refunds the same way and starts a background
 * worker with the dialog's choices. MergeAllTrades folds trades into one, with the two grouping
 * helpers calling it once per group. GetItems matches each order to a cached Product by outer
 * code, SKU code or sale properties and prices the resulting StockFormDetail lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Jayrock.Json;

using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// Runs in order: collect the checked trades from the active tab, drop those the user
        /// declines to take out again, show DlgTakeOutTo for the rest, then reload the local state
        /// of the trades that dialog reports as done.
        /// </summary>
        private void btnTakeout_Click(object sender, EventArgs e)
        {
            // checkedTradeRows is rebuilt on each click, so only trades accepted in this pass are
            // marked true afterwards.
            checkedTradeRows.Clear();

            List<Trade> checkedTrades = new List<Trade>();
            //1、取选中的单子
            DataGridView grid = tabContainer.SelectedTab.Controls[1] as DataGridView;
            // The active tab's grid is taken as the second control on that tab; GetCheckedTrades
            // reads the checked rows from it.
            List<Trade> trades = GetCheckedTrades(grid);
            // dr and soon carry the last answer across loop passes: once the user ticks the
            // dialog's SoOn option, later already-taken-out trades reuse dr without asking again.
            DialogResult dr = DialogResult.No;
            bool soon =  false;
            for (int i = 0; i < trades.Count; i++)
            {
                Trade aTrade = trades[i];
                //添加到本地记录表中
                TopTradeLocal localTrade = null;
                // A FindTrade result of zero or less means there is no local record, so one is
                // created from the trade and cached in tradeStatusList before the take-out flag is
                // read below.
                if (TradeStatusManager.FindTrade(aTrade.Tid) <= 0)
                {//没有记录
                    TradeStatusManager.CreateTrade(aTrade.SellerNick, aTrade.Tid, aTrade.BuyerNick, aTrade.Created, aTrade.Modified);
                    tradeStatusList[aTrade.Tid] = TradeStatusManager.GetTrade(aTrade.Tid);
                }
                // A trade that already had a local record but is missing from tradeStatusList
                // leaves localTrade null and is treated as never taken out.
                if (tradeStatusList.ContainsKey(aTrade.Tid))
                {
                    localTrade = tradeStatusList[aTrade.Tid];
                }
                // Only trades whose local IsTakeOut is above zero need confirmation; all others go
                // straight into checkedTrades.
                if(localTrade != null && localTrade.IsTakeOut > 0){
                    // With soon set, the stored answer decides: anything other than Yes skips this
                    // trade silently.
                    if (soon)
                    {
                        if (!dr.Equals(DialogResult.Yes))
                        {
                            continue;
                        }
                    } 
                    else
                    {
                        // The prompt shows the trade id, the buyer and the earlier take-out date
                        // as yyyy-MM-dd, and asks whether to take the trade out again.
                        DlgQuestion dlg = new DlgQuestion(string.Format("订单(订单号={0}，买家={1})在{2}已出库过，是否再次出库？", aTrade.Tid, aTrade.BuyerNick, localTrade.TakeOutTime.ToString("yyyy-MM-dd")));
                        dr = dlg.ShowDialog(this);
                        soon = dlg.SoOn;
                        if (!dr.Equals(DialogResult.Yes))
                        {
                            continue;
                        }
                    }
                }

                // Reached only by trades that were never taken out or that the user confirmed.
                checkedTradeRows[aTrade.Tid] = true;
                checkedTrades.Add(aTrade);
            }

            // If every checked trade was declined, or none was checked, the dialog is not shown
            // and a message says there is nothing to take out.
            if (checkedTrades.Count > 0)
            {
                //2、弹出一个界面，进行批量匹配
                DlgTakeOutTo dlgTakeOutTo = new DlgTakeOutTo();
                //检查是否可以合并所有的网分单
                dlgTakeOutTo.CanMergeAll = CheckCanMergeAll(checkedTrades);
                // The dialog is told whether all trades may be merged into one form, how many
                // there are, and who the operator is: the ticket's nick name, or the user name
                // when the nick name is empty.
                dlgTakeOutTo.TotalCount = checkedTrades.Count;
                dlgTakeOutTo.Master = (string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName);
                dlgTakeOutTo.Trades = checkedTrades;
                dlgTakeOutTo.ShowDialog(this);

                // Only trades that DlgTakeOutTo lists in SuccessTradeIds have their local records
                // reloaded, so the grid then shows their new take-out state.
                if (dlgTakeOutTo.SuccessTradeIds.Count > 0)
                {
                    List<TopTradeLocal> tradeLocals = TradeStatusManager.GetTrades(dlgTakeOutTo.SuccessTradeIds);
                    foreach (TopTradeLocal tradeLocal in tradeLocals)
                    {
                        TopTradeLocal localTrade = tradeLocal;
                        tradeStatusList[localTrade.TradeId] = localTrade;
                    }
                    // Rebinds the grid from tradeList so the refreshed entries in tradeStatusList
                    // are shown.
                    BindList(tradeList);
                }
            }
            else
            {
                // Shown when checkedTrades is empty after the filtering above.
                MessageBox.Show("没有可出库的订单");
            }
        }


        /// <summary>
        /// Returns false once two "fenxiao" trades have different buyer nicks; otherwise true. A
        /// non-fenxiao trade sets the reference nick to "*", so a fenxiao trade after it is
        /// compared with "*". Example: fenxiao A, fenxiao A gives true; fenxiao A, plain, fenxiao A
        /// gives false, because the last A is compared with "*".
        /// </summary>
        private bool CheckCanMergeAll(List<Trade> trades)
        {
            bool result = true;
            string baseNick = null;
            foreach (Trade trade in trades)
            {
                if (trade.Type.Equals("fenxiao"))
                {//代销

                    // The first fenxiao trade seen while baseNick is still null supplies the nick
                    // that later fenxiao trades are checked against.
                    if (baseNick == null)
                    {
                        baseNick = trade.BuyerNick;
                    }
                    else
                    {
                        if (!trade.BuyerNick.Equals(baseNick))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    baseNick = "*";
                }
            }

            // An empty list, or a list with no fenxiao trades, returns true.
            return result;
        }

        /// <summary>
        /// 合并多笔订单
        /// </summary>
        /// <param name="trades"></param>
        /// <returns></returns>
        public static Trade MergeAllTrades(List<Trade> trades)
        {
            // The header fields (id, title, type, times, receiver, seller, buyer) come from the
            // first trade, so the list must hold at least one trade, and trades[0] decides where
            // the merged trade ships. The money fields start at "0" and are summed below as
            // doubles, then stored back as strings.
            Trade result = new Trade();
            result.Tid = trades[0].Tid;
            result.Title = trades[0].Title;
            result.Orders = new List<Order>();
            result.TotalFee = "0";
            result.PostFee = "0";
            result.Payment = "0";
            result.DiscountFee = "0";
            result.AvailableConfirmFee = "0";
            result.Type = trades[0].Type;
            result.Created = trades[0].Created;
            result.Modified = trades[0].Modified;
            result.PayTime = trades[0].PayTime;
            result.ReceiverName = trades[0].ReceiverName;
            result.ReceiverMobile = trades[0].ReceiverMobile;
            result.ReceiverPhone = trades[0].ReceiverPhone;
            result.ReceiverState = trades[0].ReceiverState;
            result.ReceiverCity = trades[0].ReceiverCity;
            result.ReceiverDistrict = trades[0].ReceiverDistrict;
            result.ReceiverAddress = trades[0].ReceiverAddress;
            result.ReceiverZip = trades[0].ReceiverZip;
            result.SellerNick = trades[0].SellerNick;
            result.InvoiceName = trades[0].InvoiceName;
            result.BuyerNick = trades[0].BuyerNick;

            // These text fields start empty so that the appends below never build on null.
            result.BuyerMessage = string.Empty;
            result.SellerMemo = string.Empty;
            result.AlipayNo = string.Empty;

            // Sums the SellerPhone values of all trades that have one, each parsed as a number;
            // the total is written to the merged trade's SellerPhone at the end.
            double phoneOffset = 0;

            // Collects every source trade id, comma-separated; it ends up in BuyerMemo, e.g.
            // "1001,1002" for two trades.
            StringBuilder buyerMemo = new StringBuilder();
            Dictionary<string, Order> orderDic = new Dictionary<string, Order>();
            foreach (Trade trade in trades)
            {
                // Adds a comma before each id except the first.
                if (buyerMemo.Length > 0)
                {
                    buyerMemo.Append(",");
                }
                buyerMemo.Append(trade.Tid.ToString());

                // Each fee is parsed from the running string and the trade's string, added and
                // turned back into a string. Example: TotalFee "10.5" plus "4.5" gives "15".
                result.TotalFee = (Utility.ParseDouble(result.TotalFee) + Utility.ParseDouble(trade.TotalFee)).ToString();
                result.PostFee = (Utility.ParseDouble(result.PostFee) + Utility.ParseDouble(trade.PostFee)).ToString();
                result.Payment = (Utility.ParseDouble(result.Payment) + Utility.ParseDouble(trade.Payment)).ToString();
                // DiscountFee is only summed for trades that have one; the others leave the
                // running total unchanged.
                if (trade.DiscountFee != null)
                {
                    result.DiscountFee = (Utility.ParseDouble(result.DiscountFee) + Utility.ParseDouble(trade.DiscountFee)).ToString();
                }
                result.AvailableConfirmFee = (Utility.ParseDouble(result.AvailableConfirmFee) + Utility.ParseDouble(trade.AvailableConfirmFee)).ToString();

                // Each non-null message and memo is appended followed by ";", so one message
                // "gift" and one "fast" give "gift;fast;".
                if (trade.BuyerMessage != null)
                {
                    result.BuyerMessage = result.BuyerMessage + trade.BuyerMessage + ";";
                }
                if (trade.SellerMemo != null)
                {
                    result.SellerMemo = result.SellerMemo + trade.SellerMemo + ";";
                }
                // Alipay numbers are joined with commas. The check is on the merged string's
                // length, so an empty number from the first trade produces no leading comma.
                if (result.AlipayNo.Length > 0)
                {
                    result.AlipayNo += ",";
                }
                result.AlipayNo += trade.AlipayNo;
                // The first non-empty invoice name wins when the first trade had none.
                if (string.IsNullOrEmpty(result.InvoiceName) && !string.IsNullOrEmpty(trade.InvoiceName))
                {
                    result.InvoiceName = trade.InvoiceName;
                }
                if (!string.IsNullOrEmpty(trade.SellerPhone))
                {
                    phoneOffset += Utility.ParseDouble(trade.SellerPhone);
                }
                // Orders from all trades share orderDic, so like items are combined across trades
                // as well as within one trade.
                foreach (Order order in trade.Orders)
                {
                    //相同的合并
                    string key = order.NumIid + "_" + order.OuterIid + "_" + order.SkuId + "_" + order.Status;
                    // Orders with NumIid 0 are keyed by Iid, outer code and SKU property text
                    // instead, and status is not part of that key. Example: NumIid 123, outer
                    // "A1", SKU 456, status S gives the key "123_A1_456_S".
                    if (order.NumIid == 0)
                    {
                        key = order.Iid + "_" + order.OuterIid + "_" + order.SkuPropertiesName;
                    }
                    // For a repeated key the first order kept its Oid, Title and Price; only
                    // quantities and money are added to it.
                    if (orderDic.ContainsKey(key))
                    {
                        Order aOrder = orderDic[key];
                        // Quantities add as integers; each fee is parsed, added as a double and
                        // stored as a string. Example: Num 1 plus 2 gives 3, and TotalFee "20"
                        // plus "40" gives "60".
                        aOrder.Num += order.Num;
                        aOrder.TotalFee = (Utility.ParseDouble(aOrder.TotalFee) + Utility.ParseDouble(order.TotalFee)).ToString();
                        aOrder.Payment = (Utility.ParseDouble(aOrder.Payment) + Utility.ParseDouble(order.Payment)).ToString();
                        aOrder.DiscountFee = (Utility.ParseDouble(aOrder.DiscountFee) + Utility.ParseDouble(order.DiscountFee)).ToString();
                        aOrder.AdjustFee = (Utility.ParseDouble(aOrder.AdjustFee) + Utility.ParseDouble(order.AdjustFee)).ToString();
                        aOrder.PartMjzDiscount = (Utility.ParseDouble(aOrder.PartMjzDiscount) + Utility.ParseDouble(order.PartMjzDiscount)).ToString();
                        // A missing outer code or outer SKU code on the kept order is filled from
                        // a later order that has one.
                        if (order.OuterIid != null && aOrder.OuterIid == null)
                        {
                            aOrder.OuterIid = order.OuterIid;
                        }
                        if (order.OuterSkuId != null && aOrder.OuterSkuId == null)
                        {
                            aOrder.OuterSkuId = order.OuterSkuId;
                        }
                    }
                    else
                    {
                        // A new Order is built so the source trade's Order objects are not changed
                        // when later duplicates are added into it.
                        Order newOrder = new Order();
                        newOrder.Oid = order.Oid;
                        newOrder.Title = order.Title;
                        newOrder.Price = order.Price;
                        newOrder.Num = order.Num;
                        newOrder.NumIid = order.NumIid;
                        newOrder.OuterIid = order.OuterIid;
                        newOrder.OuterSkuId = order.OuterSkuId;
                        newOrder.SkuId = order.SkuId;
                        newOrder.SkuPropertiesName = order.SkuPropertiesName;
                        newOrder.TotalFee = order.TotalFee;
                        newOrder.Payment = order.Payment;
                        newOrder.DiscountFee = order.DiscountFee;
                        newOrder.AdjustFee = order.AdjustFee;
                        newOrder.PartMjzDiscount = order.PartMjzDiscount;
                        newOrder.Status = order.Status;
                        newOrder.RefundStatus = order.RefundStatus;
                        newOrder.Snapshot = order.Snapshot;
                        newOrder.Iid = order.Iid;
                        newOrder.LogisticsCompany = order.LogisticsCompany;
                        newOrder.InvoiceNo = order.InvoiceNo;
                        newOrder.PicPath = order.PicPath;
                        orderDic[key] = newOrder;
                    }
                }
            }
            //总数
            long totalNum = 0;
            // The merged orders are listed in dictionary enumeration order, and their quantities
            // are summed into the trade's Num.
            result.Orders = new List<Order>();
            foreach (Order anOrder in orderDic.Values)
            {
                result.Orders.Add(anOrder);
                totalNum += anOrder.Num;
            }
            result.Num = totalNum;
            // With more than one line, the orders are sorted by outer code via compare.
            if (result.Orders.Count > 1)
            {
                result.Orders.Sort(compare);
            }
            // BuyerMemo and SellerPhone are overwritten with the joined ids and the phone total
            // built above.
            result.BuyerMemo = buyerMemo.ToString();
            result.SellerPhone = phoneOffset.ToString();
            return result;
        }

        /// <summary>
        /// Compares two orders by outer code with string.CompareTo, which is culture-sensitive; a
        /// null OuterIid becomes an empty string and sorts before any non-empty code.
        /// </summary>
        public static int compare(Order a, Order b)
        {
            string outer_a = a.OuterIid + string.Empty;
            string outer_b = b.OuterIid + string.Empty;
            return outer_a.CompareTo(outer_b);
        }
        /// <summary>
        /// Groups trades by BuyerNick and merges each group with MergeAllTrades, so the result
        /// holds one trade per distinct buyer, with its receiver taken from that buyer's first
        /// trade.
        /// </summary>
        public static List<Trade> MergeSameBuyerTrades(List<Trade> trades)
        {
            // Each list keeps the trades in input order, so the group's first trade, which gives
            // the merged header, is that buyer's earliest trade in the input.
            Dictionary<string, List<Trade>> dic = new Dictionary<string, List<Trade>>();
            foreach (Trade trade in trades)
            {
                if (dic.ContainsKey(trade.BuyerNick))
                {
                    dic[trade.BuyerNick].Add(trade);
                }
                else
                {
                    List<Trade> aTrades = new List<Trade>();
                    aTrades.Add(trade);
                    dic.Add(trade.BuyerNick, aTrades);
                }
            }

            // Each group holds at least one trade, so MergeAllTrades always gets a non-empty list
            // here.
            List<Trade> list = new List<Trade>();
            foreach (List<Trade> tradeList in dic.Values)
            {
                List<Trade> aList = tradeList;
                list.Add(MergeAllTrades(aList));
            }

            return list;
        }



        /// <summary>
        /// Like MergeSameBuyerTrades, but trades of one buyer stay apart when the receiver name,
        /// city, district or address differ.
        /// </summary>
        public static List<Trade> MergeSameBuyerAndReceiverTrades(List<Trade> trades)
        {
            Dictionary<string, List<Trade>> dic = new Dictionary<string, List<Trade>>();
            foreach (Trade trade in trades)
            {
                // The key is the five fields joined with no separator, and null fields add
                // nothing. Receiver state and zip are not part of it.
                string key = trade.BuyerNick + trade.ReceiverName + trade.ReceiverCity + trade.ReceiverDistrict + trade.ReceiverAddress;
                if (dic.ContainsKey(key))
                {
                    dic[key].Add(trade);
                }
                else
                {
                    List<Trade> aTrades = new List<Trade>();
                    aTrades.Add(trade);
                    dic.Add(key, aTrades);
                }
            }

            List<Trade> list = new List<Trade>();
            foreach (List<Trade> tradeList in dic.Values)
            {
                List<Trade> aList = tradeList;
                list.Add(MergeAllTrades(aList));
            }

            return list;
        }



        /// <summary>
        /// Fetches one trade by id with the given nick's app key, secret and session key. Any
        /// failure yields a stub trade holding only the id and seller nick, so callers get a
        /// non-null Trade either way.
        /// </summary>
        private Trade LoadTradeFullInfo(long tid, string nick)
        {
            TopClient topClient = new TopClient(Utility.GetTaobaoAppKey(nick), Utility.GetTaoBaoAppSecret(nick), Utility.GetSessionKey(nick));
            TradeFullinfoGetRequest req = new TradeFullinfoGetRequest();
            req.Fields = "seller_flag, seller_memo, buyer_message,buyer_alipay_no,alipay_no,invoice_name,area_id,tid,seller_nick,buyer_nick,type,created,modified,pay_time,status,post_fee,total_fee,payment,type,shipping_type,is_lgtype,lg_aging_type,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,receiver_zip,receiver_mobile,receiver_phone,seller_flag,orders.title,orders.pic_path,orders.price,orders.num,orders.iid,orders.num_iid,orders.sku_id,orders.orders.status,orders.oid,orders.outer_iid,orders.outer_sku_id,orders.total_fee,orders.sku_properties_name,orders.discount_fee,orders.adjust_fee,orders.part_mjz_discount,orders.refund_id,orders.refund_status,orders.status,orders.logistics_company,orders.invoice_no,promotion_details";
            req.Tid = tid;
            TradeFullinfoGetResponse resp = topClient.Request<TradeFullinfoGetResponse>(req);
            // A null response, an error response or a response with no trade all lead to the stub
            // below.
            if (resp != null && !resp.IsError && resp.Trade != null)
            {
                return resp.Trade;
            }
            else
            {
                Trade trade = new Trade();
                trade.Tid = tid;
                trade.SellerNick = nick;
                return trade;
            }
        }


        /// <summary>
        /// 根据数字Id进行配置
        /// </summary>
        /// <param name="numIid"></param>
        /// <returns></returns>
        private static Product GetProduct(long numIid)
        {
            // Ids of zero or below never match; otherwise the first cached product with the same
            // positive TaobaoId is returned.
            if (numIid > 0)
            {
                foreach (Product item in AppCache.ProductList)
                {
                    if (item.TaobaoId > 0 && item.TaobaoId == numIid)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 根据数字id或者商家编码进行匹配
        /// </summary>
        /// <param name="numIid"></param>
        /// <param name="outerId"></param>
        /// <returns></returns>
        public static Product GetProductByTaobaoIdOrOuterId(long numIid, string outerId)
        {
            // Tries the numeric item id first and falls back to the outer code only when no
            // product is registered with that id and the code is non-empty; null means neither
            // matched.
            Product product = null;

            //先用数字Id进行匹配
            product = GetProduct(numIid);

            //如果没有登记数字Id，那么就用商家编码进行匹配
            if (product == null && outerId != null && outerId.Length > 0)
            {
                product = AppCache.GetProductByCode(outerId);
            }

            return product;
        }

        /// <summary>
        /// Builds one stock-form line per usable order. The first order that cannot be matched
        /// appends a reason to nomatchItemNames and makes the method return null, dropping the
        /// lines already built. A positive refundFee on entry marks a partial refund: refunded
        /// orders are kept and each line's DiscountMoney becomes refundFee. On return, refundFee is
        /// replaced by the closed or refunded amount when that total is positive.
        /// </summary>
        internal static List<StockFormDetail> GetItems(string nick, List<Order> orders, ref StringBuilder nomatchItemNames, ref double refundFee, bool isFenXiao)
        {
            List<StockFormDetail> result = new List<StockFormDetail>();
            // Adds up TotalFee minus PartMjzDiscount of the orders left out below. Example: a
            // closed order with TotalFee "50" and PartMjzDiscount "5" adds 45.
            double sellerDiscount = 0;
            //遍历所有的订单包子
            foreach (Order order in orders)
            {
                // An order is skipped only when it has no positive NumIid and its outer code is
                // empty or unknown; an order with a positive NumIid goes on even though the lookup
                // below uses the outer codes.
                if (order.NumIid <= 0 && (string.IsNullOrEmpty(order.OuterIid) || AppCache.GetProductByCode(order.OuterIid) == null))
                {//既没有NumIid，外部Outer不属于代码，那么就跳过;但是有NumIid的就继续下面进程

                    continue;
                }
                // Closed orders produce no line, but their amount counts toward sellerDiscount.
                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                {//交易关闭,跳过此条,但应该有记录
                    sellerDiscount += Utility.ParseDouble(order.TotalFee) - Utility.ParseDouble(order.PartMjzDiscount);

                    continue;
                }


                // Refunded orders are left out only when no partial refund amount was passed in.
                if (refundFee <= 0 && "SUCCESS".Equals(order.RefundStatus))
                {//全部退款,跳过此条，但应该有记录
                    sellerDiscount += Utility.ParseDouble(order.TotalFee) - Utility.ParseDouble(order.PartMjzDiscount);

                    continue;
                }
                StockFormDetail item = new StockFormDetail();

                // The product is looked up by outer code together with outer SKU code, not by
                // NumIid.
                Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);

                // Reasons are checked in order: missing outer code, null SkuId, then, in SKU mode,
                // missing or unmatched SKU code, else an unmatched code.
                if (product == null)
                {
                    if (string.IsNullOrEmpty(order.OuterIid))
                    {
                        nomatchItemNames.AppendLine("[" + order.Title + "] 缺少商家编码");
                        return null;
                    }
                    if (order.SkuId == null)
                    {
                        nomatchItemNames.AppendLine("[" + order.Title + "] 编码不匹配");
                        return null;

                    }
                    // The Chinese messages below read, in order, missing SKU code and SKU code
                    // mismatch.
                    if (Evmenia.DranoNo.Windows.Utility.EnableSkuMode)
                    {
                        if (string.IsNullOrEmpty(order.OuterSkuId))
                        {
                            nomatchItemNames.AppendLine("[" + order.Title + "] 缺少SKU编码");
                            return null;
                        }
                        else
                        {
                            nomatchItemNames.AppendLine("[" + order.Title + "] SKU编码不匹配");
                            return null;
                        }
                    }
                    else
                    {
                        nomatchItemNames.AppendLine("[" + order.Title + "] 编码不匹配");
                        return null;
                    }
                }
                else
                {


                    //当启用sku模式时,只检查sku的outer
                    if (Evmenia.DranoNo.Windows.Utility.EnableSkuMode)
                    {
                        // A product without SKU items, or a component product, is accepted with no
                        // SkuCode.
                        if (product.SkuItems == null || product.IsComponent == 1)
                        {//没有sku啊?
                        }
                        else if (product.SkuItems != null)
                        {
                            // The order's outer SKU code is tried first, then its outer item code,
                            // against the product's SKU items.
                            SkuItem skuItem = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId);
                            if (skuItem == null)
                            {
                                skuItem = AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                            }

                            if (skuItem != null)
                            {
                                item.SkuCode = skuItem.SkuCode;
                            }
                            else
                            {
                                nomatchItemNames.AppendLine("[" + order.Title + "] SKU编码不匹配");
                                return null;
                            }
                        }
                    }
                    else
                    {
                        ////有限制的商品，并且规格能够匹配上的
                        ////检查规格是否一致
                        if (string.IsNullOrEmpty(product.SpecProps) || product.IsComponent == 1)
                        {//data 系统没有得定义规格
                        }
                        else if (!string.IsNullOrEmpty(order.SkuPropertiesName))
                        {//两者都有值
                            // Sale properties are parsed once and kept on the cached product, so
                            // later orders reuse SalePropsValidOptions.
                            if (product.SalePropsValidOptions == null)
                            {//msyql没有解析，参能解析后的东西
                                Utility.ParseSaleProps(product);
                            }
                            // Each string is one allowed property combination as a JSON object;
                            // null means none could be built, and the order is reported as a spec
                            // mismatch.
                            List<string> combineProps_all = Utility.TileSaleProps(product.SalePropsValidOptions, 2);
                            if (combineProps_all == null)
                            {
                                nomatchItemNames.AppendLine("[" + order.Title + "] 规格不匹配");
                                return null;
                            }

                            // The first combination whose values all fuzzy-match the order's SKU
                            // property text wins, and the loop stops there.
                            foreach (string item1 in combineProps_all)
                            {
                                JsonObject comItems = Jayrock.Json.Conversion.JsonConvert.Import(item1) as JsonObject;
                                bool isMatch = false;//是否匹配成功

                                // Each value becomes a ":value;" token, the same form the escaped
                                // order text takes with its closing ";". Example:
                                // {"Color":"Red","Size":"L"} gives ":Red;" and ":L;".
                                List<string> validProps = new List<string>();
                                foreach (string prop in comItems.Names)
                                {
                                    validProps.Add(":" + comItems[prop] + ";");
                                }

                                //验证
                                isMatch = DlgTakeOutTo.FuzzyMatchProperties(FrmImportTaobao.escapeProps(order.SkuPropertiesName) + ";", validProps);

                                // When the first match fails and the text has "[" after its first
                                // character, the match is retried on the text after
                                // ClearTbOrderProps.
                                if (!isMatch && order.SkuPropertiesName.IndexOf("[") > 0)
                                {
                                    isMatch = DlgTakeOutTo.FuzzyMatchProperties(FrmImportTaobao.escapeProps(FrmImportTaobao.ClearTbOrderProps(order.SkuPropertiesName)) + ";", validProps);
                                }

                                if (isMatch)
                                {//匹配成功
                                    // The matched combination is written as XML for logistics; the
                                    // example above gives <SaleProps><Prop Name="Color"
                                    // Value="Red" /><Prop Name="Size" Value="L" /></SaleProps>.
                                    StringBuilder spec = new StringBuilder("<SaleProps>");
                                    //规格字符串进行组装成物流使用的格式
                                    foreach (string attr in comItems.Names)
                                    {
                                        spec.AppendFormat("<Prop Name=\"{0}\" Value=\"{1}\" />", attr, comItems[attr]);
                                    }

                                    spec.Append("</SaleProps>");

                                    item.SpecProps = spec.ToString();
                                    break;
                                }
                            }
                            // An empty SpecProps here means no combination matched.
                            if (string.IsNullOrEmpty(item.SpecProps))
                            {
                                nomatchItemNames.AppendLine("[" + order.Title + "] 规格不匹配");
                                return null;
                            }

                        }
                        else if (product.SpecProps != null && string.IsNullOrEmpty(order.SkuPropertiesName))
                        {//只有一个规格选项，并且这个选项属性是没有netagiveProp的
                            // The product defines specs but the order names none: this is accepted
                            // only when exactly one combination exists, and that combination is
                            // used.
                            if (product.SalePropsValidOptions == null)
                            {//msyql没有解析，参能解析后的东西
                                Utility.ParseSaleProps(product);
                            }
                            List<string> combineProps_all = Utility.TileSaleProps(product.SalePropsValidOptions, 2);

                            if (combineProps_all != null && combineProps_all.Count == 1)
                            {
                                JsonObject comItems = Jayrock.Json.Conversion.JsonConvert.Import(combineProps_all[0]) as JsonObject;

                                StringBuilder spec = new StringBuilder("<SaleProps>");
                                //规格字符串进行组装成物流使用的格式
                                foreach (string attr in comItems.Names)
                                {
                                    spec.AppendFormat("<Prop Name=\"{0}\" Value=\"{1}\" />", attr, comItems[attr]);
                                }

                                spec.Append("</SaleProps>");

                                item.SpecProps = spec.ToString();
                            }
                            else
                            {
                                nomatchItemNames.AppendLine("[" + order.Title + "] 规格不匹配");
                                return null;
                            }

                        }
                        else
                        {//另一边缺少规格
                            nomatchItemNames.AppendLine("[" + order.Title + "] 规格不匹配");
                            return null;
                        }
                    }



                    // Cost is the quantity times the product's unit cost; Money is the quantity
                    // times the order's list price, rounded to 2 places.
                    item.ItemId = product.ItemId;
                    item.ItemName = product.Name;
                    item.Num = (double)order.Num;
                    item.Cost = item.Num * product.Cost;
                    item.Price = Utility.ParseDouble(order.Price);
                    item.Money = System.Math.Round(item.Num * item.Price, 2);
                    item.IsComponent = product.IsComponent;

                    // In the normal case the discounted money is the order's TotalFee. Example:
                    // Num 3, Price "10", TotalFee "29.97" gives Money 30, DiscountPrice 9.99,
                    // DiscountValue 0.03 and DiscountRate 0.999.
                    if (refundFee <= 0)
                    {
                        item.DiscountMoney = Utility.ParseDouble(order.TotalFee);
                        if (item.Num > 0)
                        {
                            // With zero quantity the list price is used instead of dividing by
                            // zero.
                            item.DiscountPrice = System.Math.Round(item.DiscountMoney / item.Num, 2);
                        }
                        else
                        {
                            item.DiscountPrice = item.Price;
                        }
                        item.DiscountValue = item.Money - item.DiscountMoney;
                        if (item.Money > 0)
                        {
                            item.DiscountRate = System.Math.Round(item.DiscountMoney / item.Money, 3);
                        }
                        // The VATRate setting is read as a percentage and defaults to "0"; rate 17
                        // on 29.97 gives 0.17 × 29.97 = 5.0949, rounded to 5.09.
                        item.DiscountPM = System.Math.Round(Utility.ParseDouble(AppCache.GetSystemSettingValue("VATRate", "0")) * 0.01 * item.DiscountMoney, 2);
                    }
                    else
                    {//当入库为部分退款时，需要做进一步的处理
                        // For a partial refund every line gets the same refundFee as
                        // DiscountMoney, and DiscountPM is zero.
                        item.DiscountMoney = refundFee;
                        if (item.Num > 0)
                        {
                            item.DiscountPrice = System.Math.Round(item.DiscountMoney / item.Num, 2);
                        }
                        else
                        {
                            item.DiscountPrice = item.Price;
                        }
                        item.DiscountValue = item.Money - item.DiscountMoney;
                        if (item.Money > 0)
                        {
                            item.DiscountRate = System.Math.Round(item.DiscountMoney / item.Money, 3);
                        }
                        item.DiscountPM = 0d; 
                    }

                    result.Add(item);
                }
            }

            // This runs after the loop, so the refundFee passed in governed every check above;
            // only the caller sees the new value.
            if (sellerDiscount > 0)
            {
                refundFee = sellerDiscount;
            }

            return result;
        }

        /// <summary>
        /// Posts the stock form as gzip-compressed JSON to the StockService CreateStockFormWithGzip
        /// action and returns the response body read as an integer. A status other than OK, or a
        /// body that ParseError recognizes as an error, returns 0.
        /// </summary>
        private static int SubmitStockForm(StockForm stockForm)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("service", "StockService");
            parameters.Add("action", "CreateStockFormWithGzip");
            parameters.Add("param1", GZipWrapper.Compress(stockForm.ToJSONString()));
            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), parameters);
            result.Status = client.StatusCode;
            client = null;
            ResponseError error = null;
            // A body is read as a number only when the status is OK and ParseError finds no error
            // in it.
            if (result.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(result.Text);
                if (error == null)
                {
                    return int.Parse(result.Text);
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects the checked refund rows, asks before re-entering refunds already marked as
        /// entered, then shows DlgRefundTo and, on OK, stores its warehouse and time choice and
        /// starts the import.
        /// </summary>
        private void btnRefund_Click(object sender, EventArgs e)
        {
            List<Refund> refunds = new List<Refund>();
            Dictionary<long, Trade> trades = new Dictionary<long, Trade>();

            // Without any checked row, only a message asking the user to tick refunds is shown.
            List<DataGridViewRow> rows = GetCheckedRows(grdAllRefunds);
            if (!(rows.Count > 0))
            {
                MessageBox.Show("请钩选要退货入库的退款单");
            }
            else
            {
                DialogResult dr = DialogResult.No;
                bool soon = false;
                foreach (DataGridViewRow row in rows)
                {
                    // Rows without a Refund in their Tag are ignored.
                    if (row.Tag != null)
                    {
                        Refund refund = row.Tag as Refund;
                        TopTradeLocal localRefund = TradeStatusManager.GetTrade(refund.RefundId);
                        // A refund counts as already entered only when its local IsTakeOut is
                        // exactly 1; as with take-out, a SoOn answer is reused for the remaining
                        // rows.
                        if (localRefund != null && localRefund.IsTakeOut == 1)
                        {
                            if (soon)
                            {
                                if (!dr.Equals(DialogResult.Yes))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                DlgQuestion dlg = new DlgQuestion(string.Format("退款单(买家={0}，商品={1})在{2}已入库过，是否再次入库？", refund.BuyerNick, refund.Title, localRefund.TakeOutTime.ToString("yyyy-MM-dd")));
                                dr = dlg.ShowDialog(this);
                                soon = dlg.SoOn;
                                if (!dr.Equals(DialogResult.Yes))
                                {
                                    continue;
                                }
                            }
                        }
                        refunds.Add(refund);
                        // The first cell's Tag holds the related Trade; at most one trade is kept
                        // per trade id, however many refunds point to it.
                        if (row.Cells[0].Tag != null && !trades.ContainsKey(refund.Tid))
                        {
                            Trade trade = row.Cells[0].Tag as Trade;
                            trades[refund.Tid] = trade;
                        }
                    }
                }
                // Merging is always off for refunds; TotalCount is the number of refunds that
                // passed confirmation.
                DlgRefundTo dlgRefundTo = new DlgRefundTo();
                dlgRefundTo.CanMergeAll = false;
                dlgRefundTo.TotalCount = refunds.Count;
                dlgRefundTo.Master = (string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName);
                if (dlgRefundTo.ShowDialog(this).Equals(DialogResult.OK))
                {
                    // warehouseId and useRefundTime are form fields set here, before the worker
                    // starts.
                    warehouseId = dlgRefundTo.WareHouseId;
                    useRefundTime = dlgRefundTo.UseRefundTime;
                    ImportRefundForms(refunds, trades, dlgRefundTo.FreightCost, dlgRefundTo.Master, dlgRefundTo.CreateDate);
                }
            }
        }


        /// <summary>
        /// Shows a progress bar sized to the refund count and starts a fresh background worker; its
        /// DoWork, ProgressChanged and RunWorkerCompleted handlers do the import and report back.
        /// </summary>
        private void ImportRefundForms(List<Refund> refunds, Dictionary<long, Trade> trades, double freightCost, string master, DateTime createDate)
        {
            Utility.ShowProgressBar(this, refunds.Count, "正在准备...");

            // A worker still running from an earlier import is asked to cancel, then replaced by a
            // new one.
            if (requestImportRefundWorker != null && requestImportRefundWorker.IsBusy)
            {
                requestImportRefundWorker.CancelAsync();
            }
            requestImportRefundWorker = new BackgroundWorker();
            requestImportRefundWorker.DoWork += new DoWorkEventHandler(requestImportRefundWorker_DoWork);
            requestImportRefundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestImportRefundWorker_RunWorkerCompleted);
            requestImportRefundWorker.WorkerReportsProgress = true;
            requestImportRefundWorker.ProgressChanged += new ProgressChangedEventHandler(requestImportRefundWorker_ProgressChanged);
            requestImportRefundWorker.WorkerSupportsCancellation = true;
            // The argument array is refunds, trades, freight cost, operator and create date, in
            // that order; the DoWork handler has to unpack it in the same order.
            requestImportRefundWorker.RunWorkerAsync(new object[] { refunds, trades, freightCost, master, createDate });
        }


    }
}
