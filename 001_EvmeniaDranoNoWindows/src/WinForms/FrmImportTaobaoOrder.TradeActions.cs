/*
 * Backs the Taobao order import form's refund, pick-list and logistics actions. Refund-grid menus
 * record each selected refund's taken-out state through TradeStatusManager, keyed by refund id.
 * The pick-list export merges order lines from the current tab's trades into one row per item and
 * SKU, looks up shelf and stock from AppCache products, sorts the rows and writes them to an Excel
 * file. Logistics auto-fill first fills empty carrier cells from service tags and saved default
 * options, then hands trades still lacking a carrier to a BackgroundWorker. That worker matches
 * addresses and sends each result back to the UI thread through progress reports, which write it
 * into the wait-send grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Jayrock.Json.Conversion;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api;
using Top.Api.Domain;
using System.Web;
namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        #region 退货

        /// <summary>
        /// Returns true when the seller memo contains the key, or when any order's title contains
        /// it, or when any order's outer item code or outer SKU code equals it exactly. Titles and
        /// the memo match by substring, codes only by whole value. For example, key "A12" matches a
        /// memo "ship A12 first" but not an outer code "A12-B".
        /// </summary>
        private bool IsMatchOrderItemKey(Trade trade, string key)
        {
            // Once set to true it never goes back to false, so the loop can keep scanning after a
            // hit without changing the result.
            bool isMatch = false;
            // The memo is checked first and returns at once, so the orders are not examined when
            // the memo already matches.
            if (trade.SellerMemo != null && (trade.SellerMemo.IndexOf(key) >= 0))
            {
                return true;
            }

            foreach (Order order in trade.Orders)
            {
                if (order.Title.IndexOf(key) >= 0
                    || key.Equals(order.OuterIid)
                    || key.Equals(order.OuterSkuId))
                {
                    isMatch = true;
                }
            }
            return isMatch;
        }

        /// <summary>
        /// Returns { carrier code, carrier name, invoice number } for the first order that names a
        /// logistics company, or null when no order does. The code comes from AppCache's lookup by
        /// company name. Callers must handle the null result.
        /// </summary>
        public static String[] GetTradeLogistics(Top.Api.Domain.Trade trade)
        {
            foreach (Order order in trade.Orders)
            {
                if (!String.IsNullOrEmpty(order.LogisticsCompany))
                {
                    return new String[]{
                            AppCache.GetLogisticsCompanyCode(order.LogisticsCompany),
                            order.LogisticsCompany,
                            order.InvoiceNo
                        };
                }
            }

            return null;
        }

        /// <summary>
        /// Looser than GetTradeLogistics: a trade counts as having logistics when it has a consign
        /// time, even if no order names a carrier and GetTradeLogistics would return null for it.
        /// </summary>
        public static Boolean HasLogistics(Top.Api.Domain.Trade trade)
        {
            if (!String.IsNullOrEmpty(trade.ConsignTime))
            {
                return true;
            }

            foreach (Order order in trade.Orders)
            {
                if (!String.IsNullOrEmpty(order.LogisticsCompany))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 退款单

        /// <summary>
        /// Unboxes the button's Tag as an Int32 stock form id, so the Tag must hold one before the
        /// button can be clicked.
        /// </summary>
        private void btnViewStockform_Click(object sender, EventArgs e)
        {
            LoadStockForm((Int32)btnViewStockform.Tag);
        }
        /// <summary>
        /// Only the first selected row is opened, and the row's Tag is read as a Refund.
        /// </summary>
        private void btnViewRefund_Click(object sender, EventArgs e)
        {
            if (grdRefund.SelectedRows.Count > 0)
            {
                Refund refund = grdRefund.SelectedRows[0].Tag as Refund;
                // The refund id is appended to the query string of the refund detail page and
                // opened through Utility.ProcessStart.
                Utility.ProcessStart(@"http://refund.taobao.com/view_refund_detail_spirit.htm?refundId=" + refund.RefundId);
            }
            else
            {
                MessageBox.Show("请选定要查看的退款单");
            }
        }

        /// <summary>
        /// contextMenuStrip2Target holds the grid that grdRefund_MouseClick recorded before it
        /// showed the menu. Copying it into the menu's Tag lets the click handlers find the same
        /// grid later.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataGridView grdV = contextMenuStrip2Target;
            contextMenuStrip2.Tag = grdV;
            // Starts disabled so that a multi-row or empty selection leaves the item off. It is
            // turned on only for one selected refund whose local record is taken out and carries a
            // positive stock form id.
            menuViewPutinForm.Enabled = false;
            if (grdV.SelectedRows.Count == 1)
            {
                Refund refund = grdV.SelectedRows[0].Tag as Refund;
                // The refund id is used as the trade id in the local status store, the same key
                // the set and unset handlers use when they create records.
                TopTradeLocal tradeLocal = TradeStatusManager.GetTrade(refund.RefundId);
                if (tradeLocal != null && tradeLocal.IsTakeOut == 1 && tradeLocal.StockFormId > 0)
                {
                    menuViewPutinForm.Enabled = true;
                    // The form id is boxed here and unboxed as Int32 by menuViewPutinForm_Click.
                    menuViewPutinForm.Tag = tradeLocal.StockFormId;
                }
                else
                {
                    menuViewPutinForm.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Marks every selected refund in the grid the menu was opened on as taken out. A local
        /// status record is created first when none exists, so SetTakedOut always has a record to
        /// update.
        /// </summary>
        private void menuSetPutined_Click(object sender, EventArgs e)
        {
            DataGridView grdV = contextMenuStrip2.Tag as DataGridView;
            for(int i = 0; i < grdV.SelectedRows.Count; i++)
            {
                Refund refund = grdV.SelectedRows[i].Tag as Refund;
                // A result of zero or less means no local record is found for this refund id yet.
                if (TradeStatusManager.FindTrade(refund.RefundId) <= 0)
                {
                    String sellerNick = refund.SellerNick;
                    // The refund id is stored as the record's trade id, matching the key used in
                    // contextMenuStrip2_Opening.
                    long tid = refund.RefundId;
                    String buyerNick = refund.BuyerNick;
                    String created = refund.Created;
                    String modified = refund.Modified;

                    TradeStatusManager.CreateTrade(sellerNick, tid, buyerNick, created, modified);
                }

                TradeStatusManager.SetTakedOut(refund.RefundId, true, 0);
            }
            // Selected rows in both refund grids are refreshed, whichever grid was the source, so
            // neither view keeps showing the old status.
            for (int i = 0; i < grdAllRefunds.SelectedRows.Count; i++)
            {
                RefreshRefundRow(grdAllRefunds.SelectedRows[i]);
            }
            for (int i = 0; i < grdRefund.SelectedRows.Count; i++)
            {
                RefreshRefundRow(grdRefund.SelectedRows[i]);
            }
        }

        /// <summary>
        /// Mirror of menuSetPutined_Click: it creates any missing local record the same way and
        /// then clears the taken-out state through SetUnTakedOut.
        /// </summary>
        private void menuSetNoPutined_Click(object sender, EventArgs e)
        {
            DataGridView grdV = contextMenuStrip2.Tag as DataGridView;
            for (int i = 0; i < grdV.SelectedRows.Count; i++)
            {
                Refund refund = grdV.SelectedRows[i].Tag as Refund;
                if (TradeStatusManager.FindTrade(refund.RefundId) <= 0)
                {
                    String sellerNick = refund.SellerNick;
                    long tid = refund.RefundId;
                    String buyerNick = refund.BuyerNick;
                    String created = refund.Created;
                    String modified = refund.Modified;

                    TradeStatusManager.CreateTrade(sellerNick, tid, buyerNick, created, modified);
                }

                TradeStatusManager.SetUnTakedOut(refund.RefundId);
            }
            for (int i = 0; i < grdAllRefunds.SelectedRows.Count; i++)
            {
                RefreshRefundRow(grdAllRefunds.SelectedRows[i]);
            }
            for (int i = 0; i < grdRefund.SelectedRows.Count; i++)
            {
                RefreshRefundRow(grdRefund.SelectedRows[i]);
            }
        }

        /// <summary>
        /// The Tag is null until contextMenuStrip2_Opening has stored a form id, and the guard
        /// keeps the Int32 unboxing from running on it.
        /// </summary>
        private void menuViewPutinForm_Click(object sender, EventArgs e)
        {
            if (menuViewPutinForm.Tag != null)
            {
                LoadStockForm((Int32)menuViewPutinForm.Tag);
            }
        }

        /// <summary>
        /// Only right clicks open the menu. Recording sender, rather than a fixed grid, lets every
        /// grid wired to this handler share one context menu.
        /// </summary>
        private void grdRefund_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                contextMenuStrip2Target = sender as DataGridView;
                Utility.WriteLine("grdRefund_MouseClick:" + contextMenuStrip2Target.Name);

                contextMenuStrip2.Show(Control.MousePosition);
            }
        }
        #endregion

        #region 导出提货表

        /// <summary>
        /// The all-refunds tab lists refunds rather than trades, so the pick-list export is refused
        /// there.
        /// </summary>
        private void btnExportTakelist_Click(object sender, EventArgs e)
        {
            if (tabContainer.SelectedTab.Name.Equals("tabAllRefund"))
            {
                MessageBox.Show("退款单不能导出提货表");
            }
            else
            {
                ExportTakelist();
            }
        }

        /// <summary>
        /// Collects the trades in tradeList whose local status entry carries exactly this express
        /// code, keeping list order. Trades without a status entry, or with a null code, are
        /// skipped, and a null expressCode matches nothing.
        /// </summary>
        public List<Trade> FindMergeTrades(String expressCode)
        {
            var resultTradeList = new List<Trade>();
            foreach (Trade trade in tradeList)
            {
                string currentCode = null;
                if (tradeStatusList.ContainsKey(trade.Tid))
                {
                    currentCode = tradeStatusList[trade.Tid].ExpressCode;
                }

                if (currentCode != null && currentCode.Equals(expressCode))
                {
                    resultTradeList.Add(trade);
                }
            }
            return resultTradeList;
        }

        /// <summary>
        /// Runs the export in four steps: pick the trades, merge their order lines by item key,
        /// work out stock for each merged row, then sort and write the rows to the chosen Excel
        /// file.
        /// </summary>
        private void ExportTakelist()
        {
            // Expects the grid to be the second control on the selected tab page.
            DataGridView listView = tabContainer.SelectedTab.Controls[1] as DataGridView;

            #region 1.获取订单,合并SKU
            // Checked trades take precedence. With none checked, every trade loaded for that grid
            // is used, looked up in tradeMaps by the grid's name.
            List<Trade> srcList = GetCheckedTrades(listView);
            if (srcList.Count <= 0)
            {
                srcList = tradeMaps[listView.Name];
            }
            List<Trade> targetList = srcList;
            if (targetList.Count <= 0)
            {
                MessageBox.Show("没有订单可导出");
                return;
            }
            #endregion

            // On the wait-send tab, lines that have already moved past waiting for shipment are
            // left out. Lines with an empty status are still counted.
            Boolean needFilterOutstockFinish = tabContainer.SelectedTab.Name.Equals("tabWaitSended");

            var takelistItemsMap = new Dictionary<String, TakelistItem>();
            for (int i = 0; i < targetList.Count; i++)
            {
                Trade trade = targetList[i];
                foreach (Order order in trade.Orders)
                {
                    // Lines that were refunded successfully or belong to closed trades add nothing
                    // to the pick quantities.
                    if ("SUCCESS".Equals(order.RefundStatus) || "TRADE_CLOSED_BY_TAOBAO".Equals(order.Status) || "TRADE_CLOSED".Equals(order.Status))
                    {
                        continue;
                    }
                    if (needFilterOutstockFinish)
                    {
                        if (!String.IsNullOrEmpty(order.Status) && !"WAIT_SELLER_SEND_GOODS".Equals(order.Status))
                        {
                            continue;
                        }
                    }
                    // Lines with the same numeric item id, outer code and SKU id share one row.
                    // For example, NumIid 1001, OuterIid "A1" and SkuId "55" give "1001_A1_55",
                    // and two such lines with Num 2 and 3 merge into one row with Num 5.
                    String key = order.NumIid + "_" + order.OuterIid + "_" + order.SkuId;
                    // When NumIid is 0, the key is built from Iid and the SKU property text
                    // instead, so these lines group by their text properties.
                    if (order.NumIid == 0)//网店下载的数据中无id
                    {
                        key = order.Iid + "_" + order.OuterIid + "_" + order.SkuPropertiesName;
                    }
                    if (takelistItemsMap.ContainsKey(key))
                    {
                        takelistItemsMap[key].Num += order.Num;
                        // A later line fills the outer code or SKU code only when the first line
                        // that created the row left it empty. Existing values are never replaced.
                        if (!String.IsNullOrEmpty(order.OuterIid)
                            && String.IsNullOrEmpty(takelistItemsMap[key].Code))
                        {
                            takelistItemsMap[key].Code = order.OuterIid;
                        }
                        if (!String.IsNullOrEmpty(order.OuterSkuId)
                            && String.IsNullOrEmpty(takelistItemsMap[key].SkuCode))
                        {
                            takelistItemsMap[key].SkuCode = order.OuterSkuId;
                        }
                    }
                    else
                    {
                        var item = new TakelistItem();
                        item.ItemId = order.NumIid;
                        item.Code = order.OuterIid;
                        item.SkuId = order.SkuId;
                        item.SkuCode = order.OuterSkuId;
                        item.Num = order.Num;
                        item.SkuName = order.SkuPropertiesName;
                        // The distribution flag comes from the trade that first creates the row.
                        // Lines merged into it later do not change it.
                        item.IsFenxiao = "fenxiao".Equals(trade.Type);

                        String productName = String.Empty;
                        // Shelf and minimum stock come from the product first. A SKU item found by
                        // outer SKU code, or else by outer item code, then overrides them.
                        Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
                        if (product != null)
                        {
                            productName = product.Name;
                            item.Shelf = product.Shelf;
                            item.MinStock = product.MinStock;
                            if (product.SkuItems != null)
                            {
                                SkuItem si = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId);
                                if(si == null) 
                                {
                                    si = AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                                }
                                if (si != null)
                                {
                                    // The SKU shelf replaces the product shelf only when it is
                                    // non-empty, but the SKU minimum stock always replaces the
                                    // product's, even when it is null.
                                    if (!String.IsNullOrEmpty(si.Shelf))
                                    {
                                        item.Shelf = si.Shelf;
                                    }
                                    item.MinStock = si.MinStock;
                                }
                            }
                            item.Product = product;
                        }
                        // The name is chosen in this order: order snapshot, then product name,
                        // then order title.
                        if (!String.IsNullOrEmpty(order.Snapshot))
                        {
                            productName = order.Snapshot;
                        }
                        if (String.IsNullOrEmpty(productName))
                        {
                            item.Name = order.Title;
                        }
                        else
                        {
                            item.Name = productName;
                        }
                        takelistItemsMap[key] = item;
                    }
                }
            }
            var takelistItems = new List<TakelistItem>();
            // The second phase fills Stock. A row whose product is unknown, or that matches none
            // of the branches below, keeps a null stock, which exports as an empty cell and is
            // left out of the stock total.
            Boolean isEnableSkuMode = Utility.EnableSkuMode;
            foreach (String key in takelistItemsMap.Keys)
            {
                //2.设置库存情况                
                Product product = takelistItemsMap[key].Product;
                String stock = null;
                if (product != null)
                {
                    // A known product with no stock detail reports "0", which differs from the
                    // null used for an unknown product.
                    if (product.StockDetail != null && product.StockDetail.Count > 0)
                    {
                        if (isEnableSkuMode)
                        {
                            // A product with no SKU items, on a row with no SKU id, sums only the
                            // stock rows that carry neither a SKU code nor spec properties.
                            if (product.SkuItems == null && takelistItemsMap[key].SkuId == null)//单规格产品
                            {
                                Double count = 0;
                                foreach (Stock s in product.StockDetail)
                                {
                                    if (String.IsNullOrEmpty(s.SkuCode) && String.IsNullOrEmpty(s.SpecProps))
                                    {
                                        count += s.EndNum;
                                    }
                                }
                                stock = count.ToString();
                            }
                            else if (product.SkuItems != null)
                            {
                                SkuItem skuItem = AppCache.FindSkuItem(product.SkuItems, takelistItemsMap[key].SkuCode);
                                if (skuItem == null)
                                {
                                    skuItem = AppCache.FindSkuItem(product.SkuItems, takelistItemsMap[key].Code);
                                }
                                if (skuItem != null)
                                {
                                    Double count = 0;
                                    foreach (Stock s in product.StockDetail)
                                    {
                                        if (s.SkuCode != null && s.SkuCode.Equals(skuItem.SkuCode))
                                        {
                                            count += s.EndNum;
                                        }
                                    }
                                    stock = count.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Outside SKU mode, a product without spec properties, or a component
                            // product, uses the same sum over stock rows that have no SKU code and
                            // no spec properties.
                            if (product.SpecProps == null || product.IsComponent == 1)
                            {
                                Double count = 0;
                                foreach (Stock s in product.StockDetail)
                                {
                                    if (String.IsNullOrEmpty(s.SkuCode) && String.IsNullOrEmpty(s.SpecProps))
                                    {
                                        count += s.EndNum;
                                    }
                                }
                                stock = count.ToString();
                            }
                            else if (product.SpecProps != null && takelistItemsMap[key].SkuId != null && !String.IsNullOrEmpty(takelistItemsMap[key].SkuName))
                            {
                                #region 关联SKU ID匹配库存
                            {
                                // Each stock row's XML spec properties become ":value;" fragments,
                                // which are fuzzily matched against the escaped SKU name followed
                                // by ";". Only the first matching stock row is counted, because
                                // the loop breaks on it.
                                Double count = 0;
                                foreach (Stock s in product.StockDetail)
                                {
                                    if (!String.IsNullOrEmpty(s.SpecProps))
                                    {
                                        var specProps = Prop.ParseXml(s.SpecProps);
                                        bool fuzzyMatch = false;
                                        List<string> compPropsCopy = new List<string>();

                                        foreach (var p in specProps)
                                        {
                                            compPropsCopy.Add(":" + p.Value + ";");
                                        }

                                        fuzzyMatch = DlgTakeOutTo.FuzzyMatchProperties(FrmImportTaobao.escapeProps(takelistItemsMap[key].SkuName) + ";", compPropsCopy);

                                        if (fuzzyMatch)
                                        {
                                            count += s.EndNum;
                                            break;
                                        }
                                    }
                                }
                                stock = count.ToString();
                            }
                                #endregion
                            }
                            else if (product.SpecProps != null && takelistItemsMap[key].SkuId == null)//自由搭配SKU
                            {
                                #region 销售属性
                                // Sale property options are parsed only once and then reused from
                                // the product on later rows.
                                if (product.SalePropsValidOptions == null)
                                {
                                    Utility.ParseSaleProps(product);
                                }
                                // Stock is worked out only when tiling gives exactly one
                                // combination. Otherwise it stays null.
                                var allSkus = Utility.TileSaleProps(product.SalePropsValidOptions, 2);
                                if (allSkus != null && allSkus.Count == 1)
                                {
                                    var params1 = JsonConvert.Import(allSkus[0]) as Jayrock.Json.JsonObject;
                                    Double count = 0;
                                    var specPropsSb = new StringBuilder("<SaleProps>");
                                    foreach (String name in params1.Names)
                                    {
                                        // Rebuilds the stored spec form, for example
                                        // <SaleProps><Prop Name="Color" Value="Red"
                                        // /></SaleProps>. The comparison below is exact string
                                        // equality, so name order, spacing and quoting must match
                                        // the stock rows character for character.
                                        specPropsSb.AppendFormat("<Prop Name=\"{0}\" Value=\"{1}\" />", name, params1[name]);
                                    }
                                    specPropsSb.Append("</SaleProps>");
                                    string specProps = specPropsSb.ToString();
                                    foreach (Stock s in product.StockDetail)
                                    {
                                        if (s.SpecProps != null && s.SpecProps.Equals(specProps))
                                        {
                                            count += s.EndNum;
                                        }
                                    }
                                    stock = count.ToString();
                                }
                                #endregion 
                            }
                        }
                    }
                    else
                    {
                        stock = "0";
                    }
                }
                // The SKU name is reformatted only after stock matching, because the fuzzy match
                // above needs the raw property text.
                if (!String.IsNullOrEmpty(takelistItemsMap[key].SkuName))
                {
                    takelistItemsMap[key].SkuName = GetSkuName(takelistItemsMap[key].SkuName, takelistItemsMap[key].IsFenxiao);
                }
                takelistItemsMap[key].Stock = stock;
                takelistItems.Add(takelistItemsMap[key]);
            }

            #region 3.排序(商家编码+SKU ID)
            // Sorting happens before the Excel rows are built, so the total row added later always
            // ends up last.
            takelistItems.Sort(Compare);
            #endregion

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Excel文件|*.xls;*.xlsx";
            saveDialog.AddExtension = true;
            saveDialog.DefaultExt = ".xls";
            // Colons are removed from the nick because they cannot appear in Windows file names.
            // The date comes from AppCache.SystemTime.
            saveDialog.FileName = "提货表(" + CurrentNick.Replace(":", String.Empty) + ")_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            saveDialog.CheckPathExists = true;
            if (saveDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                string excelPath = saveDialog.FileName;
                // An empty workbook resource is written to the chosen path first. If that fails,
                // nothing is exported and no message is shown.
                if (Utility.SaveResourceToFile(Resources.oledb_empty, excelPath))
                {
                    saveDialog.Dispose();
                    #region 4.创建excel报表

                    DataSet ds = new DataSet();
                    ds.Tables.Add("提货表");
                    ds.Tables[0].Columns.Add("产品编码");
                    ds.Tables[0].Columns.Add("产品名称");
                    ds.Tables[0].Columns.Add("SKU编码");
                    ds.Tables[0].Columns.Add("规格属性");
                    ds.Tables[0].Columns.Add("货架编号");
                    ds.Tables[0].Columns.Add("库存");
                    // Only the quantity column is typed as Double. The other columns, stock
                    // included, keep the DataTable default type.
                    ds.Tables[0].Columns.Add("提货数量", typeof(Double));
                    ds.Tables[0].Columns.Add("库存下限");
                    //创建合计行
                    Double quantitySum = 0;
                    Double currentStockSum = 0;
                    foreach (TakelistItem item in takelistItems)
                    {
                        var rowData = new Object[ds.Tables[0].Columns.Count];
                        rowData[0] = item.Code;
                        rowData[1] = item.Name;
                        rowData[2] = item.SkuCode;
                        rowData[3] = item.SkuName;
                        rowData[4] = item.Shelf;
                        rowData[5] = item.Stock;
                        rowData[6] = item.Num;
                        string minStock = String.Empty;
                        if (item.Product != null)
                        {
                            // A row with a known product but no minimum stock shows "不限". A row
                            // with no product leaves the cell empty.
                            minStock = item.MinStock == null ? "不限" : item.MinStock.ToString();
                        }
                        rowData[7] = minStock;
                        quantitySum += item.Num;
                        if (!String.IsNullOrEmpty(item.Stock))
                        {
                            // The stock strings are parsed back to numbers for the total, and null
                            // or empty stocks are skipped. For example, stocks "3" and "4" with
                            // quantities 2 and 5 give a total row of stock 7 and quantity 7.
                            currentStockSum += Utility.ParseDouble(item.Stock);
                        }

                        ds.Tables[0].Rows.Add(rowData);
                    }
                    ds.Tables[0].Rows.Add("合计", null, null, null, null, currentStockSum, quantitySum, null);
                    #endregion

                    try
                    {
                        ExcelManager.ExportExcelWithMyXls(ds, excelPath);
                        MessageBox.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败：" + ex.Message);
                    }
                    finally
                    {
                        // The DataSet is disposed whether or not the export throws.
                        ds.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Compares the two built sort keys with String.CompareTo, so the ordering follows culture
        /// rules rather than raw character codes.
        /// </summary>
        private int Compare(TakelistItem a, TakelistItem b)
        {
            String sortAKey = BuildSortKey(a);
            String sortBKey = BuildSortKey(b);

            return sortAKey.CompareTo(sortBKey);
        }

        /// <summary>
        /// Joins the lower-cased outer code, the lower-cased SKU code and the SKU name with no
        /// separator. A fixed character stands in for a missing code or SKU code, so the place such
        /// rows take in the order depends on how that character compares with real codes.
        /// </summary>
        private String BuildSortKey(TakelistItem item)
        {
            var keySb = new StringBuilder();
            if (item.Code != null)
            {
                keySb.Append(item.Code.ToLower());
            }
            else
            {
                keySb.Append("稓");
            }
            if (item.SkuCode != null)
            {
                keySb.Append(item.SkuCode.ToLower());
            }
            else
            {
                keySb.Append("稓");
            }
            if (item.SkuName != null)
            {
                keySb.Append(item.SkuName);
            }

            return keySb.ToString();
        }

        #endregion 

        #region 退换货处理

        /// <summary>
        /// Collects the checked trades of the current tab and requires at least one. They are
        /// merged by MergeAllTrades into a single trade, which becomes the only entry handed to the
        /// refund selection dialog.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            List<Trade> checkedList = new List<Trade>();
            DataGridView gridView = tabContainer.SelectedTab.Controls[1] as DataGridView;
            List<Trade> selectedList = GetCheckedTrades(gridView);
            for (int i = 0; i < selectedList.Count; i++)
            {
                Trade srcRefund = selectedList[i];
                checkedList.Add(srcRefund);
            }
            if (checkedList.Count <= 0)
            {
                MessageBox.Show("请选择退换货的订单");
                return;
            }
            DlgSelectTBRefund dlg = new DlgSelectTBRefund();
            dlg.TradeList.Add(MergeAllTrades(checkedList));
            dlg.ShowDialog(this);
        }
        #endregion

        #region 物流自动补全
        /// <summary>
        /// Uses the checked rows of the wait-send grid. With none checked, it takes every row whose
        /// carrier cell is still empty, and opens the logistics dialog in mode 1.
        /// </summary>
        private void btnAutoCompWithAddress_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> checkedRows = GetCheckedRows(lvWaitSended);
            if (checkedRows.Count <= 0)
            {
                foreach (DataGridViewRow row in lvWaitSended.Rows)
                {
                    Trade trade = row.Tag as Trade;
                    string company = BuildCellValue(trade, (Int32)TradeProps.LogisticsCompanyName) as string;
                    if (String.IsNullOrEmpty(company))
                    {
                        checkedRows.Add(row);
                    }
                }
            }
            dlgSelectLogistics dlg = new dlgSelectLogistics(checkedRows);
            dlg.WorkMode = 1;
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Picks rows the same way as btnAutoCompWithAddress_Click and differs only in opening the
        /// dialog with WorkMode 2.
        /// </summary>
        private void btnAutoCompWithMemo_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> checkedRows = GetCheckedRows(lvWaitSended);
            if (checkedRows.Count <= 0)
            {
                foreach (DataGridViewRow row in lvWaitSended.Rows)
                {
                    Trade trade = row.Tag as Trade;
                    string company = BuildCellValue(trade, (Int32)TradeProps.LogisticsCompanyName) as string;
                    if (String.IsNullOrEmpty(company))
                    {
                        checkedRows.Add(row);
                    }
                }
            }
            dlgSelectLogistics dlg = new dlgSelectLogistics(checkedRows);
            dlg.WorkMode = 2;
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Each print menu item calls btnPrint_Click with itself as sender in place of the original
        /// sender, so the shared handler receives the clicked menu item.
        /// </summary>
        private void menuPrintNormal_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintNormal, e);
        }

        private void menuPrintYUNDA_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintYUNDA, e);
        }

        private void menuPrintSF_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintSF, e);
        }

        private void menuPrintYTO_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintYTO, e);
        }

        private void menuPrintEMS_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintEMS, e);
        }

        private void menuPrintEYB_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintEYB, e);
        }

        private void menuPrintZTO_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintZTO, e);
        }

        private void menuPrintSTO_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintSTO, e);
        }

        private void menuPrintQFKD_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintQFKD, e);
        }

        private void menuPrintTTKDEX_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintTTKDEX, e);
        }

        private void menuPrintHTKY_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintHTKY, e);
        }

        private void menuPrintFast_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintFAST, e);
        }

        private void menuPrintUC_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintUC, e);
        }

        private void menuPrintPOSTB_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintPOSTB, e);
        }

        private void menuPrintZJS_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintZJS, e);
        }

        private void menuPrintGTO_Click(object sender, EventArgs e)
        {
            btnPrint_Click(menuPrintGTO, e);
        }

        /// <summary>
        /// When the dialog returns OK with options, the cached options are replaced and auto-fill
        /// runs again over the wait-send grid.
        /// </summary>
        private void btnAutoCompSetting_Click(object sender, EventArgs e)
        {
            dlgDefaultLogistics dlg = new dlgDefaultLogistics();
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (dlg.Options != null)
                {
                    defaultLogisticsOption = dlg.Options;
                    AutoDefaultCompany();
                }
            }
        }

        /// <summary>
        /// Runs two passes over the wait-send grid. First, empty carrier cells are filled from the
        /// trade's encoded service tags. Then the default logistics options are applied, taken from
        /// the cache or, when nothing is cached, loaded from the saved user setting.
        /// </summary>
        private void AutoDefaultCompany()
        {
            for (int i = 0; i < lvWaitSended.Rows.Count; i++)
            {
                DataGridViewRow row = lvWaitSended.Rows[i];
                Trade trade = row.Tag as Trade;
                String existCompany = BuildCellValue(trade, (Int32)TradeProps.LogisticsCompanyName) as string;
                if (String.IsNullOrEmpty(existCompany))
                {
                    String company = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.EncodeServiceTags(trade.ServiceTags);
                    if (!string.IsNullOrEmpty(company))
                    {
                        row.Cells["colCompany1"].Value = company;
                    }
                }
            }

            if (defaultLogisticsOption == null)
            {
                if (!String.IsNullOrEmpty(UserSetting.DefaultLogisticsOption))
                {
                    // The field is set before the JSON is parsed. If parsing throws, the error is
                    // only logged, the field stays non-null, and later calls take the else branch
                    // with whatever was imported.
                    defaultLogisticsOption = new Jayrock.Json.JsonObject();
                    try
                    {
                        defaultLogisticsOption.Import(new Jayrock.Json.JsonTextReader(new StringReader(UserSetting.DefaultLogisticsOption)));
                        AutoDefaultCompany(defaultLogisticsOption);                       
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                    }
                }
            }
            else
            {
                AutoDefaultCompany(defaultLogisticsOption);
            }
        }

        /// <summary>
        /// Does nothing when options has no "Type" or the type is "no". Rows whose carrier is still
        /// empty are first tried locally with AutoFillCompany. Only under type "map" are trades
        /// left unresolved queued for background address matching.
        /// </summary>
        private void AutoDefaultCompany(Jayrock.Json.JsonObject options)
        {
            if (options.Contains("Type"))
            {
                String type = options["Type"].ToString();

                if (!"no".Equals(type))
                {
                    List<Trade> forRequestTradeList = new List<Trade>();
                    for (int i = 0; i < lvWaitSended.Rows.Count; i++)
                    {
                        DataGridViewRow row = lvWaitSended.Rows[i];
                        Trade trade = row.Tag as Trade;
                        String existCompany = BuildCellValue(trade, (Int32)TradeProps.LogisticsCompanyName) as string;
                        if (String.IsNullOrEmpty(existCompany))
                        {
                            // The false argument keeps this pass local. Trades it cannot resolve
                            // go to the worker instead.
                            String company = dlgSelectLogistics.AutoFillCompany(trade, options, false);

                            if (!String.IsNullOrEmpty(company))
                            {
                                row.Cells["colCompany1"].Value = company;
                            }
                            else if ("map".Equals(type))
                            {
                                forRequestTradeList.Add(trade);
                            }
                        }
                    }

                    // A busy earlier worker is only asked to cancel. It stops at its next
                    // CancellationPending check, and progress it has already reported still
                    // updates the grid.
                    if (forRequestTradeList.Count > 0)
                    {
                        if (requestAutoDefaultCompanyWorker != null && requestAutoDefaultCompanyWorker.IsBusy)
                        {
                            requestAutoDefaultCompanyWorker.CancelAsync();
                        }
                        requestAutoDefaultCompanyWorker = new System.ComponentModel.BackgroundWorker();
                        requestAutoDefaultCompanyWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.requestAutoDefaultCompanyWorker_DoWork);
                        requestAutoDefaultCompanyWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.requestAutoDefaultCompanyWorker_RunWorkerCompleted);
                        requestAutoDefaultCompanyWorker.WorkerReportsProgress = true;
                        requestAutoDefaultCompanyWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.requestAutoDefaultCompanyWorker_ProgressChanged);
                        requestAutoDefaultCompanyWorker.WorkerSupportsCancellation = true;

                        // The trades and options travel to DoWork as a two-element array, which
                        // DoWork unpacks in this same order.
                        requestAutoDefaultCompanyWorker.RunWorkerAsync(new object[] { forRequestTradeList, options });
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a background thread and must not touch controls. Each result goes out through
        /// ReportProgress, whose handler runs on the UI thread and writes the grid.
        /// </summary>
        private void requestAutoDefaultCompanyWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            List<Trade> forRequestTradeList = args[0] as List<Trade>;
            Jayrock.Json.JsonObject options = args[1] as Jayrock.Json.JsonObject;

            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            // The area-to-carrier map is fetched once and cached in AppCache. It is stored only
            // for an HTTP 200 reply that ParseError finds no error in, so after any failure it
            // stays null and the next run tries the request again.
            if (AppCache.AreaLogisticsMap == null)
            {
                var webClient = new MyWebClient();
                webClient.Encoding = Encoding.UTF8;

                var var = new NameValueCollection();
                var.Add("service", "ExpressService");
                var.Add("action", "GetAreaLogisticsList");

                ResponseResult result = new ResponseResult();
                result.Text = webClient.Post(Utility.GetHttpServerAddress(), var);
                result.Status = webClient.StatusCode;

                webClient = null;

                ResponseError re = null;
                if (result.Status.Equals(HttpStatusCode.OK))
                {
                    re = Utility.ParseError(result.Text);
                    if (re == null)
                    {
                        AppCache.AreaLogisticsMap = AreaLogistics.ParseJSONArray(result.Text);
                    }
                }
            }
            // The progress value is a running count of trades, not a percentage. The useful
            // payload is the trade id and the matched carrier in UserState.
            int progressIndex = 0;

            foreach (Trade trade in forRequestTradeList)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                string requestStr = dlgSelectLogistics.MatchWithAddress(trade);

                worker.ReportProgress(progressIndex++, new object[] { trade.Tid, requestStr});
            }
            // Result is set to true even when the loop ended early because of cancellation.
            e.Result = true;
        }

        /// <summary>
        /// Progress reports can still arrive after the form closes, so a disposed form ignores
        /// them.
        /// </summary>
        private void requestAutoDefaultCompanyWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            object[] args = e.UserState as object[];
            long tid = (long)args[0];
            String company = (string)args[1];
            // An empty match leaves the cell unchanged. Otherwise the row is found by trade id in
            // the wait-send tab, and if it is no longer shown the result is dropped.
            if (!String.IsNullOrEmpty(company))
            {
                DataGridViewRow row = FindTradeRow(tabContainer.TabPages["tabWaitSended"], tid);
                if (row != null)
                {
                    row.Cells["colCompany1"].Value = company;
                }
            }
        }

        private void requestAutoDefaultCompanyWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }
        #endregion

    }
}
