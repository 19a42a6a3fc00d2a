/*
 * Merges pending trades that share a buyer and delivery address, turns a trade into an
 * ExpressMessage for waybill printing, and checks whether a chosen courier delivers to a trade's
 * receiver address. ExportToPrint flattens receiver data, sender data (from the shop's
 * pipe-separated address) and line items into eight differently formatted item lists. It treats a
 * comma-separated BuyerMemo as the list of merged trade ids, the same list FindOtherMergeTrades
 * reads from a merged trade. Delivery checks go through CheckOnlineLogistics, which tries the
 * AppCache reachability cache, courier-specific APIs, the TOP address-reachable call and the
 * partner-list lookup in CheckOnlineLogisticsOld, and caches any definite answer. Two background
 * workers drive these checks: one checks each trade in the waiting-to-ship grid once, the other
 * polls checkOnlineLogisticsQueue until the form is disposed, and both hand results to the UI
 * thread through ProgressChanged.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using Font = System.Drawing.Font;
using PaperSize = System.Drawing.Printing.PaperSize;
using Point = System.Drawing.Point;



#endregion

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// Collects the trades that can ship together with trade and, if there are any, lets the
        /// user merge them in DlgMergeTrade. On OK it writes the merged trade back through ref
        /// trade, marks each tid in that trade's comma-separated BuyerMemo as true in mergetids,
        /// and returns the merged trade. Otherwise it returns null, and if the dialog was shown it
        /// marks the ids the dialog reports in NotMergeTradeIds as true in notmergetids. text is
        /// passed to the dialog as its MergeType.
        /// </summary>
        private Trade FindOtherMergeTrades(ref Trade trade, string text,ref Dictionary<long,bool> mergetids,ref Dictionary<long,bool> notmergetids)
        {
            List<Trade> mergeTrades = new List<Trade>();
            // 查找待发货订单中可以合并的订单
            foreach (var otherTrade in tradeList)
            {
                if (!otherTrade.Status.Equals("WAIT_SELLER_SEND_GOODS") &&
                    !otherTrade.Status.Equals("SELLER_CONSIGNED_PART") &&
                    otherTrade.Status.Equals("WAIT_BUYER_CONFIRM_GOODS"))
                {
                    continue;
                }

                // The trade itself is matched by reference and added to the list, so a count above
                // one below means at least one other trade matched.
                if (otherTrade == trade)
                {
                    mergeTrades.Add(otherTrade);
                    continue;
                }

                // 买家昵称，收货人姓名都相等，市县，详细地址都相等
                if (otherTrade.BuyerNick.Equals(trade.BuyerNick)
                    && otherTrade.ReceiverName != null && otherTrade.ReceiverName.Equals(trade.ReceiverName)
                    && otherTrade.ReceiverCity != null && otherTrade.ReceiverCity.Equals(trade.ReceiverCity)
                    && (otherTrade.ReceiverDistrict != null && otherTrade.ReceiverDistrict.Equals(trade.ReceiverDistrict) ||
                        (otherTrade.ReceiverDistrict == null && trade.ReceiverDistrict == null))
                    && (otherTrade.ReceiverAddress != null && otherTrade.ReceiverAddress.Equals(trade.ReceiverAddress) ||
                        (otherTrade.ReceiverAddress == null && trade.ReceiverAddress == null))
                    && otherTrade.Status.Equals(trade.Status))
                {
                    // A match needs an equal buyer nick, receiver name, city and status. District
                    // and address must be equal, or both must be null. A null receiver name or
                    // city on the other trade never matches.
                    mergeTrades.Add(otherTrade);
                }
            }

            // 有可以合并的订单则弹出对话框
            if (mergeTrades.Count > 1)
            {
                // The dialog gets the candidate trades, including the original, and the merge type
                // text. Its Result is the trade that replaces the original.
                DlgMergeTrade dlg = new DlgMergeTrade();
                dlg.Trades = mergeTrades;
                dlg.MergeType = text;
                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    trade = dlg.Result;

                    // The merged trade's BuyerMemo is read as a comma-separated list of trade ids,
                    // and each entry goes through long.Parse. A non-numeric entry throws
                    // FormatException.
                    string[] merges = trade.BuyerMemo.Split(new char[] { ',' });
                    foreach (var s in merges)
                    {
                        mergetids[long.Parse(s)] = true;
                    }
                    return trade;
                }
                // Reached when the dialog was not confirmed. The ids the dialog reports as not
                // merged are recorded, and the method then falls through to return null.
                foreach (var nmt in dlg.NotMergeTradeIds)
                {
                    notmergetids[nmt] = true;
                }                
            }
            return null;
        }

        /// <summary>
        /// 导出打印数据
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public ExpressMessage ExportToPrint(Trade trade)
        {
            // Builds the print record for one trade. Receiver fields are copied from the trade,
            // sender fields come from the shop's ShopMail entry, item text is built in eight
            // formats, and weight and courier are added. The trade itself is attached to the
            // message as Trade.
            ExpressMessage msg = new ExpressMessage();
            msg.ReceiverName = trade.ReceiverName;
            msg.ReceiverOrgan = trade.InvoiceName;
            // The site is the short place name from GetSiteName. For example, city 杭州市 with
            // district 西湖区 gives 杭州, and district 桐庐县 gives 桐庐.
            msg.ReceiverSite = FrmImportTaobaoOrder.GetSiteName(trade.ReceiverCity, trade.ReceiverDistrict);
            msg.ReceiverProvince = trade.ReceiverState;
            msg.ReceiverCity = trade.ReceiverCity;
            msg.ReceiverTown = trade.ReceiverDistrict;
            msg.ReceiverAddress = trade.ReceiverAddress;
            // The forepart address is province, city and district joined with no separator; the
            // full address adds the street. Null parts concatenate as empty text.
            msg.ReceiverForepartAdd = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown;
            msg.ReceiverFullAddress = msg.ReceiverProvince + msg.ReceiverCity + msg.ReceiverTown + msg.ReceiverAddress;
            msg.ReceiverZipcode = trade.ReceiverZip;
            msg.ReceiverTel = trade.ReceiverPhone;
            msg.ReceiverMobile = trade.ReceiverMobile;
            
            // With no ShopMail for the seller nick, every sender field stays unset.
            ShopMail muser = AppCache.GetShopMail(trade.SellerNick);
            if (muser != null)
            {
                msg.SenderName = muser.ContactMan;
                msg.SenderOrgan = muser.Name;
                // The shop address is stored as "province|city|district|street", split on '|'.
                // With fewer parts, the later sender fields stay unset; for example, "A|B" sets
                // only province A and city B.
                string[] address = muser.Address.Split(new char[] { '|' });
                if (address.Length >= 1)
                {
                    msg.SenderProvince = address[0];
                }
                if (address.Length >= 2)
                {
                    msg.SenderCity = address[1];
                    msg.SenderSite = FrmImportTaobaoOrder.GetSiteName(msg.SenderCity, msg.SenderTown);
                }
                if (address.Length >= 3)
                {
                    msg.SenderTown = address[2];
                }
                if (address.Length >= 4)
                {
                    msg.SenderAddress = address[3];
                }
                msg.SenderForepartAdd = msg.SenderProvince + msg.SenderCity + msg.SenderTown;
                msg.SenderFullAddress = msg.SenderProvince + msg.SenderCity + msg.SenderTown + msg.SenderAddress;
                msg.SenderZipcode = muser.Postcode;
                msg.SenderTel = muser.Tel;
                msg.SenderMobile = muser.ContactTel;
            }
            // A BuyerMemo with a comma after its first character marks a merged trade. With Tid
            // 1001 and BuyerMemo "1001,1002,1003", OrderId becomes "1001H3" and AllOrderIds is the
            // whole list. Otherwise both fields are the Tid alone.
            if (trade.BuyerMemo != null && trade.BuyerMemo.IndexOf(",") > 0)
            {
                msg.OrderId = trade.Tid + "H" + trade.BuyerMemo.Split(new char[] { ',' }).Length;
                msg.AllOrderIds = trade.BuyerMemo;
            }
            else
            {
                msg.OrderId = trade.Tid.ToString();
                msg.AllOrderIds = trade.Tid.ToString();
            }
            msg.OrderTitle = trade.Title;
            msg.OrderNick = trade.BuyerNick;
            msg.SellerNick = trade.SellerNick;
            msg.OrderShop = AppCache.GetShopTitle(trade.SellerNick);
            msg.OrderNote = trade.SellerMemo;
            msg.OrderMoney = trade.TotalFee;
            msg.OrderPayment = trade.Payment;
            msg.OrderPostFee = trade.PostFee;
            msg.BuyerMessage = trade.BuyerMessage;
            long num = 0;
            StringBuilder sbSku = new StringBuilder();
            StringBuilder sbSku1 = new StringBuilder();
            StringBuilder sbSku2 = new StringBuilder();
            StringBuilder sbSku3 = new StringBuilder();
            StringBuilder sbSku4 = new StringBuilder();
            StringBuilder sbSku5 = new StringBuilder();
            StringBuilder sbSku6 = new StringBuilder();
            StringBuilder sbSku7 = new StringBuilder();
            // Each order line adds one line to every item builder and adds its Num to the piece
            // total, except for the lines skipped below.
            for (int i = 0; i < trade.Orders.Count; i++)
            {
                // Lines with a negative NumIid are skipped entirely: they get no text, no count
                // and no money adjustment.
                if (trade.Orders[i].NumIid < 0)
                {
                    continue;
                }

                Order order = trade.Orders[i];
                // Sub-orders closed by Taobao are left out of the item lists and the piece count.
                if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status))
                {
                    continue;
                }
                // A line with a successful refund is removed from the order money instead of being
                // printed. The deduction is its TotalFee minus its PartMjzDiscount. For example,
                // money 250, TotalFee 100 and discount 10 give 160.
                if ("SUCCESS".Equals(order.RefundStatus))
                {
                    msg.OrderMoney = (Utility.ParseDouble(msg.OrderMoney) - (Utility.ParseDouble(order.TotalFee)-Utility.ParseDouble(order.PartMjzDiscount))).ToString();
                    continue;
                }
                string oid1 = null;
                string oid = order.OuterIid;
                // oid becomes the SKU outer id whenever the line has a SKU with a non-empty outer
                // id, and stays the item outer id otherwise. oid1 takes the SKU outer id only when
                // Utility.EnableSkuMode is on.
                if (order.SkuId != null && !String.IsNullOrEmpty(order.OuterSkuId))
                {
                    if (Utility.EnableSkuMode)
                    {
                        oid1 = order.OuterSkuId;
                    }
                    oid = order.OuterSkuId;
                }
                // 还原后的产品
                Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                // The fallback calls GetProductNameForPrint, which returns OuterIid first when it
                // is not null. The short name, the product name and the title are reached only
                // when OuterIid is null.
                if (oid1 == null)
                {
                    oid1 = FrmImportTaobaoOrder.GetProductNameForPrint(order.NumIid, order.Title, order.Snapshot,
                                                                       order.OuterIid, product);
                }
                // The display name prefers the order's Snapshot text, then the local product name.
                // After that it uses "[未绑定]" for a positive NumIid, or the title when NumIid is
                // zero.
                string name = order.Snapshot;
                if (String.IsNullOrEmpty(name))
                {                    
                    if (product != null)
                    {
                        name = product.Name;
                    }
                    else
                    {
                        if (order.NumIid > 0)
                        {
                            name = "[未绑定]";
                        }
                        else
                        {
                            name = order.Title;
                        }
                    }
                }

                string shelf = null;
                string skuName = null;
                // The shelf comes from the product, but a SKU with a non-empty shelf overrides it.
                // The SKU is looked up by SKU outer id first and then by item outer id, and it
                // also supplies skuName.
                if (product != null)
                {
                    shelf = product.Shelf;
                    if (product.SkuItems != null)
                    {
                        SkuItem sku = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId);
                        if (sku == null)
                        {
                            sku = AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                        }
                        if (sku != null)
                        {
                            if (!String.IsNullOrEmpty(sku.Shelf))
                            {
                                shelf = sku.Shelf;
                            }
                            skuName = sku.SkuName;
                        }
                    }
                }

                string propertiesName = null;
                // For trades from JD the SKU outer id serves as the spec text. For other trades
                // the text is parsed from SkuPropertiesName by GetSkuName.
                if ("JD".Equals(trade.TradeFrom))
                {
                    propertiesName = order.OuterSkuId;
                }
                else
                {
                    propertiesName = GetSkuName(order.SkuPropertiesName, trade.Type.Equals("fenxiao"));
                }

                // Each builder formats the same line for a different template, ending with the
                // piece count. For example, oid1 "A01", spec "红色 XL " and Num 2 give "A01 红色 XL
                // (2件)". Builders 0 and 7 prefer the local SKU name over the parsed spec, and
                // builder 7 appends the shelf after the count.
                sbSku.AppendLine(string.Format("{0} {1}({2}件)", oid1, !string.IsNullOrEmpty(skuName)?skuName:propertiesName, order.Num));
                sbSku1.AppendLine(string.Format("{0} {1}({2}件)", oid, propertiesName, order.Num));
                sbSku2.AppendLine(string.Format("{0} {1}({2}件)", name, propertiesName, order.Num));
                sbSku3.AppendLine(string.Format("{0}({1}件)", oid, order.Num));
                sbSku4.AppendLine(string.Format("{0}({1}件)", propertiesName, order.Num));
                sbSku5.AppendLine(string.Format("{0}({1}件)", name, order.Num));
                sbSku6.AppendLine(string.Format("{0} {1}({2}件)", order.OuterIid, skuName, order.Num));
                sbSku7.AppendLine(string.Format("{0} {1}({2}件){3}", oid, !string.IsNullOrEmpty(skuName) ? skuName : propertiesName, order.Num,shelf));
                // num totals the pieces of the printed lines only, so skipped and refunded lines
                // are not counted.
                num += order.Num;

            }
            msg.OrderWareExplain = sbSku.ToString();
            msg.OrderWareExplain1 = sbSku1.ToString();
            msg.OrderWareExplain2 = sbSku2.ToString();
            msg.OrderWareExplain3 = sbSku3.ToString();
            msg.OrderWareExplain4 = sbSku4.ToString();
            msg.OrderWareExplain5 = sbSku5.ToString();
            msg.OrderWareExplain6 = sbSku6.ToString();
            msg.OrderWareExplain7 = sbSku7.ToString();
            msg.TradeType = GetTypeText(trade.Type);
            msg.OrderNum = num.ToString();
            // Merged trades get their weight from DlgTakeOutTo.GetTradeWeight. Single trades use
            // AvailableConfirmFee parsed as a number.
            if (trade.BuyerMemo != null && trade.BuyerMemo.IndexOf(",") > 0)
            {
                msg.Weight = DlgTakeOutTo.GetTradeWeight(trade).ToString();
            }
            else
            {
                msg.Weight = Utility.ParseDouble(trade.AvailableConfirmFee).ToString();                            
            }
            // The courier company and express code come from the locally stored status for this
            // Tid and stay unset when there is none.
            TopTradeLocal tradeLocal = null;
            if (tradeStatusList.ContainsKey(trade.Tid))
            {
                tradeLocal = tradeStatusList[trade.Tid];
            }
            if (tradeLocal != null)
            {                
                msg.LogisticsCompany = tradeLocal.ExpressCompany;
                msg.ExpressCode = tradeLocal.ExpressCode;
            }
            msg.PayedDate = trade.PayTime;
            msg.Trade = trade;
            return msg;

        }

        /// <summary>
        /// Returns the local SKU name for an item outer id and a SKU outer id, or an empty string.
        /// It matches by SKU outer id first, then by item outer id, and only looks when the product
        /// has at least one SKU item.
        /// </summary>
        public static string GetLocalSkuName(string outerId, string skuOuterId)
        {
            Product product = AppCache.GetProductByCode(outerId, skuOuterId);
            if (product != null && product.SkuItems != null && product.SkuItems.Count > 0)
            {
                SkuItem sku = AppCache.FindSkuItem(product.SkuItems, skuOuterId);
                if (sku == null)
                {
                    sku = AppCache.FindSkuItem(product.SkuItems, outerId);
                }
                if (sku != null)
                {
                    return sku.SkuName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns "key:value;key:value" property text into the values separated by spaces. For
        /// example, "颜色分类:红色;尺码:XL" gives "红色 XL ", with a trailing space. Each value goes through
        /// FrmImportTaobao.escapeProps. Null or empty input gives an empty string.
        /// </summary>
        public static string GetSkuName(string skus, bool isFenXiao)
        {
            if (string.IsNullOrEmpty(skus))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            string[] ss = {skus};
            // The text is split only when a ';' appears after the first character; otherwise the
            // whole text is treated as one pair.
            if (skus.IndexOf(";") > 0)
            {
                ss = skus.Split(new char[] {';'});
            }
            foreach (var s in ss)
            {
                // Each pair is split on the ASCII colon, then on the full-width colon '：' if that
                // found none.
                string[] sts = s.Split(new char[] {':'});
                if (sts.Length <= 1)
                {
                    sts = s.Split(new char[] {'：'});
                }
                // If any segment has no colon of either kind, the whole input is returned
                // unchanged, including the values already gathered from earlier segments.
                if (sts.Length <= 1)
                {
                    return skus;
                }
                // Only the text between the first and second colon is kept, so anything after a
                // second colon is dropped.
                sb.AppendFormat("{0} ", FrmImportTaobao.escapeProps(sts[1]));
            }
            return sb.ToString();            
        }

        /// <summary>
        /// Picks a display name in this order: a non-empty short name, the name of the first cached
        /// product whose positive TaobaoId equals numIid, a non-null outName, then the title.
        /// </summary>
        private string GetProductName(long numIid, string title, string shortName, string outName)
        {
            if (shortName != null && shortName.Length > 0)
            {
                return shortName;
            }
            foreach (Product p in AppCache.ProductList)
            {
                if (p.TaobaoId > 0 && p.TaobaoId == numIid)
                {
                    return p.Name;
                }
            }
            if (outName != null)
            {
                return outName;
            }
            return title;
        }

        /// <summary>
        /// Print name order: the outer id when it is not null (even if it is empty), then a
        /// non-empty short name, then the title.
        /// </summary>
        public static string GetProductNameForPrint(long numIid, string title, string shortName, string outerId)
        {
            if (outerId != null)
            {
                return outerId;
            }
            if (shortName != null && shortName.Length > 0)
            {
                return shortName;
            }
            return title;
        }

        /// <summary>
        /// Same order as the overload above, with the local product's name tried before the title.
        /// </summary>
        public static string GetProductNameForPrint(long numIid, string title, string shortName, string outerId, Product product)
        {
            if (outerId != null)
            {
                return outerId;
            }
            if (shortName != null && shortName.Length > 0)
            {
                return shortName;
            }
            if(product!=null)
            {
                return product.Name;
            }
            return title;
        }

        /// <summary>
        /// Shortens a location to a site name. A district ending in 县, 市 or 旗 is preferred: it
        /// loses that last character when it is longer than two characters and is not an autonomous
        /// county (自治县). Otherwise a city ending in 市 loses that character when it is longer than
        /// two characters. A null city always gives an empty string.
        /// </summary>
        public static string GetSiteName(string city, string district)
        {
            if (city == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(district)
                && (district.EndsWith("县")
                    || district.EndsWith("市")
                    || district.EndsWith("旗")))
            {
                // For example, 余杭市 gives 余杭. A two-character district such as X县 and any district
                // ending in 自治县 are returned whole.
                if (district.Length > 2 && !district.EndsWith("自治县"))
                {
                    return district.Substring(0, district.Length - 1);
                }
                else
                {
                    return district;
                }
            }
            // Reached when the district is empty or has none of those endings. For example, with
            // district 西湖区, city 杭州市 gives 杭州.
            if (city.EndsWith("市"))
            {
                if (city.Length > 2)
                {
                    return city.Substring(0, city.Length - 1);
                }
                else
                {
                    return city;
                }
            }
            return city;
        }

        /// <summary>
        /// The header checkbox checks or clears every row of the visible grid. In the refunds grid
        /// it writes "True" or "False" into cell 0. In other grids it stores the state in
        /// tradeCheckedMaps, keyed by grid name, "-" and Tid, and then repaints the grid.
        /// </summary>
        private void chkHeader1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox sb = sender as CheckBox;
            // Relies on the grid being the second control of the selected tab page.
            DataGridView grd = tabContainer.SelectedTab.Controls[1] as DataGridView;
            if (grd == grdAllRefunds)
            {
                for (int i = 0; i < grd.Rows.Count; i++)
                {
                    grd.Rows[i].Cells[0].Value = sb.Checked.ToString();
                }
            }
            else
            {
                foreach (Trade trade in tradeMaps[grd.Name])
                {
                    this.tradeCheckedMaps[grd.Name + "-" + trade.Tid] = sb.Checked;
                }
                grd.Refresh();
            }
        }

        /// <summary>
        /// Loads the logistics companies the first time the bottom tab is switched to while
        /// AppCache has no list yet.
        /// </summary>
        private void tabContainerBottom_Selected(object sender, TabControlEventArgs e)
        {
            if (AppCache.LogisticsCompanyList == null)
            {
                LoadCompanyData();
            }
        }

        private void txtExpressCode_Leave(object sender, EventArgs e)
        {
            Utility.WriteLine("txtExpressCode_Leave:" + txtExpressCode.Text);

            // The express code is copied only while tabContainerBottom.Tag is set and the trimmed
            // text is not empty. The refunds grid is never written.
            if (tabContainerBottom.Tag != null && txtExpressCode.Text.Trim().Length>0)
            {
                DataGridView grd = tabContainer.SelectedTab.Controls[1] as DataGridView;
                if (grd != grdAllRefunds)
                {
                    if (grd.SelectedRows.Count > 0)
                    {
                        // Column 9 holds the express code. It is written only when it differs from
                        // the text, so leaving the box unchanged causes no cell write.
                        if (grd.SelectedRows[0].Cells[9].Value == null ||
                           !grd.SelectedRows[0].Cells[9].Value.ToString().Equals(txtExpressCode.Text))
                        {
                            grd.SelectedRows[0].Cells[9].Value = txtExpressCode.Text;
                        }
                    }
                }
            }
        }

        private void lvWaitSended_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Takes a snapshot of the trades in the waiting-to-ship grid that have a courier in column
        /// 7, and checks each one on a new BackgroundWorker. Trades with no courier are not
        /// checked. Results reach the grid through the ProgressChanged handler.
        /// </summary>
        private void CheckOnlineLogisticsAsync()
        {
            Dictionary<Trade, string> checkTradeMap = new Dictionary<Trade, string>();
            foreach (Trade trade in tradeMaps[lvWaitSended.Name])
            {
                string company = (string)BuildCellValue(trade, 7);
                if (!string.IsNullOrEmpty(company))
                {
                    checkTradeMap.Add(trade, company);
                }
            }

            BackgroundWorker requestCheckOnlineLogisticsWorker = new BackgroundWorker();

            requestCheckOnlineLogisticsWorker.DoWork +=
                new DoWorkEventHandler(requestCheckOnlineLogisticsWorker_DoWork);

            requestCheckOnlineLogisticsWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(requestCheckOnlineLogisticsWorker_RunWorkerCompleted);

            requestCheckOnlineLogisticsWorker.WorkerReportsProgress = true;

            requestCheckOnlineLogisticsWorker.ProgressChanged +=
                new ProgressChangedEventHandler(requestCheckOnlineLogisticsWorker_ProgressChanged);

            requestCheckOnlineLogisticsWorker.WorkerSupportsCancellation = true;

            requestCheckOnlineLogisticsWorker.RunWorkerAsync(checkTradeMap);
        }

        /// <summary>
        /// Runs off the UI thread. It checks the trades one by one, stops early if cancellation is
        /// requested, and sets the result to the number of trades checked.
        /// </summary>
        private void requestCheckOnlineLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<Trade, string> checkTradeMap = e.Argument as Dictionary<Trade, string>;

            BackgroundWorker worker = sender as BackgroundWorker;

            int i = 0;
            foreach (Trade trade in checkTradeMap.Keys)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                bool isReachable = CheckOnlineLogistics(trade,checkTradeMap[trade]);
                // Each report carries the Tid, the courier code as given in the grid and the
                // reachability result. The counter is the progress value, not a percentage.
                worker.ReportProgress(i++, new object[] { trade.Tid, checkTradeMap[trade], isReachable });
            }
            e.Result = i;
        }

        /// <summary>
        /// Runs on the UI thread after each trade is checked. It caches the result under the
        /// courier code from the grid and updates that row's check icon.
        /// </summary>
        private void requestCheckOnlineLogisticsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed)
                return;

            object[] objects = e.UserState as object[];
            long tid = (long)objects[0];
            string msg = objects[1] as string;
            bool isReachable = (bool)objects[2];

            AppCache.SetTradeReachable(tid, msg, isReachable);

            // A Tid whose row is no longer in the waiting-to-ship tab is only cached.
            DataGridViewRow row = FindTradeRow(tabWaitSended, tid);
            if (row != null)
            {
                {
                    // The icon is set only when the row is currently in the scrolled view; rows
                    // outside it keep their old icon.
                    if (row.Index >= lvWaitSended.FirstDisplayedScrollingRowIndex &&
                        row.Index < lvWaitSended.FirstDisplayedScrollingRowIndex + lvWaitSended.DisplayedRowCount(true))
                    {
                        if (isReachable)
                        {
                            row.Cells["colCheckExpress1"].Value = Resources.icon_ok_16;
                            row.Cells["colCheckExpress1"].ToolTipText = string.Empty;
                        }
                        else
                        {
                            row.Cells["colCheckExpress1"].Value = Resources.icon_warning_16;
                            row.Cells["colCheckExpress1"].ToolTipText = "不在配送范围";
                        }
                    }
                }
            }
        }

        private void requestCheckOnlineLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utility.WriteLine("CheckOnlineLogistics Completed:" + e.Result);
        }

        /// <summary>
        /// 按快递单号规则判断当前单号是不是配货快递
        /// </summary>
        /// <param name="companyCode"></param>
        /// <param name="expressCode"></param>
        /// <returns></returns>
        public static bool CheckExpressCode(string companyCode, string expressCode)
        {
            // Without a mail-number pattern for the company, every express code passes. Otherwise
            // the code must contain a match for the company's pattern, because IsMatch is not
            // anchored unless the pattern itself is.
            string regMailNo = AppCache.GetLogisticsRegMailNo(companyCode);
            if (!String.IsNullOrEmpty(regMailNo))
            {
                Regex regex = new Regex(regMailNo);
                return regex.IsMatch(expressCode);
            }
            return true;
        }

        /// <summary>
        /// 查询当前物流是否覆盖送货地址
        /// </summary>
        /// <param name="trade"></param>
        /// <returns></returns>
        public static bool CheckOnlineLogistics(Trade trade, string companyCode)
        {
            // Decides whether the courier delivers to the trade's address. EYB and GDEMS are
            // treated as EMS, and 其他 (other) is never reachable. A cached answer for the Tid and
            // courier is returned as is. Otherwise it asks, in order: the courier's own API for
            // YUNDA or SF, or the partner list for STO and POSTB. Then, for other couriers or when
            // YUNDA or SF gave no answer, it uses the TOP address-reachable request.
            if (companyCode.Equals("EYB") || companyCode.Equals("GDEMS"))
            {
                companyCode = "EMS";
            }
            if (companyCode.Equals("其他"))
            {
                return false;
            }
            // The cache is keyed by the normalized code, so EYB and EMS share one entry.
            if (AppCache.ExistTradeReachable(trade.Tid, companyCode))
            {
                return AppCache.IsReachable(trade.Tid, companyCode);
            }
            bool? success = null;
            // YUNDA and SF may return no answer, which falls through to the TOP request. STO and
            // POSTB always produce true or false here.
            if ("YUNDA".Equals(companyCode))           
            {
                bool? result = YundaApi.CheckTBTradeReach(trade);
                if (result.HasValue)
                {
                    success = result.Value;
                }
            }
            else if ("SF".Equals(companyCode))
            {
                bool? result = SFApi.CheckTBTradeReach(trade);
                if (result.HasValue)
                {
                    success = result.Value;
                }
            }
            else if ("STO".Equals(companyCode))
            {
                success = CheckOnlineLogisticsOld(trade, companyCode);
            }
            else if ("POSTB".Equals(companyCode))
            {
                success = CheckOnlineLogisticsOld(trade, companyCode);
            }
            if(!success.HasValue)
            {
                LogisticsAddressReachableRequest req = new LogisticsAddressReachableRequest();

                // The address sent is province, city and district joined together, then a space
                // and the street.
                req.Address = trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict + " " + trade.ReceiverAddress;

                req.ServiceType = 88L;
                // The courier is identified by the partner id that AppCache maps from the company
                // code.
                req.PartnerIds = AppCache.GetLogisticsCompanyId(companyCode).ToString();

                // This request uses the settings app key; LoadPartnerData uses the main Taobao app
                // key instead.
                TopClient trans = new TopClient(Settings.Default.TopAppkey, Utility.TOP_APPSECRET);

                LogisticsAddressReachableResponse response = trans.Request<LogisticsAddressReachableResponse>(req);
                if (response != null)
                {
                    // The answer is used only when exactly one result comes back with no error
                    // code. A Reachable value of 1 counts as reachable, 0 or 2 as not reachable,
                    // and 3 falls back to the partner-list check. Any other value leaves the
                    // answer open.
                    if (response.ReachableResultList != null && response.ReachableResultList.Count == 1 &&
                        string.IsNullOrEmpty(response.ReachableResultList[0].ErrorCode))
                    {
                        if (response.ReachableResultList[0].Reachable == 1)
                        {
                            success = true;
                        }
                        else if (response.ReachableResultList[0].Reachable == 0
                                 || response.ReachableResultList[0].Reachable == 2)
                        {
                            success = false;
                        }
                        else if (response.ReachableResultList[0].Reachable == 3)
                        {
                            success = CheckOnlineLogisticsOld(trade, companyCode);
                        }
                    }
                }
            }
            // Only a definite answer is cached, so an unanswered trade is asked again on the next
            // call.
            if (success != null)
            {
                AppCache.SetTradeReachable(trade.Tid, companyCode, success.Value);
            }

            // No answer is reported as not reachable.
            return success != null && success.Value;
        }

        /// <summary>
        /// /查询当前物流是否覆盖送货地址
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="companyCode"></param>
        /// <returns></returns>
        public static bool CheckOnlineLogisticsOld(Trade trade, string companyCode)
        {
            // Checks reachability against the list of online logistics partners for the receiver's
            // area. The list is cached per Tid in AppCache and is fetched only on a cache miss.
            long tradeId = trade.Tid;
            List<LogisticsPartner> logistics = AppCache.GetOnlineLogistics(tradeId);
            if (logistics == null)
            {
                // 查询当前地址配送范围
                string areaId = AppCache.GetAreaId(trade.ReceiverZip, trade.ReceiverState, trade.ReceiverCity,
                                                   trade.ReceiverDistrict, true);
                // Without an area id for the zip, province, city and district, the trade counts as
                // not reachable, and nothing is cached.
                if (areaId != null)
                {
                    // The fetched list is cached even when the fetch returns null, and a null list
                    // counts as not reachable below.
                    logistics = LoadPartnerData(areaId);
                    AppCache.SetOnlineLogistics(tradeId, logistics);
                }
                else
                {
                    return false;
                }
            }
            if (logistics == null)
            {
                return false;
            }
            return CheckOnlineLogistics(companyCode, logistics);
        }

        /// <summary>
        /// Returns true as soon as a partner's company code equals the code exactly. 其他 and an
        /// empty list give false.
        /// </summary>
        private static bool CheckOnlineLogistics(string companyCode, List<LogisticsPartner> logistics)
        {
            if (companyCode.Equals("其他"))
            {
                return false;
            }
            bool success = false;
            foreach (LogisticsPartner partner in logistics)
            {
                if (partner.Partner.CompanyCode.Equals(companyCode))
                {
                    success = true;
                    break;
                }
            }
            return success;
        }

        private static List<LogisticsPartner> LoadPartnerData(string areaId)
        {
            // Asks TOP for the online-service logistics partners of an area. It returns null on an
            // error response and may return a null list on success.
            LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            req.ServiceType = "online";
            req.TargetId = areaId;
            TopClient trans = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
            LogisticsPartnersGetResponse resp = trans.Request<LogisticsPartnersGetResponse>(req);
            if (resp != null && !resp.IsError)
            {
                if (resp.LogisticsPartners != null)
                {
                    for (int i = 0; i < resp.LogisticsPartners.Count; i++)
                    {
                        // The remark and carriage fields are cleared before the list is returned
                        // and cached. Within this code, only Partner.CompanyCode is read from the
                        // list afterwards.
                        resp.LogisticsPartners[i].CoverRemark = null;
                        resp.LogisticsPartners[i].UncoverRemark = null;
                        resp.LogisticsPartners[i].Carriage = null;
                    }    
                }
                return resp.LogisticsPartners;
            }
            return null;
        }

        private void StartCheckOnlineLogisticsThread()
        {
            // The queue worker is created and started only once; later calls do nothing while the
            // field is set.
            if (checkOnlineLogisticsWorker == null)
            {
                checkOnlineLogisticsWorker = new BackgroundWorker();

                checkOnlineLogisticsWorker.DoWork
                    += new DoWorkEventHandler(checkOnlineLogisticsWorker_DoWork);

                checkOnlineLogisticsWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(checkOnlineLogisticsWorker_RunWorkerCompleted);
                checkOnlineLogisticsWorker.WorkerReportsProgress = true;
                checkOnlineLogisticsWorker.ProgressChanged += new ProgressChangedEventHandler(checkOnlineLogisticsWorker_ProgressChanged);
                checkOnlineLogisticsWorker.RunWorkerAsync();
            }
        }

        private void checkOnlineLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Utility.WriteLine("start check checkOnlineLogistics queue");
            // Polls checkOnlineLogisticsQueue every 100 ms while it is empty. It stops when the
            // form is disposed or the queue field becomes null.
            while (!IsDisposed && checkOnlineLogisticsQueue != null)
            {
                if (checkOnlineLogisticsQueue.Count <= 0)
                {
                    Thread.Sleep(100);
                }
                else
                {
                    try
                    {
                        // Each queue item is an array of a trade and a company code. A failure
                        // while checking one item is logged, and the loop goes on with the next
                        // item.
                        object[] objects2 = checkOnlineLogisticsQueue.Dequeue();
                        Top.Api.Domain.Trade trade = objects2[0] as Trade;
                        string companyCode = objects2[1] as string;

                        bool success = CheckOnlineLogistics(trade, companyCode);

                        // The report carries the Tid, the bool result and the company code, in
                        // that order.
                        checkOnlineLogisticsWorker.ReportProgress(0, new object[] { trade.Tid, success, companyCode});
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex);
                    }
                }
            }
            e.Result = null;
        }

        private void checkOnlineLogisticsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed)
                return;

            object[] objects = e.UserState as object[];
            long tid = (long)objects[0];

            string msg = null;
            bool isReachable = false;
            // A string in slot 1 is taken as a message and nothing is cached. The reports from the
            // queue worker above carry a bool there, so they take the else branch.
            if (objects[1] is string)
            {
                msg = objects[1] as string;
            }
            else
            {
                isReachable = (bool)objects[1];
                
                string companyCode = (string) objects[2];
                if (!isReachable)
                {
                    msg = "不在配送范围";
                }

                // The result is cached under the company code from the queue item, and the whole
                // grid is repainted.
                AppCache.SetTradeReachable(tid, companyCode, isReachable);
                
                lvWaitSended.Refresh();
            }
        }

        private void checkOnlineLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void txtExpressCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the express code just as leaving the box does. The null EventArgs is
            // not read by that handler.
            if (e.KeyChar == '\r')
            {
                txtExpressCode_Leave(sender, null);
            }
        }

        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utility.WriteLine("cmbCompany_SelectedIndexChanged:" + cmbCompany.SelectedValue);
            // The selected courier is copied only while tabContainerBottom.Tag is set and
            // something is selected.
            if (tabContainerBottom.Tag != null && cmbCompany.SelectedValue!=null)
            {
                DataGridView grd = tabContainer.SelectedTab.Controls[1] as DataGridView;
                if (grd != grdAllRefunds)
                {
                    if (grd.SelectedRows.Count > 0)
                    {
                        // Column 7 holds the courier code. It is written only when it differs from
                        // the combo's value, and the refunds grid is never written.
                        if (grd.SelectedRows[0].Cells[7].Value == null ||
                           !grd.SelectedRows[0].Cells[7].Value.ToString().Equals(cmbCompany.SelectedValue.ToString()))
                        {
                            grd.SelectedRows[0].Cells[7].Value = cmbCompany.SelectedValue;
                        }
                    }
                }
                // The weight handler is re-run with the combo as sender whenever the gate above
                // passes, even if no cell changed.
                txtWeight_TextChanged(cmbCompany,null);
            }
        }
    }
}
