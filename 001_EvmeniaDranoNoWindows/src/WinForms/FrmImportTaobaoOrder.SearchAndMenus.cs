using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using Evmenia.DranoNo.Windows.Dbase;
using System.Collections.Generic;
using ThoughtWorks.QRCode.Codec;
using System.ComponentModel;
using Evmenia.DranoNo.Windows.Entities;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using Top.Api.Util;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class FrmImportTaobaoOrder : Form
    {
        private void cmbCompany_DropDownClosed(object sender, EventArgs e)
        {
            // The online coverage check runs only for a real courier. "其他" and the offline-contact
            // option skip it.
            if (cmbCompany.SelectedValue != null && !cmbCompany.SelectedValue.ToString().Equals("其他") && !chkOfflineSendWare.Checked) //选择了物流公司
            {
                Trade trade = tabContainerBottom.Tag as Trade;
                if (!CheckOnlineLogistics(trade, cmbCompany.SelectedValue.ToString()))//检查线上物流 
                {
                    // If the receiver's area is outside the courier's online range, the second
                    // bottom tab is shown. When the user agrees, focus moves to the tracking-code
                    // box to enter a number manually.
                    tabContainerBottom.SelectedIndex = 1;
                    if (Utility.ShowQuestionDialog(string.Format("收货人：{0}\n地区：{1},{2},{3}\n不在【{4}】“在线下单送货”范围，\n\n是否改用“线下联系物流”方式发货？", trade.ReceiverName, trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict, AppCache.GetLogisticsCompanyName(cmbCompany.SelectedValue.ToString()))))
                    {
                        txtExpressCode.Focus();
                        txtExpressCode.SelectAll();
                    }
                }
            }
        }

        private void cmbCheckExpress_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCheckExpress.SelectedIndex > 0)
            {
                // The chosen courier is copied into colCompany1 of every checked row, and at least
                // one row must be checked.
                List<DataGridViewRow> rows = GetCheckedRows(lvWaitSended);
                if (rows.Count <= 0)
                {
                    MessageBox.Show("请在待发货页中先钩选订单");
                    return;
                }

                for (int i = 0; i < rows.Count; i++)
                {
                    rows[i].Cells["colCompany1"].Value = ((LogisticsCompany)cmbCheckExpress.SelectedItem).Code;
                }
            }
        }

        /// <summary>
        /// Auto-numbering needs a courier chosen in cmbCheckExpress. Index 0 is the placeholder
        /// entry, so only a real company counts.
        /// </summary>
        private void btnAutoCode_Click(object sender, EventArgs e)
        {
            if (cmbCheckExpress.SelectedIndex <= 0)
            {
                MessageBox.Show("请先指定快递公司");
                return;
            }

            List<DataGridViewRow> rows = GetCheckedRows(lvWaitSended);
            // Fewer than two checked rows is refused, because a single order has nothing to number
            // in sequence.
            if (rows.Count <= 1)
            {
                MessageBox.Show("请先在“待发货”中选择要自动填号的交易（2个以上)");
                return;
            }

            DlgAutoFillNo dlg = new DlgAutoFillNo();
            dlg.Company = (LogisticsCompany)cmbCheckExpress.SelectedItem;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                // Rows whose buyer nick, receiver name and receiver city all match share one
                // tracking number. For example, checked rows A, A, B give both A rows the start
                // number and B the next number.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                int incr = 0;
                string no = dlg.BeginNo;
                for (int i = 0; i < rows.Count; i++)
                {
                    Trade trade = rows[i].Tag as Trade;
                    string customer = trade.BuyerNick + "," + trade.ReceiverName + "," + trade.ReceiverCity;
                    if (dict.ContainsKey(customer))
                    {
                        // Column 9 is written by index, so moving the tracking-code column in the
                        // designer would silently fill a different cell.
                        rows[i].Cells[9].Value = dict[customer];
                    }
                    else
                    {
                        // Row 0 is always a new customer and always takes BeginNo unchanged. By
                        // the time a later customer needs a number, incr already holds
                        // dlg.Increment, so BuildNextNo never runs with 0.
                        if (i > 0)
                        {
                            no = DlgAutoFillNo.BuildNextNo(dlg.Company.Code, dlg.Company.Name, no, incr);
                        }

                        rows[i].Cells[9].Value = no;
                        dict[customer] = no;
                        incr = dlg.Increment;
                    }
                }
            }
        }

        private void btnAreaFilter_Click(object sender, EventArgs e)
        {
            DlgSelectArea dlg = new DlgSelectArea();
            if (!string.IsNullOrEmpty(areaHistory))
            {
                dlg.AreaNames = areaHistory;
            }
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                btnAreaFilter.Tag = dlg.AreaNames;
                areaHistory = dlg.AreaNames;
                BindList(tradeList);
            }
        }

        private void txtBuyer_TextChanged(object sender, EventArgs e)
        {
            // Typing in a TextBox only records the time and the box; timer2 runs the search later.
            // Any other sender refreshes at once.
            if (sender is TextBox) //标识只用其他控件的时候不实时刷新
            {
                lastTextChanged = System.DateTime.Now;
                lastTextBox = sender as TextBox;
            }
            else
            {
                SearchTrades();
            }
        }
        private void SearchTrades()
        {
            if (tradeList != null && tradeList.Count > 0)
            {
                BindList(tradeList);
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            if (lastTextBox != null)
            {
                // The search runs only after more than 1000 ms without a keystroke, so each
                // character typed does not rebind the whole list. Clearing lastTextBox stops the
                // same pause from searching again on the next tick.
                if ((System.DateTime.Now - lastTextChanged).TotalMilliseconds > 1000)
                {
                    SearchTrades();
                    lastTextBox = null;
                }
            }
        }

        private void txtBox_SelectAllWhenOnClick(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        #region 异常检查

        /// <summary>
        /// Rebuilds the warning panel from the rows currently in lvWaitSended. Each buyer gets at
        /// most one differing-address warning, and each trade gets at most one refund warning.
        /// </summary>
        private void CheckTradeWarning()
        {
            Dictionary<string, bool> warnBuyers = new Dictionary<string, bool>();
            pnlTradeTipContainer.Controls.Clear();
            for (int i = 0; i < lvWaitSended.Rows.Count; i++)
            {
                Trade trade1 = lvWaitSended.Rows[i].Tag as Trade;
                if (!"fenxiao".Equals(trade1.Type))//“分销”订单有可能货到付款
                {
                    // A buyer is added to warnBuyers only after a warning is raised. A buyer whose
                    // orders so far matched can therefore be checked again from a later row, but
                    // only against the rows after that one.
                    if (!warnBuyers.ContainsKey(trade1.BuyerNick)) //对这个买家还没有作过检查
                    {
                        List<long> warnTids = new List<long>();
                        // Only later rows are compared. The first row of a buyer collects every
                        // differing trade, and no pair is reported twice.
                        for (int j = i + 1; j < lvWaitSended.Rows.Count; j++) // 遍历后续的交易记录是否有同买家的
                        {
                            Trade trade2 = lvWaitSended.Rows[j].Tag as Trade;
                            if (trade1 != trade2 && trade1.BuyerNick.Equals(trade2.BuyerNick))//对象同一买家；
                            {
                                // Receiver name, city, district and street must all match for an
                                // order to count as the same address; the province is not
                                // compared.
                                if (Utility.Equals(trade1.ReceiverName, trade2.ReceiverName)
                                    && Utility.Equals(trade1.ReceiverCity, trade2.ReceiverCity)
                                    && Utility.Equals(trade1.ReceiverDistrict, trade2.ReceiverDistrict)
                                    && Utility.Equals(trade1.ReceiverAddress, trade2.ReceiverAddress))
                                {
                                    continue;
                                }
                                warnTids.Add(trade2.Tid);
                            }
                        }

                        if (warnTids.Count > 0) //同一买家的交易收货人信息不一致
                        {
                            // The first trade is put at the front so the locate link can reach it
                            // along with the differing ones.
                            warnTids.Insert(0, trade1.Tid);
                            PutWarning(string.Format("买家“{0}”多个订单的收货地址不同.", trade1.BuyerNick), warnTids.ToArray());
                            warnBuyers[trade1.BuyerNick] = true;
                        }
                    }
                }
                // The refund check runs for every trade, including the distribution orders that
                // skip the address check above.
                if (trade1.Orders != null)
                {
                    foreach (Order order in trade1.Orders)
                    {
                        // A null refund status, NO_REFUND or CLOSED means no warning. Any other
                        // status marks the row red.
                        if (order.RefundStatus != null && !order.RefundStatus.Equals("NO_REFUND") && !order.RefundStatus.Equals("CLOSED"))
                        {
                            PutWarning(string.Format("买家“{0}”订购的【{1}】正在退款中.", trade1.BuyerNick, order.Title), new long[] { trade1.Tid });
                            lvWaitSended.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            // One warning per trade, even when several items are being refunded.
                            break;
                        }
                    }
                }
            }
            pnlTradeTip.Visible = pnlTradeTipContainer.Controls.Count > 0;
        }

        private void PutWarning(string msg, long[] tradeIds)
        {
            // Warnings are numbered in the order they are added and stacked 20 px apart. For
            // example, the third warning has seq 3 and sits at y = 20 * 2 + 3 = 43.
            int seq = pnlTradeTipContainer.Controls.Count + 1;
            Panel panel = new Panel();
            panel.AutoSize = true;
            panel.Location = new System.Drawing.Point(0, 20 * (seq - 1) + 3);
            panel.Height = 16;
            pnlTradeTipContainer.Controls.Add(panel);

            Label lblMsg = new Label();
            lblMsg.Text = seq + ") " + msg;
            lblMsg.AutoSize = true;
            lblMsg.Location = new System.Drawing.Point(5, 0);
            panel.Controls.Add(lblMsg);

            LinkLabel label = new LinkLabel();
            label.Text = "点击定位";
            label.AutoSize = true;
            // The link is placed 8 px after the message label. It relies on the AutoSize label
            // already having its width when it is positioned.
            label.Location = new System.Drawing.Point(lblMsg.Left + lblMsg.Width + 8, 0);
            // The trade ids travel in the link's Tag, and linkLabel_Click reads them back as
            // long[].
            label.Tag = tradeIds;
            panel.Controls.Add(label);

            label.Click += new EventHandler(linkLabel_Click);
        }

        /// <summary>
        /// 定位交易 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void linkLabel_Click(object sender, EventArgs e)
        {
            // The search starts after the selected row and then wraps around from the top.
            // Clicking the same link again therefore moves through the buyer's trades one by one.
            int selIndex = 0; //当前选中的位置
            if (lvWaitSended.SelectedRows.Count > 0)
            {
                selIndex = lvWaitSended.SelectedRows[0].Index;
            }

            LinkLabel label = (LinkLabel)sender;
            tabContainer.SelectTab(0);
            long[] tids = label.Tag as long[];
            for (int i = selIndex + 1; i < lvWaitSended.Rows.Count; i++) //从当前选中行往后按序找(找全买家的交易)
            {
                Trade trade = lvWaitSended.Rows[i].Tag as Trade;
                bool suc = false;
                foreach (long tid in tids)
                {
                    if (trade.Tid == tid)
                    {
                        suc = true;
                        break;
                    }
                }
                if (suc)
                {
                    lvWaitSended.CurrentCell = lvWaitSended.Rows[i].Cells[0];
                    // The grid scrolls so the found row shows about five rows below the top, or
                    // from row 0 near the start. The wrap-around search below does not scroll.
                    int idx = (i > 5 ? i - 5 : 0); //尽量往上翻几行
                    lvWaitSended.FirstDisplayedScrollingRowIndex = idx;
                    return;
                }
            }

            // The wrap-around search includes the selected row itself, so a single matching trade
            // is still found when it is already selected.
            for (int i = 0; i < selIndex + 1 && i < lvWaitSended.Rows.Count; i++) //然后从头开始找
            {
                Trade trade = lvWaitSended.Rows[i].Tag as Trade;
                bool suc = false;
                foreach (long tid in tids)
                {
                    if (trade.Tid == tid)
                    {
                        suc = true;
                        break;
                    }
                }
                if (suc)
                {
                    lvWaitSended.CurrentCell = lvWaitSended.Rows[i].Cells[0];
                    return;
                }
            }
            Utility.ShowToolTip(label, "定位不到指定交易", ToolTipIcon.Warning);
        }

        private void btnCloseTip_Click(object sender, EventArgs e)
        {
            pnlTradeTip.Visible = false;
        }

        #endregion 异常检查

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShop.SelectedIndex < 0)
            {
                return;
            }
            else if ("[管理多店铺]".Equals(cmbShop.SelectedItem.ToString()))
            {
                FrmMultiShop frm = new FrmMultiShop();
                frm.ShowDialog();
                if (frm.IsChanged)
                {
                    BindShops();
                }
                else
                {
                    // "[管理多店铺]" is the last item, so the loop stops before it. When the dialog
                    // changed nothing, the previous shop is selected again; otherwise the list is
                    // rebuilt.
                    for (int i = 0; i < cmbShop.Items.Count - 1; i++)
                    {
                        if (cmbShop.Items[i].ToString().Equals(CurrentNick))
                        {
                            cmbShop.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            else if (!cmbShop.SelectedItem.ToString().Equals(CurrentNick))
            {
                CurrentNick = cmbShop.SelectedItem.ToString();
                Utility.WriteLine("cmbShop_SelectedIndexChanged:" + CurrentNick);
                // Buyer and trade id filters are cleared so the new shop's list is not filtered by
                // the old shop's values.
                txtBuyer.Text = string.Empty;
                txtTradeId.Text = string.Empty;
                if (UserSetting.AutoLoadTrade)
                {
                    // Only the tab on screen is downloaded: refunds on the refund tab, trades on
                    // any other.
                    if (tabContainer.SelectedTab.Name.Equals("tabAllRefund"))
                    {
                        DownloadRefunds();
                    }
                    else
                    {
                        DownloadTrades();
                    }
                }

                // The refund tab's cache is dropped so it reloads for the new shop when opened.
                tabAllRefund.Tag = null;
                grdAllRefunds.Rows.Clear();
                tabAllRefund.Text = "退款单...";
                // The shop columns are shown only in the all-shops view, where rows can come from
                // different shops.
                if (ALL_SHOP.Equals(CurrentNick)) //多店铺时显示店铺列
                {
                    colShop1.Visible = true;
                    colShop2.Visible = true;
                    colShop3.Visible = true;
                    colShop4.Visible = true;
                    colShop5.Visible = true;
                }
                else
                {
                    colShop1.Visible = false;
                    colShop2.Visible = false;
                    colShop3.Visible = false;
                    colShop4.Visible = false;
                    colShop5.Visible = false;
                }
            }
        }

        private List<DataGridViewRow> GetCheckedRows(DataGridView grd)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                // EditedFormattedValue includes a checkbox click not yet committed, so the row
                // being edited counts. bool.Parse expects "True" or "False" in column 0.
                if (bool.Parse(grd.Rows[i].Cells[0].EditedFormattedValue.ToString()))
                {
                    rows.Add(grd.Rows[i]);
                }
            }
            return rows;
        }

        private List<Trade> GetCheckedTrades(DataGridView grd)
        {
            List<Trade> trades = new List<Trade>();
            for (int i = 0; i < tradeMaps[grd.Name].Count; i++)
            {
                Trade trade = tradeMaps[grd.Name][i];
                // Check state is kept per grid and trade. For example, trade 123 in lvWaitSended
                // uses the key "lvWaitSended-123". A missing key counts as unchecked.
                string key = grd.Name + "-" + trade.Tid;
                if (tradeCheckedMaps.ContainsKey(key) && tradeCheckedMaps[key])
                {
                    trades.Add(trade);
                }
            }
            return trades;
        }

        #region 右键菜单

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every tab is expected to hold its grid as Controls[1]; the menu handlers below rely
            // on the same layout.
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            // The stock-out slip item starts hidden. It appears only for a selected trade that is
            // marked as shipped from stock.
            menuStockform.Visible = false; //查看出库单
            if (currTable.Name.Equals("grdAllRefunds")) //退款列表隐藏多数菜单项
            {
                menuPrintedExpress.Visible = false;
                menuPrintedReceipt.Visible = false;
                menuTakeout.Visible = false;

                menuNoPrintExpress.Visible = false;
                menuNoPrintReceipt.Visible = false;
                menuNoTakeout.Visible = false;
                menuBatchMemo.Visible = false;
            }
            else //非退款列表
            {
                menuPrintedExpress.Visible = true;
                menuPrintedReceipt.Visible = true;
                menuTakeout.Visible = true;

                menuNoPrintExpress.Visible = true;
                menuNoPrintReceipt.Visible = true;
                menuNoTakeout.Visible = true;
                menuBatchMemo.Visible = true;
                // Batch annotation is shown but disabled without permission 1405.
                menuBatchMemo.Enabled = Utility.CheckOperation(1405);

                if (currTable.SelectedRows.Count > 0)
                {
                    Trade trade = currTable.SelectedRows[0].Tag as Trade;
                    if (trade != null)
                    {
                        TopTradeLocal localTrade = FindTradeStatus(trade.Tid);
                        if (localTrade != null)
                        {
                            if (localTrade.IsTakeOut > 0)
                            {
                                menuStockform.Text = "查看出库单(" + trade.BuyerNick + ")";
                                menuStockform.Visible = true;
                                // The Tag is set only when a slip id exists. menuStockform_Click
                                // casts the Tag to int, so the item must stay disabled otherwise.
                                if (localTrade.StockFormId > 0)
                                {
                                    menuStockform.Tag = localTrade.StockFormId;
                                    menuStockform.Enabled = true;
                                }
                                else
                                {
                                    menuStockform.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void menuPrintedExpress_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = (Trade)row.Tag;
                // A local status record is created if the trade has none, and it is cached in
                // tradeStatusList before FindTradeStatus is called. The status object changed
                // below is then the cached one.
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsExpress = 1;
                tradeStatus.ExpressTime = AppCache.SystemTime;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            // Database updates use one comma-separated id list for all selected trades. Nothing is
            // written when no row is selected.
            if (sbTids.Length > 0)
            {
                TradeStatusManager.SetPrintedExpress(sbTids.ToString(), true);
            }
            RefreshTradeGridView();
            // Trace messages are grouped by seller, because each push names one seller nick. Ids
            // inside a group are joined with ";", not ",".
            if (Utility.EnableTBTradeTrace("X_LOGISTICS_PRINTED"))//后台跟踪节点发送
            {
                //根据卖家昵称分组
                Dictionary<string, List<long>> map = new Dictionary<string, List<long>>();
                foreach (DataGridViewRow row in rows)
                {
                    Trade trade = (Trade)row.Tag;
                    if (!map.ContainsKey(trade.SellerNick))
                    {
                        map[trade.SellerNick] = new List<long>();
                    }
                    map[trade.SellerNick].Add(trade.Tid);
                }
                foreach (string nick in map.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long tid in map[nick])
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(";");
                        }
                        sb.Append(tid);
                    }
                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), nick, "X_LOGISTICS_PRINTED");
                    }
                }
            }
        }

        /// <summary>
        /// Unmarking updates only the local and stored status; no trace node is sent.
        /// </summary>
        private void menuNoPrintExpress_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = (Trade)row.Tag;
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsExpress = 0;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            if (sbTids.Length > 0)
            {
                TradeStatusManager.SetUnPrintedExpress(sbTids.ToString());
            }
            RefreshTradeGridView();
        }

        private void menuPrintedReceipt_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = (Trade)row.Tag;
                // The trade is also recorded in checkedTradeRows, as the existing note explains,
                // before its local status is updated.
                checkedTradeRows[trade.Tid] = true; //发货单标记直接通过此方式实现“出库单打印”后自动选择订单
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsReceipt = 1;
                tradeStatus.ReceiptTime = AppCache.SystemTime;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            if (sbTids.Length > 0)
            {
                TradeStatusManager.SetPrintedReceipt(sbTids.ToString(), true);
            }
            RefreshTradeGridView();
            if (Utility.EnableTBTradeTrace("X_SEND_PRINTED"))//后台跟踪节点发送
            {
                //根据卖家昵称分组
                Dictionary<string, List<long>> map = new Dictionary<string, List<long>>();
                foreach (DataGridViewRow row in rows)
                {
                    Trade trade = (Trade)row.Tag;
                    if (!map.ContainsKey(trade.SellerNick))
                    {
                        map[trade.SellerNick] = new List<long>();
                    }
                    map[trade.SellerNick].Add(trade.Tid);
                }
                foreach (string nick in map.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long tid in map[nick])
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(";");
                        }
                        sb.Append(tid);
                    }
                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), nick, "X_SEND_PRINTED");
                    }
                }
            }
        }

        private void menuNoPrintReceipt_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = (Trade)row.Tag;
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsReceipt = 0;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            if (sbTids.Length > 0)
            {
                TradeStatusManager.SetUnPrintedReceipt(sbTids.ToString());
            }
            RefreshTradeGridView();
        }

        /// <summary>
        /// 标记为出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menuTakeout_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = row.Tag as Trade;
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsTakeOut = 1;
                tradeStatus.TakeOutTime = AppCache.SystemTime;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            if (sbTids.Length > 0)
            {
                // Unlike the print marks, shipping from stock rebinds the whole list instead of
                // just refreshing it, since shipped state can change which rows are listed.
                TradeStatusManager.SetTakedOut(sbTids.ToString(), true, 0);
            }
            if (Utility.EnableTBTradeTrace("X_OUT_WAREHOUSE"))//后台跟踪节点发送
            {
                //根据卖家昵称分组
                Dictionary<string, List<long>> map = new Dictionary<string, List<long>>();
                foreach (DataGridViewRow row in rows)
                {
                    Trade trade = (Trade)row.Tag;
                    if (!map.ContainsKey(trade.SellerNick))
                    {
                        map[trade.SellerNick] = new List<long>();
                    }
                    map[trade.SellerNick].Add(trade.Tid);
                }
                foreach (string nick in map.Keys)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (long tid in map[nick])
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(";");
                        }
                        sb.Append(tid);
                    }
                    if (sb.Length > 0)
                    {
                        Main.PushTBTradeTraceToQueue(sb.ToString(), nick, "X_OUT_WAREHOUSE");
                    }
                }
            }
            // The list is rebound only if there was a selection and a loaded trade list.
            if (currTable.SelectedRows.Count > 0 && tradeList != null && tradeList.Count > 0)
            {
                BindList(tradeList);
            }
        }

        /// <summary>
        /// 标记为未出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menuNoTakeout_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            DataGridViewSelectedRowCollection rows = currTable.SelectedRows;
            StringBuilder sbTids = new StringBuilder();
            foreach (DataGridViewRow row in rows)
            {
                Trade trade = (Trade)row.Tag;
                if (TradeStatusManager.FindTrade(trade.Tid) <= 0)
                {
                    TradeStatusManager.CreateTrade(trade.SellerNick, trade.Tid, trade.BuyerNick, trade.Created, trade.Modified);
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                else if (!tradeStatusList.ContainsKey(trade.Tid))
                {
                    tradeStatusList[trade.Tid] = TradeStatusManager.GetTrade(trade.Tid);
                }
                TopTradeLocal tradeStatus = FindTradeStatus(trade.Tid);
                tradeStatus.IsTakeOut = 0;
                if (sbTids.Length > 0)
                {
                    sbTids.Append(",");
                }
                sbTids.Append(trade.Tid);
            }
            if (sbTids.Length > 0)
            {
                // Clearing the shipped state also rebinds the list, for the same reason as marking
                // it.
                TradeStatusManager.SetUnTakedOut(sbTids.ToString());
            }
            if (currTable.SelectedRows.Count > 0 && tradeList != null && tradeList.Count > 0)
            {
                BindList(tradeList);
            }
        }

        /// <summary>
        /// 统一备注交易(打旗与添加备注)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menuBatchMemo_Click(object sender, EventArgs e)
        {
            DataGridView currTable = tabContainer.SelectedTab.Controls[1] as DataGridView;
            List<Trade> trades = new List<Trade>();
            List<BatchMemoTrade> tids = new List<BatchMemoTrade>();
            // Rows without a Trade in the Tag are skipped, and the dialog opens only if at least
            // one trade is selected.
            foreach (DataGridViewRow row in currTable.SelectedRows)
            {
                Trade trade = row.Tag as Trade;
                if (trade != null)
                {
                    trades.Add(trade);
                    BatchMemoTrade bt = new BatchMemoTrade();
                    bt.Tid = trade.Tid;
                    bt.Nick = trade.SellerNick;
                    // Distribution orders are flagged so the dialog can treat them differently
                    // when annotating.
                    bt.IsFenxiao = "fenxiao".Equals(trade.Type);
                    tids.Add(bt);
                }
            }
            if (tids.Count > 0)
            {
                DlgBatchMemo dlg = new DlgBatchMemo();
                dlg.TradeIds = tids;
                if (dlg.ShowDialog(this).Equals(DialogResult.OK))
                {
                    foreach (Trade trade in trades)
                    {
                        foreach (BatchMemoTrade bt in tids)
                        {
                            if (trade.Tid == bt.Tid)
                            {
                                // Only trades the dialog reports as successful are updated
                                // locally. The flag is always copied; the memo is copied only when
                                // one was entered, so an empty memo keeps the old text.
                                if (bt.Success)
                                {
                                    trade.SellerFlag = dlg.Flag;
                                    if (!string.IsNullOrEmpty(dlg.Memo))
                                    {
                                        trade.SellerMemo = dlg.Memo;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    RefreshTradeGridView();
                }
            }
        }
        #endregion

        void menuStockform_Click(object sender, EventArgs e)
        {
            LoadStockForm((int)menuStockform.Tag);
        }
        private void LoadStockForm(int sbid)
        {
            // The wait indicator is shown before the worker starts. The slip id is passed as the
            // worker argument, so the work does not read the menu Tag itself.
            Utility.ShowWait(this, null);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestStockFormWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestStockFormWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(sbid);
        }
    }
}
