/*
 * Builds and prints delivery receipts for selected shop trades, and handles the order-grid edits,
 * download buttons and tab switching of the trade import form. ReceiptWhenGetTradeFullInfo widens
 * the selection with trades the user agrees to merge (through FindOtherMergeTrades) and asks for
 * print options. It can then merge trades before handing the list to PrintReceipt, which turns
 * each trade into a ReceiptForm with detail lines and feeds them to a FastReport template. A
 * direct print then calls UpdateReceiptStatus, which marks every printed trade id in the
 * tradeStatusList cache and the store, refreshes the grid and may queue trace entries per shop; a
 * preview does not. The grid handlers write cell edits straight back into the Order and Trade
 * objects attached to the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.IO;
using Evmenia.DranoNo.Windows;
using EbillSdk;

using Top.Api;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api.Request;
using Top.Api.Response;
using Newtonsoft.Json;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using FastReport;

using XPTable.Models;
using XPTable.Editors;
using XPTable.Events;
using System.Drawing.Printing;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {


        /// <summary>
        /// Maps each trade to one ReceiptForm, loads the receipt template and either prints it to
        /// printerName or shows a preview. Nothing is printed or marked when neither template file
        /// exists.
        /// </summary>
        private void PrintReceipt(string title,List<Trade> trades, string printerName, bool printNow)
        {
            // QR codes are cached per seller nick for this call only, so a batch of trades from
            // one shop renders the website QR code once.
            Dictionary<string, byte[]> qrCodesDic = new Dictionary<string, byte[]>();
            List<ReceiptForm> list = new List<ReceiptForm>();
            foreach (Trade trade in trades)
            {
                ReceiptForm form = new ReceiptForm();
                form.Type = GetTypeText(trade.Type);
                form.Title = title;
                // A BuyerMemo with more than one comma-separated entry marks a merged receipt:
                // memo "11,12" gives a trade id text of "11,12" followed by the count 2 and the
                // Chinese order suffix. A single entry falls back to the trade's own Tid.
                if (trade.BuyerMemo != null && trade.BuyerMemo.Split(',').Length > 1) // 合并打印发货单的订单
                {
                    form.TradeId = trade.BuyerMemo + "共" + trade.BuyerMemo.Split(',').Length + "单";
                }
                else
                {
                    form.TradeId = trade.Tid.ToString();
                }
                // Missing creation or payment times fall back to the application's system time, so
                // the receipt fields are never empty.
                if (trade.Created != null)
                {
                    form.CreateTime = DateTime.Parse(trade.Created).ToString("yyyy年M月d日 H:mm");
                }
                else
                {
                    form.CreateTime = AppCache.SystemTime.ToString("yyyy年M月d日 H:mm");
                }

                if (trade.PayTime != null)
                {
                    form.PayTime = DateTime.Parse(trade.PayTime).ToString("yyyy年M月d日 H:mm");
                }
                else
                {
                    form.PayTime = AppCache.SystemTime.ToString("yyyy年M月d日 H:mm");
                }

                form.PrintTime = AppCache.SystemTime.ToString("yyyy年M月d日 H:mm");
                form.SendedTime = AppCache.SystemTime.ToString("yyyy年M月d日 H:mm");

                if (trade.PostFee != null)
                {
                    form.PostFee = Utility.ParseDouble(trade.PostFee);
                }

                form.Payment = Utility.ParseDouble(trade.Payment);
                
                form.BuyerRealName = trade.ReceiverName;
                form.BuyerNickName = trade.BuyerNick;
                form.BuyerMobile = trade.ReceiverMobile;
                form.BuyerPhone = trade.ReceiverPhone;
                // The address is the province, city, district and street joined with no separator.
                form.BuyerAddress = trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict + trade.ReceiverAddress;
                form.BuyerZipcode = trade.ReceiverZip;
                form.BuyerMessage = trade.BuyerMessage == null ? "" : trade.BuyerMessage.Replace("\r\n", " ");
                form.InvoiceName = trade.InvoiceName;


                form.SellerNickName = trade.SellerNick; 
                ShopMail mail = AppCache.GetShopMail(trade.SellerNick);
                // Seller contact data and the QR code come only from the shop's mail settings;
                // without them these fields stay unset on the form.
                if (mail != null)
                {
                    form.SellerRealName = mail.ContactMan;
                    form.SellerMobile = mail.ContactTel;
                    form.SellerPhone = mail.Tel;
                    form.SellerAddress = mail.Address.Replace("|", "");
                    form.SellerZipcode = mail.Postcode;
                    form.SellerOrgan = mail.Name;

                    if (mail.Website.Trim().Length > 0) {
                        if (qrCodesDic.ContainsKey(trade.SellerNick))
                        {
                            form.QRCode = qrCodesDic[trade.SellerNick];
                        }
                        else
                        {
                            qrCodesDic[trade.SellerNick] = Utility.GetQrCodeBytes(mail.Website.Trim());
                            form.QRCode = qrCodesDic[trade.SellerNick];
                        }
                         
                    }
                }

                // A carriage return becomes a space and a line feed is dropped, so "a\r\nb" prints
                // as "a b".
                form.SellerNote = trade.SellerMemo == null ? "" : trade.SellerMemo.Replace("\r"," ").Replace("\n",""); ;
                form.SellerShop = AppCache.GetShopTitle(trade.SellerNick);
                
                // The express code is filled only when the trade already has a cached status
                // record.
                if (tradeStatusList.ContainsKey(trade.Tid))
                {
                    form.ExpressCode = tradeStatusList[trade.Tid].ExpressCode;
                }
                // The operator name prefers the ticket's nick name and uses the user name when the
                // nick is empty.
                form.Master = string.IsNullOrEmpty(Utility.Ticket.NickName) ? Utility.Ticket.UserName : Utility.Ticket.NickName;
                double totalNum = 0, totalPrice = 0, totalDiscount = 0;

                foreach (Order order in trade.Orders)
                {
                    // Closed lines are checked first, and closed or fully refunded lines are left
                    // out of both the detail list and the totals.
                    if ("TRADE_CLOSED_BY_TAOBAO".Equals(order.Status)) continue; // 交易关闭的优先级最高

                    if ("SUCCESS".Equals(order.RefundStatus)) continue;

                    ReceiptFormDetail detail = new ReceiptFormDetail();
                    detail.Code = order.NumIid.ToString();
                    detail.Num = order.Num;
                    totalNum += detail.Num;
                    detail.Name = order.Title;
                    
                    Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                    // A non-empty Snapshot, the editable short name, wins over everything else.
                    // Otherwise the bound local product's name is used. If no product is bound, a
                    // platform item (NumIid > 0) shows an unbound-product marker and any other
                    // line keeps its title.
                    if (string.IsNullOrEmpty(order.Snapshot))
                    {
                        if (product != null)
                        {
                            detail.LocalName = product.Name;
                        }
                        else
                        {
                            if (order.NumIid > 0)
                            {
                                detail.LocalName = "<未与本地产品绑定>";
                            }
                            else
                            {
                                detail.LocalName = order.Title;
                            }
                        }

                    }
                    else
                    {
                        detail.LocalName = order.Snapshot;
                    }
                    // Lines with a refund awaiting the seller stay on the receipt but get a
                    // refund-in-progress tag on both names.
                    if ("WAIT_SELLER_AGREE".Equals(order.RefundStatus))
                    {
                        detail.Name += "[退款中]";
                        detail.LocalName += "[退款中]";
                    }
                    detail.Price = Utility.ParseDouble(order.Price);
                    // Line amount is unit price times quantity, e.g. 12.5 × 2 = 25, and it adds
                    // into the receipt total.
                    detail.Money = detail.Price * detail.Num;
                    totalPrice += detail.Money;
                    string specprop = null;
                    // Trades from the JD channel show the SKU outer code as the spec text. Other
                    // trades have their property string parsed by GetSkuName, with distribution
                    // trades flagged.
                    if ("JD".Equals(trade.TradeFrom))
                    {
                        specprop = order.OuterSkuId;
                    }
                    else
                    {
                        specprop = GetSkuName(order.SkuPropertiesName, trade.Type.Equals("fenxiao"));
                    }

                    detail.SpecProps =specprop;
                    detail.PicUrl = order.PicPath;
                    detail.OutCode = order.OuterIid;
                    detail.SkuOutCode = order.OuterSkuId;
                    if (product != null)
                    {
                        detail.Shelf = product.Shelf;
                    }

                    // When a bound product has SKU items, the first one whose trimmed code equals
                    // the line's SKU outer code supplies the SKU name. Its shelf replaces the
                    // product shelf only if it is non-empty.
                    if ((!string.IsNullOrEmpty(detail.OutCode) || !string.IsNullOrEmpty(detail.SkuOutCode)) && product != null && product.SkuItems != null)
                    {
                        foreach (SkuItem item in product.SkuItems)
                        {
                            if (item.SkuCode.Trim().Equals(detail.SkuOutCode))
                            {
                                detail.SkuName = item.SkuName;
                                if (!string.IsNullOrEmpty(item.Shelf))
                                {
                                    detail.Shelf = item.Shelf;
                                }
                                break;
                            }
                        }
                    }



                    // Line discount is discount fee minus adjust fee, e.g. 5 − 2 = 3.
                    detail.DiscountFee = Utility.ParseDouble(order.DiscountFee) - Utility.ParseDouble(order.AdjustFee);
                    totalDiscount += detail.DiscountFee;


                    form.Items.Add(detail);
                }
                 
                form.TotalNum = totalNum;
                form.TotalMoney = totalPrice;
                // The receipt discount is the sum of the line discounts plus the trade-level
                // discount.
                form.Discount = totalDiscount + Utility.ParseDouble(trade.DiscountFee);
              
                list.Add(form);
            }

            Report report = new Report();
            // A template named after the organisation id is preferred, with the generic receipt
            // template as the fallback.
            string site = Application.StartupPath + "/Reports/rptReceipt_"+Utility.Ticket.OrganId+".frx";

            if (!File.Exists(site))
            {
                site = Application.StartupPath + "/Reports/rptReceipt.frx";
            }

            if (!File.Exists(site))
            {
                MessageBox.Show("无法加载报表文件");
                return;
            }

            report.Load(site);

            
            
            // The template must bind to a data source named "ReceiptForm"; each list entry becomes
            // one receipt.
            report.RegisterData(list, "ReceiptForm");

            
            

            try
            {
                // If Prepare or PrintPrepared throws, control jumps to the catch and
                // UpdateReceiptStatus is skipped, so a failed print leaves trades unmarked. The
                // finally block disposes the report in every case.
                if (printNow)
                {
                    report.Prepare();
                    PrinterSettings prater = new PrinterSettings();
                    prater.PrinterName = printerName;
                    report.PrintPrepared(prater);

                    //打印订单之后，更新发货单打印状态
                    UpdateReceiptStatus(trades);

                }
                else
                {
                    report.Show();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示报表时错误：" + ex.Message);
            }
            finally
            {
                report.Dispose();
            }
            
        }

        /// <summary>
        /// Turns a trade type code into its Chinese display label; any unknown code, and null,
        /// falls to the default label.
        /// </summary>
        public static string GetTypeText(string type)
        {
            switch (type)
            {
                case "fixed":
                    return "一口价";
                case "auction":
                    return "拍卖";
                case "auto_delivery":
                    return "自动发货";
                case "ec":
                    return "直冲";
                case "cod":
                    return "货到付款";
                case "fenxiao":
                    return "分销";
                case "shopex_trade":
                    return "ShopEX交易";
                case "nopaid":
                    return "无付款订单";
                case "step":
                    return "万人团";
                default:
                    return "其他";
            }

        }

        /// <summary>
        /// Marks every trade id covered by the printed receipts as receipt-printed, both in the
        /// tradeStatusList cache and through TradeStatusManager. It then refreshes the grid and,
        /// when tracing is enabled, queues a trace entry per shop.
        /// </summary>
        private void UpdateReceiptStatus(List<Trade> trades)
        {
            // Seeding with "0" lets every id be appended with a leading comma: trades 11 and 12
            // give "0,11,12".
            StringBuilder strIds = new StringBuilder("0");

            foreach (Trade trade in trades)
            {
                // Any non-empty BuyerMemo is read as a list of merged trade ids, and each entry
                // must parse as a long. Trades without a memo use their own Tid.
                if (trade.BuyerMemo != null && trade.BuyerMemo.Length > 0)
                {
                    string[] tidList = trade.BuyerMemo.Split(',');
                    foreach (string tidStr in tidList)
                    {
                        long tid = long.Parse(tidStr);
                        // A cache miss creates the stored status record when FindTrade returns 0
                        // or less, then loads it, so the flags below always have a record to set.
                        if (!tradeStatusList.ContainsKey(tid))
                        {
                            if (TradeStatusManager.FindTrade(tid) <= 0)
                                TradeStatusManager.CreateTrade(trade.SellerNick, tid, trade.BuyerNick, trade.Created, trade.Modified);
                            tradeStatusList[tid] = TradeStatusManager.GetTrade(tid);
                        }
                        tradeStatusList[tid].IsReceipt = 1;
                        tradeStatusList[tid].ReceiptTime = DateTime.Now;
                        strIds.Append("," + tidStr);
                    }

                }
                else
                {
                    if (!tradeStatusList.ContainsKey(trade.Tid))
                    {
                         if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                            TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid,trade.BuyerNick, trade.Created, trade.Modified);
                        tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                    }
                    tradeStatusList[trade.Tid].IsReceipt = 1;
                    tradeStatusList[trade.Tid].ReceiptTime = DateTime.Now;
                    strIds.Append("," + trade.Tid);
                }
            }

             
            // The stored flags are written in one call for the whole id list built above.
            TradeStatusManager.SetPrintedReceipt(strIds.ToString(), true);

            RefreshTradeGridView();

            // Ids are grouped by seller nick, since each shop's trace entry is pushed separately,
            // e.g. shop A with ids 11 and 12 pushes "11;12".
            if (Utility.EnableTBTradeTrace("X_SEND_PRINTED"))
            {
                //处理交易日志的提交
                Dictionary<string, List<long>> shopTids = new Dictionary<string, List<long>>();

                foreach (Trade trade in trades)
                {
                    if (!shopTids.ContainsKey(trade.SellerNick))
                    {
                        shopTids[trade.SellerNick] = new List<long>();
                    }
                    if (trade.BuyerMemo != null && trade.BuyerMemo.Length > 0)
                    {
                        string[] tidList = trade.BuyerMemo.Split(',');
                        foreach (string tidStr in tidList)
                        {
                            shopTids[trade.SellerNick].Add(long.Parse(tidStr));
                        }

                    }
                    else
                    {
                        shopTids[trade.SellerNick].Add(trade.Tid);
                    }
                }

                foreach (string nick in shopTids.Keys)
                {
                    StringBuilder strTids = new StringBuilder();
                    foreach (long tid in shopTids[nick])
                    {
                        if (strTids.Length > 0) strTids.Append(";");
                        strTids.Append(tid);
                    }
                    if (strTids.Length > 0)
                        Main.PushTBTradeTraceToQueue(strTids.ToString(), nick, "X_SEND_PRINTED");
                }
            }

            

        }


        /// <summary>
        /// Returns a shop title, or an empty string when it cannot be obtained. Nicks with the
        /// "JD:" prefix are looked up with the cached session key of that shop. Every other nick
        /// goes through a TOP shop request that asks only for the title field.
        /// </summary>
        public static string GetShopName(string nick)
        {

            if (nick.StartsWith("JD:"))
            {
                TaobaoStatus stat = AppCache.FindTaobaoStatus(nick) as TaobaoStatus;
                // Without a cached status or a session key, no request is made.
                if (stat != null && !string.IsNullOrEmpty(stat.SessionKey))
                {
                  Top.Api.Domain.Shop shop= FrmMultiShop.RequestJdShopInfo(nick, stat.SessionKey);
                  if (shop == null)
                  {
                      return string.Empty;
                  }
                  else
                  {
                      return shop.Title;
                  }
                }
                else
                {
                    return string.Empty;
                }
                 
            }
            else
            {
                ShopGetRequest shopGet = new ShopGetRequest();
                shopGet.Fields = "title";
                shopGet.Nick = nick;
                // The request is signed with the main app key and secret rather than a per-shop
                // session.
                TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
                ShopGetResponse response = client.Request<ShopGetResponse>(shopGet);
                if (response != null && !response.IsError && response.Shop != null)
                {
                    return response.Shop.Title;
                }
                else
                {
                    return string.Empty;
                }
            }

            

        }


        /// <summary>
        /// Extends the selected trades with mergeable trades the user confirms, asks for print
        /// options, applies the chosen merge mode and prints. The trades list passed in is modified
        /// in place.
        /// </summary>
        private void ReceiptWhenGetTradeFullInfo(List<Trade> trades)
        {
            
            // Trades declined in one merge dialog are recorded here and shared across all
            // iterations, so they are not offered again for the next selected trade.
            Dictionary<long, bool> notmergetids = new Dictionary<long, bool>();
            // Additions are gathered first and appended after the loop, because adding to trades
            // while enumerating it would throw.
            List<Trade> morelist = new List<Trade>();
            //按收获地址、收货人、拍单人匹配合并打印发货单的订单，加入列表中
            foreach (Trade trade1 in trades)
            {
                List<Trade> findlist = FindOtherMergeTrades(trades, trade1, "合并打印发货单",ref notmergetids);
                if (findlist != null && findlist.Count > 0)
                {
                    foreach (Trade trade in findlist)
                    {
                        morelist.Add(trade);
                    }
                }
            }
            
            foreach(Trade trade in morelist) 
            {
                // The Contains check drops trades already selected and trades returned twice by
                // different merge dialogs.
                if (!trades.Contains(trade))
                {
                    trades.Add(trade);
                    // Newly added trades get a stored status record if none exists, and only then
                    // is the cache entry loaded.
                    if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                    {
                        TradeStatusManager.CreateTrade(trade.SellerNick,trade.Tid,trade.BuyerNick, trade.Created, trade.Modified);
                        tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                    }
                }
            }

          
            DlgPrintReceipt dlg = new DlgPrintReceipt();
            // In the all-shops view the dialog gets no shop filter.
            dlg.Shop = ALL_SHOP.Equals(CurrentNick) ? null : CurrentNick;
            dlg.TotalCount = trades.Count;
            DialogResult dr = dlg.ShowDialog(this);
            string title = string.Empty;
            // OK means print directly and Yes means preview; both build receipts, and only OK
            // reaches the printer.
            if (dr.Equals(DialogResult.OK) || dr.Equals(DialogResult.Yes))
            {
                title = dlg.Title;
                if (dlg.MergeOption.Equals("SameBuyer"))
                {
                    trades = MergeSameBuyerTrades(trades);
                }else if (dlg.MergeOption.Equals("SameBuyerAndReceiver"))
                {
                    trades = MergeSameBuyerAndReceiverTrades(trades);
                }else if (dlg.MergeOption.Equals("All"))
                {
                    // "All" collapses every trade into one merged trade and replaces the list
                    // contents with it.
                    Trade mergetrade = MergeAllTrades(trades);
                    trades.Clear();
                    trades.Add(mergetrade);
                }
                else
                {
                    //不合并订单，根据类目排序
                    foreach (Trade trade in trades)
                    {
                        // Without merging, each trade's lines are sorted with the compare comparer
                        // before printing.
                        trade.Orders.Sort(compare);
                    }
                }
                PrintReceipt(title, trades, dlg.PrinterName, dr.Equals(DialogResult.OK));
            }
            

        }




        /// <summary>
        /// 查找其他可合并的订单，合并打印发货单或物流面单的动作
        /// </summary>
        private List<Trade> FindOtherMergeTrades(List<Trade> selectedTrades, Trade trade, string text,ref Dictionary<long,bool> notmergetids)
        {
            // Scans the form's loaded tradeList for trades matching trade on buyer nick, receiver
            // name, city, district, address and status. A district or address counts as matching
            // when both are null. The result always includes trade itself when it passes the
            // status check.
            List<Trade> list = new List<Trade>();

            foreach (Trade t1 in tradeList)
            {
                if (!t1.Status.Equals("WAIT_SELLER_SEND_GOODS") && !t1.Status.Equals("SELLER_CONSIGNED_PART") && t1.Status.Equals("WAIT_BUYER_CONFIRM_GOODS")) continue;
                // The trade under test is added without the match tests, so a list of count 1
                // means nothing else was found.
                if (t1 == trade)
                {
                    list.Add(t1);
                    continue;
                }
                if (t1.BuyerNick.Equals(trade.BuyerNick) && t1.ReceiverName != null && t1.ReceiverName.Equals(trade.ReceiverName) &&
                    t1.ReceiverCity != null && t1.ReceiverCity.Equals(trade.ReceiverCity) &&
                    ((t1.ReceiverDistrict!= null && t1.ReceiverDistrict.Equals(trade.ReceiverDistrict)) || (t1.ReceiverDistrict == null && trade.ReceiverDistrict == null)) && 
                    ((t1.ReceiverAddress != null && t1.ReceiverAddress.Equals(trade.ReceiverAddress)) || (t1.ReceiverAddress == null && trade.ReceiverAddress == null)) && 
                    t1.Status.Equals(trade.Status))
                {
                    //找到了其他的订单，这些订单不在已选列表中，也不在不合并列表中
                    if (!selectedTrades.Contains(t1) && !notmergetids.ContainsKey(t1.Tid))
                    {
                         
                        list.Add(t1);
                    }
                }
            }

            // The dialog appears only when at least one other trade matched, e.g. selected A plus
            // a matching B gives [A, B].
            if (list.Count > 1)
            {
                DlgMergeTrade dlg = new DlgMergeTrade();
                
                dlg.Trades = list;
                dlg.MergeType = text;
                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    // Unchecked trades are removed from the result and remembered as declined.
                    foreach (long val in dlg.NotMergeTradeIds)
                    {
                        notmergetids[val] = true;
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            if (list[i].Tid == val) list.RemoveAt(i);
                        }
                    }
                    return list;
                }
                else
                {
                    //如果取消，则将所有的id都加入到notmergetids表中
                    foreach (Trade t3 in list)
                    {
                        notmergetids[t3.Tid] = true;
                    }
                }
            }

             
            // Null also means no other trade matched.
            return null;
        }

      

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            Welcome.ShowFrmExpressTemplate(parent);
        }

        private void btnOrganInfo_Click(object sender, EventArgs e)
        {
            DlgOrganInfo dlg = new DlgOrganInfo();
            // In the all-shops view the organisation info of the main nick is edited.
            if (ALL_SHOP.Equals(CurrentNick))
            {
                dlg.Shop = Utility.TaobaoMainNick;
            }
            else
            {
                dlg.Shop = CurrentNick;
            }
            
            dlg.ShowDialog(this);
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            DlgPrinterOffset dlg = new DlgPrinterOffset();
            dlg.ShowDialog(this);
        
        }

        /// <summary>
        /// Resets the filters of the active tab to their defaults and downloads fresh data for it.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab.Name.Equals("tabAllRefund"))
            {
                // The refund tab returns to the time choice with value "15", the first status and
                // an empty return mail number.
                cmbRefundTime.SelectedValue = "15";
                cmbRefundStatus.SelectedIndex = 0;
                txtReturnMailno.Text = string.Empty;

                DownloadRefunds();
            }
            else
            {
                txtBuyer.Text = string.Empty;
                txtTradeId.Text = string.Empty;
                cmbStatus.SelectedIndex = 0;
                txtMailNum.Text = string.Empty;
                txtMobile.Text = string.Empty;
                txtProductKey.Text = string.Empty;

                // These combos are reset only when they have items, because setting SelectedIndex
                // 0 on an empty list would throw.
                if (cmbLogisticsCompany.Items.Count > 0)
                    cmbLogisticsCompany.SelectedIndex = 0;
                cmbMemo.SelectedIndex = 0;
                if (cmbCheckExpress.Items.Count > 0)
                    cmbCheckExpress.SelectedIndex = 0;
                btnAreaFilter.Tag = null;

                // Creation date goes to the second entry rather than the first.
                cmbCreateDate.SelectedIndex = 1;
                DownloadTrades();
            }
            
        }

        /// <summary>
        /// Opens the download dialog for all shops or the current shop and, if the user confirms,
        /// re-runs the trade search with btnRefresh as the sender.
        /// </summary>
        private void DownloadTrades()
        {
            if (ALL_SHOP.Equals(CurrentNick))
            {
                DlgMultiLoadTrades dlg = new DlgMultiLoadTrades();
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    btnSearch_Click(btnRefresh, null);
                }
            }
            else
            {
                 
                // A single shop is downloaded only after its session key passes
                // CheckTopAppSessionKey, which is given this form as owner.
                if (Utility.CheckTopAppSessionKey( CurrentNick,this))
                {
                    DlgLoadTrades dlg = new DlgLoadTrades();
                    dlg.SellerNick = CurrentNick;
                    if (dlg.ShowDialog().Equals(DialogResult.OK))
                    {
                        btnSearch_Click(btnRefresh, null);
                    }
                }
            }
        }

        /// <summary>
        /// Works like DownloadTrades for refunds and re-runs the refund search on OK; no
        /// session-key check is made here.
        /// </summary>
        private void DownloadRefunds()
        {
            if (ALL_SHOP.Equals(CurrentNick))
            {
                DlgMultiLoadRefunds dlg = new DlgMultiLoadRefunds();
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    btnSearchRefund_Click(btnRefresh, null);
                }
            }
            else
            {
                DlgLoadRefunds dlg = new DlgLoadRefunds();
                dlg.SellerNick = CurrentNick;
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    btnSearchRefund_Click(btnRefresh, null);
                }
            }
        }


        /// <summary>
        /// Copies grid edits back into the bound Order and Trade. Header rows are ignored, and
        /// nothing happens unless the bottom panel holds a Trade and is enabled.
        /// </summary>
        private void grdOrders_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null && tabContainerBottom.Enabled)
            {
                Order order = grdOrders.Rows[e.RowIndex].Tag as Order;
                //商品简称
                if (e.ColumnIndex == 2)
                {
                    // Column 2 is the editable short name. Clearing it nulls Snapshot, so the
                    // receipt falls back to the product name or title.
                    if (grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    {
                        order.Snapshot = null;
                    }
                    else
                    {
                        if (!grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Equals(order.Snapshot))
                        {
                            order.Snapshot = grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        }

                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    //规格代码在刷新一次订单详情之后，改变了之后立刻失效，此列配置为只读了。
                }
                else if (e.ColumnIndex == 5)
                {
                    // Column 5 is the unit price. It must match an optional sign, optional digits
                    // and point, then digits, e.g. "12.5" or "-3"; a value such as "1e3" is
                    // rejected and the cell is reset to "0.0".
                    string str = grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    //验证价格格式, 价格字符串，只能输入数字和小数点

                    System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"^([+-]?)[0-9]*\.?[0-9]+$");

                    if (!reg1.IsMatch(str))
                    {
                        grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "格式错误";
                        grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.0";
                        return;
                    }
                    grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
                    order.Price = grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // Quantity is read from column 6 and the old line amount from column 7.
                    int numval = Utility.ParseInt(grdOrders.Rows[e.RowIndex].Cells[6].Value.ToString());
                    double priceval = Utility.ParseDouble(grdOrders.Rows[e.RowIndex].Cells[7].Value.ToString());
                    // The new line amount replaces the old one in column 7. The difference is
                    // added to TotalFee and Payment. For example, a line going from 20 to 30
                    // raises both by 10.
                    double val = numval * Utility.ParseDouble(order.Price);
                    grdOrders.Rows[e.RowIndex].Cells[7].Value = val.ToString();
                    trade.TotalFee = (Utility.ParseDouble(trade.TotalFee) + (val - priceval)).ToString();
                    trade.Payment = (Utility.ParseDouble(trade.Payment) + (val - priceval)).ToString();
                }
                else if (e.ColumnIndex == 3)
                {
                    object codeobj = grdOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (codeobj != null && codeobj.ToString().Length > 0)
                    {
                        // In SKU mode, an edited code goes to the SKU outer code for lines with a
                        // SkuId and to the item outer code for the rest. Otherwise it always sets
                        // the item code.
                        if (Utility.EnableSkuMode)
                        {
                            if (order.SkuId == null)
                            {
                                order.OuterIid = codeobj.ToString();
                            }
                            else
                            {
                                order.OuterSkuId = codeobj.ToString();
                            }
                        }
                        else
                        {
                            order.OuterIid = codeobj.ToString();
                        }

                        Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                        string snapshot = string.Empty;
                        // The new short name is the product's ShortName, or its Model when
                        // ShortName is empty, or an empty string when no product matches the code.
                        if (product != null)
                        {
                            if (product.ShortName.Length > 0)
                            {
                                snapshot = product.ShortName;
                            }
                            else
                            {
                                snapshot = product.Model;
                            }
                        }
                        order.Snapshot = snapshot;
                        grdOrders.Rows[e.RowIndex].Cells[2].Value = snapshot;
                        // After a code change, AvailableConfirmFee is refilled with the weight
                        // from DlgTakeOutTo.GetTradeWeight, and column 11 gets a fresh stock tip.
                        trade.AvailableConfirmFee = DlgTakeOutTo.GetTradeWeight(trade).ToString();

                        string stip = StockoutTip(order, product);
                        grdOrders.Rows[e.RowIndex].Cells[11].Value = stip;

                    }

                }
            }
        }

        /// <summary>
        /// 编辑规格
        /// </summary>
        private void grdOrders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //属性
            if (e.RowIndex < 0) return;
            // Clicks open related views: column 0 opens the item page for NumIid, column 4 edits
            // the SKU properties and column 11 opens the stock query.
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null)
            {
                Order order = grdOrders.Rows[e.RowIndex].Tag as Order;
                switch (e.ColumnIndex)
                {
                    case 0:
                        Utility.ProcessStart("http://item.taobao.com/item.htm?id=" + order.NumIid);
                        break;
                    case 4:// 规格列
                        // Distribution trades cannot have their spec changed.
                        if (trade.Type.Equals("fenxiao"))
                        {
                            MessageBox.Show("分销的订单，不能修改规格属性");
                            return;
                        }
                        else
                        {
                            if (order.SkuPropertiesName != null && order.NumIid > 0)
                            {
                                //以下修改了规格、除了修改订单里的属性，还会修改商品的天猫规格码等
                                DlgEditSkuProperty dlg = new DlgEditSkuProperty();
                                dlg.Order = order;
                                dlg.Nick = trade.SellerNick;
                                // Changes are limited to local data unless the line is still
                                // waiting for the seller to ship.
                                dlg.OnlyChangeAtLocal = !order.Status.Equals("WAIT_SELLER_SEND_GOODS");
                                DialogResult dr = dlg.ShowDialog(this);
                                if (dr.Equals(DialogResult.OK))
                                {

                                    // The whole row is rebuilt from the edited order. A stock tip
                                    // starting with the out-of-stock marker turns the row text
                                    // chocolate.
                                    grdOrders.Rows[e.RowIndex].SetValues(BuildOrderRowData(trade.Type, order));
                                    if (grdOrders.Rows[e.RowIndex].Cells["colStockoutTip"].Value.ToString().StartsWith("缺货"))
                                    {
                                        grdOrders.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Chocolate;
                                    }
                                }
                            }
                        }
                        break;
                    case 11:
                        if (!string.IsNullOrEmpty(order.Iid))
                        {
                            // Iid must parse as an int here, since it is used as the local product
                            // id.
                            Product product = AppCache.GetProduct(int.Parse(order.Iid));
                            if (product != null)
                            {
                                FrmStockQuery frm = new FrmStockQuery();
                                frm.Product = product;
                                frm.ShowDialog(this);
                            }
                        }
                        break;
                }
            }
        }



        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help target depends on the TopOnlineApp setting. When the setting is off,
            // "order.htm" is appended to the configured HelpURL.
            if (Evmenia.DranoNo.Windows.Properties.Settings.Default.TopOnlineApp)
            {
                Utility.ProcessStart("http://bangpai.taobao.com/group/thread/14548309-265346984.htm");
            }
            else
            {
                Utility.ProcessStart(Evmenia.DranoNo.Windows.Properties.Settings.Default.HelpURL + "order.htm");
            }
        }      


        /// <summary>
        /// Switches the toolbar between refund and trade mode, then loads or refreshes the details
        /// of the new tab.
        /// </summary>
        private void tabContainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab.Name.Equals("tabAllRefund"))
            {
                SwitchTradeMode(false);
                // The refund tab downloads refunds when its Tag is null; otherwise it re-raises
                // the selection handler to refresh the refund details.
                if (tabAllRefund.Tag == null)
                {
                    DownloadRefunds();
                }
                else
                {
                    if (grdAllRefunds.SelectedRows.Count > 0)
                    {
                        this.ActiveControl = grdAllRefunds;
                        grdAllRefunds_SelectionChanged(grdAllRefunds, new EventArgs());
                    }
                }
            }
            else
            {
                SwitchTradeMode(true);
                // The trade grid is taken as the second control of each trade tab page, so the
                // tab's control order must keep it there.
                DataGridView dgv = tabContainer.SelectedTab.Controls[1] as DataGridView;
                this.ActiveControl = dgv;
                lvWaitSended_SelectionChanged(dgv, null);
            }
        }


        /// <summary>
        /// Shows or enables the trade tools when tradeMode is true and the refund tools when it is
        /// false; each control is set explicitly in both branches.
        /// </summary>
        private void SwitchTradeMode(bool tradeMode)
        {
            if (tradeMode)
            {
                pnlRefundSearch.Visible = false;
                btnSearchRefund.Enabled = false;
                btnRefund.Visible = false;

                btnSearch.Enabled = true;
             
                // The print drop-down replaces the plain print button when any electronic waybill
                // option is on; a WlbELogistics value longer than one character counts as on.
                if (UserSetting.YundaELogistics || UserSetting.SFELogistics || UserSetting.YTOELogistics || UserSetting.STOELogistics || UserSetting.HTKYELogistics ||
                    UserSetting.UCELogistics || UserSetting.WlbELogistics.Length > 1)
                {
                    ddlPrint.Visible = true;
                    btnPrint.Visible = false;
                }
                else
                {
                    ddlPrint.Visible = false;
                    btnPrint.Visible = true;
                }
                
                btnExpress.Visible = true;
                btnTakeout.Visible = true;
                btnReceipt.Visible = true;

                btnBarcodeMode.Visible = true;
                btnFillCompany.Visible = true;
                btnReplace.Visible = true;



                btnExportToExcel.Text = "导出订单列表";
                btnExportTakelist.Enabled = true;
                btnExportOrderToExcel.Enabled = true;
                
            }
            else
            {
                pnlRefundSearch.Visible = true;
                btnSearchRefund.Enabled = true;
                btnRefund.Visible = true;

                btnPrint.Visible = false;
                ddlPrint.Visible = false;
                btnExpress.Visible = false;
                btnTakeout.Visible = false;
                btnReceipt.Visible = false;

                btnSearch.Enabled = false;
                btnBarcodeMode.Visible = false;
                btnFillCompany.Visible = false;
                btnReplace.Visible = false;



                // In refund mode the export button is relabelled for refunds, and the trade-only
                // exports are disabled.
                btnExportToExcel.Text = "导出退款单";
                btnExportTakelist.Enabled = false;
                btnExportOrderToExcel.Enabled = false;
                
                
            }
        }
      
        

    }
}
