/*
 * Turns selected refunds into return-to-stock forms on a background worker, repaints the refund
 * grids afterwards, and runs a close sequence that uploads pending trade-status changes before the
 * form may close. The refund worker builds and submits one stock form per refund and reports
 * progress. Its completion handler summarises the results and refreshes each refund row from
 * TradeStatusManager. On the first FormClosing, IsClosing is set and the close is cancelled while
 * an upload is running or changes are pending. The upload's completion handler then calls Close
 * again, and that call passes. The same code also edits trade memos, finds grid rows by trade id,
 * and prints express slips for single, merged or checked trades, then reloads their cached
 * statuses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Enumerations;
using Evmenia.DranoNo.Windows.Reports.WLB;
using Evmenia.DranoNo.Windows.Trans;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;

namespace Evmenia.DranoNo.Windows.WinForms
{
	public partial class FrmImportTaobaoOrder : Form
	{
        /// <summary>
        /// e.Argument is an object array holding the refund list, a trade cache keyed by trade id,
        /// the freight, the master name and the fallback create date. Each refund yields at most
        /// one return-in stock form. The result is the total count, the success count and the log
        /// text.
        /// </summary>
        private void requestImportRefundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int processRefundOrder = 0;
            int importSuccess = 0;
            StringBuilder sbLog = new StringBuilder();
            object[] args = e.Argument as object[];
            List<Refund> refundlist = args[0] as List<Refund>;
            Dictionary<long, Trade> tradeMaps = args[1] as Dictionary<long, Trade>;
            double currentFreight = (double)args[2];
            string master = args[3] as string;
            DateTime currentDate = (DateTime)args[4];

            BackgroundWorker worker = sender as BackgroundWorker;
            foreach (Refund refund in refundlist)
            {
                // A cancel sets Result to null. The completion handler then skips its summary, the
                // grid refresh and the progress-bar cancel.
                if (worker.CancellationPending)
                {
                    e.Result = null;
                    return;
                }

                Trade myTrade = null;
                // A trade is cached only when its Orders were fetched, so a failed fetch is tried
                // again for a later refund of the same trade. The dictionary is the caller's own,
                // so entries added here stay in it.
                if (tradeMaps.ContainsKey(refund.Tid))
                    myTrade = tradeMaps[refund.Tid];
                else
                {
                    myTrade = LoadTradeFullInfo(refund.Tid, refund.SellerNick);
                    if (myTrade.Orders != null)
                        tradeMaps[refund.Tid] = myTrade;
                }
                // Null Orders marks a failed fetch: the refund is logged and counted as processed
                // but not successful.
                if (myTrade.Orders == null)
                {
                    sbLog.AppendLine("买家(" + refund.BuyerNick + ")的退款单获取失败");
                }
                else
                {
                    // Only the order whose Oid equals the refund's Oid is taken; if none matches,
                    // GetItems receives an empty list.
                    List<Order> _checkedListOrders = new List<Order>();
                    foreach (Order trade in myTrade.Orders)
                    {
                        if (trade.Oid == refund.Oid)
                        {
                            _checkedListOrders.Add(trade);
                            break;
                        }
                    }

                    int result = 0;
                    StockForm stockForm = new StockForm();
                    // money goes to GetItems by ref, but Money below is parsed again from
                    // RefundFee, so any change GetItems makes to money does not reach the form.
                    double money = Utility.ParseDouble(refund.RefundFee);
                    stockForm.Items = GetItems(myTrade.SellerNick, _checkedListOrders, ref sbLog, ref money, myTrade.Type.Equals("fenxiao"));
                    // When no items come back, no form is written and nothing is logged. The
                    // refund still counts toward the failures in the summary, with no reason
                    // listed for it.
                    if (stockForm.Items != null && stockForm.Items.Count > 0)
                    {
                        // The code is the category name followed by six year-and-month digits of
                        // the system time; Month parses those same digits as an int.
                        stockForm.Code = SaleBillCategory.ecReturnIn.ToString() + AppCache.SystemTime.ToString("yyyyMM");
                        stockForm.SBCID = (int)SaleBillCategory.ecReturnIn;
                        stockForm.SBCName = EnumCollection.GetEnumDescription(SaleBillCategory.ecReturnIn);
                        stockForm.OrganId = Utility.Ticket.OrganId;
                        stockForm.TradeType = (int)TradeType.trScheduled;
                        stockForm.IOType = (int)StorageIO.Input;
                        stockForm.Month = int.Parse(AppCache.SystemTime.ToString("yyyyMM"));
                        // The useRefundTime field chooses between the refund's own Created string,
                        // parsed here, and the date passed in by the caller.
                        if (useRefundTime)
                            stockForm.CreateDate = DateTime.Parse(refund.Created);
                        else
                            stockForm.CreateDate = currentDate;
                        stockForm.TargetWAID = warehouseId;
                        stockForm.Company = myTrade.BuyerNick;
                        stockForm.Note = "来源" + myTrade.SellerNick + "退款单:" + refund.RefundId;
                        // For a nick with this prefix, Remove(0, 3) drops the three prefix
                        // characters to get the source shop; other nicks are used as they are.
                        if (myTrade.SellerNick.StartsWith("JD:"))
                        {
                            stockForm.Note1 = "京东网店";
                            stockForm.OrderSource = myTrade.SellerNick.Remove(0, 3);
                        }
                        else
                        {
                            stockForm.Note1 = "淘宝网店";
                            stockForm.OrderSource = myTrade.SellerNick;
                        }
                        stockForm.Note2 = "无";
                        stockForm.OrderSourceId = refund.RefundId.ToString();
                        stockForm.Reason = refund.Reason;
                        // Newlines in Desc become spaces so the reason stays on one line.
                        if (refund.Desc != null)
                            stockForm.Reason += ":" + refund.Desc.Replace("\n", " ");
                        // Rounded to two decimals, e.g. a fee of "19.996" becomes 20.
                        stockForm.Money = Math.Round(Utility.ParseDouble(refund.RefundFee), 2);
                        stockForm.Freight = currentFreight;
                        stockForm.TaxRate = 0;
                        // For "fenxiao" trades the buyer nick is used as master; for all others,
                        // the master argument.
                        if (myTrade.Type.Equals("fenxiao"))
                            stockForm.Master = myTrade.BuyerNick;
                        else
                            stockForm.Master = master;
                        stockForm.OperatorId = Utility.Ticket.UserId;

                        // A positive result counts as success and is stored through SetTakedOut.
                        // The local trade record is created first if FindTrade finds none, and
                        // RefreshRefundRow later reads that record.
                        result = SubmitStockForm(stockForm);
                        if (result > 0)
                        {
                            importSuccess++;
                            if (TradeStatusManager.FindTrade(refund.RefundId) <= 0)
                                TradeStatusManager.CreateTrade(myTrade.SellerNick, refund.RefundId, myTrade.BuyerNick, refund.Created, refund.Modified);
                            TradeStatusManager.SetTakedOut(refund.RefundId, true, result);
                        }
                        else
                        {
                            sbLog.AppendLine("买家(" + refund.BuyerNick + ")的退款单[" + refund.RefundId + "] 退货入库失败");
                        }
                    }
                }

                // ProgressPercentage carries the count of processed refunds, not a percentage;
                // UserState carries the success count shown in the bar text.
                processRefundOrder++;
                worker.ReportProgress(processRefundOrder, importSuccess);
            }
            e.Result = new object[] { refundlist.Count, importSuccess, sbLog.ToString() };
        }
        private void requestImportRefundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Utility.SetProgressBar(this, e.ProgressPercentage, "正在退货入库，已成功 " + e.UserState + " 个...");
        }
        private void requestImportRefundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is null only after a cancel, so nothing is shown in that case.
            if (e.Result != null)
            {
                object[] arg = e.Result as object[];
                Utility.CancelProgressBar(this);
                int refundOrderCount = (int)arg[0];
                int importSuccess = (int)arg[1];
                string sLog = (string)arg[2];
                string strMessage = string.Empty;
                // The success line notes "audited" only when auto-audit is on and the user holds
                // the audit permission. The failure count is total minus successes, e.g. 10
                // refunds with 7 successes gives 3, followed by the log.
                if (importSuccess > 0)
                    strMessage += "成功转化 " + importSuccess + " 个退货入库单" + (Utility.AutoAudit && Utility.CheckOperation((int)OperationCode.SuplementReturnAudit) ? "(已审核生效)" : "(未审核)") + "\n";
                if (importSuccess < refundOrderCount)
                    strMessage += "失败 " + (refundOrderCount - importSuccess) + " 个，有以下原因：\n\n" + sLog;
                // Both grids are refreshed because a refund row can appear in either. With no
                // success at all, only the message is shown, under a batch heading.
                if (importSuccess > 0)
                {
                    int i = 0;
                    for (; i < grdAllRefunds.Rows.Count; i++)
                    {
                        RefreshRefundRow(grdAllRefunds.Rows[i]);
                    }
                    i = 0;
                    for (; i < grdRefund.Rows.Count; i++)
                    {
                        RefreshRefundRow(grdRefund.Rows[i]);
                    }
                    MessageBox.Show(strMessage);
                }
                else
                    MessageBox.Show("批量退货入库" + strMessage);
            }
        }
        /// <summary>
        /// Row.Tag must be a Refund. The text stays "not stocked" unless a local record exists with
        /// IsTakeOut equal to 1; in that case it shows a check mark and the take-out time as month,
        /// day and time.
        /// </summary>
        private void RefreshRefundRow(DataGridViewRow row)
        {
            Refund tag = row.Tag as Refund;

            TopTradeLocal local = TradeStatusManager.GetTrade(tag.RefundId);
            string getIsTakeOut = "未入库";
            if (local != null)
            {
                if (local.IsTakeOut == 1)
                {
                    getIsTakeOut = "√已入库(" + local.TakeOutTime.ToString("M月dd日 HH:mm:ss") + ")";
                }
            }
            // The stock-in status text is column 10 of grdRefund and column 11 of grdAllRefunds.
            row.Cells[row.DataGridView == grdRefund ? 10 : 11].Value = getIsTakeOut;
        }

		/// <summary>
		/// Close raises FormClosing, which may cancel it and close later once the upload has
		/// finished.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Image disposal runs only when an image is loaded; the parent form is shown again in
		/// every case.
		/// </summary>
		private void FrmImportTaobaoOrder_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (picOrderItem.Image != null)
			{
				picOrderItem.Image.Dispose();
				picOrderItem.Image = null;
				picOrderItem.ImageLocation = null;
				picOrderItem.Dispose();
			}
			parent.ShowLastForm();
		}

        /// <summary>
        /// On the first pass IsClosing is false: the flag is set, and the close is cancelled if an
        /// upload is running or if pending changes were sent. The upload completion then calls
        /// Close again. Once IsClosing is true, that second pass goes straight to saving the
        /// layout. The layout is saved on every pass, including cancelled ones.
        /// </summary>
        private void FrmImportTaobaoOrder_FormClosing(object sender, FormClosingEventArgs e)
		{
			Utility.WriteLine("FrmImportTaobaoOrder_FormClosing");

			if (!IsClosing)
			{
				IsClosing = true;
                if (requestUpdateWorker != null && requestUpdateWorker.IsBusy)
                    e.Cancel = true;

				// The express-code box's leave handler runs here, so whatever it records happens
				// before the changed list is read.
				txtExpressCode_Leave(txtExpressCode, null);

				List<TopTradeStatus> changedList = TradeStatusManager.GetChangedList();
				if (changedList.Count > 0)
				{
					// If an upload is already busy, SubmitUpdateStatus returns at once; the busy
					// check above has already cancelled the close, and the running upload's
					// completion will call Close.
					SubmitUpdateStatus(changedList);
					Utility.WriteLine("SubmitUpdateStatus:" + changedList.Count);
                    e.Cancel = true;
				}
			}
			SaveDataGridStatus(lvWaitSended);
			SaveDataGridStatus(lvSended);
			SaveDataGridStatus(lvWaitOut);
			SaveDataGridStatus(lvTakeOut);
			SaveDataGridStatus(grdAllRefunds);
			// The splitter distance is saved only when it is positive and differs from the stored
			// value.
			if (splitContainer1.SplitterDistance > 0 && splitContainer1.SplitterDistance != UserSetting.TaobaoOrderSplitContainerDistance)
			{
				UserSetting.TaobaoOrderSplitContainerDistance = splitContainer1.SplitterDistance;
				UserSetting.SaveSettingValue("TaobaoOrderSplitContainerDistance", UserSetting.TaobaoOrderSplitContainerDistance);
			}
        }
		/// <summary>
		/// Each column is written as Name=DisplayIndex:Width followed by a comma, e.g.
		/// "colTid=0:120,colNick=1:80,". Grid names without a case below, such as grdRefund, are
		/// not stored.
		/// </summary>
		private static void SaveDataGridStatus(DataGridView grd)
		{
			StringBuilder sbGrdColsSort = new StringBuilder();
			for (int i = 0; i < grd.Columns.Count; i++)
			{
				sbGrdColsSort.AppendFormat("{0}={1}:{2},", grd.Columns[i].Name, grd.Columns[i].DisplayIndex, grd.Columns[i].Width);
			}
			switch (grd.Name)
			{
			case "lvWaitSended":
				UserSetting.GrdWaitSendedColsSort = sbGrdColsSort.ToString();
				UserSetting.SaveSettingValue("GrdWaitSendedColsSort", sbGrdColsSort);
				break;
			case "lvSended":
				UserSetting.GrdSendedColsSort = sbGrdColsSort.ToString();
				UserSetting.SaveSettingValue("GrdSendedColsSort", sbGrdColsSort);
				break;
			case "lvWaitOut":
				UserSetting.GrdWaitOutColsSort = sbGrdColsSort.ToString();
				UserSetting.SaveSettingValue("GrdWaitOutColsSort", sbGrdColsSort);
				break;
			case "lvTakeOut":
				UserSetting.GrdTakeOutColsSort = sbGrdColsSort.ToString();
				UserSetting.SaveSettingValue("GrdTakeOutColsSort", sbGrdColsSort);
				break;
			case "grdAllRefunds":
				UserSetting.GrdRefundColsSort = sbGrdColsSort.ToString();
				UserSetting.SaveSettingValue("GrdRefundColsSort", sbGrdColsSort);
				break;
			}
		}

		/// <summary>
		/// The statuses are joined into a JSON array, gzip-compressed and handed to the update
		/// worker. The wait overlay is shown only while closing, and the completion handler removes
		/// it.
		/// </summary>
		public void SubmitUpdateStatus(List<TopTradeStatus> statusList)
		{
			// The start time is taken after the busy check. On success, every change up to this
			// time is marked uploaded, so a change made during the upload keeps its pending flag.
			if (requestUpdateWorker != null && requestUpdateWorker.IsBusy)
				return;
			beginUploadStatusTime = AppCache.SystemTime;
			// The worker is created once and reused, so its handlers are attached only once.
			if (requestUpdateWorker == null)
			{
				requestUpdateWorker = new BackgroundWorker();
                requestUpdateWorker.DoWork += requestUpdateWorker_DoWork;
                requestUpdateWorker.RunWorkerCompleted += requestUpdateWorker_RunWorkerCompleted;
			}
			if (IsClosing)
				Utility.ShowWait(this, null);
			// Length greater than 1 means an item already follows "[": two statuses give "[a,b]"
			// and an empty list gives "[]".
			StringBuilder sbStatusList = new StringBuilder("[");
			foreach (TopTradeStatus status in statusList)
			{
				if (sbStatusList.Length > 1)
					sbStatusList.Append(",");
				sbStatusList.Append(status.ToJSONString());
			}
			sbStatusList.Append("]");

            requestUpdateWorker.RunWorkerAsync(GZipWrapper.Compress(sbStatusList.ToString()));
		}

        /// <summary>
        /// The compressed JSON is posted as form fields. There are up to three attempts, with a
        /// one-second pause after each non-OK reply except the last. For example, fail, fail, OK
        /// means two pauses. The last response becomes the result.
        /// </summary>
        private void requestUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient wc = new MyWebClient();
            wc.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection args = new NameValueCollection();
            args.Add("service", "ExpressService");
            args.Add("action", "UpdateTopTradeStatusListGZip");
            args.Add("param1", (string)e.Argument);

            ResponseResult responseResult = new ResponseResult();
            int i = 0;
            do
            {
                responseResult.Text = wc.Post(Utility.GetHttpServerAddress(), args);
                responseResult.Status = wc.StatusCode;
                i++;
                if (responseResult.Status != System.Net.HttpStatusCode.OK && i < 3)
                    System.Threading.Thread.Sleep(1000);
            }
            while (responseResult.Status != System.Net.HttpStatusCode.OK && i < 3);
            wc = null;
            e.Result = responseResult;
        }
        /// <summary>
        /// Success needs both HTTP OK and a null result from ParseError; only then are the changes
        /// up to beginUploadStatusTime marked uploaded. On failure they stay pending, but a closing
        /// form still closes, because IsClosing stops the second FormClosing from sending again.
        /// When Main is closing too, the parent closes as well.
        /// </summary>
        private void requestUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utility.WriteLine("SubmitUpdateStatus Completed");
            if (this.IsDisposed)
                return;
            Utility.CancelWait(this);

            ResponseResult responseResult = e.Result as ResponseResult;
            ResponseError error = null;
            if (responseResult.Status.Equals(System.Net.HttpStatusCode.OK))
            {
                error = Utility.ParseError(responseResult.Text);
                if (error == null)
                {
                    TradeStatusManager.SetChangedHadUploaded(beginUploadStatusTime);
                    Utility.WriteLine("SubmitUpdateStatus Completed:Success");
                }
            }
            if (IsClosing)
            {
				Close();
                if (Main.IsClosing)
                    parent.Close();
            }
        }

        private void btnMemo_Click(object sender, EventArgs e)
		{
			// The bottom tab's Tag holds the trade on show. The flag and memo are saved only when
			// either one changed. A GetFlag failure is logged, so the grid refresh and the save
			// still run.
			Trade state = tabContainerBottom.Tag as Trade;
			if (state != null)
			{
				DlgMemo dlgMemo = new DlgMemo();
				dlgMemo.Flag = (int)state.SellerFlag;
				dlgMemo.Memo = state.SellerMemo;
				dlgMemo.TradeId = state.Tid;
				dlgMemo.Nick = state.SellerNick;
				dlgMemo.IsFenxiao = state.Type.Equals("fenxiao");
				if (dlgMemo.ShowDialog(this).Equals(DialogResult.OK))
				{
					if (dlgMemo.Flag != (int)state.SellerFlag || !dlgMemo.Memo.Equals(state.SellerMemo))
					{
						state.SellerMemo = dlgMemo.Memo;
						state.SellerFlag = dlgMemo.Flag;
						txtMemo.Text = "   " + state.SellerMemo;
                        try
                        {
                            iconFlag.Image = GetFlag(state.SellerFlag);
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteLine(ex.ToString());
                        }
						RefreshTradeGridView();
						TBTradeManager.SaveMemo(state.Tid, state.SellerFlag, state.SellerMemo);
					}
				}
			}
		}
		/// <summary>
		/// Controls[1] of the tab page is the trade grid and each row's Tag is a Trade; the row
		/// index is returned, or -1 when no row matches.
		/// </summary>
		private int FindTradePosition(TabPage tabPage, long tradeId)
		{
			DataGridView grdWaitSended = (DataGridView)tabPage.Controls[1];
			for (int i = 0; i < grdWaitSended.Rows.Count; i++)
			{
				if (((Trade)grdWaitSended.Rows[i].Tag).Tid == tradeId)
					return i;
			}
			return -1;
		}
		private DataGridViewRow FindTradeRow(TabPage tabPage, long tradeId)
		{
            // A tab page with no controls gives null instead of a lookup.
            if (tabPage.Controls.Count <= 0)
                return null;
			DataGridView grdWaitSended = (DataGridView)tabPage.Controls[1];
			for (int i = 0; i < grdWaitSended.Rows.Count; i++)
			{
				if (((Trade)grdWaitSended.Rows[i].Tag).Tid == tradeId)
					return grdWaitSended.Rows[i];
			}
			return null;
		}
		/// <summary>
		/// After the four grids repaint, online logistics checks may be queued. This happens when
		/// offline sending isn't applied or always-online is set. For each waiting row, the trade
		/// is taken by row index from the tradeMaps list for that grid, so that list's order must
		/// match the rows. The column-7 express value is queued unless AppCache already knows it is
		/// reachable.
		/// </summary>
		private void RefreshTradeGridView()
		{
			lvSended.Refresh();
			lvWaitOut.Refresh();
			lvTakeOut.Refresh();
			lvWaitSended.Refresh();
            if (!Utility.ApplyTBOfflineSend || UserSetting.AlwayOnlineLogistics)
            {
                for (int i = 0; i < lvWaitSended.RowCount; i++)
                {
                    Trade trade = tradeMaps[lvWaitSended.Name][i];
                    string express = (string)BuildCellValue(trade, 7);
                    if (!string.IsNullOrEmpty(express) && !AppCache.ExistTradeReachable(trade.Tid, express))
                        checkOnlineLogisticsQueue.Enqueue(new object[] { trade, express });
                }
            }
		}
        /// <summary>
        /// Column 11 gets the buyer message and column 12 the memo. Flags 1 to 5 add a colour-name
        /// prefix and a matching text colour; any other flag, including 0, gives the plain memo in
        /// black.
        /// </summary>
        private static void RefreshMemoCell(DataGridViewRow row, string buyerMsg, string memo, long flag)
		{
			row.Cells[11].Value = buyerMsg;
			if (flag > 0 && flag <= 5)
			{
				string empty = "";
				switch (flag)
				{
				case 1:
					empty = "红:";
					row.Cells[12].Style.ForeColor = Color.Red;
					break;
				case 2:
					empty = "黄:";
					row.Cells[12].Style.ForeColor = Color.FromArgb(255, 196, 0);
					break;
				case 3:
					empty = "绿:";
					row.Cells[12].Style.ForeColor = Color.DarkGreen;
					break;
				case 4:
					empty = "蓝:";
					row.Cells[12].Style.ForeColor = Color.Blue;
					break;
				case 5:
					empty = "紫:";
					row.Cells[12].Style.ForeColor = Color.Purple;
					break;
				}
				row.Cells[12].Value = empty + memo;
			}
			else
			{
				row.Cells[12].Value = string.Empty + memo;
				row.Cells[12].Style.ForeColor = Color.Black;
			}
		}
		private void txtReceiverCompany_TextChanged(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// The shown trade is printed, after confirmation when it was printed before or when its
		/// buyer has unpaid trades. It is first merged with related trades when
		/// FindOtherMergeTrades finds any.
		/// </summary>
		private void btnPrintExpress_Click(object sender, EventArgs e)
		{
			checkedTradeRows.Clear();
			Trade state = tabContainerBottom.Tag as Trade;
			if (state != null)
			{
				TopTradeLocal trade = null;
                if (tradeStatusList.ContainsKey(state.Tid))
                    trade = tradeStatusList[state.Tid];
				if (trade != null && trade.IsExpress > 0)
				{
					if (!Utility.ShowQuestionDialog(string.Format("本快递单在{0}打印过，是否再次打印？", trade.ExpressTime.ToString("yyyy-MM-dd"))))
						return;
				}
				if (buyersWaitPay.ContainsKey(state.BuyerNick))
				{
					if (!Utility.ShowQuestionDialog(string.Format("买家\"{0}\"还有其他未付款订单，是否打印？", state.BuyerNick)))
						return;
				}

				List<ExpressMessage> exportList = new List<ExpressMessage>();
				Dictionary<long, bool> dirtyTrades1 = new Dictionary<long, bool>();
				Dictionary<long, bool> dirtyTrades2 = new Dictionary<long, bool>();
				Trade merge = FindOtherMergeTrades(ref state, "合并打印快递单", ref dirtyTrades1, ref dirtyTrades2);
				if (merge == null)
					merge = state;
				exportList.Add(ExportToPrint(merge));

				int Total = 0;

				FrmExpressInput frm = new FrmExpressInput(exportList);
				frm.ShowDialog(this);
				Total = frm.SuccessCount;
				tradeStatusList[state.Tid] = TradeStatusManager.GetTrade(state.Tid);
                // The merged trade's BuyerMemo is read as comma-separated trade ids; the cached
                // status of each one other than this trade is reloaded.
                if (merge.BuyerMemo != null && merge.BuyerMemo.Length > 0)
                {
                    foreach (string tradeId in merge.BuyerMemo.Split(','))
                    {
                        if (tradeId.Length > 0)
                        {
                            if (long.Parse(tradeId) != state.Tid)
                                tradeStatusList[long.Parse(tradeId)] = TradeStatusManager.GetTrade(long.Parse(tradeId));
                        }
                    }
                }
				// The whole list is rebound only when more than one slip succeeded; otherwise the
				// grids are just repainted.
				if (Total > 1)
					BindList(tradeList);
				else
					RefreshTradeGridView();
			}
		}

		/// <summary>
		/// The checked trades of the selected tab are exported for printing. Each unpaid buyer's
		/// answer resets to null (not asked) so that every click asks again.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			checkedTradeRows.Clear();

			List<ExpressMessage> exportList = new List<ExpressMessage>();
			Dictionary<long, bool> dirtyTrades1 = new Dictionary<long, bool>();
			Dictionary<long, bool> dirtyTrades2 = new Dictionary<long, bool>();
			DataGridView grdWaitSended = (DataGridView)tabContainer.SelectedTab.Controls[1];
			List<Trade> checkedTrades = GetCheckedTrades(grdWaitSended);
			DialogResult dr = DialogResult.No;
			bool soOn = false;
            DialogResult moneyDr = DialogResult.No;
            bool moneySoOn = false;

            string[] buyers = new string[buyersWaitPay.Count];
            buyersWaitPay.Keys.CopyTo(buyers, 0);
            foreach (string buyer in buyers)
                buyersWaitPay[buyer] = null;
            for (int i = 0; i < checkedTrades.Count; i++)
            {
                Trade state = checkedTrades[i];

                // A trade already merged into an earlier export is only marked checked, not
                // exported a second time.
                if (dirtyTrades1.ContainsKey(state.Tid))
                    checkedTradeRows[state.Tid] = true;
                else
                {
                    TopTradeLocal trade = null;
                    if (tradeStatusList.ContainsKey(state.Tid))
                        trade = tradeStatusList[state.Tid];
                    if (trade != null && trade.IsExpress > 0)
                    {
                        // When the reprint dialog's SoOn was ticked, its answer is reused for
                        // every later reprint without asking again.
                        if (soOn)
                        {
                            if (!dr.Equals(DialogResult.Yes))
                                continue;
                        }
                        else
                        {
                            DlgQuestion dlg = new DlgQuestion(string.Format("快递单(订单号={0}，收件人={1})在{2}打印过，是否再次打印？", state.Tid, state.ReceiverName, trade.ExpressTime.ToString("yyyy-MM-dd")));
                            dr = dlg.ShowDialog(this);
                            soOn = dlg.SoOn;
                            if (!dr.Equals(DialogResult.Yes))
                                continue;
                        }
                    }
                    if (buyersWaitPay.ContainsKey(state.BuyerNick))
                    {
                        if (moneySoOn)
                        {
                            if (!moneyDr.Equals(DialogResult.Yes))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Each buyer's answer is kept as true or false, so one buyer is asked
                            // once. A ticked SoOn reuses the last answer for all buyers.
                            if (!buyersWaitPay[state.BuyerNick].HasValue)
                            {
                                DlgQuestion dlg = new DlgQuestion(string.Format("买家\"{0}\"还有未付款订单，是否打印该买家的订单？", state.BuyerNick));
                                moneyDr = dlg.ShowDialog(this);
                                moneySoOn = dlg.SoOn;
                                if (!moneyDr.Equals(DialogResult.Yes))
                                {
                                    buyersWaitPay[state.BuyerNick] = false;
                                    continue;
                                }
                                else
                                    buyersWaitPay[state.BuyerNick] = true;
                            }
                            else
                            {
                                if (!buyersWaitPay[state.BuyerNick].Value)
                                    continue;
                            }
                        }
                    }

                    checkedTradeRows[state.Tid] = true;
                    Trade merge = null;
                    // Trades already in dirtyTrades2 skip the merge lookup and are exported alone.
                    if (!dirtyTrades2.ContainsKey(state.Tid))
                        merge = FindOtherMergeTrades(ref state, "合并打印快递单", ref dirtyTrades1, ref dirtyTrades2);
                    if (merge != null)
                        exportList.Add(ExportToPrint(merge));
                    else
                        exportList.Add(ExportToPrint(state));
                }
            }

			if (exportList.Count > 0)
			{
				int Total = 0;
                // The dialog follows the clicked item. An electronic-logistics item opens its own
                // dialog only when its setting is on; otherwise it falls to the last branch. The
                // normal item or button opens the generic input dialog.
                if (sender.Equals(menuPrintYUNDA) && UserSetting.YundaELogistics)
                {
                    DlgPrintYunda frm = new DlgPrintYunda(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintSF) && UserSetting.SFELogistics)
                {
                    DlgPrintSF frm = new DlgPrintSF(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintYTO) && UserSetting.YTOELogistics)
                {
                    DlgPrintYTO frm = new DlgPrintYTO(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintSTO) && UserSetting.STOELogistics)
                {
                    DlgPrintSTO frm = new DlgPrintSTO(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintHTKY) && UserSetting.HTKYELogistics)
                {
                    DlgPrintHTKY frm = new DlgPrintHTKY(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintUC) && UserSetting.UCELogistics)
                {
                    DlgPrintUC frm = new DlgPrintUC(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                }
                else if (sender.Equals(menuPrintNormal) || sender.Equals(btnPrint))
                {
                    FrmExpressInput frm = new FrmExpressInput(exportList);
                    frm.ShowDialog(this);
                    Total = frm.SuccessCount;
                    // Slips removed in the dialog are added back so their statuses are reloaded
                    // below as well.
                    exportList.AddRange(frm.RemovedExpressList);
                }
                else
                {
                    // The company code is the item name without "menuPrint", e.g. "menuPrintABC"
                    // gives "ABC". If no instance exists, the method returns before any status is
                    // reloaded.
                    string companyCode = ((ToolStripItem)sender).Name.Replace("menuPrint", string.Empty);
                    WlbBase wlb = WlbBase.CreateInstance(companyCode);
                    if (wlb != null)
                    {
                        DlgPrintWLB frm = new DlgPrintWLB(wlb, exportList);
                        frm.ShowDialog(this);
                        Total = frm.SuccessCount;
                    }
                    else
                    {
                        MessageBox.Show("暂时不支持该物流公司");
                        return;
                    }
                }

				// The cached status of each exported trade is reloaded, along with each trade id
				// listed in its BuyerMemo.
				foreach (ExpressMessage msg in exportList)
				{
                    tradeStatusList[msg.Trade.Tid] = TradeStatusManager.GetTrade(msg.Trade.Tid);
                    if (msg.Trade.BuyerMemo != null && msg.Trade.BuyerMemo.Length > 0)
                    {
                        foreach (string tradeId in msg.Trade.BuyerMemo.Split(','))
                        {
                            if (tradeId.Length > 0)
                            {
                                tradeStatusList[long.Parse(tradeId)] = TradeStatusManager.GetTrade(long.Parse(tradeId));
                            }
                        }
                    }
				}
				// Any successful print rebinds the whole list; otherwise the grids are just
				// repainted.
				if (Total > 0)
					BindList(tradeList);
				else
					RefreshTradeGridView();
			}
			else
			{
				MessageBox.Show("没有可打印订单");
			}
		}
	}
}
