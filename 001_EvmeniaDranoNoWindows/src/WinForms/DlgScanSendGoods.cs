using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 扫描发货：扫描快递单上的运单号，在订单处理界面已载入的订单中找到填了该运单号的订单，逐个在店铺发货
    /// </summary>
    public partial class DlgScanSendGoods : Form
    {
        private readonly FrmImportTaobaoOrder parent;

        /// <summary>
        /// 发货成功的订单数
        /// </summary>
        public int Success { get; private set; }

        public DlgScanSendGoods(FrmImportTaobaoOrder parent)
        {
            this.parent = parent;
            InitializeComponent();
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && txtBarcode.Text.Trim().Length > 0)
            {
                e.Handled = true;
                ScanMailNo(txtBarcode.Text.Trim());
                txtBarcode.Clear();
            }
        }

        /// <summary>
        /// 发出运单号为 mailNo 的订单（合并打单的多个订单共用一个运单号），每个订单一行结果
        /// </summary>
        private void ScanMailNo(string mailNo)
        {
            List<Trade> trades = parent.FindMergeTrades(mailNo);
            if (trades.Count == 0)
            {
                ShowResult(mailNo, null, "找不到填了此运单号的订单", false);
                return;
            }
            foreach (Trade trade in trades)
            {
                string error;
                if (!"WAIT_SELLER_SEND_GOODS".Equals(trade.Status) && !"SELLER_CONSIGNED_PART".Equals(trade.Status))
                {
                    error = "订单不是待发货状态";
                }
                else
                {
                    TopTradeLocal local = TradeStatusManager.GetTrade(trade.Tid);
                    error = SendWare(new SendWareItem(trade.Tid, local.ExpressCompany, mailNo, trade, Utility.ApplyTBOfflineSend, FrmImportTaobaoOrder.GetSubTid(trade)));
                }
                if (error == null)
                {
                    Success++;
                }
                ShowResult(mailNo, trade, error ?? "发货成功", error == null);
            }
        }

        /// <summary>
        /// 在店铺发出一个订单（线下或在线发货），成功后记下本地发货状态；返回失败原因，成功为 null
        /// </summary>
        public static string SendWare(SendWareItem item)
        {
            string nick = item.trade.SellerNick;
            TopClient client = new TopClient(Utility.GetTaobaoAppKey(nick), Utility.GetTaoBaoAppSecret(nick), Utility.GetSessionKey(nick));
            TopResponse response;
            if (item.offline)
            {
                LogisticsOfflineSendRequest request = new LogisticsOfflineSendRequest { Tid = item.tid, SubTid = item.subTid, OutSid = item.mailno, CompanyCode = item.company };
                response = client.Request<LogisticsOfflineSendResponse>(request);
            }
            else
            {
                LogisticsOnlineSendRequest request = new LogisticsOnlineSendRequest { Tid = item.tid, SubTid = item.subTid, OutSid = item.mailno, CompanyCode = item.company };
                response = client.Request<LogisticsOnlineSendResponse>(request);
            }
            if (response == null)
            {
                return "淘宝服务正忙";
            }
            if (response.IsError)
            {
                return string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg;
            }
            TradeStatusManager.SaveExpressInfo(item.tid, item.company, item.mailno);
            TradeStatusManager.SetSendedWare(item.tid, true);
            if (item.subTid == null)
            {
                item.trade.Status = "WAIT_BUYER_CONFIRM_GOODS";
                TBTradeManager.SaveStatus(item.tid, item.trade.Status);
            }
            return null;
        }

        private void ShowResult(string mailNo, Trade trade, string message, bool success)
        {
            int index = grdResult.Rows.Add(mailNo, trade == null ? string.Empty : trade.Tid.ToString(), trade == null ? string.Empty : trade.BuyerNick, message);
            grdResult.Rows[index].DefaultCellStyle.ForeColor = success ? Color.Green : Color.Red;
            grdResult.FirstDisplayedScrollingRowIndex = index;
            labMessage.Text = "已发货 " + Success + " 个订单";
            if (success)
            {
                Utility.PlayNotifySound();
            }
            else
            {
                Utility.PlayWarningSound();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
