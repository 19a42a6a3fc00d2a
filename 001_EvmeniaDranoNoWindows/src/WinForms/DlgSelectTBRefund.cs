using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 退换货：列出订单的商品行及其退款单，钩选要退换的商品后打开 DlgReplaceGoods；
    /// 已退货入库的退款单不能再退换，退换成功后其退款单记为已入库
    /// </summary>
    public partial class DlgSelectTBRefund : Form
    {
        private readonly List<Trade> tradeList = new List<Trade>();

        public DlgSelectTBRefund()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要退换货的订单（合并后的订单，BuyerMemo 为合并前的订单号）
        /// </summary>
        public List<Trade> TradeList
        {
            get { return tradeList; }
        }

        private void DlgSelectTBRefund_Load(object sender, EventArgs e)
        {
            grdOrders.Rows.Clear();
            foreach (Trade trade in tradeList)
            {
                // 本地已下载的该买家的退款单，按子订单号对应到商品行
                Dictionary<long, Refund> refunds = new Dictionary<long, Refund>();
                foreach (Refund refund in TBRefundManager.GetRefundList(trade.SellerNick, string.Empty,
                    AppCache.SystemTime.ToString("yyyy-MM-dd HH:mm:ss"), trade.BuyerNick, null, null))
                {
                    if (refund.BuyerNick == trade.BuyerNick)
                    {
                        refunds[refund.Oid] = refund;
                    }
                }
                foreach (Order order in trade.Orders)
                {
                    Refund refund = refunds.ContainsKey(order.Oid) ? refunds[order.Oid] : null;
                    TopTradeLocal local = refund == null ? null : TradeStatusManager.GetTrade(refund.RefundId);
                    bool putIn = local != null && local.IsTakeOut == 1;
                    RefundReplaceItem item = BuildRefundItem(order, refund);
                    int row = grdOrders.Rows.Add(refund != null && !putIn && !"CLOSED".Equals(refund.Status), order.Title,
                        order.SkuPropertiesName, item.Num, item.DiscountMoney,
                        refund == null ? string.Empty : refund.RefundId.ToString(),
                        refund == null ? string.Empty : FrmImportTaobaoOrder.GetRefundStatusText(refund.Status),
                        putIn ? "√已入库(" + local.TakeOutTime.ToString("M月dd日 HH:mm:ss") + ")" : string.Empty);
                    grdOrders.Rows[row].Tag = new object[] { trade, item, refund, putIn };
                }
            }
        }

        private void grdOrders_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grdOrders.IsCurrentCellDirty && grdOrders.CurrentCell.ColumnIndex == 0)
            {
                grdOrders.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trade trade = null;
            List<RefundReplaceItem> items = new List<RefundReplaceItem>();
            List<Refund> refunds = new List<Refund>();
            foreach (DataGridViewRow row in grdOrders.Rows)
            {
                if (!true.Equals(row.Cells[0].Value))
                {
                    continue;
                }
                object[] tag = (object[])row.Tag;
                RefundReplaceItem item = (RefundReplaceItem)tag[1];
                Refund refund = tag[2] as Refund;
                if ((bool)tag[3])
                {
                    MessageBox.Show(string.Format("退款单{0}（{1}）已退货入库，不能再退换货", refund.RefundId, refund.Title));
                    return;
                }
                trade = (Trade)tag[0];
                items.Add(item);
                if (refund != null)
                {
                    refunds.Add(refund);
                }
            }
            if (items.Count <= 0)
            {
                MessageBox.Show("请钩选要退换货的商品");
                return;
            }

            DlgReplaceGoods dlg = new DlgReplaceGoods();
            dlg.SellerNick = trade.SellerNick;
            dlg.Receiver = BuildReceiver(trade);
            dlg.OriginNote = "来源" + trade.SellerNick + "订单:" + (string.IsNullOrEmpty(trade.BuyerMemo) ? trade.Tid.ToString() : trade.BuyerMemo);
            dlg.RefundItems = items;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                foreach (Refund refund in refunds)
                {
                    if (TradeStatusManager.FindTrade(refund.RefundId) <= 0)
                    {
                        TradeStatusManager.CreateTrade(refund.SellerNick, refund.RefundId, refund.BuyerNick, refund.Created, refund.Modified);
                    }
                    TradeStatusManager.SetTakedOut(refund.RefundId, true, 0);
                }
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 退回的商品：有退款单时数量、金额取退款单的；按商家编码（SKU 编码）匹配本地产品，匹配不上时记下原因，只能退货
        /// </summary>
        private static RefundReplaceItem BuildRefundItem(Order order, Refund refund)
        {
            RefundReplaceItem item = new RefundReplaceItem();
            item.Code = order.OuterIid;
            item.Name = order.Title;
            item.Num = refund != null && refund.Num > 0 ? refund.Num : order.Num;
            item.Price = Utility.ParseDouble(order.Price);
            item.DiscountMoney = Utility.ParseDouble(refund != null ? refund.RefundFee : (string.IsNullOrEmpty(order.Payment) ? order.TotalFee : order.Payment));
            item.SkuCode = order.OuterSkuId;
            item.SkuName = order.SkuPropertiesName;
            Product product = AppCache.GetProductByCode(order.OuterIid, order.OuterSkuId);
            if (product == null)
            {
                item.MatchFaild = string.IsNullOrEmpty(order.OuterIid) ? "缺少商家编码" : "编码不匹配";
                return item;
            }
            item.ItemId = product.ItemId;
            item.Code = product.Code;
            item.IsComponent = product.IsComponent;
            item.Shelf = product.Shelf;
            if (Utility.EnableSkuMode)
            {
                item.SkuCode = null;
                if (product.SkuItems != null && product.SkuItems.Count > 0 && product.IsComponent == 0)
                {
                    SkuItem sku = AppCache.FindSkuItem(product.SkuItems, order.OuterSkuId) ?? AppCache.FindSkuItem(product.SkuItems, order.OuterIid);
                    if (sku == null)
                    {
                        item.MatchFaild = "SKU编码不匹配";
                        return item;
                    }
                    item.SkuCode = sku.SkuCode;
                    item.SkuName = sku.SkuName;
                    item.Shelf = sku.Shelf;
                }
            }
            else if (!string.IsNullOrEmpty(order.SkuPropertiesName))
            {
                // 淘宝的"颜色:红色;尺码:L"转为本地规格的 颜色="红色",尺码="L"
                List<Prop> props = new List<Prop>();
                foreach (string pair in order.SkuPropertiesName.Split(';'))
                {
                    int colon = pair.IndexOf(':');
                    if (colon > 0)
                    {
                        props.Add(new Prop(null, pair.Substring(0, colon), pair.Substring(colon + 1)));
                    }
                }
                item.SkuName = DlgSelectProps.ParseKeyFromProps(props);
            }
            return item;
        }

        private static Receiver BuildReceiver(Trade trade)
        {
            Receiver receiver = new Receiver();
            receiver.Name = trade.BuyerNick;
            receiver.ReceiverName = trade.ReceiverName;
            receiver.ReceiverMobile = trade.ReceiverMobile;
            receiver.ReceiverPhone = trade.ReceiverPhone;
            receiver.ReceiverState = trade.ReceiverState;
            receiver.ReceiverCity = trade.ReceiverCity;
            receiver.ReceiverDistrict = trade.ReceiverDistrict;
            receiver.ReceiverAddress = trade.ReceiverAddress;
            receiver.ReceiverZip = trade.ReceiverZip;
            return receiver;
        }
    }
}
