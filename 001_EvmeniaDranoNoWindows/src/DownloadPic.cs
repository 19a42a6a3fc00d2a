/*
 * Downloads a member list as XML on a background worker, saves each listed background image into a
 * local folder, and writes one stored-procedure call per new image into the log box as a SQL
 * script; the second button then builds thumbnails from those images. The click handler starts the
 * worker. DoWork reports progress with a payload of total count and SQL text. ProgressChanged runs
 * on the UI thread and appends that text, and RunWorkerCompleted re-enables the button. Closing
 * the form asks the worker to cancel, which DoWork checks between entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows
{
    public partial class DownloadPic : Form
    {
        const string url = "http://www.taoex.com/taoda/moban_pic/test.xml";
        const string PicPath = "D:/工作空间/我的项目/淘宝平台/库存管理/其他";

        /// <summary>
        /// Created anew on each download click; the closing handler uses it to request
        /// cancellation.
        /// </summary>
        private BackgroundWorker requestStockWorker = null;

        public DownloadPic()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Utility.ShowProgressBar(this, 100, "正在准备...");
            requestStockWorker = new BackgroundWorker();
            requestStockWorker.DoWork += new DoWorkEventHandler(requestStockWorker_DoWork);
            requestStockWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestStockWorker_RunWorkerCompleted);
            requestStockWorker.WorkerReportsProgress = true;
            requestStockWorker.ProgressChanged += new ProgressChangedEventHandler(requestStockWorker_ProgressChanged);
            requestStockWorker.WorkerSupportsCancellation = true;
            requestStockWorker.RunWorkerAsync();
            // Stays disabled until RunWorkerCompleted, so this button cannot start a second worker
            // while one runs.
            button1.Enabled = false;
        }


        void requestStockWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = requestStockWorker;
            int curStep = 0;

            MyWebClient client = new MyWebClient();
            string html = client.GetHtml(url);
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(html);
            curStep++;
            // Step 1, with a total of 100; the progress handler only resets the log to the DECLARE
            // header at this step and ignores the payload text.
            worker.ReportProgress(curStep, new object[] { 100, html });
            // Each member element needs email, tname and dir children; a missing one makes
            // SelectSingleNode return null and InnerText throw, which ends the worker with e.Error
            // set.
            XmlNodeList nodes = xd.SelectNodes("//member");
            foreach (XmlNode x in nodes)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    Utility.WriteLine("requestStockWorker Canceled on DoWork");
                    break;
                }

                string email = x.SelectSingleNode("email").InnerText;
                string tname = x.SelectSingleNode("tname").InnerText + ".jpg";
                string path = "http://www.taoex.com/taoda/moban_pic/" + x.SelectSingleNode("dir").InnerText + "/" + tname;
                string outPath = PicPath + "/MobanBg/" + tname;
                // Names containing invalid file-name characters such as path separators, or equal
                // to "." or "..", are reported as errors and not downloaded.
                if (!IsPlainFileName(tname))
                {
                    curStep++;
                    Utility.WriteLine("error:" + path);
                    worker.ReportProgress(curStep, new object[] { nodes.Count, null });
                    continue;
                }
                // Images already on disk are skipped with no progress report, so curStep counts
                // only entries that were rejected or attempted.
                if (!File.Exists(outPath))
                {
                    curStep++;
                    int retryCnt = 0;
                    // Each failed attempt waits 200 ms; the loop ends on a success or once
                    // retryCnt reaches 3.
                    while (!MyWebClient.DownloadFile(path, outPath) && retryCnt < 3)
                    {
                        retryCnt++;
                        Thread.Sleep(200);
                    }

                    // Success is judged by the retry count: failing twice and then succeeding
                    // leaves retryCnt at 2 and counts as success.
                    if (retryCnt < 3)
                    {
                        Utility.WriteLine("success:" + path);
                        // Single quotes in email and tname are doubled so they stay inside the
                        // N'...' literals. The line ends with CRLF, so the appended calls form one
                        // script under the DECLARE header.
                        string sql = string.Format("EXEC [dbo].[proc_ExpressTemplate_Create] @out_TemplateId = @out_TemplateId OUTPUT,@OrganId = NULL,@Name = N'{0}',@PublishType = 4,@Content = N'',@ReportFile = N'',@Background = N'http://app.example/UpFile/Express/MobanBg/{1}',@Note = N'模板背景',@CreateDate = N'{2}',@OperatorId = N'';\r\n", email.Replace("'", "''"), tname.Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        worker.ReportProgress(curStep, new object[] { nodes.Count, sql });
                    }
                    else
                    {
                        Utility.WriteLine("error:" + path);
                        worker.ReportProgress(curStep, new object[] { nodes.Count, null });
                    }
                }
            }
            // Also reached after a cancel break; RunWorkerCompleted does not read Result.
            e.Result = true;
        }


        /// <summary>
        /// For example, "a.jpg" passes, while "x/a.jpg" fails because '/' is an invalid file-name
        /// character.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "."
                && name != "..";
        }

        /// <summary>
        /// ProgressPercentage carries the step count, not a percent. Step 1 is the XML fetch, step
        /// 2 is the first image entry and resizes the bar to the member count, and later steps move
        /// the bar to step minus one.
        /// </summary>
        void requestStockWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object[] arr = e.UserState as object[];
            int total = (int)arr[0];
            string sql = (string)arr[1];

            // Reports can still arrive after the form is closed and disposed; they are dropped
            // here.
            if (this.IsDisposed)
            {
                return;
            }
            else if (e.ProgressPercentage == 1)
            {
                this.txtLog.Text = "DECLARE @out_TemplateId int;\r\n";
                Utility.SetProgressBar(this, e.ProgressPercentage, "正在下载，已成功获取xml...");
                return;
            }
            else if (e.ProgressPercentage == 2)
            {
                Utility.ShowProgressBar(this, total, "准备下载背景图片...");
            }

            if (sql != null)
            {
                this.txtLog.Text = txtLog.Text + sql;
            }
            // For example, step 4 is the third image entry and sets the bar to 3.
            Utility.SetProgressBar(this, e.ProgressPercentage - 1, "正在下载，已成功 " + (e.ProgressPercentage - 1) + " 项...");
        }

        void requestStockWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button1.Enabled = true;
            Utility.CancelProgressBar(this);
            // Skipped once the form is disposed, because the message box uses the form as its
            // owner.
            if (e.Error != null && !this.IsDisposed)
            {
                MessageBox.Show(this, e.Error.Message);
            }
            return;
        }

        /// <summary>
        /// Only requests cancellation; the worker stops at its next check between entries.
        /// </summary>
        private void DownloadPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (requestStockWorker != null)
            {
                requestStockWorker.CancelAsync();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DirectoryInfo dir = new DirectoryInfo(PicPath + @"/MobanBg");
            // Top-level .jpg files only, so images in the Small subfolder are not processed again.
            FileInfo[] files = dir.GetFiles("*.jpg", SearchOption.TopDirectoryOnly);
            for (int i = 0; i != files.Length; i++)
            {
                FileInfo f = files[i];

                string thumbnailPath = PicPath + @"/MobanBg/Small/" + f.Name;
                // Existing thumbnails are kept. The Small folder must already exist, or Save
                // throws.
                if (!File.Exists(thumbnailPath))
                {
                    // Both images are disposed after saving, which releases the lock that FromFile
                    // holds on the source file.
                    using (Image img = Image.FromFile(f.FullName))
                    using (Image cutImage = ImageLoader.CutForCustom(img, 230, 140, 80))
                    {
                        cutImage.Save(thumbnailPath);
                    }
                }
            }
        }
    }
}
