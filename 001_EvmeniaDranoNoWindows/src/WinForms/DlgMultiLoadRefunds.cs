/*
 * Downloads refund records for each shop in AppCache.TaobaoStatusList on a background worker and
 * shows per-shop progress in a three-column table of name, progress bar and status. Load builds
 * one row per shop and then starts the worker. DoWork walks the shops in list order: it asks the
 * RDS server for a file path, downloads the file, decompresses it when needed, then saves the
 * parsed refunds. Progress reaches the UI thread as a string[3] of nick, message and an error flag
 * of "1" or "0", and is matched to a row by nick. onRunning and hasError link the worker callbacks
 * to FormClosing and RunWorkerCompleted, which decide whether closing needs confirmation and
 * whether the dialog closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using System.Collections.Specialized;
using Evmenia.DranoNo.Windows.Trans;
using System.Net;
using System.Data.SQLite;
using XPTable.Models;
using XPTable.Editors;
using Top.Api.Response;
using Jayrock.Json;
using Top.Api.Util;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgMultiLoadRefunds : Form
    {
        /// <summary>
        /// When true, the dialog stays open after the run if any shop reported an error, so the red
        /// status rows stay visible; when false it closes with OK in every case.
        /// </summary>
        public bool ConfirmError
        {
            set { this.confirmError = value; }
            get { return this.confirmError; }
        }
        private bool confirmError = false;
        /// <summary>
        /// True from the start of DoWork until RunWorkerCompleted; while it is set, closing the
        /// form asks for confirmation.
        /// </summary>
        private bool onRunning = false;
        /// <summary>
        /// Set by any progress report flagged "1" and never reset, so one failing shop keeps it
        /// true for the rest of the run.
        /// </summary>
        private bool hasError = false;

        public DlgMultiLoadRefunds()
        {
            InitializeComponent();
        }

        private void DlgMultiLoadRefunds_Load(object sender, EventArgs e)
        {                 
            tbShopRow.Rows.Clear();
            int index;
            // Rows are added in the same order DoWork walks the list, but later updates find a row
            // by its nick text, not by its index.
            foreach (TaobaoStatus shop in AppCache.TaobaoStatusList)
            {
                index = tbShopRow.Rows.Add(BuildListItem(shop));
            }

            // The worker is local and cancellation is not enabled, so closing the form does not
            // stop it; the IsDisposed checks in RequestData and the callbacks skip UI work once
            // the form is gone.
            BackgroundWorker requestDataWorker = new BackgroundWorker();
            requestDataWorker.DoWork += new DoWorkEventHandler(requestDataWorker_DoWork);
            requestDataWorker.WorkerReportsProgress = true;
            requestDataWorker.ProgressChanged += new ProgressChangedEventHandler(requestDataWorker_ProgressChanged);
            requestDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDataWorker_RunWorkerCompleted);
            requestDataWorker.RunWorkerAsync();
        }

        private Row BuildListItem(TaobaoStatus shop)
        {
            Cell[] cells = new Cell[3];
            cells[0] = new Cell(shop.Nick);
            // Data 0 is the starting percentage for the ProgressBarColumn; ProgressChanged
            // overwrites Data later.
            cells[1] = new Cell((object)0);//进度条
            cells[2] = new Cell("等待...");
            Row row = new Row(cells);
            return row;
        }

        private void requestDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.onRunning = true;
            string modified;
            foreach (TaobaoStatus shop in AppCache.TaobaoStatusList)
            {
                // An exception for one shop is reported as that shop's error, with -1 keeping its
                // bar where it was, and the loop moves on to the next shop.
                try
                {
                    // When this returns null, RequestData leaves out the Modified field and asks
                    // without a time bound.
                    modified = TBRefundManager.GetLastModified(shop.Nick);
                    RequestData(sender as BackgroundWorker, shop.Nick, modified);
                }
                catch (Exception ex)
                {
                    (sender as BackgroundWorker).ReportProgress(-1, new string[3] { shop.Nick, "出错了：" + ex.Message, "1" });
                }
            }
            // RunWorkerCompleted never reads this Result; the outcome is judged from hasError
            // instead.
            e.Result = true;
        }

        /// <summary>
        /// Handles one shop: it posts the DES-encrypted nick, plus the cut-off modified time when
        /// present, and reads the response body as a file path relative to the same server. Each
        /// outcome is reported through worker; the returned message is null on success or holds the
        /// error text, but DoWork does not use it.
        /// </summary>
        private string RequestData(BackgroundWorker worker, string sellerNick, string modified)
        {
            string message = null;
            MyWebClient wc = new MyWebClient();
            wc.Encoding = Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("SellerNick", Utility.DESEncrypt(sellerNick));
            if (modified != null)
            {
                nvc.Add("Modified", DlgLoadTrades.CutOff15Day(modified));
            }
            ResponseResult response = new ResponseResult();
            response.Text = wc.Post(Utility.RdsServerAddress + "/RdsTbRefundZip.aspx", nvc);
            response.Status = wc.StatusCode;
            wc = null;
            // The post blocks this thread; if the form was closed in the meantime, return before
            // any report reaches a disposed form.
            if (this.IsDisposed)
            {
                return null;
            }
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                // Percentage 0 resets the bar before the download; DownloadFile is given the
                // worker and the nick for this row.
                worker.ReportProgress(0, new string[3] { sellerNick, "下载中", "0" });
                // Status OK with an empty body means no file path came back, and this is reported
                // as an error.
                if (response.Text.Trim().Length > 0)
                {
                    //下载单据文件
                    string doenloadCacheName = DlgMultiLoadTrades.DownloadFile(worker, sellerNick, Utility.RdsServerAddress + "/" + response.Text.Trim(), ref message);
                    // Null means the download failed; the reason shown is the text DownloadFile
                    // left in message, which is passed by ref.
                    if (doenloadCacheName != null)
                    {
                        //解压（.txt 为压缩文件）
                        string tradeCacheName = doenloadCacheName;
                        if (response.Text.Trim().EndsWith(".txt"))
                        {
                            // The target path is the Data folder under the startup path, named
                            // from the user id and the current millisecond (0–999), for example
                            // cache_<id>_517.rds; the compressed download is deleted afterwards.
                            tradeCacheName = Application.StartupPath + "\\Data\\cache_" + Utility.Ticket.UserId + "_" + DateTime.Now.Millisecond + ".rds";
                            GZipWrapper.DeCompressFile(doenloadCacheName, tradeCacheName);
                            System.IO.File.Delete(doenloadCacheName);
                        }
                        //处理下载到的退款数据
                        if (System.IO.File.Exists(tradeCacheName))
                        {
                            //从数据文件中读取数据
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(tradeCacheName, Encoding.UTF8))
                            {
                                string resBody = sr.ReadToEnd();
                                // A null response or a null Refunds list saves nothing, yet the
                                // shop is still reported as done at 100%.
                                RefundsReceiveGetResponse resp = TopUtils.ParseResponse<RefundsReceiveGetResponse>(resBody);
                                if (resp != null)
                                {
                                    if (resp.Refunds != null)
                                    {
                                        TBRefundManager.SaveRefunds(resp.Refunds);
                                    }
                                }
                                // Closing here, before Delete, releases the file handle; the using
                                // block alone would close the reader only after Delete runs.
                                sr.Close();
                                message = null;
                                System.IO.File.Delete(tradeCacheName);
                                worker.ReportProgress(100, new string[3] { sellerNick, "完成", "0" });
                            }
                        }
                        else
                        {
                            message = "出错了：缺少数据文件";
                            worker.ReportProgress(-1, new string[3] { sellerNick, message, "1" });
                        }
                    }
                    else
                    {
                        worker.ReportProgress(-1, new string[3] { sellerNick, "出错了：" + message, "1" });
                    }
                }
                else
                {
                    message = "出错了：无法从云端下载数据";
                    worker.ReportProgress(-1, new string[3] { sellerNick, message, "1" });
                }
            }
            else
            {
                message = Utility.ParseError(response.Status).Message;
                // A non-OK HTTP status is reported with percentage 0, so the bar resets to empty
                // and the status text turns red.
                worker.ReportProgress(0, new string[3] { sellerNick, message, "1" });
            }
            return message;
        }

        private void requestDataWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            // Expects the string[3] of nick, message and error flag that DoWork and RequestData
            // build.
            string[] p = e.UserState as string[];
            string sellerNick = p[0];
            string message = p[1];
            bool isError = "1".Equals(p[2]);
            if (isError)
            {
                hasError = true;
            }
            // Linear search on the name cell; only the first matching row is updated, then the
            // method returns.
            for (int i = 0; i < this.tbShopRow.Rows.Count; i++)
            {
                if (this.tbShopRow.Rows[i].Cells[0].Text.Equals(sellerNick))
                {
                    // -1 leaves the bar where it stopped: a failure after reaching 40% keeps the
                    // bar at 40% and changes only the text and colour.
                    if (e.ProgressPercentage >= 0)
                    {
                        this.tbShopRow.Rows[i].Cells[1].Data = e.ProgressPercentage;
                        this.tbShopRow.Rows[i].Cells[2].Text = message;
                    }
                    else
                    {
                        this.tbShopRow.Rows[i].Cells[2].Text = message;
                    }
                    if (isError)
                    {
                        this.tbShopRow.Rows[i].Cells[2].ForeColor = Color.Red;
                    }
                    else
                    {
                        this.tbShopRow.Rows[i].Cells[2].ForeColor = Color.Black;
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. With ConfirmError set and an error seen,
        /// DialogResult stays unset so the user reads the red rows and closes manually; onRunning
        /// is already false by then, so no prompt appears.
        /// </summary>
        private void requestDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.onRunning = false;
            if (this.ConfirmError)
            {
                if (!this.hasError)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Confirmation is needed only while the worker runs, and declining cancels the close;
        /// accepting closes the form while the worker thread keeps going.
        /// </summary>
        private void DlgMultiLoadRefunds_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.onRunning)
            {
                if (Utility.ShowConfirmDialog("正在下载退款，确定要取消吗？"))
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
