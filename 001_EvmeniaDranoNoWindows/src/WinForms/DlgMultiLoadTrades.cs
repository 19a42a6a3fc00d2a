/*
 * Downloads orders for every shop in AppCache.TaobaoStatusList on a BackgroundWorker and shows
 * per-shop progress in the grid. Load adds one row per shop, then starts the worker. DoWork sends
 * each shop either to the JD order search API or to the RDS server, which returns a file holding
 * trades, statuses and distribution orders. Each stage reports through ReportProgress with a
 * string array of shop nick, status text and error flag, and ProgressChanged updates the row whose
 * first cell matches the nick. When the run completes, the dialog closes with OK unless
 * ConfirmError is set and some shop reported an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Net;
using System.Collections.Specialized;
using XPTable.Models;

using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.DataProviders.Entities;

using Top.Api.Domain;
using Top.Api.Response;
using Top.Api.Util;

using Telvovio.Api.Response;
using Telvovio.Api.Domain;
using Telvovio.Api.Request;

using System.IO;
using Top.Api.Request;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 下载订单对话框
    /// </summary>
    public partial class DlgMultiLoadTrades : Form
    {
        /// <summary>
        /// Set by the caller before showing the dialog. When true, the dialog stays open after
        /// errors so the red status texts can be read.
        /// </summary>
        bool confirmError = false;
        /// <summary>
        /// True while the worker runs. FormClosing asks for confirmation only during that time.
        /// </summary>
        bool onRunning = false;
        /// <summary>
        /// Set to true by any progress report whose flag is "1", or by an exception that escapes
        /// DoWork. Nothing here sets it back to false, so one failing shop is enough to keep the
        /// dialog open when ConfirmError is set.
        /// </summary>
        bool hasError = false;

        /// <summary>
        /// 指定当出现错误时是否由对话框确认结果
        /// </summary>
        public bool ConfirmError
        {
            get { return confirmError; }
            set { confirmError = value; }
        }

        public DlgMultiLoadTrades()
        {
            InitializeComponent();
        }

        private void DlgMultiLoadTrades_Load(object sender, EventArgs e)
        {
            tbShopRow.Rows.Clear();
            foreach (TaobaoStatus o in AppCache.TaobaoStatusList)
            {
				int rowIndex = tbShopRow.Rows.Add(BuildListItem(o));
            }

            // Rows exist before the worker starts, so the first progress report always has a row
            // to update. The worker is started from the UI thread, so ProgressChanged and
            // RunWorkerCompleted are raised back on it and can touch the grid directly.
            BackgroundWorker requestDataWorker = new BackgroundWorker();
            requestDataWorker.DoWork += new DoWorkEventHandler(requestDataWorker_DoWork);
            requestDataWorker.WorkerReportsProgress = true;
            requestDataWorker.ProgressChanged += new ProgressChangedEventHandler(requestDataWorker_ProgressChanged);
            requestDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestDataWorker_RunWorkerCompleted);
            requestDataWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 创建一个分行
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private Row BuildListItem(TaobaoStatus shop)
        {
            // Cell 0 holds the nick, which later serves as the lookup key. Cell 1 holds the
            // progress value, starting at 0. Cell 2 holds the status text.
            Cell[] cells = new Cell[]{ new Cell(shop.Nick)
											, new Cell((object)0) 
											, new Cell("等待...") };
            return new Row(cells);
        }

        private void requestDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            onRunning = true;

            DlgLoadTrades.SubmitUpdateStatus();

            // The per-shop try/catch turns an exception into an error row for that shop and
            // carries on, so one failing shop does not stop the others.
            foreach (TaobaoStatus o in AppCache.TaobaoStatusList)
            {
              try
              {
                string tradeStatusLastUpdated = null;
                // DateTime.MinValue means no status timestamp has been stored yet. The resulting
                // null omits StatusModify on the RDS path and makes DownloadTradeStatus fall back
                // to 30 days on the JD path.
                DateTime statusTime = TradeStatusManager.GetTopTradeStatusLastUpdated(o.Nick);
                if (!statusTime.Equals(DateTime.MinValue))
                {
                    tradeStatusLastUpdated = statusTime.ToString("yyyy-MM-dd HH:mm:ss");
                }


                // Nicks with the "JD:" prefix go to the JD order search. All other nicks go
                // through the RDS server.
                if (o.Nick.StartsWith("JD:"))
                {
                    RequestJDData(sender as BackgroundWorker, o.Nick, tradeStatusLastUpdated);
                }
                else
                {
                    string tradeLastModified = TBTradeManager.GetLastModified(o.Nick, false);
                    string fenxiaoLastModified = null;
                    // Distribution orders are requested only when enabled and the nick is not in
                    // UnfenxiaoNicks. The lookup matches the nick followed by a comma, so each
                    // entry in that list must end with a comma. The "no" marker is non-empty, so
                    // RequestData still posts it as FenxiaoModify.
                    if (Utility.EnableFenXiao && UserSetting.UnfenxiaoNicks.IndexOf(o.Nick + ",") < 0)
                    {
                        fenxiaoLastModified = TBTradeManager.GetLastModified(o.Nick, true);
                    }
                    else
                    {
                        fenxiaoLastModified = "no";
                    }

                    RequestData(sender as BackgroundWorker, o.Nick, tradeLastModified, tradeStatusLastUpdated, fenxiaoLastModified);
                }
              }
              catch (Exception ex)
              {
                (sender as BackgroundWorker).ReportProgress(-1, new string[] { o.Nick, "出错了：" + ex.Message, "1" });
              }
            }

            // Result is always true. Errors reach the user only through progress reports and the
            // hasError flag.
            e.Result = true;
        }


        #region 获取数据
        /// <summary>
        /// 下载京东相关信息
        /// </summary>
        /// <param name="backgroundWorker"></param>
        /// <param name="sellerNick"></param>
        /// <param name="statusModified"></param>
        /// <returns></returns>
        private void RequestJDData(BackgroundWorker backgroundWorker, string sellerNick, string statusModified)
        {
            // errorMsg doubles as the stop flag. Once it is set, the second pass is skipped and
            // the shop ends with an error report, though trade statuses are still downloaded.
            string errorMsg = null;

            //下载货到付款
            string startTime = null;
            int totalPatchCount = 0;
            int totalDownladedCount = 0;
            // Used both as the request size and as the end test: a page with fewer than 40 trades
            // is taken as the last one.
            int pageSize = 40;
            // Captured once, so every page of this pass uses the same end date.
            DateTime systemTime = AppCache.SystemTime;

            TaobaoStatus jdTaobaoToken = AppCache.FindTaobaoStatus(sellerNick);
            if (jdTaobaoToken == null)
            {
                errorMsg = "店铺未授权，请重新授权！";
            }

            if (errorMsg == null)
            {
                // Pass 1 fetches orders waiting for stock-out, starting at the stored
                // last-modified time. With no stored time, no date range is sent at all.
                startTime = TBTradeManager.GetJDLastModified(sellerNick, true);

                // Pages are numbered from 1. The loop ends only by a break, either on an error or
                // on a short page.
                for (int j = 1; j < int.MaxValue; j++)
                {
                    JdClient jdClient = new JdClient(jdTaobaoToken.SessionKey);
                    OrderSearchRequest oSearchRequest = new OrderSearchRequest();
                    if (startTime != null)
                    {
                        oSearchRequest.startDate = startTime;
                        oSearchRequest.endDate = systemTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    oSearchRequest.orderState = "WAIT_SELLER_STOCK_OUT";
                    oSearchRequest.page = j.ToString();
                    oSearchRequest.pageSize = pageSize.ToString();
                    oSearchRequest.optionalFields = "pay_type,order_total_price,order_seller_price,order_payment,freight_price,seller_discount,balance_used,order_state,return_order,invoice_info,order_remark,order_start_time,order_end_time,modified,vender_remark,pin,waybill,logistics_id,consignee_info,item_info_list,coupon_detail_list";

                    OrderSearchResponse oSearchResponse = jdClient.Request<OrderSearchResponse>(oSearchRequest);

                    if (oSearchResponse == null)
                    {
                        errorMsg = "网络中断，请重新刷新";
                        break;
                    }
                    else if (oSearchResponse.IsError)
                    {
                        errorMsg = oSearchResponse.SubErrMsg;
                        break;
                    }
                    else
                    {
                        int totalCount = 0;
                        List<Trade> jdTrades = TBTradeManager.ParseTrades(sellerNick, oSearchResponse.orderSearch, out totalCount);
                        if (jdTrades == null)
                        {
                            errorMsg = "解析订单数据出错";
                            break;
                        }
                        else
                        {
                            if (jdTrades.Count > 0)
                            {
                                // The total from the first non-empty page is kept for the whole
                                // pass, so percentages stay based on that first count.
                                if (totalCount > 0 && totalPatchCount <= 0)
                                {
                                    totalPatchCount = totalCount;
                                }
                                TBTradeManager.SaveTrades(jdTrades);
                                totalDownladedCount += jdTrades.Count;
                                if (totalPatchCount > 0)
                                {
                                    // Pass 1 maps onto 0–30 percent. For example, 20 of 80 trades
                                    // gives (int)(0.25 * 30) = 7.
                                    int p = (int)((float)totalDownladedCount / (float)totalPatchCount * 30);
                                    backgroundWorker.ReportProgress(p, new string[] { sellerNick, "下载订单", "0" });
                                }
                            }
                        }
                        // jdTrades is non-null here, because the null case has already broken out
                        // of the loop.
                        if (jdTrades.Count < pageSize)
                        {
                            break;
                        }
                    }
                }
            }

            if (errorMsg == null)
            {
                //下载非货到付款
                startTime = TBTradeManager.GetJDLastModified(sellerNick, false);
                // The clock and counters are reset so that pass 2 has its own date window and its
                // own progress scale.
                systemTime = AppCache.SystemTime;
                totalPatchCount = 0;
                totalDownladedCount = 0;
                for (int j = 1; j < int.MaxValue; j++)
                {
                    JdClient jdClient = new JdClient(jdTaobaoToken.SessionKey);
                    OrderSearchRequest oSearchRequest = new OrderSearchRequest();
                    if (startTime != null)
                    {
                        oSearchRequest.startDate = startTime;
                    }
                    else
                    {
                        // With no stored time, pass 2 looks back one month from the system time.
                        oSearchRequest.startDate = systemTime.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    oSearchRequest.endDate = systemTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Pass 2 asks for all the remaining order states in one comma-separated list.
                    oSearchRequest.orderState = "WAIT_GOODS_RECEIVE_CONFIRM,WAIT_SELLER_DELIVERY,FINISHED_L,TRADE_CANCELED,LOCKED";
                    oSearchRequest.page = j.ToString();
                    oSearchRequest.pageSize = pageSize.ToString();
                    oSearchRequest.optionalFields = "pay_type,order_total_price,order_seller_price,order_payment,freight_price,seller_discount,balance_used,order_state,return_order,invoice_info,order_remark,order_start_time,order_end_time,modified,vender_remark,pin,waybill,logistics_id,consignee_info,item_info_list,coupon_detail_list";

                    OrderSearchResponse oSearchResponse = jdClient.Request<OrderSearchResponse>(oSearchRequest);

                    if (oSearchResponse == null)
                    {
                        errorMsg = "网络中断，请重新刷新";
                        break;
                    }
                    else if (oSearchResponse.IsError)
                    {
                        errorMsg = oSearchResponse.SubErrMsg;
                        break;
                    }
                    else
                    {
                        int totalCount = 0;
                        List<Trade> jdTrades = TBTradeManager.ParseTrades(sellerNick, oSearchResponse.orderSearch, out totalCount);
                        if (jdTrades == null)
                        {
                            errorMsg = "解析订单数据出错";
                            break;
                        }
                        else
                        {
                            if (jdTrades.Count > 0)
                            {
                                if (totalCount > 0 && totalPatchCount <= 0)
                                {
                                    totalPatchCount = totalCount;
                                }
                                TBTradeManager.SaveTrades(jdTrades);
                                totalDownladedCount += jdTrades.Count;
                                if (totalPatchCount > 0)
                                {
                                    // Pass 2 maps onto 30–98 percent. For example, 40 of 80 trades
                                    // gives (int)(0.5 * 68 + 30) = 64. 100 is reported only after
                                    // statuses are fetched.
                                    int p = (int)((float)totalDownladedCount / (float)totalPatchCount * 68 + 30);
                                    backgroundWorker.ReportProgress(p, new string[] { sellerNick, "下载订单", "0" });
                                }
                            }
                        }
                        if (jdTrades.Count < pageSize)
                        {
                            break;
                        }
                    }
                }
            }

            // Runs whether or not the order passes failed, so statuses are refreshed even after an
            // error. An exception thrown here reaches the catch in DoWork.
            DownloadTradeStatus(sellerNick, statusModified);
            
            if (errorMsg == null)
            {
                backgroundWorker.ReportProgress(100, new string[] { sellerNick, "完成", "0" });
                return;
            }
            else
            {
                // Progress -1 leaves the bar where it stopped and turns the status text red.
                backgroundWorker.ReportProgress(-1, new string[] { sellerNick, "出错了：" + errorMsg, "1" });
            }
        }

        /// <summary>
        /// 下载备注
        /// </summary>
        /// <param name="sellerNick"></param>
        /// <param name="statusModified"></param>
        private static void DownloadTradeStatus(string sellerNick, string statusModified)
        {
            // Posts a service/action request to the HTTP server and stores the trade statuses it
            // returns.
            MyWebClient myWebClient = new MyWebClient();
            myWebClient.Encoding = Encoding.UTF8;
            NameValueCollection postValues = new NameValueCollection();

            postValues.Add("service", "ExpressService");
            postValues.Add("action", "GetTopTradeStatusListV2");
            postValues.Add("param1", sellerNick);

            // Without a stored timestamp, the request covers the 30 days before
            // AppCache.SystemTime.
            if (statusModified == null)
            {
                postValues.Add("param2", AppCache.SystemTime.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                postValues.Add("param2", statusModified);
            }

            ResponseResult response = new ResponseResult();
            //发送请求
            response.Text = myWebClient.Post(Utility.GetHttpServerAddress(), postValues);
            response.Status = myWebClient.StatusCode;

            myWebClient = null;

            // Non-OK responses, and bodies not ending in "]", are dropped without any report. The
            // stored timestamp then stays unchanged, so the next run asks again from the same
            // point.
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                if (response.Text.Trim().EndsWith("]"))
                {

                    StringReader sr = new StringReader(response.Text.Trim());

                    try
                    {
                        // The first line is the server's timestamp and the rest is a JSON array of
                        // statuses. The timestamp is stored only after the statuses are saved, and
                        // the next request starts from it. An unparsable date throws up to the
                        // caller.
                        DateTime dateTime = DateTime.Parse(sr.ReadLine());

                        List<TopTradeStatus> tradeStatusList
                            = TopTradeStatus.ParseJSONArray(sr.ReadToEnd());
                        if (tradeStatusList.Count > 0)
                        {
                            TradeStatusManager.CreateOrUpdate(tradeStatusList);
                        }
                        TradeStatusManager.SetTopTradeStatusLastUpdated(sellerNick, dateTime);
                    }
                    finally
                    {
                        if (sr != null) sr.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 调用托管库服务器，如有新数据则下载得到（以压缩形式）
        /// </summary>
        /// <param name="sellerNick"></param>
        /// <param name="tradeModified"></param>
        /// <param name="statusModified"></param>
        /// <returns></returns>
        private string RequestData(BackgroundWorker worker, string sellerNick, string tradeModified, string statusModified, string fenxiaoModified)
        {
            // Returns the error text, or null on success. DoWork ignores the return value and
            // relies on the progress reports instead.
            string errorMsg = null;
            MyWebClient myWebClient = new MyWebClient();
            myWebClient.Encoding = Encoding.UTF8;
            NameValueCollection postValues = new NameValueCollection();

            // The nick is sent through Utility.DESEncrypt. Each timestamp is posted only when it
            // is known, and only after passing through DlgLoadTrades.CutOff15Day.
            postValues.Add("SellerNick", Utility.DESEncrypt(sellerNick));
            if (tradeModified !=null)
            { 
                postValues.Add("TradeModified", DlgLoadTrades.CutOff15Day(tradeModified));
            }
            if (statusModified != null)
            {
                postValues.Add("StatusModify", DlgLoadTrades.CutOff15Day(statusModified));
            }

            if (!string.IsNullOrEmpty(fenxiaoModified))
            {
                postValues.Add("FenxiaoModify", DlgLoadTrades.CutOff15Day(fenxiaoModified));
            }
            Utility.WriteLine("SellerNick=" + sellerNick + ",TradeModified=" + postValues["TradeModified"]
                + ",StatusModify=" + postValues["StatusModify"]);

            ResponseResult response = new ResponseResult();
            //发送请求
            response.Text = myWebClient.Post(Utility.RdsServerAddress + "/RdsTradeZipV4.aspx", postValues);
            response.Status = myWebClient.StatusCode;

            myWebClient = null;
            // The dialog may have been closed while the post was waiting. In that case nothing
            // more is reported or parsed.
            if (this.IsDisposed) { return null; }
            if (response.Status.Equals(HttpStatusCode.OK))
            {
                // Reporting 0 resets the bar for this shop before the file download starts.
                worker.ReportProgress(0, new string[] { sellerNick, "下载中", "0" });
                // With OK status, a non-empty body is the relative path of the prepared file on
                // the RDS server. An empty body is reported as an error.
                if (response.Text.Trim().Length > 0)
                {
                    //download and unzip

                    string zipFileName = DownloadFile(worker, sellerNick, Utility.RdsServerAddress + "/" + response.Text.Trim(), ref errorMsg);
                    // null means DownloadFile failed and has already written its message into
                    // errorMsg.
                    if (zipFileName != null)
                    {
                        string cacheFileName = zipFileName;
                        
                        // A ".txt" path holds gzip data. It is unpacked into a .rds cache file
                        // named by user id and the current millisecond, and the download is then
                        // deleted. Any other path is parsed as downloaded.
                        if (response.Text.Trim().EndsWith(".txt"))
                        {
                            cacheFileName = Application.StartupPath
                                            + @"\Data\cache_"
                                            + Utility.Ticket.UserId + "_"
                                            + DateTime.Now.Millisecond
                                            + ".rds";
                            GZipWrapper.DeCompressFile(zipFileName, cacheFileName);
                            File.Delete(zipFileName);
                        }
                       if (File.Exists(cacheFileName))
                        {
                            // 解析本地文件
                            StreamReader sr = new StreamReader(cacheFileName, Encoding.UTF8);

                            try
                            {
                                // Cache file layout: one TradesSoldGet JSON response per line
                                // until an empty line, then a timestamp line, then a status JSON
                                // line, then the rest of the file as one distribution-order
                                // response.
                                String aaa = sr.ReadLine();


                                while (aaa.Length > 0)
                                {
                                    global::Top.Api.Response.TradesSoldGetResponse trades = TopUtils.ParseResponse<TradesSoldGetResponse>(aaa);

                                    if (trades != null && trades.Trades != null)
                                    {
                                        TBTradeManager.SaveTrades(trades.Trades);
                                    }
                                    aaa = sr.ReadLine();
                                }


                                // An empty timestamp line leaves the stored status time unchanged.
                                String bbb = sr.ReadLine();
                                if (bbb.Length > 0)
                                {
                                    DateTime dateTime = DateTime.Parse(bbb);
                                    TradeStatusManager.SetTopTradeStatusLastUpdated(sellerNick, dateTime);
                                }

                                String ccc = sr.ReadLine();
                                // A status line of 10 characters or fewer, such as "[]", is
                                // skipped. The literal "null" instead makes the client fetch
                                // statuses directly with DownloadTradeStatus.
                                if (ccc.Length > 10)
                                {
                                    // 解析备注
                                    List<TopTradeStatus> tradeStatusList = TopTradeStatus.ParseJSONArray(ccc);

                                    if (tradeStatusList.Count > 0)
                                    {
                                        TradeStatusManager.CreateOrUpdate(tradeStatusList);
                                    }
                                }
                                else if ("null".Equals(ccc))
                                {
                                    // 下载备注
                                    DownloadTradeStatus(sellerNick, statusModified);
                                }

                                string ddd = sr.ReadToEnd();
                                // The remainder is parsed only when it is longer than 10
                                // characters, so a blank or trivial tail is skipped.
                                if (ddd.Length > 10)
                                {
                                    global::Top.Api.Response.FenxiaoOrdersGetResponse fenxiaoTrades = TopUtils.ParseResponse<FenxiaoOrdersGetResponse>(ddd);
                                    if (fenxiaoTrades != null && fenxiaoTrades.PurchaseOrders != null)
                                    {
                                        TBTradeManager.SaveTrades(TBTradeManager.ParseTrades(sellerNick, fenxiaoTrades.PurchaseOrders));
                                    }
                                }
                                // The reader is closed before File.Delete because an open
                                // StreamReader keeps the file in use. Disposing it again in the
                                // finally block has no further effect.
                                sr.Close();
                                errorMsg = null;
                                File.Delete(cacheFileName);

                                // 100 is reported only after all four parts have been saved and
                                // the cache file deleted.
                                worker.ReportProgress(100, new string[] {  sellerNick, "完成", "0" });
                            }
                            finally
                            {
                                if (sr != null) ((IDisposable)sr).Dispose();
                            }
                        }
                        else
                        {
                            errorMsg = "出错了：缺少数据文件";
                            worker.ReportProgress(-1, new string[] { sellerNick, errorMsg, "1" });
                        }
                    }
                    else
                    {
                        worker.ReportProgress(-1, new string[] { sellerNick, errorMsg, "1" });
                    }
                }
                else
                {
                    errorMsg = "出错了：无法从云端下载数据";
                    worker.ReportProgress(-1, new string[] { sellerNick, errorMsg, "1" });
                }
            }
            else
            {
                // A non-OK HTTP status resets the bar to 0 and shows the parsed error text in red.
                errorMsg = Utility.ParseError(response.Status).Message;
                worker.ReportProgress(0, new string[]{sellerNick, errorMsg, "1"});
            }

            return errorMsg;
        }


        /// <summary>
        /// 返回临时文件
        /// 从云端下载压缩文件，以临时文件（cache_{0}.tmp）缓存，
        /// 网络中断时从已下载的位置继续下载
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string DownloadFile(BackgroundWorker worker, string sellerNick, string url, ref string error)
        {
            // There is one temp file per user id, and FileMode.Create truncates anything left from
            // an earlier run.
            string tempFileName = Application.StartupPath + @"\Data\cache_" + Utility.Ticket.UserId + ".tmp";
            long pos = 0;
            try
            {

                WebRequest webRequest = WebRequest.Create(url);

                WebResponse webResponse = webRequest.GetResponse();

                // contentLength drives the percentage. For example, 51,200 of 102,400 bytes gives
                // 50.
                long contentLength = webResponse.ContentLength;

                Stream stream = webResponse.GetResponseStream();

                using (FileStream f = new FileStream(tempFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[10 * 1024]; // 缓冲区

                    int bytesWritten = 0; // 本次读取的字节数

                    // Reads in 10 KB chunks. pos counts the bytes written so far, which the
                    // SocketException handler uses to decide whether to resume.
                    while ((bytesWritten = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pos += bytesWritten;

                        f.Write(buffer, 0, bytesWritten);

                        // 调用处理进度的委托实例，传递进度值
                        worker.ReportProgress((int)(pos * 100F / contentLength), new string[] { sellerNick, null, "0" });
                    }

                    stream.Close();
                    f.Close();
                }

                // 99 marks the download as finished. RequestData reports 100 only after parsing.
                worker.ReportProgress(99, new string[] { sellerNick, "保存数据", "0" });
                return tempFileName;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // By the time this handler runs, the using block has already closed the temp file,
                // so the resume overload can reopen it for append. If nothing was written yet, the
                // error is returned instead.
                if (pos > 0)
                {
                    // Resume is attempted once. The overload catches its own failures and returns
                    // null rather than calling itself again.
                    return DownloadFile(worker, sellerNick, tempFileName, url, ref error);
                }
                else
                {
                    error = "出错了：" + ex.Message;
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                error = "出错了：" + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Resumes by opening the file for append and asking for an HTTP byte range that starts at
        /// the current file length, so the server sends only the missing tail. For example, a
        /// 30,720-byte partial file gives a range starting at 30,720.
        /// </summary>
        private static string DownloadFile(BackgroundWorker worker, string sellerNick, string filePath, string url, ref string error)
        {
            using (FileStream f = new FileStream(filePath, FileMode.Append, FileAccess.Write))
            {
                long pos = f.Length; // 定义下载位置变量

                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                    // 从已下载的位置继续读取
                    request.AddRange((int)pos);

                    WebResponse wResp = request.GetResponse();
                    long contentLength = wResp.ContentLength;
                    Stream stream = wResp.GetResponseStream();

                    byte[] buffer = new byte[10 * 1024]; // 缓冲区

                    int bytesWritten = 0; // 本次读取的字节数

                    // 把读取的数据写入临时文件中，直到全部写完循环结束
                    while ((bytesWritten = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pos += bytesWritten;

                        f.Write(buffer, 0, bytesWritten);

                        // 调用处理进度的委托实例，传递进度值
                        worker.ReportProgress((int)(pos * 100F / contentLength), new string[] { sellerNick, null, "0" });
                    }
                    stream.Close();
                    f.Close();
                    worker.ReportProgress(99, new string[] { sellerNick, "保存数据", "0" });
                    return filePath;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    error = "出错了：" + e.Message;
                    return null;
                }
            }
        }

        #endregion

        /// <summary>
        /// 处理数据的进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestDataWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Closing the form does not stop the worker, so reports that arrive after the dialog
            // is gone are dropped here.
            if (this.IsDisposed) { return; }
            // Every report in this class passes {nick, status, flag}, where flag "1" marks an
            // error.
            string[] userState = e.UserState as string[]; //进度是附带消息对象
            string sellerNick = userState[0];
            string status = userState[1];
            bool hasError = "1".Equals(userState[2]);
            if (hasError)
            {
                this.hasError = true; //标识有错误
            }

            // Rows are searched linearly by nick and the first match wins, so duplicate nicks
            // would only ever update the first such row.
            for (int i = 0; i < tbShopRow.Rows.Count; i++)
            {
                if (tbShopRow.Rows[i].Cells[0].Text.Equals(sellerNick))
                {
                    // A negative value signals an error: the bar keeps its value and only the text
                    // changes.
                    if (e.ProgressPercentage >= 0)
                    {
                        tbShopRow.Rows[i].Cells[1].Data = e.ProgressPercentage;
                        tbShopRow.Rows[i].Cells[2].Text = status;
                    }
                    else
                    {
                        tbShopRow.Rows[i].Cells[2].Text = status;
                    }

                    // The colour is reset on every report, so a later non-error report for the
                    // same shop turns the text black again. The form-level hasError flag still
                    // stays set.
                    if (hasError)
                    {
                        tbShopRow.Rows[i].Cells[2].ForeColor = Color.Red;
                    }
                    else
                    {
                        tbShopRow.Rows[i].Cells[2].ForeColor = Color.Black;
                    }
                    return;
                }
            }
        }


        private void requestDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Skipped when the dialog was closed while the worker was still running.
            if (this.IsDisposed) { return; }
            onRunning = false;
            // An exception that escapes DoWork arrives here as e.Error and counts as an error.
            if (e.Error != null)
            {
                hasError = true;
            }
            // Without ConfirmError, the dialog always closes with OK. With it, any error leaves
            // the dialog open for the user to read and close.
            if (ConfirmError)
            {
                if (!hasError)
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
        /// While the worker runs, closing needs confirmation. Confirming closes the form but does
        /// not stop the worker, which is why the progress and completion handlers check IsDisposed.
        /// </summary>
        private void DlgMultiLoadTrades_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (onRunning)
            {
                if (Utility.ShowConfirmDialog("正在下载订单，确定要取消吗？"))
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
