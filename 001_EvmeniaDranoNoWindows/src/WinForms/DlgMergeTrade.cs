using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 合并订单：列出同一买家、同一收货地址的订单，钩选的订单合并为一单（打印快递单或发货单时）
    /// </summary>
    public partial class DlgMergeTrade : Form
    {
        /// <summary>
        /// 可合并的订单
        /// </summary>
        public List<Trade> Trades { get; set; }

        /// <summary>
        /// 合并的用途，如“合并打印快递单”
        /// </summary>
        public string MergeType { get; set; }

        /// <summary>
        /// 钩选订单合并后的订单，其 BuyerMemo 为各订单号（逗号分隔）
        /// </summary>
        public Trade Result { get; private set; }

        /// <summary>
        /// 不参与合并的订单号：确定时为未钩选的订单，取消时为全部订单
        /// </summary>
        public IEnumerable<long> NotMergeTradeIds
        {
            get
            {
                return grdTrades.Rows.Cast<DataGridViewRow>()
                    .Where(r => !DialogResult.Equals(DialogResult.OK) || !IsChecked(r))
                    .Select(r => ((Trade)r.Tag).Tid).ToList();
            }
        }

        public DlgMergeTrade()
        {
            InitializeComponent();
        }

        private void DlgMergeTrade_Load(object sender, EventArgs e)
        {
            Text = MergeType;
            labTip.Text = string.Format("以下 {0} 个订单的买家和收货地址相同，钩选要{1}的订单：", Trades.Count, MergeType);
            foreach (Trade trade in Trades)
            {
                string items = string.Join("；", trade.Orders.Select(o => o.Title + " " + o.SkuPropertiesName + " ×" + o.Num));
                int index = grdTrades.Rows.Add(true, trade.Tid.ToString(), trade.BuyerNick, trade.ReceiverName,
                    trade.ReceiverState + trade.ReceiverCity + trade.ReceiverDistrict + trade.ReceiverAddress, trade.Payment, items);
                grdTrades.Rows[index].Tag = trade;
            }
        }

        private static bool IsChecked(DataGridViewRow row)
        {
            return true.Equals(row.Cells[0].Value);
        }

        private void grdTrades_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grdTrades.IsCurrentCellDirty && grdTrades.CurrentCell.ColumnIndex == 0)
            {
                grdTrades.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Trade> trades = grdTrades.Rows.Cast<DataGridViewRow>().Where(IsChecked).Select(r => (Trade)r.Tag).ToList();
            // 合并至少要两个订单
            if (trades.Count < 2)
            {
                MessageBox.Show("请至少钩选两个订单进行合并");
                return;
            }
            Result = FrmImportTaobaoOrder.MergeAllTrades(trades);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
