/*
 * Fills in a delivery company code for each order row the caller passes in, after first making
 * sure the shared caches it relies on are loaded: the area-to-company map, the company list and
 * the area list. Load starts any missing loads on BackgroundWorkers, reading the area list from a
 * binary file when one exists. The OK button starts one more worker, which matches each Trade
 * either by receiver province (WorkMode 1) or by company names found in the seller memo and buyer
 * message. Each match goes back to the UI thread through ReportProgress, and that handler writes
 * it into the row's colCompany1 cell. The static matchers are also public through AutoFillCompany,
 * which is driven by a JSON rule object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Text;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Domain;
using Jayrock.Json;


namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class dlgSelectLogistics : Form
    {
        /// <summary>
        /// Rows supplied by the caller. Each row's Tag must hold a Trade, and the dialog writes its
        /// results straight into these rows' colCompany1 cells.
        /// </summary>
        private List<DataGridViewRow> waitFillRows = null;
        /// <summary>
        /// Defaults to 1, the address-based mode. Any other value selects memo and message
        /// matching.
        /// </summary>
        private int workMode = 1;
        public int WorkMode
        {
            get { return workMode; }
            set { workMode = value; }
        }

        /// <summary>
        /// Each worker is created once and then reused, so its handlers are attached only once.
        /// </summary>
        BackgroundWorker requestCompanyWorker = null;
        BackgroundWorker requestAreasWorker = null;


        public dlgSelectLogistics()
        {
            InitializeComponent();
        }

        public dlgSelectLogistics(List<DataGridViewRow> waitFillRows)
        {
            InitializeComponent();
            this.waitFillRows = waitFillRows;          
        }

        private void dlgSelectLogistics_Load(object sender, EventArgs e)
        {
            // The designer text carries a {0} placeholder, so 25 rows gives a label that reports
            // 25 orders.
            labTotalCount.Text = string.Format(labTotalCount.Text, this.waitFillRows.Count);
            labProgress.Text = string.Format("{0}/{1}", 0, this.waitFillRows.Count);
            progressBar1.Maximum = this.waitFillRows.Count;  

            // Only this mode shows the link to the area settings dialog.
            if (this.WorkMode == 1) //按收货地址自动选择物流公司
            {
                //显示地区物流设置的入口
                this.btnSetting.Visible = true;

                //推荐设置地区物流
                if (AppCache.AreaLogisticsMap == null)
                {
                    // A null map means it was never fetched. The completion handler makes the same
                    // empty-map prompt once the server answers.
                    LoadAreaLogistics();
                }
                else if (AppCache.AreaLogisticsMap.Count == 0)
                {
                    // A non-null but empty map means it was fetched and nothing is set up yet.
                    bool result = Utility.ShowQuestionDialog("尚未设置地区物流关系，是否前往设置？");
                    if (result)
                    {
                        dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();
                        dlg.ShowDialog(this);
                    }
                }
            }
            else
            {
                this.btnSetting.Visible = false;
            }

            //加载物流公司数据
            if (AppCache.LogisticsCompanyList == null) 
            {
                // Runs asynchronously, so the list may still be null when OK is pressed.
                // MatchWithMemo then returns null for every trade.
                LoadCompanyData();
            }

            //加载地区数据
            if (AppCache.AreaMap == null) 
            {
                // A cached binary file is preferred over a network request. It is written by
                // requestAreasWorker_RunWorkerCompleted.
                if (File.Exists(FrmImportTaobaoOrder.AreaMapDatPath))
                {
                    try
                    {
                        using (FileStream fs = new FileStream(FrmImportTaobaoOrder.AreaMapDatPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            //创建序列化类    
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            // The as cast leaves AreaMap null if the file holds some other type.
                            AppCache.AreaMap = serializer.Deserialize(fs) as List<Area>;

                            //关闭文件    
                            fs.Close();
                        }
                        Utility.WriteLine("loaded AreaMap from File.");
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                        // Any read or deserialize failure falls back to fetching the areas again.
                        LoadAreaMapData();
                    }
                }
                else
                {
                    LoadAreaMapData();
                }
            }
               
        }

        public void LoadAreaLogistics()
        {
            // The wait indicator stays up until the completion handler calls CancelWait.
            Utility.ShowWait(this, null);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestLoadAreaLogisticsWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestLoadAreaLogisticsWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread. It posts the service and action fields and packs the body and
        /// HTTP status into a ResponseResult for the completion handler.
        /// </summary>
        private void requestLoadAreaLogisticsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("service", "ExpressService");
            param.Add("action", "GetAreaLogisticsList");

            ResponseResult rc = new ResponseResult();
            rc.Text = client.Post(Utility.GetHttpServerAddress(), param);
            rc.Status = client.StatusCode;
            client = null;
            e.Result = rc;
        }
        private void requestLoadAreaLogisticsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog may have been closed before the reply arrived.
            if (this.IsDisposed) { return; }

            Utility.CancelWait(this);

            ResponseResult rc = e.Result as ResponseResult;
            ResponseError error = null;
                        
            // A non-OK status, or an error in the body, sets DialogResult to Cancel, and that
            // closes the modal dialog.
            if (HttpStatusCode.OK.Equals(rc.Status))
            {
                error = Utility.ParseError(rc.Text);
                if (error == null)
                {
                    //从服务器获取地区匹配关系
                    AppCache.AreaLogisticsMap = AreaLogistics.ParseJSONArray(rc.Text);
                    //推荐设置地区物流
                    if (AppCache.AreaLogisticsMap.Count == 0)
                    {
                        bool result = Utility.ShowQuestionDialog("尚未设置地区物流关系，是否前往设置？");
                        if (result)
                        {
                            dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();
                            dlg.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    Utility.ShowError(error);
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(rc.Status));
                this.DialogResult = DialogResult.Cancel;
            }

        }

        /// <summary>
        /// Returns without matching anything in two cases: there are no rows, or address mode has
        /// no area map. In the second case the user can open the settings and then press OK again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (waitFillRows == null || waitFillRows.Count <= 0)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            labProgress.Text = "0/" + waitFillRows.Count;

            if (this.WorkMode == 1)//按收货地址自动选择物流公司
            {
                if (AppCache.AreaLogisticsMap == null || AppCache.AreaLogisticsMap.Count <= 0)
                {
                    bool result = Utility.ShowQuestionDialog("尚未设置地区物流关系，是否前往设置？");
                    if (result)
                    {
                        dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();
                        dlg.ShowDialog(this);
                    }
                    return;
                }
            }

            AutoFillCompanyAsync();
        }

        /// <summary>
        /// Trades are pulled from the row Tags here on the UI thread, so the worker handles only
        /// Trade objects and never touches the grid.
        /// </summary>
        private void AutoFillCompanyAsync()
        {
            List<Trade> tradeList = new List<Trade>();
            for (int i = 0; i < waitFillRows.Count; i++)
            {
                Trade trade = waitFillRows[i].Tag as Trade;
                tradeList.Add(trade);
            }

            //自动匹配，非耗时，避免界面停顿效果
            BackgroundWorker autoFillCompanyWorker = new BackgroundWorker();
            autoFillCompanyWorker.DoWork += new DoWorkEventHandler(autoFillCompanyWorker_DoWork);
            autoFillCompanyWorker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(autoFillCompanyWorker_RunWorkerCompleted);
            autoFillCompanyWorker.WorkerReportsProgress = true;
            autoFillCompanyWorker.ProgressChanged +=new ProgressChangedEventHandler(autoFillCompanyWorker_ProgressChanged);
            autoFillCompanyWorker.WorkerSupportsCancellation = true;
            autoFillCompanyWorker.RunWorkerAsync(tradeList);   
        }

        /// <summary>
        /// Checks IsDisposed and the cancellation flag before each trade, so closing the form stops
        /// the loop early. The completion handler still sets OK afterwards.
        /// </summary>
        private void autoFillCompanyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Trade> tradeList = e.Argument as List<Trade>;
            BackgroundWorker worker = sender as BackgroundWorker;   

            string matchcompanyCode = null;
            int progress = 0;
            foreach (Trade trade in tradeList)
            {
                if (this.IsDisposed || worker.CancellationPending)
                {
                    break;
                }

                matchcompanyCode = null;
                if (this.WorkMode == 1)
                {
                    matchcompanyCode = MatchWithAddress(trade);
                }
                else
                {
                    matchcompanyCode = MatchWithMemo(trade, true, true);
                }               

                // progress++ reports the value before the increment, so with 3 trades the reports
                // carry 0, 1 and 2. The state array holds the Tid and the matched code, which may
                // be null.
                worker.ReportProgress(progress++, new object[] { trade.Tid, matchcompanyCode });
            }
            e.Result = true;
        }

        /// <summary>
        /// Runs on the UI thread, because the worker was started from it. That makes it the only
        /// place grid cells are changed.
        /// </summary>
        private void autoFillCompanyWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed) { return; }

            labProgress.Text = string.Format("{0}/{1}", e.ProgressPercentage, this.waitFillRows.Count);

            //更新进度条
            if (e.ProgressPercentage <= progressBar1.Maximum)
            {
                progressBar1.Value = e.ProgressPercentage;
            }           

            object[] userState = e.UserState as object[];       
            // The unboxing cast needs the boxed Tid to be a long.
            long tid = (long)userState[0];
            string companyCode = (string)userState[1];
            DataGridViewRow row = FindTradeRow(tid);
            // A null or empty code leaves whatever value the cell already had.
            if (row != null && !string.IsNullOrEmpty(companyCode))
            {
                row.Cells["colCompany1"].Value = companyCode;
            }
        }

        /// <summary>
        /// Linear scan that returns the first row whose Trade has this Tid. With n rows, filling
        /// all of them costs about n²/2 comparisons.
        /// </summary>
        private DataGridViewRow FindTradeRow(long tid)
        {
            for (int i = 0; i < waitFillRows.Count; i++)
            {
                Trade trade = waitFillRows[i].Tag as Trade;
                if (trade.Tid == tid)
                {
                    return waitFillRows[i];
                }
            }
            return null;
        }

        private void autoFillCompanyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and the caller then reads the updated
            // rows.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns null when no area entry matches the receiver province. Option 0 takes the first
        /// code without checking. Otherwise online availability decides: with first A and second B
        /// both set, A is used if online, else B if online, else null. With only B set, B must be
        /// online. With only A set, A is used unchecked.
        /// </summary>
        public static string MatchWithAddress(Trade trade)
        {
            string matchCompanyCode = null;
            AreaLogistics al = FindAreaLogistics(trade.ReceiverState);
            if (al != null)
            {
                if (al.AutoFillOption == 0) //使用第一物流公司
                {
                    matchCompanyCode = al.FirstCompanyCode;
                }
                else  //优先在线物流公司
                {
                    bool bol = false;
                    if (!string.IsNullOrEmpty(al.FirstCompanyCode))
                    {
                        if (string.IsNullOrEmpty(al.SecondCompanyCode))//如果第二物流公司为空，使用第一物流公司
                        {
                            matchCompanyCode = al.FirstCompanyCode;
                        }
                        else
                        { //否则第二物流公司不为空，判断在线物流公司

                            bol = FrmImportTaobaoOrder.CheckOnlineLogistics(trade, al.FirstCompanyCode);
                            if (bol) //第一物流公司是在线物流公司
                            {
                                matchCompanyCode = al.FirstCompanyCode;
                            }
                            else //第一物流公司不是在线物流公司
                            {
                                if (!string.IsNullOrEmpty(al.SecondCompanyCode))
                                {
                                    bol = FrmImportTaobaoOrder.CheckOnlineLogistics(trade, al.SecondCompanyCode);
                                    if (bol) //第二物流公司是在线物流公司
                                    {
                                        matchCompanyCode = al.SecondCompanyCode;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(al.SecondCompanyCode))
                        {
                            bol = FrmImportTaobaoOrder.CheckOnlineLogistics(trade, al.SecondCompanyCode);
                            if (bol) //第二物流公司是在线物流公司
                            {
                                matchCompanyCode = al.SecondCompanyCode;
                            }
                        }
                    }
                }
            }
            return matchCompanyCode;
        }

        //根据省份名称搜索地区物流设置
        private static AreaLogistics FindAreaLogistics(string receiverState)
        {
            // Returns the first cached entry whose AreaName contains the province as a substring,
            // so list order decides ties. An empty province string matches the first entry,
            // because IndexOf("") returns 0.
            if (AppCache.AreaLogisticsMap != null)
            {
                foreach (AreaLogistics al in AppCache.AreaLogisticsMap)
                {
                    if (al.AreaName.IndexOf(receiverState) >= 0)
                    {
                        return al;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Built lazily on first use and then shared by all callers. It maps a company code to
        /// extra keywords that point to that company in free text.
        /// </summary>
        private static Dictionary<string, string[]> companyKeys = null;

        /// <summary>
        /// Words that negate a company when they come directly before its name or keyword.
        /// </summary>
        private static string[] negatorBefore = new string[] { "不要", "不发", "勿发", "拒绝", "拒收", "不收", "别发", "没有", "不要发", "不要寄", "拒绝收" };
        /// <summary>
        /// Words that negate a company when they come directly after its name or keyword.
        /// </summary>
        private static string[] negatorAfter = new string[] { "不到", "拒收"};

        /// <summary>
        /// Returns null if the company list has not been loaded.
        /// </summary>
        private static string MatchWithMemo(Trade trade, bool useBuyerMessage, bool useMemo)
        {
            if (AppCache.LogisticsCompanyList == null)
            {
                return null;
            }

            if (companyKeys == null)
            {
                companyKeys = new Dictionary<string, string[]>();
                companyKeys.Add("EMS", new string[] { "邮政", "邮局" });
                companyKeys.Add("HZABC", new string[] { "爱彼西", "飞远ABC" });
                companyKeys.Add("GZLT", new string[] { "飞远" });
                companyKeys.Add("MGSD", new string[] { "美速" });
                companyKeys.Add("PKGJWL", new string[] { "派易" });
                companyKeys.Add("YCT", new string[] { "黑猫" });
                companyKeys.Add("EYB", new string[] { "经济快递", "经济邮", "经济EMS" });
                companyKeys.Add("NEDA", new string[] { "能达" });
                companyKeys.Add("UC", new string[] { "优速" });
                companyKeys.Add("FAST", new string[] { "快捷" });
                companyKeys.Add("QFKD", new string[] { "全峰" });
                companyKeys.Add("LB", new string[] { "龙邦" });
                companyKeys.Add("SF", new string[] { "顺丰" });
                companyKeys.Add("FEDEX", new string[] { "联邦" });
                companyKeys.Add("UAPEX", new string[] { "全一" });
                companyKeys.Add("ZTO", new string[] { "中通" });
                companyKeys.Add("TTKDEX", new string[] { "天天" });
                companyKeys.Add("YTO", new string[] { "圆通" });
                companyKeys.Add("YUNDA", new string[] { "韵达" });
                companyKeys.Add("CNEX", new string[] { "佳吉" });
                companyKeys.Add("STO", new string[] { "申通" });
                companyKeys.Add("XFWL", new string[] { "信丰" });
                companyKeys.Add("SHQ", new string[] { "华强" });
                companyKeys.Add("HTKY", new string[] { "汇通" });
                companyKeys.Add("DBL", new string[] { "德邦" });
                companyKeys.Add("HOAU", new string[] { "天地", "华宇" });
                companyKeys.Add("XB", new string[] { "新邦" });
                companyKeys.Add("QRT", new string[] { "增益" });
                companyKeys.Add("LTS", new string[] { "联昊" });
                companyKeys.Add("BEST", new string[] { "百世" });
                companyKeys.Add("ZHQKD", new string[] { "汇强" });
                // This code shares keywords such as the post office terms with the EMS entry. For
                // a shared keyword, the company that comes first in the enabled list wins.
                companyKeys.Add("POSTB", new string[] { "邮政小包", "邮政", "小包", "邮局" });
                companyKeys.Add("BJCS", new string[] { "城市100" });
                companyKeys.Add("GTO", new string[] { "国通" });
                companyKeys.Add("GZFY", new string[] { "凡宇" });
                companyKeys.Add("CRE", new string[] { "中铁" });
                companyKeys.Add("ESB", new string[] { "E速宝" });
                companyKeys.Add("JWY", new string[] { "居无忧" });
                companyKeys.Add("YS", new string[] { "合众", "阳晟" });
                companyKeys.Add("BOYOL", new string[] { "贝业", "新兄弟" });
            }

            // Companies are tried in list order, and the first hit returns at once. For one
            // company the seller memo is checked before the buyer message, but an earlier company
            // found only in the message still beats a later one named in the memo.
            List<LogisticsCompany> list = AppCache.EnableLogisticsCompanyList;
            foreach (LogisticsCompany company in list)
            {
                // Text is uppercased on both sides, so Latin names such as EMS match regardless of
                // case.
                if (useMemo && !string.IsNullOrEmpty(trade.SellerMemo))//备注信息
                {
                    if (trade.SellerMemo.ToUpper().IndexOf(company.Name.ToUpper()) >= 0)
                    {
                        // If the full name is found but negated, this company's keywords are not
                        // tried in that text, because they sit in the else branch.
                        if(!hasExclude(trade.SellerMemo.ToUpper(), company.Name.ToUpper()))
                        {
                            return company.Code;
                        }                       
                    }
                    else
                    {
                        if (companyKeys.ContainsKey(company.Code))
                        {
                            foreach (string key in companyKeys[company.Code])
                            {
                                if (trade.SellerMemo.ToUpper().IndexOf(key.ToUpper()) >= 0)
                                {
                                    if (!hasExclude(trade.SellerMemo.ToUpper(), key.ToUpper()))
                                    {
                                        return company.Code;
                                    }
                                }
                            }
                        }
                    }
                }

                if (useBuyerMessage && !string.IsNullOrEmpty(trade.BuyerMessage))//买家留言
                {
                    if (trade.BuyerMessage.ToUpper().IndexOf(company.Name.ToUpper()) >= 0)
                    {                        
                        if (!hasExclude(trade.BuyerMessage.ToUpper(), company.Name.ToUpper()))
                        {
                            return company.Code;
                        }
                    }
                    else
                    {
                        if (companyKeys.ContainsKey(company.Code))
                        {
                            foreach (string key in companyKeys[company.Code])
                            {
                                if (trade.BuyerMessage.ToUpper().IndexOf(key.ToUpper()) >= 0)
                                {
                                    if (!hasExclude(trade.BuyerMessage.ToUpper(), key.ToUpper()))
                                    {
                                        return company.Code;
                                    }
                                }
                            }
                        }
                    }                   
                }
            }

            return null;
        }

        /// <summary>
        /// Only direct adjacency counts as negation. For key 申通, the memo 不要申通 matches
        /// before-negator 不要, and 申通不到 matches after-negator 不到, so both return true. A word placed
        /// between the negator and the key leaves the key counted as a hit.
        /// </summary>
        private static bool hasExclude(string memo, string key)
        {
            string negator;

            foreach (string s in negatorBefore)
            {
                negator = s;
                if (memo.IndexOf(negator + key) >= 0)
                {
                    return true;
                }
            }

            foreach (string s in negatorAfter)
            {
                negator = s;
                if (memo.IndexOf(key+negator) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dlgAreaLogisticsMap dlg = new dlgAreaLogisticsMap();
            dlg.ShowDialog(this);
        }


        public void LoadCompanyData()
        {
            // A second call while the worker is running only logs and returns. It does not queue
            // another load.
            if (requestCompanyWorker != null && requestCompanyWorker.IsBusy) { Utility.WriteLine("正在加载，请等待..."); return; }

            if (requestCompanyWorker == null)
            {
                requestCompanyWorker = new BackgroundWorker();
                requestCompanyWorker.DoWork += new DoWorkEventHandler(requestCompanyWorker_DoWork);
                requestCompanyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCompanyWorker_RunWorkerCompleted);
            }
            requestCompanyWorker.RunWorkerAsync();
        }

        private void requestCompanyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so anything LoadLogisticsCompanys throws surfaces as
            // e.Error.
            e.Result = FrmImportTaobaoOrder.LoadLogisticsCompanys();
        }

        private void requestCompanyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) { return; }

            // Error is checked before Result, because reading RunWorkerCompletedEventArgs.Result
            // throws when the worker failed.
            if (e.Error == null && e.Result != null)
            {
                // Writes the shared cache that MatchWithMemo reads.
                AppCache.LogisticsCompanyList = e.Result as List<LogisticsCompany>;
            }
        }

        public void LoadAreaMapData()
        {
            // Uses the same busy guard and one-time handler setup as LoadCompanyData.
            if (requestAreasWorker != null && requestAreasWorker.IsBusy) { Utility.WriteLine("正在加载，请等待..."); return; }

            if (requestAreasWorker == null)
            {
                requestAreasWorker = new BackgroundWorker();
                requestAreasWorker.DoWork += new DoWorkEventHandler(requestAreasWorker_DoWork);
                requestAreasWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestAreasWorker_RunWorkerCompleted);
            }
            requestAreasWorker.RunWorkerAsync();

        }

        private void requestAreasWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TopClient client = new TopClient(Utility.TaoBaoMainAppkey, Utility.TaoBaoMainAppSecret);            
            Top.Api.Request.AreasGetRequest areaRequest = new Top.Api.Request.AreasGetRequest();
            // Id, type, name, parent id and zip are the fields requested for each area.
            areaRequest.Fields = "id,type,name,parent_id,zip";
            Top.Api.Response.AreasGetResponse response = client.Request<Top.Api.Response.AreasGetResponse>(areaRequest);
            e.Result = response;
        }

        private void requestAreasWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) { return; }

            Top.Api.Response.AreasGetResponse areaResponse = e.Result as Top.Api.Response.AreasGetResponse;

            if (areaResponse != null)
            {
                if (!areaResponse.IsError && areaResponse.Areas != null)
                {
                    // The fresh list replaces the cache and is also written to the file that Load
                    // reads next time. FileMode.Create overwrites any earlier copy.
                    AppCache.AreaMap = areaResponse.Areas;

                    Utility.CheckDataDir();
                    FileStream fs = new FileStream(FrmImportTaobaoOrder.AreaMapDatPath, FileMode.Create, FileAccess.Write);

                    //创建序列化类    
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    serializer.Serialize(fs, AppCache.AreaMap);
                    //关闭文件    
                    fs.Close();

                    Utility.WriteLine("AreaMap request success:" + areaResponse.Areas);
                }
                else
                {
                    Utility.WriteLine("AreaMap request Error:" + areaResponse.ErrCode + "," + areaResponse.SubErrCode);
                }
            }
            else
            {
                Utility.WriteLine("AreaMap request exception.");
            }
        }


        /// <summary>
        /// Memo and message matching comes first. Each part can be turned off with a false Buyer or
        /// Memo value, and both default to true. If that gives no code, Type "fixed" returns the
        /// Value field, and Type "map" uses address matching, but only when withAddress is true.
        /// For example, {"Memo":false,"Type":"fixed","Value":"X"} still checks the buyer message,
        /// then falls back to X.
        /// </summary>
        public static string AutoFillCompany(Trade trade, JsonObject json, bool withAddress)
        {
            string companyCode = null;

            bool matchMemo = true;
            bool matchBuyer = true;

            if (json.Contains("Buyer"))
            {
                // The cast needs a JSON boolean here. Any other type makes it throw.
                matchBuyer = (bool)json["Buyer"];
            }
            if (json.Contains("Memo"))
            {
                matchMemo = (bool)json["Memo"];
            }
            // With both flags false, memo matching is skipped entirely.
            if (matchMemo || matchBuyer)
            {
                companyCode = MatchWithMemo(trade, matchBuyer, matchMemo);
            }
            if (!string.IsNullOrEmpty(companyCode))
            {
                return companyCode;
            }

            if (json.Contains("Type"))
            {
                string type = json["Type"].ToString();
                if ("fixed".Equals(type))
                {
                    companyCode = json["Value"].ToString();
                }
                else if ("map".Equals(type) && withAddress)
                {
                    companyCode = MatchWithAddress(trade);
                }
            }

            return companyCode;
        }


    }
}
