/*
 * Downloads a shop's orders and order statuses into the local database, shows progress, and offers
 * a manual fallback when the data file cannot be fetched. Loading the dialog starts a
 * BackgroundWorker. The worker first uploads locally changed statuses. Nicks starting with "JD:"
 * then page through JdClient order searches; any other nick asks the RDS server for a data file,
 * downloads it, decompresses it when needed and imports it line by line. Progress goes through
 * ReportProgress, where 999 is not a percentage but a signal carrying the file address, and it
 * reveals the manual group so the user can fetch that file elsewhere and import it with a second
 * worker that shares ImportTradeFromFile. A null or empty result ends the dialog with
 * DialogResult.OK; any other text is shown in red.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Top.Api.Response;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;
using System.ComponentModel;
using System.IO;
using System.Net;
using Top.Api.Util;
using Telvovio.Api.Response;
using Evmenia.DranoNo.Windows.Properties;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgLoadTrades : Form
    {
        /// <summary>
        /// Timestamp in "yyyy-MM-dd HH:mm:ss" form, or null when no status update is stored. It is
        /// set in requestDataWorker_DoWork and read again by ImportTradeFromFile when a data file
        /// asks for a separate status download.
        /// </summary>
        private string statusModified = null;
        /// <summary>
        /// True while a worker is loading data, and FormClosing uses it to ask before closing. It
        /// is set on the worker thread and cleared in the completion handlers.
        /// </summary>
        private bool onRunning = false;

        public DlgLoadTrades()
        {
            InitializeComponent();
        }

        private string sellerNick = null;
        /// <summary>
        /// Must be set before the dialog is shown, because an empty value makes Load show a message
        /// and close.
        /// </summary>
        public string SellerNick
        {
            get { return sellerNick; }
            set { sellerNick = value; }
        }

        private void DlgLoadTrades_Load(object sender, EventArgs e)
        {
            // Without a shop nothing can be requested, so the dialog closes at once and no worker
            // starts.
            if (string.IsNullOrEmpty(SellerNick))
            {
                MessageBox.Show("没有店铺");
                this.Close();
            }
            else
            {
                labNick.Text = SellerNick;
                // Placeholder text until the first progress report arrives.
                labProgress.Text = "..%";
                progressBar1.Maximum = 100;
                progressBar1.Value = 0;
                labError.Text = string.Empty;

                // A new worker is created for each load, so ProgressChanged and RunWorkerCompleted
                // run on the UI thread while the network and database work runs off it.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(requestDataWorker_DoWork);
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += new ProgressChangedEventHandler(requestDataWorker_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDataWorker_RunWorkerCompleted);
                worker.RunWorkerAsync();
            }
        }

        private void requestDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            onRunning = true;

            // Local status changes are uploaded before the last status timestamp is read and fresh
            // statuses are pulled, so within one run the push comes ahead of the pull.
            SubmitUpdateStatus();

            this.statusModified = null;
            // DateTime.MinValue means no update is stored and leaves statusModified null, which
            // later widens the status download to 30 days.
            DateTime lastStatusModified = TradeStatusManager.GetTopTradeStatusLastUpdated(SellerNick);
            if (!lastStatusModified.Equals(DateTime.MinValue))
            {
                this.statusModified = lastStatusModified.ToString("yyyy-MM-dd HH:mm:ss");
            }

            string result;
            // The "JD:" prefix on the nick selects the JdClient path, whose start times come from
            // GetJDLastModified inside RequestJDData.
            if (SellerNick.StartsWith("JD:"))
            {
                result = RequestJDData(sender as BackgroundWorker, SellerNick, this.statusModified);
                e.Result = result;
            }
            else
            {
                string tradeModified = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.GetLastModified(SellerNick, false);
                string fenxiaoModified = null;
                // Distribution orders are requested only when they are enabled and the nick is not
                // in the comma-terminated UnfenxiaoNicks list. Searching for the nick plus ","
                // keeps "shop" from matching an entry "shop2,". Otherwise "no" is sent, and
                // CutOff15Day passes it through unchanged because it is shorter than 11
                // characters.
                if (Utility.EnableFenXiao && UserSetting.UnfenxiaoNicks.IndexOf(SellerNick + ",") < 0)
                    fenxiaoModified = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.GetLastModified(SellerNick, true);
                else fenxiaoModified = "no";

                result = RequestData(sender as BackgroundWorker, SellerNick, tradeModified, statusModified, fenxiaoModified);
                e.Result = result;
            }
        }

        /// <summary>
        /// 京东店铺的操作
        /// </summary>
        /// <param name="backgroundWorker"></param>
        /// <param name="SellerNick"></param>
        /// <param name="statusModified"></param>
        /// <returns></returns>
        private string RequestJDData(BackgroundWorker backgroundWorker, string SellerNick, string statusModified)
        {
            // Without a cached status there is no session key, so the user is told to authorize
            // again.
            DranoNo.DataProviders.Entities.TaobaoStatus stat = AppCache.FindTaobaoStatus(SellerNick);
            if (stat == null)
                return "店铺未授权，请重新授权！";

            string error = null;
            int total = 0;
            int count = 0;
            // A page shorter than this ends a pass, so a pass whose last page holds exactly 40
            // trades requests one more page.
            int pageSize = 40;

            //已发货之前状态 WAIT_SEND_GOODS
            string created = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.GetJDLastModified(SellerNick, true);

            // Read once per pass, so every page in the pass uses the same end time.
            DateTime sysTime = AppCache.SystemTime;
            for (int page = 1; page < int.MaxValue; page++)
            {
                JdClient client = new JdClient(stat.SessionKey);
                Telvovio.Api.Request.OrderSearchRequest request = new Telvovio.Api.Request.OrderSearchRequest();
                // The date window is set only when the stored timestamp falls within the last
                // month. An older or missing timestamp sends no start or end date.
                if (created != null && DateTime.Parse(created) > sysTime.AddMonths(-1))
                {
                    request.startDate = created;
                    request.endDate = sysTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // The first pass asks only for orders waiting for stock-out, starting from
                // GetJDLastModified(SellerNick, true).
                request.orderState = "WAIT_SELLER_STOCK_OUT";
                request.page = page.ToString();
                request.pageSize = pageSize.ToString();
                request.optionalFields = "pay_type,order_total_price,order_seller_price,order_payment,freight_price,seller_discount,balance_used,order_state,return_order,invoice_info,order_remark,order_start_time,order_end_time,modified,vender_remark,pin,waybill,logistics_id,consignee_info,item_info_list,coupon_detail_list";
                OrderSearchResponse response = client.Request<OrderSearchResponse>(request);
                if (response == null)
                {
                    error = "网络中断，请重新刷新";
                    break;
                }
                if (response.IsError)
                {
                    error = response.SubErrMsg;
                    break;
                }

                int tempTotalResults = 0;
                // ParseTrades returns the total result count through tempTotalResults. A null list
                // means the response could not be parsed, and the pass ends with an error.
                var trades = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.ParseTrades(SellerNick, response.orderSearch, out tempTotalResults);
                if (trades == null)
                {
                    error = "解析订单数据出错";
                    break;
                }

                if (trades.Count > 0)
                {
                    // The total comes from the first non-empty page that reports one and is kept
                    // for the rest of the pass.
                    if (tempTotalResults > 0 && total <= 0)
                        total = tempTotalResults;

                    Evmenia.DranoNo.Windows.Dbase.TBTradeManager.SaveTrades(trades);
                    count += trades.Count;

                    if (total > 0)
                    {
                        // This pass fills 0 to 30 percent. With a total of 100 and 40 saved so
                        // far, 40 / 100 * 30 = 12.
                        int progress = (int)((float)count / (float)total * 30);
                        backgroundWorker.ReportProgress(progress);
                    }
                }
                if (trades.Count < pageSize)
                    break;
            }

            // A failure in the first pass skips the second pass and the status download.
            if (error != null)
                return error;

            // The second pass resets the counters and takes its own start time from
            // GetJDLastModified(SellerNick, false).
            total = 0;
            count = 0;
            created = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.GetJDLastModified(SellerNick, false);
            sysTime = AppCache.SystemTime;
            {
                for (int page = 1; page < int.MaxValue; page++)
                {
                    JdClient client = new JdClient(stat.SessionKey);
                    Telvovio.Api.Request.OrderSearchRequest request = new Telvovio.Api.Request.OrderSearchRequest();
                    if (created != null && DateTime.Parse(created) > sysTime.AddMonths(-1))
                    {
                        request.startDate = created;
                        request.endDate = sysTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // All remaining order states are fetched together as one comma-separated list.
                    request.orderState = "WAIT_GOODS_RECEIVE_CONFIRM,WAIT_SELLER_DELIVERY,FINISHED_L,TRADE_CANCELED,LOCKED";
                    request.page = page.ToString();
                    request.pageSize = pageSize.ToString();
                    request.optionalFields = "pay_type,order_total_price,order_seller_price,order_payment,freight_price,seller_discount,balance_used,order_state,return_order,invoice_info,order_remark,order_start_time,order_end_time,modified,vender_remark,pin,waybill,logistics_id,consignee_info,item_info_list,coupon_detail_list";
                    OrderSearchResponse response = client.Request<OrderSearchResponse>(request);
                    if (response == null)
                    {
                        error = "网络中断，请重新刷新";
                        break;
                    }
                    if (response.IsError)
                    {
                        error = response.SubErrMsg;
                        break;
                    }

                    int tempTotalResults = 0;
                    var trades = Evmenia.DranoNo.Windows.Dbase.TBTradeManager.ParseTrades(SellerNick, response.orderSearch, out tempTotalResults);
                    if (trades == null)
                    {
                        error = "解析订单数据出错";
                        break;
                    }

                    if (trades.Count > 0)
                    {
                        if (tempTotalResults > 0 && total <= 0)
                            total = tempTotalResults;

                        Evmenia.DranoNo.Windows.Dbase.TBTradeManager.SaveTrades(trades);
                        count += trades.Count;

                        if (total > 0)
                        {
                            // This pass fills 30 to 98 percent. With a total of 100 and 40 saved,
                            // 40 / 100 * 68 + 30 = 57.
                            int progress = (int)((float)count / (float)total * 68) + 30;
                            backgroundWorker.ReportProgress(progress);
                        }
                    }
                    if (trades.Count < pageSize)
                        break;
                }
            }

            //下载订单状态
            DownloadTradeStatus(SellerNick, statusModified);
            // Statuses are pulled even when the second pass ended with an error, and 100 is
            // reported after that. The returned error, null on success, decides how the dialog
            // ends.
            backgroundWorker.ReportProgress(100);

            return error;

        }
        /// <summary>
        /// Pulls statuses changed since statusModified, or from the last 30 days when it is null,
        /// through an ExpressService action on the HTTP server. A usable reply ends with "]" and
        /// holds a timestamp on its first line, followed by a JSON array of statuses. The timestamp
        /// is stored as the new last-updated mark even when the array is empty.
        /// </summary>
        private static void DownloadTradeStatus(string sellerNick, string statusModified)
        {
            //从云平台批量下载最近的订单状态
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection keys = new NameValueCollection();
            keys.Add("service", "ExpressService");
            keys.Add("action", "GetTopTradeStatusListV2");
            keys.Add("param1", sellerNick);
            if (statusModified == null)
                keys.Add("param2", AppCache.SystemTime.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss"));
            else
                keys.Add("param2", statusModified);

            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), keys);
            result.Status = client.StatusCode;
            client = null;

            // A reply that is not OK or does not end in "]" is passed over without an error, and
            // the stored mark stays as it was.
            if (result.Status.Equals(HttpStatusCode.OK) && result.Text.Trim().EndsWith("]"))
            {
                StringReader sr = new StringReader(result.Text.Trim());
                try
                {
                    //先取生成的时间
                    DateTime lastModified = DateTime.Parse(sr.ReadLine());
                    //解析状态数据
                    List<TopTradeStatus> tradeStatuses = TopTradeStatus.ParseJSONArray(sr.ReadToEnd());
                    if (tradeStatuses.Count > 0)
                        Evmenia.DranoNo.Windows.Dbase.TradeStatusManager.CreateOrUpdate(tradeStatuses);

                    Evmenia.DranoNo.Windows.Dbase.TradeStatusManager.SetTopTradeStatusLastUpdated(sellerNick, lastModified);
                }
                finally
                {
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// 从云平台下载订单数据文件并导入
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="sellerNick"></param>
        /// <param name="tradeModified"></param>
        /// <param name="statusModified"></param>
        /// <param name="fenxiaoModified"></param>
        /// <returns></returns>
        private string RequestData(BackgroundWorker worker, string sellerNick, string tradeModified, string statusModified, string fenxiaoModified)
        {
            // Returns null on success or the message to show. DownloadFile also fills error
            // through its ref parameter.
            string error = null;
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection keys = new NameValueCollection();
            // The nick is sent encrypted with Utility.DESEncrypt, and each timestamp is pulled
            // forward by CutOff15Day so that no request reaches back more than 15 days.
            keys.Add("SellerNick", Utility.DESEncrypt(sellerNick));
            if (tradeModified != null)
            {
                keys.Add("TradeModified", CutOff15Day(tradeModified));   //从云平台同步15天的订单
            }
            if (statusModified != null)
            {
                keys.Add("StatusModify", CutOff15Day(statusModified));
            }
            // When distribution orders are off, fenxiaoModified is "no". That value is not empty,
            // so it is still sent.
            if (!string.IsNullOrEmpty(fenxiaoModified))
            {
                keys.Add("FenxiaoModify", CutOff15Day(fenxiaoModified));
            }
            ResponseResult result = new ResponseResult();
            // keys[...] returns null for a timestamp that was not added, so the log shows it as
            // empty.
            Utility.WriteLine(DateTime.Now.ToString("mm:ss.fff") + " SellerNick=" + sellerNick + ",TradeModified=" + keys["TradeModified"] + ",StatusModify=" + keys["StatusModify"]);
            // The reply body is a path relative to RdsServerAddress, or empty when the server
            // produced no file.
            result.Text = client.Post(Utility.RdsServerAddress + "/RdsTradeZipV4.aspx", keys);
            result.Status = client.StatusCode;
            client = null;
            // The dialog may have been closed while the post was waiting. Returning null then ends
            // the worker without touching the form.
            if (this.IsDisposed) return null;

            if (result.Status.Equals(HttpStatusCode.OK))
            {
                if (result.Text.Trim().Length > 0)
                {
                    Utility.WriteLine(DateTime.Now.ToString("mm:ss.fff") + " BeginDownload:" + result.Text.Trim());
                    //下载成功，将下载地址保存到变量
                    string fileurl = Utility.RdsServerAddress + "/" + result.Text.Trim();

                    //下载文件
                    string file = DownloadFile(worker, fileurl, ref error);
                    if (file != null)
                    {
                        //解压缩文件
                        string fileOrin = file;
                        // A ".txt" path holds gzip data, which is unpacked to a separate ".rds"
                        // cache file before the download is deleted. Any other path is read as it
                        // is.
                        if (result.Text.Trim().EndsWith(".txt"))
                        {
                            fileOrin = Application.StartupPath + "\\Data\\cache_" + Utility.Ticket.UserId + "_" + DateTime.Now.Millisecond + ".rds";
                            GZipWrapper.DeCompressFile(file, fileOrin);
                            File.Delete(file);
                        }

                        // If the file to read is not there, the dialog reports a missing data file
                        // instead of importing.
                        if (File.Exists(fileOrin))
                        {
                            using (StreamReader sw = new StreamReader(fileOrin, Encoding.UTF8))
                            {
                                // A null worker turns off the per-line progress inside the import,
                                // so the bar jumps straight to 100 afterwards. The import's error,
                                // if any, becomes the result.
                                error = ImportTradeFromFile(sw, null);
                                worker.ReportProgress(100);
                            }
                            // A failure to delete the cache file is only logged, so it does not
                            // turn a successful import into an error.
                            try
                            {
                                File.Delete(fileOrin);
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLine(ex.ToString());
                            }
                        }
                        else
                        {
                            error = "出错了：缺少数据文件";
                        }
                    }
                    else
                    {
                        // The 999 report carries the address and makes ProgressChanged show the
                        // manual group. error already holds the message from DownloadFile, so that
                        // message is shown as well.
                        worker.ReportProgress(999, fileurl);
                    }
                }
                else
                {
                    error = "出错了：无法从云端下载数据";
                }
            }
            else
            {
                error = Utility.ParseError(result.Status).Message;
            }
            return error;
        }

        /// <summary>
        /// Reads the data file in this layout: JSON trade responses one per line up to an empty
        /// line, then a line with the latest status time, then a status line, then the rest of the
        /// file as one distribution order response. Any exception becomes the returned message, and
        /// null means success. With a worker, each trade line adds 5 percent up to 95, so 19 lines
        /// reach 95 and later lines add nothing.
        /// </summary>
        private string ImportTradeFromFile(StreamReader sr, BackgroundWorker worker)
        {
            try
            {
                int percentage = 0;

                string line = sr.ReadLine();
                // An empty line ends the trade section.
                while (line.Length > 0)
                {
                    TradesSoldGetResponse trades = TopUtils.ParseResponse<TradesSoldGetResponse>(line);
                    if (trades != null && trades.Trades != null)
                    {
                        Evmenia.DranoNo.Windows.Dbase.TBTradeManager.SaveTrades(trades.Trades);

                    }
                    if (worker != null && percentage < 95)
                    {
                        percentage += 5;
                        worker.ReportProgress(percentage);
                    }
                    line = sr.ReadLine();
                }

                // An empty time line leaves the stored status timestamp unchanged.
                string maxStatusModified = sr.ReadLine();
                if (maxStatusModified.Length > 0)
                {
                    DateTime maxModified = DateTime.Parse(maxStatusModified);
                    Evmenia.DranoNo.Windows.Dbase.TradeStatusManager.SetTopTradeStatusLastUpdated(this.SellerNick, maxModified);
                }

                string status = sr.ReadLine();
                // A line longer than 10 characters is taken as a JSON status array. The exact text
                // "null" instead triggers DownloadTradeStatus with the statusModified kept by the
                // form. Any other short line means no statuses.
                if (status.Length > 10)
                {

                    //订单状态保存到本地
                    List<TopTradeStatus> tradeStatuses = TopTradeStatus.ParseJSONArray(status);
                    if (tradeStatuses.Count > 0)
                        Evmenia.DranoNo.Windows.Dbase.TradeStatusManager.CreateOrUpdate(tradeStatuses);
                }
                else if ("null".Equals(status))
                {
                    //老版本调用的数据文件，重新调用接口下载订单状态
                    DownloadTradeStatus(this.SellerNick, this.statusModified);
                }

                if (worker != null)
                {
                    // 98 marks the status step as done before the distribution orders are handled.
                    worker.ReportProgress(98);
                }

                string fenxiao = sr.ReadToEnd();
                // Text of 10 characters or fewer is treated as no distribution data.
                if (fenxiao.Length > 10)
                {
                    FenxiaoOrdersGetResponse response = TopUtils.ParseResponse<FenxiaoOrdersGetResponse>(fenxiao);
                    // Purchase orders are converted by ParseTrades for this nick and saved the
                    // same way as ordinary trades.
                    if (response != null && response.PurchaseOrders != null)
                        Evmenia.DranoNo.Windows.Dbase.TBTradeManager.SaveTrades(Evmenia.DranoNo.Windows.Dbase.TBTradeManager.ParseTrades(this.SellerNick, response.PurchaseOrders));
                }

                sr.Close();

                if (worker != null)
                {
                    worker.ReportProgress(100);
                }

                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Clamps a "yyyy-MM-dd HH:mm:ss" timestamp to no earlier than 15 days before
        /// AppCache.SystemTime. A value 20 days back becomes exactly 15 days back, while one 3 days
        /// back is returned unchanged. Strings of 10 characters or fewer, such as a bare date or
        /// "no", are returned as they are without parsing.
        /// </summary>
        public static string CutOff15Day(string date)
        {
            if (date.Length > 10)
            {
                DateTime start = DateTime.Parse(date);
                if (start < AppCache.SystemTime.AddDays(-15))
                {
                    return AppCache.SystemTime.AddDays(-15).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            return date;
        }

        /// <summary>
        /// 下载文件，并报告进度
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="url"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static string DownloadFile(System.ComponentModel.BackgroundWorker worker, string url, ref string error)
        {
            // Reporting 0 first resets the bar. The file goes to one cache path per user, "cache_"
            // plus UserId plus ".tmp", which FileMode.Create replaces. The method returns that
            // path, or null with error filled in.
            worker.ReportProgress(0);

            long length = 0;
            string file = Application.StartupPath + "\\Data\\cache_" + Utility.Ticket.UserId + ".tmp";
            try
            {
                //初始化WebRequest对象
                WebRequest webRequest = WebRequest.Create(url);
                WebResponse webResponse = webRequest.GetResponse();

                //获取远程文件的大小
                long totalSize = webResponse.ContentLength;
                Stream netStream = webResponse.GetResponseStream();
                using (FileStream localStream = new FileStream(file, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[10240];
                    while (true)
                    {
                        int sizeOnce = netStream.Read(buffer, 0, buffer.Length);
                        if (sizeOnce <= 0)
                            break;

                        length += sizeOnce;
                        localStream.Write(buffer, 0, sizeOnce);
                        // ContentLength is -1 when the server sends no length, and 0 is then
                        // reported. The result is capped at 99 so that 100 is only reported after
                        // the import.
                        int percent = totalSize > 0 ? (int)((float)length * 100 / totalSize) : 0;
                        if (percent > 99)
                        {
                            percent = 99;
                        }
                        worker.ReportProgress(percent);
                    }
                    netStream.Close();
                    localStream.Close();
                }

                worker.ReportProgress(99);
                return file;
            }
            catch (System.Net.Sockets.SocketException sex)
            {
                // A socket failure after some bytes were written hands over to the overload, which
                // appends to the partial file and asks for the rest with a range request. A
                // failure before the first byte, or any other exception, returns null with the
                // message in error.
                if (length > 0)
                {
                    //发生异常的时候尝试续传，如果失败再报错
                    return DownloadFile(worker, file, url, ref error);
                }
                else
                {
                    error = "出错了：" + sex.Message;
                    return null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                error = "出错了：" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Resumes a partial download. It opens the file in append mode, takes the current length
        /// as the range start and appends the remaining bytes. It makes one attempt, and any
        /// exception returns null with the message in error.
        /// </summary>
        private static string DownloadFile(System.ComponentModel.BackgroundWorker worker, string filePath, string url, ref string error)
        {
            using (FileStream localStream = new FileStream(filePath, FileMode.Append, FileAccess.Write))
            {
                long length = localStream.Length;

                try
                {
                    //初始化HttpWebRequest对象
                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                    // Requests bytes from the current file length onward. With 5000 bytes already
                    // on disk, the range starts at byte 5000.
                    webRequest.AddRange((int)length);

                    WebResponse webResponse = webRequest.GetResponse();
                    long totalSize = webResponse.ContentLength;

                    Stream netStream = webResponse.GetResponseStream();

                    byte[] buffer = new byte[10240];
                    while (true)
                    {
                        int sizeOnce = netStream.Read(buffer, 0, buffer.Length);
                        if (sizeOnce <= 0)
                            break;

                        length += sizeOnce;
                        localStream.Write(buffer, 0, sizeOnce);
                        // Here totalSize is the length of the remaining range, not the whole file,
                        // so the percentage can run past 100 and is capped at 99; with no length, 0.
                        int percent = totalSize > 0 ? (int)((float)length * 100 / totalSize) : 0;
                        if (percent > 99)
                        {
                            percent = 99;
                        }
                        worker.ReportProgress(percent);
                    }
                    netStream.Close();
                    localStream.Close();

                    worker.ReportProgress(99);

                    return filePath;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    error = "出错了：" + ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Values below 100 are shown as percentages. 999 carries the file address in UserState and
        /// switches to manual mode. Any other value of 100 or more, including 100 itself, fills the
        /// bar.
        /// </summary>
        private void requestDataWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            if (e.ProgressPercentage < this.progressBar1.Maximum)
            {
                this.progressBar1.Value = e.ProgressPercentage;
                this.labProgress.Text = e.ProgressPercentage + "%";
            }
            else if (e.ProgressPercentage == 999)
            {
                //显示手动导入功能
                this.btnCopyUrl.Tag = e.UserState as string;
                this.grpManual.Visible = true;
                // The designer gives a client height of 93 with the group placed at 93 and 131
                // high. Raising the form height to 270 brings the group into view.
                this.Height = 270;
                // The bar restarts at 0 for a manual import that may follow.
                progressBar1.Value = 0;
                labProgress.Text = "0%";
            }
            else
            {
                this.progressBar1.Value = this.progressBar1.Maximum;
                this.labProgress.Text = "100%";
            }
        }

        private void requestDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            onRunning = false;

            // e.Error holds an exception thrown in DoWork, and its message is shown the same way
            // as a returned error.
            string result = e.Error != null ? e.Error.Message : e.Result as string;
            if (string.IsNullOrEmpty(result))
            {
                // Setting DialogResult on a modal form closes it. onRunning is already false, so
                // FormClosing does not ask.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                labError.Text = result;
            }

        }

        /// <summary>
        /// Collects the statuses marked as changed, joins their JSON into one array, gzips it and
        /// posts it to ExpressService. A failed post is retried up to three attempts in all, with a
        /// one-second pause between them. The changes are marked as uploaded only when a reply is
        /// OK and Utility.ParseError finds no error; otherwise they stay pending for the next call.
        /// Nothing is posted when the list is empty.
        /// </summary>
        public static void SubmitUpdateStatus()
        {
            //此方法只用作首个线程中，所以将本地状态保存到云平台时不会有重复的订单

            DateTime sysTime = AppCache.SystemTime;

            List<TopTradeStatus> modifieds = TradeStatusManager.GetChangedList();
            if (modifieds.Count > 0)
            {
                Utility.WriteLine("SubmitUpdateStatus:" + modifieds.Count);
                StringBuilder sb = new StringBuilder("[");
                foreach (TopTradeStatus ts in modifieds)
                {
                    // sb starts as "[", so a length above 1 means an item is already in it and a
                    // comma is needed first.
                    if (sb.Length > 1)
                        sb.Append(",");
                    sb.Append(ts.ToJSONString());
                }
                sb.Append("]");

                MyWebClient client = new MyWebClient();
                client.Encoding = Encoding.UTF8;
                NameValueCollection keys = new NameValueCollection();
                keys.Add("service", "ExpressService");
                keys.Add("action", "UpdateTopTradeStatusListGZip");

                //压缩订单数据
                keys.Add("param1", GZipWrapper.Compress(sb.ToString()));
                ResponseResult result = new ResponseResult();

                int tryCount = 0;

                do
                {
                    result.Text = client.Post(Utility.GetHttpServerAddress(), keys);
                    result.Status = client.StatusCode;
                    tryCount++;

                    if (result.Status != HttpStatusCode.OK && tryCount < 3)
                        System.Threading.Thread.Sleep(1000); //忙的时候停一秒然后重试
                }
                while (result.Status != HttpStatusCode.OK && tryCount < 3); //最多三次
                client = null;

                ResponseError error = null;
                if (result.Status.Equals(HttpStatusCode.OK))
                {
                    error = Utility.ParseError(result.Text);
                    if (error == null)
                    {
                        // sysTime was read before GetChangedList, so the uploaded mark uses the
                        // time the list was taken.
                        TradeStatusManager.SetChangedHadUploaded(sysTime);
                        Utility.WriteLine("SubmitUpdateStatus Completed:" + "Success");
                    }
                }
            }
        }

        /// <summary>
        /// Posts an already compressed status array, passed as the worker argument, with up to
        /// three attempts like SubmitUpdateStatus. It stores the final ResponseResult in e.Result
        /// without parsing it.
        /// </summary>
        private void requestUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection keys = new NameValueCollection();
            keys.Add("service", "ExpressService");
            keys.Add("action", "UpdateTopTradeStatusListGZip");

            keys.Add("param1", (string)e.Argument);

            ResponseResult result = new ResponseResult();
            int tryCount = 0;

            do
            {
                result.Text = client.Post(Utility.GetHttpServerAddress(), keys);
                result.Status = client.StatusCode;
                tryCount++;

                if (result.Status != HttpStatusCode.OK && tryCount < 3)
                    System.Threading.Thread.Sleep(1000); //忙的时候停一秒然后重试
            }
            while (result.Status != HttpStatusCode.OK && tryCount < 3); //最多三次
            client = null;

            e.Result = result;
        }
        /// <summary>
        /// Logs completion and, if the form is still open, calls Utility.CancelWait on it.
        /// </summary>
        private void requestUpdateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Utility.WriteLine("SubmitUpdateStatus Completed");
            if (this.IsDisposed)
                return;

            Utility.CancelWait(this);

            ResponseResult result = e.Result as ResponseResult;
        }

        private void DlgLoadTrades_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a running load asks for confirmation. Answering no cancels the close and the
            // worker keeps running; when nothing is running the close goes ahead.
            if (onRunning)
            {
                if (Utility.ShowConfirmDialog("正在下载订单，确定要取消吗？"))
                {
                    e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }
        }

        private void btnCopyUrl_Click(object sender, EventArgs e)
        {
            // Tag holds the address that came with the 999 progress report.
            Clipboard.SetText(btnCopyUrl.Tag as string);
            MessageBox.Show("已复制好下载地址，请开启第三方下载工具进行下载");
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            // The data file as downloaded from the copied address (".txt", gzip) or already unpacked
            // (".zip", UTF-8 text), in the same layout as the downloaded file.
            fd.Filter = "数据文件|*.txt;*.zip;";
            fd.CheckPathExists = true;
            fd.CheckFileExists = true;
            fd.Multiselect = false;
            // The chosen file goes to a new worker that passes itself to ImportTradeFromFile, so
            // here, unlike on the automatic path, the bar advances with each trade line.
            if (fd.ShowDialog(this).Equals(DialogResult.OK))
            {
                labError.Text = "正在进行手动模式...";
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(importDataWorker_DoWork);
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += new ProgressChangedEventHandler(importDataWorker_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(importDataWorker_RunWorkerCompleted);
                worker.RunWorkerAsync(fd.FileName);
            }
        }

        /// <summary>
        /// A ".txt" file is first unpacked to a temporary ".rds" file, which is imported and then
        /// removed. The chosen file itself is deleted only when the import returns no error.
        /// </summary>
        private void importDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            onRunning = true;

            string file = e.Argument as string;
            string error = null;
            string data = file;
            if (file.EndsWith(".txt") && File.Exists(file))
            {
                data = Application.StartupPath + "\\Data\\cache_" + Utility.Ticket.UserId + "_" + DateTime.Now.Millisecond + ".rds";
                GZipWrapper.DeCompressFile(file, data);
            }
            if (File.Exists(data))
            {
                using (StreamReader sw = new StreamReader(data, Encoding.UTF8))
                {
                    error = ImportTradeFromFile(sw, sender as BackgroundWorker);
                }
                if (data != file)
                {
                    File.Delete(data);
                }
            }
            if (error == null)
            {
                File.Delete(file);
            }
            e.Result = error;
        }

        private void importDataWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            // Same mapping as requestDataWorker_ProgressChanged but without the 999 case, since
            // the import reports only values from 0 to 100.
            if (e.ProgressPercentage < this.progressBar1.Maximum)
            {
                this.progressBar1.Value = e.ProgressPercentage;
                this.labProgress.Text = e.ProgressPercentage + "%";
            }
            else
            {
                this.progressBar1.Value = this.progressBar1.Maximum;
                this.labProgress.Text = "100%";
            }
        }

        private void importDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            onRunning = false;

            string result = e.Result as string;
            // A null or empty result closes the dialog with OK. Otherwise the message stays on the
            // form in red, and the user can try another file.
            if (string.IsNullOrEmpty(result))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                labError.Text = result;
            }

        }

    }
}
