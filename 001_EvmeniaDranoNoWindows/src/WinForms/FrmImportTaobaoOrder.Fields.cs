using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Newtonsoft.Json;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 订单处理界面的状态字段，以及各部分共用的绑定、查找、发货与导出方法
    /// </summary>
    public partial class FrmImportTaobaoOrder : Form
    {
        /// <summary>
        /// 店铺下拉框中“全部店铺”一项
        /// </summary>
        private const string ALL_SHOP = "[全部店铺]";

        /// <summary>
        /// 设计器中的分页尺寸常量
        /// </summary>
        private const int PAGE_SIZE = 50;

        /// <summary>
        /// 订单表格中按列号取值（BuildCellValue）的列
        /// </summary>
        private enum TradeProps
        {
            LogisticsCompanyName = 7
        }

        private Main parent;
        private string currentNick;

        /// <summary>
        /// 查询条件：买家、起始日期（或 "spec" 表示指定日期范围）、订单状态
        /// </summary>
        private string[] query = new string[3];

        /// <summary>
        /// 指定日期范围时的起止时间
        /// </summary>
        private DateTime[] dateRate;

        private List<Trade> tradeList;

        /// <summary>
        /// 四个订单表格（以表格 Name 为键）各自显示的订单，虚拟模式按行号取值
        /// </summary>
        private Dictionary<string, List<Trade>> tradeMaps = new Dictionary<string, List<Trade>>();
        private Dictionary<long, TopTradeLocal> tradeStatusList = new Dictionary<long, TopTradeLocal>();
        private Dictionary<string, bool> tradeCheckedMaps = new Dictionary<string, bool>();
        private Dictionary<string, List<Trade>> tradeGroupByBuyer = new Dictionary<string, List<Trade>>();
        private Dictionary<string, bool?> buyersWaitPay = new Dictionary<string, bool?>();
        private Dictionary<long, bool> checkedTradeRows = new Dictionary<long, bool>();
        private ThreadSafeQueue<object[]> checkOnlineLogisticsQueue = new ThreadSafeQueue<object[]>();
        private ThreadSafeQueue<string> checkWangWangStatusQueue = new ThreadSafeQueue<string>();

        private BackgroundWorker checkOnlineLogisticsWorker;
        private BackgroundWorker requestListWorker;
        private BackgroundWorker requestRefundListWorker;
        private BackgroundWorker requestRefundWorker;
        private BackgroundWorker requestImportRefundWorker;
        private BackgroundWorker requestUpdateWorker;
        private BackgroundWorker requestAutoDefaultCompanyWorker;
        private BackgroundWorker requestCompanyWorker;
        private BackgroundWorker requestAreasWorker;

        private DateTime beginUploadStatusTime;
        private bool IsClosing;
        private int warehouseId;
        private bool useRefundTime;
        private string areaHistory;
        private TextBox lastTextBox;
        private DateTime lastTextChanged;
        private DataGridView contextMenuStrip2Target;
        private Jayrock.Json.JsonObject defaultLogisticsOption;
        private List<SendWareItem> sendwareList = new List<SendWareItem>();

        /// <summary>
        /// 条码输入框获得焦点时为扫描模式
        /// </summary>
        public bool BarcodeMode { get; set; }

        /// <summary>
        /// 扫描运单号后的动作："Find" 钩选订单，"Send" 发货
        /// </summary>
        public string BarcodeAction { get; set; } = "Find";

        /// <summary>
        /// 释放设计器组件（两个定时器随窗口停止）
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 绑定列表
        /// <summary>
        /// 按界面上的过滤条件把订单分到四个表格：待发货/已发货（按发货状态），待出库/已出库（按出库状态）
        /// </summary>
        private void BindList(List<Trade> trades)
        {
            foreach (string key in tradeMaps.Keys)
            {
                tradeMaps[key].Clear();
            }
            if (trades != null)
            {
                foreach (Trade trade in trades)
                {
                    if (!MatchSearchFilter(trade))
                    {
                        continue;
                    }
                    string sendStatus = BuildCellValue(trade, 6) as string;
                    if (sendStatus != null && sendStatus.StartsWith("√已发货"))
                    {
                        tradeMaps[lvSended.Name].Add(trade);
                    }
                    else
                    {
                        tradeMaps[lvWaitSended.Name].Add(trade);
                    }
                    TopTradeLocal local = FindTradeStatus(trade.Tid);
                    if (local != null && local.IsTakeOut > 0)
                    {
                        tradeMaps[lvTakeOut.Name].Add(trade);
                    }
                    else
                    {
                        tradeMaps[lvWaitOut.Name].Add(trade);
                    }
                }
            }
            BindGrid(lvWaitSended, tabWaitSended);
            BindGrid(lvSended, tabSended);
            BindGrid(lvWaitOut, tabWaitOut);
            BindGrid(lvTakeOut, tabTakeOut);

            CheckTradeWarning();
            StartCheckOnlineLogisticsThread();
            RefreshTradeGridView();
            if (tabContainer.SelectedTab != tabAllRefund)
            {
                lvWaitSended_SelectionChanged(tabContainer.SelectedTab.Controls[1], null);
            }
        }

        /// <summary>
        /// 虚拟模式下按 tradeMaps 设置行数；每行的 Tag 也放入其订单，供按行读取订单的代码使用
        /// </summary>
        private void BindGrid(DataGridView grd, TabPage page)
        {
            List<Trade> trades = tradeMaps[grd.Name];
            SetGridViewVirtualMode(grd);
            grd.RowCount = trades.Count;
            for (int i = 0; i < trades.Count; i++)
            {
                grd.Rows[i].Tag = trades[i];
            }
            page.Text = string.Format(page.Tag.ToString(), trades.Count);
        }

        private bool MatchSearchFilter(Trade trade)
        {
            string buyer = txtBuyer.Text.Trim();
            if (buyer.Length > 0 && !Contains(trade.BuyerNick, buyer) && !Contains(trade.ReceiverName, buyer))
            {
                return false;
            }
            string tid = txtTradeId.Text.Trim();
            if (tid.Length > 0 && trade.Tid.ToString().IndexOf(tid) < 0 && !Contains(trade.BuyerMemo, tid))
            {
                return false;
            }
            string mobile = txtMobile.Text.Trim();
            if (mobile.Length > 0 && !Contains(trade.ReceiverMobile, mobile) && !Contains(trade.ReceiverPhone, mobile))
            {
                return false;
            }
            string product = txtProductKey.Text.Trim();
            if (product.Length > 0 && !IsMatchOrderItemKey(trade, product))
            {
                return false;
            }
            TopTradeLocal local = FindTradeStatus(trade.Tid);
            string mailNo = txtMailNum.Text.Trim();
            if (mailNo.Length > 0 && (local == null || !Contains(local.ExpressCode, mailNo)))
            {
                return false;
            }
            LogisticsCompany company = cmbLogisticsCompany.SelectedItem as LogisticsCompany;
            if (company != null && !string.IsNullOrEmpty(company.Code) && (local == null || !company.Code.Equals(local.ExpressCompany)))
            {
                return false;
            }
            // 备注：1～5 为旗帜颜色，最后一项为“无备注”
            if (cmbMemo.SelectedIndex > 0)
            {
                if (cmbMemo.SelectedIndex == cmbMemo.Items.Count - 1)
                {
                    if (!string.IsNullOrEmpty(trade.SellerMemo))
                    {
                        return false;
                    }
                }
                else if (trade.SellerFlag != cmbMemo.SelectedIndex)
                {
                    return false;
                }
            }
            string areas = btnAreaFilter.Tag as string;
            if (!string.IsNullOrEmpty(areas) && ("," + areas).IndexOf("," + trade.ReceiverState + ",") < 0 && ("," + areas).IndexOf("," + trade.ReceiverCity + ",") < 0)
            {
                return false;
            }
            return true;
        }

        private static bool Contains(string text, string key)
        {
            return text != null && text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 只显示 UserSetting.TradeSearchUIFilter1 中列出的搜索面板（如 "pnlBuyer,pnlMobile,"），搜索按钮总是显示
        /// </summary>
        private void BindSearchFilterUI()
        {
            string filter = UserSetting.TradeSearchUIFilter1;
            foreach (Control panel in pnlTradeSearch.Controls)
            {
                if (panel != pnlSearchButton)
                {
                    panel.Visible = filter.IndexOf(panel.Name + ",") >= 0;
                }
            }
        }

        private TopTradeLocal FindTradeStatus(long tid)
        {
            TopTradeLocal local;
            return tradeStatusList.TryGetValue(tid, out local) ? local : null;
        }

        private Trade FindTrade(long tid)
        {
            return tradeList == null ? null : tradeList.Find(t => t.Tid == tid);
        }
        #endregion

        #region 订单详情
        /// <summary>
        /// 在下方的详情页显示订单：商品行、金额、备注、收货地址、物流与退款
        /// </summary>
        private void BindTradeDetail(Trade trade)
        {
            // 填商品行时详情页先禁用，grdOrders_CellValueChanged 只处理用户的修改
            tabContainerBottom.Tag = trade;
            tabContainerBottom.Enabled = false;

            grdOrders.Rows.Clear();
            List<long> refundIds = new List<long>();
            if (trade.Orders != null)
            {
                foreach (Order order in trade.Orders)
                {
                    int row = grdOrders.Rows.Add(BuildOrderRowData(trade.Type, order));
                    grdOrders.Rows[row].Tag = order;
                    if (grdOrders.Rows[row].Cells["colStockoutTip"].Value.ToString().StartsWith("缺货"))
                    {
                        grdOrders.Rows[row].DefaultCellStyle.ForeColor = Color.Chocolate;
                    }
                    if (order.RefundId > 0 && !refundIds.Contains(order.RefundId))
                    {
                        refundIds.Add(order.RefundId);
                    }
                }
            }

            txtTID.Text = trade.Tid.ToString();
            txtBuyerNick.Text = trade.BuyerNick;
            txtAlipayUser.Text = trade.BuyerAlipayNo;
            txtAlipayNO.Text = trade.AlipayNo;
            txtCreateTime.Text = trade.Created;
            txtPayTime.Text = trade.PayTime;
            txtMoney.Text = trade.TotalFee;
            txtPostFee.Text = trade.PostFee;
            txtDiscountFee.Text = trade.DiscountFee;
            txtPayment.Text = trade.Payment;
            txtBuyerMsg.Text = trade.BuyerMessage;
            txtMemo.Text = "   " + trade.SellerMemo;
            iconFlag.Image = GetFlag(trade.SellerFlag);
            txtInvoiceName.Text = trade.InvoiceName;

            txtReceiverName.Text = trade.ReceiverName;
            txtReceiverMobile.Text = trade.ReceiverMobile;
            txtReceiverPhone.Text = trade.ReceiverPhone;
            txtReceiverState.Text = trade.ReceiverState;
            txtReceiverCity.Text = trade.ReceiverCity;
            txtReceiverDict.Text = trade.ReceiverDistrict;
            txtReceiverAddress.Text = trade.ReceiverAddress;
            txtReceiverZip.Text = trade.ReceiverZip;

            TopTradeLocal local = FindTradeStatus(trade.Tid);
            cmbCompany.SelectedIndexChanged -= cmbCompany_SelectedIndexChanged;
            cmbCompany.SelectedValue = local != null && local.ExpressCompany != null ? local.ExpressCompany : string.Empty;
            cmbCompany.SelectedIndexChanged += cmbCompany_SelectedIndexChanged;
            txtExpressCode.Text = local != null ? local.ExpressCode : string.Empty;
            txtWeight.Text = Utility.ParseDouble(trade.AvailableConfirmFee).ToString();
            btnViewStockform.Tag = local != null ? local.StockFormId : 0;
            btnViewStockform.Enabled = local != null && local.IsTakeOut > 0 && local.StockFormId > 0;
            // “立即发货”与“修改运单”在同一位置：待发货的订单显示前者
            bool waitSend = "WAIT_SELLER_SEND_GOODS".Equals(trade.Status) || "SELLER_CONSIGNED_PART".Equals(trade.Status);
            btnSendWare.Enabled = waitSend;
            btnReSendWare.Visible = !waitSend;

            tabContainerBottom.Enabled = true;
            // The freight is worked out for this trade also when its weight reads as the last one's.
            txtWeight_TextChanged(txtWeight, EventArgs.Empty);
            BindTabRefund(refundIds, trade.SellerNick);
        }

        /// <summary>
        /// 订单详情中一个商品行的各列：图、标题、简称、商家编码、规格、单价、数量、金额、优惠、状态、退款、库存、物流公司、运单号
        /// </summary>
        private object[] BuildOrderRowData(string tradeType, Order order)
        {
            bool isFenxiao = "fenxiao".Equals(tradeType);
            string code = Utility.EnableSkuMode && !string.IsNullOrEmpty(order.OuterSkuId) ? order.OuterSkuId : order.OuterIid;
            Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
            return new object[] { Properties.Resources.icon_viewpic16, order.Title, order.Snapshot, code,
                GetSkuName(order.SkuPropertiesName, isFenxiao), order.Price, order.Num, order.Payment, order.DiscountFee,
                GetOrderStatusText(order.Status), GetRefundStatusText(order.RefundStatus), StockoutTip(order, product),
                order.LogisticsCompany, order.InvoiceNo };
        }

        private void lvWaitSended_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView grd = sender as DataGridView;
            // 只响应当前页的表格；重新绑定时其它页的表格也会触发，关闭窗口时也会触发
            if (grd == null || Disposing || IsDisposed || tabContainer.SelectedTab.Controls[1] != grd)
            {
                return;
            }
            if (grd.SelectedRows.Count > 0 && grd.SelectedRows[0].Index < tradeMaps[grd.Name].Count)
            {
                BindTradeDetail(tradeMaps[grd.Name][grd.SelectedRows[0].Index]);
            }
            else
            {
                tabContainerBottom.Enabled = false;
                tabContainerBottom.Tag = null;
                grdOrders.Rows.Clear();
            }
        }

        private void lvWaitSended_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 点“能到”列：重新检查所选物流公司能否送达
            DataGridView grd = sender as DataGridView;
            if (grd == lvWaitSended && e.RowIndex >= 0 && e.ColumnIndex == 8 && e.RowIndex < tradeMaps[grd.Name].Count)
            {
                Trade trade = tradeMaps[grd.Name][e.RowIndex];
                string company = BuildCellValue(trade, 7) as string;
                if (!string.IsNullOrEmpty(company))
                {
                    checkOnlineLogisticsQueue.Enqueue(new object[] { trade, company });
                }
            }
        }

        private void lvTakeOut_DoubleClick(object sender, EventArgs e)
        {
            // 双击已出库的订单查看其出库单
            DataGridView grd = sender as DataGridView;
            if (grd.SelectedRows.Count > 0)
            {
                Trade trade = grd.SelectedRows[0].Tag as Trade;
                TopTradeLocal local = trade == null ? null : FindTradeStatus(trade.Tid);
                if (local != null && local.IsTakeOut > 0 && local.StockFormId > 0)
                {
                    LoadStockForm(local.StockFormId);
                }
            }
        }

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // 钩选和物流公司一改就提交，使虚拟模式的 CellValuePushed 立即保存
            DataGridView grd = sender as DataGridView;
            if (grd.IsCurrentCellDirty && (grd.CurrentCell.ColumnIndex == 0 || grd.CurrentCell.ColumnIndex == 7))
            {
                grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void grdOrders_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // 鼠标移到图片列时预览商品图片
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                Order order = grdOrders.Rows[e.RowIndex].Tag as Order;
                if (order != null && !string.IsNullOrEmpty(order.PicPath))
                {
                    picOrderItem.ImageLocation = order.PicPath;
                    picOrderItem.Visible = true;
                    picOrderItem.BringToFront();
                }
            }
        }

        private void grdOrders_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                picOrderItem.Visible = false;
            }
        }

        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            Trade trade = tabContainerBottom.Tag as Trade;
            // 商品表格没有行头，点单元格只选中单元格，所以取当前行
            DataGridViewRow row = grdOrders.CurrentRow;
            if (trade == null || row == null || !Utility.ShowConfirmDialog("确定删除选定的商品行吗？"))
            {
                return;
            }
            Order order = row.Tag as Order;
            TBTradeManager.DeleteOrder(order.Oid);
            trade.Orders.Remove(order);
            grdOrders.Rows.Remove(row);
            RefreshTradeGridView();
        }

        private void btnAddOrder_Click(object sender, EventArgs e)
        {
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade == null)
            {
                return;
            }
            DlgAddTBOrder dlg = new DlgAddTBOrder();
            if (dlg.ShowDialog(this).Equals(DialogResult.OK) && dlg.Order != null)
            {
                TBTradeManager.AddOrder(trade.Tid, trade.SellerNick, dlg.Order);
                trade.Orders.Add(dlg.Order);
                trade.Num += dlg.Order.Num;
                // 与 BindTradeDetail 相同：填行时禁用详情页，grdOrders_CellValueChanged 不处理程序写入的值
                tabContainerBottom.Enabled = false;
                int row = grdOrders.Rows.Add(BuildOrderRowData(trade.Type, dlg.Order));
                grdOrders.Rows[row].Tag = dlg.Order;
                tabContainerBottom.Enabled = true;
                RefreshTradeGridView();
            }
        }

        private void picWangWang_Click(object sender, EventArgs e)
        {
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade != null)
            {
                Utility.ProcessStart("aliim:sendmsg?uid=cntaobao" + HttpUtility.UrlEncode(trade.SellerNick) + "&touid=cntaobao" + HttpUtility.UrlEncode(trade.BuyerNick) + "&siteid=cntaobao");
            }
        }

        private void btnRefundMsg_Click(object sender, EventArgs e)
        {
            if (grdRefund.SelectedRows.Count > 0)
            {
                Refund refund = grdRefund.SelectedRows[0].Tag as Refund;
                DlgRefundMessage dlg = new DlgRefundMessage(parent);
                dlg.RefundId = refund.RefundId;
                dlg.Status = refund.Status;
                dlg.SellerNick = refund.SellerNick;
                dlg.ShowDialog(this);
            }
        }
        #endregion

        #region 搜索设置
        private void btnUISetting_Click(object sender, EventArgs e)
        {
            dlgTradeSearchFilter dlg = new dlgTradeSearchFilter();
            dlg.ShowDialog(this);
            BindSearchFilterUI();
            if (dlg.FilterColumn)
            {
                FilterColumns();
            }
            if (dlg.ClearTradeCache)
            {
                tradeList = null;
                BindList(null);
                DownloadTrades();
            }
        }

        private void cmbCreateDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!"0".Equals(cmbCreateDate.SelectedValue))
            {
                return;
            }
            // 指定日期范围
            using (Form dlg = new Form())
            {
                DateTimePicker from = new DateTimePicker { Location = new Point(12, 12), Width = 130, Value = AppCache.SystemTime.AddDays(-7).Date };
                DateTimePicker to = new DateTimePicker { Location = new Point(152, 12), Width = 130, Value = AppCache.SystemTime.Date };
                Button ok = new Button { Text = "确定", Location = new Point(126, 44), DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "取消", Location = new Point(207, 44), DialogResult = DialogResult.Cancel };
                dlg.Controls.AddRange(new Control[] { from, to, ok, cancel });
                dlg.Text = "指定日期范围";
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ClientSize = new Size(294, 80);
                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    dateRate = new DateTime[] { from.Value.Date, to.Value.Date.AddDays(1).AddSeconds(-1) };
                }
            }
        }
        #endregion

        #region 物流公司与地区
        /// <summary>
        /// 从后台读取物流公司列表；失败时返回 null
        /// </summary>
        public static List<LogisticsCompany> LoadLogisticsCompanys()
        {
            ResponseError error;
            string text = Main.PostAction(out error, "ExpressService", "GetLogisticsCompanyList");
            if (error != null)
            {
                Utility.WriteLine("GetLogisticsCompanyList error:" + error.Message);
                return null;
            }
            return JsonConvert.DeserializeObject<List<LogisticsCompany>>(text);
        }

        private void LoadCompanyData()
        {
            if (requestCompanyWorker != null && requestCompanyWorker.IsBusy)
            {
                return;
            }
            requestCompanyWorker = new BackgroundWorker();
            requestCompanyWorker.DoWork += delegate (object sender, DoWorkEventArgs e) { e.Result = LoadLogisticsCompanys(); };
            requestCompanyWorker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (!IsDisposed && e.Error == null && e.Result != null)
                {
                    AppCache.LogisticsCompanyList = e.Result as List<LogisticsCompany>;
                    BindCompany();
                }
            };
            requestCompanyWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 从淘宝读取地区列表，存入 AppCache.AreaMap 和 Data/AreaMap.dat，之后可按地区过滤
        /// </summary>
        private void LoadAreaMapData()
        {
            if (requestAreasWorker != null && requestAreasWorker.IsBusy)
            {
                return;
            }
            requestAreasWorker = new BackgroundWorker();
            requestAreasWorker.DoWork += delegate (object sender, DoWorkEventArgs e)
            {
                TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);
                AreasGetRequest request = new AreasGetRequest();
                request.Fields = "id,type,name,parent_id,zip";
                e.Result = client.Request<AreasGetResponse>(request);
            };
            requestAreasWorker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                AreasGetResponse response = e.Error == null ? e.Result as AreasGetResponse : null;
                if (IsDisposed || response == null || response.IsError || response.Areas == null)
                {
                    Utility.WriteLine("AreaMap request failed.");
                    return;
                }
                AppCache.AreaMap = response.Areas;
                Directory.CreateDirectory(Path.GetDirectoryName(AreaMapDatPath));
                using (FileStream fs = new FileStream(AreaMapDatPath, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(fs, AppCache.AreaMap);
                }
                btnAreaFilter.Enabled = true;
            };
            requestAreasWorker.RunWorkerAsync();
        }
        #endregion

        #region 发货
        private void btnExpress_Click(object sender, EventArgs e)
        {
            List<Trade> trades = GetCheckedTrades(lvWaitSended);
            if (trades.Count <= 0)
            {
                MessageBox.Show("请在待发货页中先钩选订单");
                return;
            }
            sendwareList = new List<SendWareItem>();
            foreach (Trade trade in trades)
            {
                TopTradeLocal local = FindTradeStatus(trade.Tid);
                if (local == null || string.IsNullOrEmpty(local.ExpressCompany) || string.IsNullOrEmpty(local.ExpressCode))
                {
                    MessageBox.Show(string.Format("\"{0}\"的订单还没有物流公司或运单号，请填写后再发货", trade.BuyerNick));
                    return;
                }
                if (!CheckExpressCode(local.ExpressCompany, local.ExpressCode))
                {
                    MessageBox.Show(string.Format("\"{0}\"的订单，运单号“{1}”格式是错误的，请更正后再发货", trade.BuyerNick, local.ExpressCode));
                    return;
                }
                sendwareList.Add(new SendWareItem(trade.Tid, local.ExpressCompany, local.ExpressCode, trade, Utility.ApplyTBOfflineSend, GetSubTid(trade)));
            }
            SendWareBatch();
        }

        private void btnSendWare_Click(object sender, EventArgs e)
        {
            SendShownTrade(null);
        }

        private void btnSplitOrder_Click(object sender, EventArgs e)
        {
            // 拆分发货：只发当前的商品行（手工添加的行店铺上没有，不能单独发货）
            Order order = grdOrders.CurrentRow == null ? null : grdOrders.CurrentRow.Tag as Order;
            if (order == null || order.Oid <= 0 || order.Manual)
            {
                MessageBox.Show("请选择要发货的商品行");
                return;
            }
            SendShownTrade(order.Oid.ToString());
        }

        /// <summary>
        /// 用详情页的物流公司和运单号发出所显示的订单；subTid 不为 null 时只发这些子订单
        /// </summary>
        private void SendShownTrade(string subTid)
        {
            Trade trade = tabContainerBottom.Tag as Trade;
            if (trade == null)
            {
                return;
            }
            string company = cmbCompany.SelectedValue as string;
            string code = txtExpressCode.Text.Trim();
            if (string.IsNullOrEmpty(company) || code.Length <= 0)
            {
                MessageBox.Show("请选择物流公司并填写运单号");
                return;
            }
            if (!CheckExpressCode(company, code))
            {
                MessageBox.Show(string.Format("运单号“{0}”格式是错误的，请更正后再发货", code));
                return;
            }
            sendwareList = new List<SendWareItem>();
            sendwareList.Add(new SendWareItem(trade.Tid, company, code, trade, chkOfflineSendWare.Checked || Utility.ApplyTBOfflineSend, subTid ?? GetSubTid(trade)));
            SendWareBatch();
        }

        /// <summary>
        /// 把 sendwareList 中的订单逐个在店铺发货（线下或在线），成功的记下发货状态
        /// </summary>
        private void SendWareBatch()
        {
            Utility.ShowWait(this, "正在发货...");
            StringBuilder errors = new StringBuilder();
            int success = 0;
            foreach (SendWareItem item in sendwareList)
            {
                string err = DlgScanSendGoods.SendWare(item);
                if (err != null)
                {
                    errors.AppendLine(string.Format("{0}（{1}）：{2}", item.trade.BuyerNick, item.tid, err));
                    continue;
                }
                success++;
                tradeStatusList[item.tid] = TradeStatusManager.GetTrade(item.tid);
            }
            Utility.CancelWait(this);
            MessageBox.Show("发货成功 " + success + " 个" + (errors.Length > 0 ? "，失败：\n" + errors : string.Empty));
            if (success > 0)
            {
                BindList(tradeList);
            }
        }

        private void btnReceipt_Click(object sender, EventArgs e)
        {
            DataGridView grd = tabContainer.SelectedTab.Controls[1] as DataGridView;
            List<Trade> trades = GetCheckedTrades(grd);
            if (trades.Count <= 0)
            {
                MessageBox.Show("请先钩选要打印发货单的订单");
                return;
            }
            ReceiptWhenGetTradeFullInfo(trades);
        }
        #endregion

        #region 导出订单商品明细
        /// <summary>
        /// 当前页钩选的订单（没有钩选时为全部）每个商品一行导出到 Excel
        /// </summary>
        private void ExportTradeOrderToExcel()
        {
            DataGridView list = tabContainer.SelectedTab.Controls[1] as DataGridView;
            List<Trade> trades = GetCheckedTrades(list);
            if (trades.Count <= 0)
            {
                trades = tradeMaps[list.Name];
            }
            if (trades.Count <= 0)
            {
                MessageBox.Show("没有订单可导出");
                return;
            }
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            fileDialog.DefaultExt = ".xls";
            fileDialog.FileName = "订单商品明细(" + CurrentNick.Replace(":", string.Empty) + ")_" + AppCache.SystemTime.ToString("yyyy-MM-dd");
            if (!fileDialog.ShowDialog(this).Equals(DialogResult.OK) || !Utility.SaveResourceToFile(Properties.Resources.oledb_empty, fileDialog.FileName))
            {
                return;
            }
            using (DataSet dataSet = new DataSet())
            {
                DataTable table = dataSet.Tables.Add("订单商品明细");
                foreach (string name in new string[] { "订单编号", "卖家会员名", "买家会员名", "收货人", "宝贝标题", "商家编码", "规格属性", "订单状态", "退款状态", "卖家备注" })
                {
                    table.Columns.Add(name);
                }
                table.Columns.Add("单价", typeof(double));
                table.Columns.Add("数量", typeof(double));
                table.Columns.Add("金额", typeof(double));
                foreach (Trade trade in trades)
                {
                    foreach (Order order in trade.Orders)
                    {
                        table.Rows.Add(trade.Tid.ToString(), trade.SellerNick, trade.BuyerNick, trade.ReceiverName, order.Title,
                            string.IsNullOrEmpty(order.OuterSkuId) ? order.OuterIid : order.OuterSkuId,
                            "JD".Equals(trade.TradeFrom) ? order.OuterSkuId : GetSkuName(order.SkuPropertiesName, "fenxiao".Equals(trade.Type)),
                            GetOrderStatusText(order.Status), GetRefundStatusText(order.RefundStatus), trade.SellerMemo,
                            Utility.ParseDouble(order.Price), order.Num, Utility.ParseDouble(order.Payment));
                    }
                }
                try
                {
                    ExcelManager.ExportExcelWithMyXls(dataSet, fileDialog.FileName);
                    MessageBox.Show("导出成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出失败：" + ex.Message);
                }
            }
        }
        #endregion
    }
}
