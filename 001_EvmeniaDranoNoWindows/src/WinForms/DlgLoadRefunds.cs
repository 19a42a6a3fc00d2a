/*
 * Dialog that downloads refund records for one shop from the RDS server on a background thread and
 * saves them locally. Load checks SellerNick, resets the labels and starts a BackgroundWorker.
 * DoWork reads the last-modified mark from TBRefundManager and calls RequestData, which posts the
 * encrypted nick, downloads the file named in the reply, unpacks it when needed, parses it as a
 * refunds response and saves the refunds. The error text, or null on success, comes back through
 * the worker result to RunWorkerCompleted, which either sets DialogResult to OK or shows the
 * error. onRunning, shared by the worker and the closing handler, makes closing during a download
 * ask first.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using System.Net;
using System.Collections.Specialized;
using Evmenia.DranoNo.Windows.Dbase;
using Top.Api.Response;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class DlgLoadRefunds : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labNick;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labProgress;
        private System.Windows.Forms.Label labError;

        /// <summary>
        /// Must be set before the dialog is shown; Load closes the dialog at once when it is null
        /// or empty.
        /// </summary>
        public string SellerNick { get; set; }
        /// <summary>
        /// Set in DoWork on the worker thread and cleared in RunWorkerCompleted on the UI thread;
        /// read by FormClosing.
        /// </summary>
        private bool onRunning = false;

        public DlgLoadRefunds()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labNick = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labProgress = new System.Windows.Forms.Label();
            this.labError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labNick
            // 
            this.labNick.AutoSize = true;
            this.labNick.Location = new System.Drawing.Point(12, 21);
            this.labNick.Name = "labNick";
            this.labNick.Size = new System.Drawing.Size(89, 12);
            this.labNick.TabIndex = 0;
            this.labNick.Text = "示例店铺";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(206, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(224, 47);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(23, 12);
            this.labProgress.TabIndex = 0;
            this.labProgress.Text = "10%";
            // 
            // labError
            // 
            this.labError.AutoSize = true;
            this.labError.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labError.ForeColor = System.Drawing.Color.Red;
            this.labError.Location = new System.Drawing.Point(12, 73);
            this.labError.Name = "labError";
            this.labError.Size = new System.Drawing.Size(0, 12);
            this.labError.TabIndex = 2;
            // 
            // DlgLoadRefunds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 94);
            this.Controls.Add(this.labError);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.labNick);
            this.Icon = Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLoadRefunds";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下载退款单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgLoadRefunds_FormClosing);
            this.Load += new System.EventHandler(this.DlgLoadRefunds_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DlgLoadRefunds_Load(object sender, EventArgs e)
        {
            // Closing inside Load ends the dialog before any worker is created.
            if (string.IsNullOrEmpty(SellerNick))
            {
                MessageBox.Show("没有店铺");
                this.Close();
                return;
            }

            labNick.Text = SellerNick;
            labProgress.Text = "..%";
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = 0;
            labError.Text = string.Empty;

            // The worker is a local and is never cancelled, so closing the dialog mid-download
            // leaves it running; this is why the later handlers check IsDisposed.
            BackgroundWorker requestDataWorker = new BackgroundWorker();
            requestDataWorker.DoWork += new DoWorkEventHandler(requestDataWorker_DoWork);
            requestDataWorker.WorkerReportsProgress = true;
            requestDataWorker.ProgressChanged += new ProgressChangedEventHandler(requestDataWorker_ProgressChanged);
            requestDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDataWorker_RunWorkerCompleted);
            requestDataWorker.RunWorkerAsync();
        }

        private void requestDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            onRunning = true;
            // A null lastModified means RequestData sends no Modified parameter.
            string lastModified = TBRefundManager.GetLastModified(this.SellerNick);
            string error = RequestData(sender as BackgroundWorker, this.SellerNick, lastModified);
            e.Result = error;
        }

        /// <summary>
        /// 从服务器获取店铺的退款单，并保存在本地
        /// </summary>
        private string RequestData(BackgroundWorker worker, string sellerNick, string modified)
        {
            string errmsg = null;
            MyWebClient client = new MyWebClient();
            client.Encoding = System.Text.Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            // Only the nick is encrypted with DESEncrypt; Modified is sent as
            // DlgLoadTrades.CutOff15Day returns it.
            param.Add("SellerNick", Utility.DESEncrypt(sellerNick));
            if (modified != null)
            {
                param.Add("Modified", DlgLoadTrades.CutOff15Day(modified));
            }

            ResponseResult response = new ResponseResult();
            // The reply body is treated as a file path on the same server; it is trimmed and
            // appended after RdsServerAddress and a slash.
            response.Text = client.Post(Utility.RdsServerAddress + "/RdsTbRefundZip.aspx", param);
            response.Status = client.StatusCode;
            client = null;
            // If the dialog was closed while the post was pending, return null here.
            // RunWorkerCompleted would read that as success, but it ignores the result because the
            // form is disposed.
            if (this.IsDisposed)
            {
                return null;
            }

            if (((object)response.Status).Equals(HttpStatusCode.OK))
            {
                // An OK reply with an empty body is reported as a download error.
                if (response.Text.Trim().Length > 0)
                {
                    string dataFile = DlgLoadTrades.DownloadFile(worker, Utility.RdsServerAddress + "/" + response.Text.Trim(), ref errmsg);
                    // A null dataFile means DownloadFile failed and put its message in errmsg
                    // through ref, and that message is returned as is.
                    if (dataFile != null)
                    {
                        string fileContent = dataFile;
                        // A .txt path marks a compressed file. It is unpacked to a cache file
                        // under Data named with the user id and the current millisecond (0–999),
                        // e.g. cache_42_317.rds, and the download is deleted. Any other path is
                        // read directly.
                        if (response.Text.Trim().EndsWith(".txt"))
                        {
                            fileContent = System.Windows.Forms.Application.StartupPath + "\\Data\\" + "cache_" + Utility.Ticket.UserId + "_" + DateTime.Now.Millisecond + ".rds";
                            GZipWrapper.DeCompressFile(dataFile, fileContent);
                            System.IO.File.Delete(dataFile);
                        }

                        if (System.IO.File.Exists(fileContent))
                        {
                            using (System.IO.StreamReader reader = new System.IO.StreamReader(fileContent, System.Text.Encoding.UTF8))
                            {
                                string body = reader.ReadToEnd();
                                // A null result or a null Refunds list saves nothing but still
                                // counts as success.
                                RefundsReceiveGetResponse result = global::Top.Api.Util.TopUtils.ParseResponse<RefundsReceiveGetResponse>(body);
                                if (result != null && result.Refunds != null)
                                {
                                    TBRefundManager.SaveRefunds(result.Refunds);
                                }

                                reader.Close();
                                errmsg = null;
                                // The data file is deleted after reading, and progress jumps
                                // straight to 100, the only value this method reports.
                                System.IO.File.Delete(fileContent);
                                worker.ReportProgress(100);
                            }
                        }
                        else
                        {
                            errmsg = "出错了：缺少数据文件";
                        }
                    }
                }
                else
                {
                    errmsg = "出错了：无法从云端下载数据";
                }
            }
            else
            {
                errmsg = Utility.ParseError(response.Status).Message;
            }

            return errmsg;
        }

        private void requestDataWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            // Values below Maximum are shown as they are; 100 or more is clamped, e.g. a report of
            // 100 sets the bar to 100 and the label to 100%.
            if (e.ProgressPercentage < this.progressBar1.Maximum)
            {
                this.progressBar1.Value = e.ProgressPercentage;
                labProgress.Text = e.ProgressPercentage + "%";
            }
            else
            {
                progressBar1.Value = progressBar1.Maximum;
                labProgress.Text = "100%";
            }
        }

        private void requestDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.onRunning = false;
            // An exception thrown in DoWork arrives as e.Error and its message is shown; otherwise
            // the result string is the error, with null or empty meaning success.
            string errmsg = e.Error != null ? e.Error.Message : e.Result as string;
            if (string.IsNullOrEmpty(errmsg))
            {
                // Setting DialogResult on a modal form closes it, and onRunning is already false,
                // so FormClosing does not prompt.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                labError.Text = errmsg;
            }
        }

        private void DlgLoadRefunds_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the worker runs, closing asks for confirmation and declining cancels the
            // close; confirming closes the form but does not stop the worker.
            if (onRunning)
            {
                if (Utility.ShowConfirmDialog("正在下载退款单，确定要取消吗？"))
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
