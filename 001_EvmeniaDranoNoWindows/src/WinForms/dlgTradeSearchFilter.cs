/*
 * A dialog for trade-search preferences. The constructor copies current values from UserSetting,
 * Utility and AppCache into the check boxes, and only then attaches the CheckedChanged handlers,
 * so loading saves nothing. After that, each toggle saves at once: local preferences go through
 * UserSetting.SaveSettingValue, while EnableFenXiao, TBOfflineSend and TBTradeTrace go through
 * SetSetting, which posts to the server on a BackgroundWorker and refreshes
 * AppCache.SystemSettingList when it succeeds. The search-field boxes are filled on Load and saved
 * only by OK. The dialog also exposes ClearTradeCache and FilterColumn flags alongside its
 * DialogResult.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Dbase;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class dlgTradeSearchFilter : Form
    {
        public dlgTradeSearchFilter()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads and writes the designer-created
            // check boxes.
            BindUserSetting();
        }

        /// <summary>
        /// Each Checked value is assigned before any handler is attached, so setting the initial
        /// state sends no save and no server post.
        /// </summary>
        private void BindUserSetting()
        {
            chkAutoLoadTrade.Checked = UserSetting.AutoLoadTrade;
            chkTradeIncludeGift.Checked = UserSetting.TradeIncludeGift;
            chkAlwayOnlineLogistics.Checked = UserSetting.AlwayOnlineLogistics;
            chkEnableFenXiao.Checked = Utility.EnableFenXiao;
            chkTBOfflineSend.Checked = Utility.ApplyTBOfflineSend;
            chkSearchAutoDownload.Checked = UserSetting.SearchOrderAutoDownload;
            chkUsePaytime.Checked = UserSetting.UsePaytime;

            //淘宝全链路
            string str = AppCache.GetSystemSettingValue("TBTradeTrace", string.Empty);
            foreach (CheckBox chk in grpTbTrace.Controls)
            {
                // Every child of grpTbTrace is cast to CheckBox, so the group must hold only check
                // boxes. A box is checked when its Tag occurs in the stored string:
                // "X_SEND_PRINTED,X_EXAMINED" checks chkSEND_PRINTED and chkEXAMINED.
                chk.Checked = str.IndexOf(chk.Tag.ToString()) >= 0;
                chk.CheckedChanged += new EventHandler(chkTBTradeTrace_CheckedChanged);
            }

            chkEnableFenXiao.CheckedChanged += new EventHandler(chkEnableFenXiao_CheckedChanged);
            chkTBOfflineSend.CheckedChanged += new EventHandler(chkTBOfflineSend_CheckedChanged);
            chkAutoLoadTrade.CheckedChanged += new EventHandler(AutoLoadTrade_CheckedChanged);
            chkTradeIncludeGift.CheckedChanged += new EventHandler(TradeIncludeGift_CheckedChanged);
            chkAlwayOnlineLogistics.CheckedChanged += new EventHandler(chkAlwayOnlineLogistics_CheckedChanged);
            chkSearchAutoDownload.CheckedChanged += new EventHandler(chkSearchAutoDownload_CheckedChanged);
            chkUsePaytime.CheckedChanged += new EventHandler(chkUsePaytime_CheckedChanged);
        }

        /// <summary>
        /// Load runs after the constructor and sets every search-field box from
        /// TradeSearchUIFilter1. btnFilterField also sits in pnlFilter and is skipped by the type
        /// test.
        /// </summary>
        private void dlgTradeSearchFilter_Load(object sender, EventArgs e)
        {
            string str = UserSetting.TradeSearchUIFilter1;
            for (int i = 0; i < pnlFilter.Controls.Count; i++)
            {
                if (pnlFilter.Controls[i] is CheckBox)
                {
                    CheckBox chkbox = pnlFilter.Controls[i] as CheckBox;
                    // A stored token is the box name with "chk" replaced by "pnl". For example,
                    // "pnlBuyer,pnlMobile," checks chkBuyer and chkMobile and clears the rest.
                    if (str.IndexOf(chkbox.Name.Replace("chk", "pnl")) >= 0)
                    {
                        chkbox.Checked = true;
                    }
                    else
                    {
                        chkbox.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tokens in pnlFilter.Controls order, each with a trailing comma. If chkBuyer
        /// and chkTradeId are checked, the result is "pnlBuyer,pnlTradeId,".
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pnlFilter.Controls.Count; i++)
            {
                if (pnlFilter.Controls[i] is CheckBox)
                {
                    CheckBox chkbox = pnlFilter.Controls[i] as CheckBox;
                    if (chkbox.Checked)
                    {
                        sb.Append(chkbox.Name.Replace("chk", "pnl"));
                        sb.Append(",");
                    }
                }
            }
            // The comparison is exact string equality. An unchanged selection closes with Cancel
            // and writes nothing.
            if (sb.ToString().Equals(UserSetting.TradeSearchUIFilter1))
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                UserSetting.TradeSearchUIFilter1 = sb.ToString();
                UserSetting.SaveSettingValue("TradeSearchUIFilter1", UserSetting.TradeSearchUIFilter1);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Turning the option on first empties UnfenxiaoNicks locally, then posts "1" or "0" to the
        /// server.
        /// </summary>
        private void chkEnableFenXiao_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableFenXiao.Checked)
            {
                UserSetting.UnfenxiaoNicks = string.Empty;
                UserSetting.SaveSettingValue("UnfenxiaoNicks", UserSetting.UnfenxiaoNicks);
            }
            SetSetting("EnableFenXiao", chkEnableFenXiao.Checked ? "1" : "0"); //按设置保存
        }

        private void chkTBTradeTrace_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole value from all boxes whenever any one changes, in the group's
            // control order, with commas only between tags. With SERVICE_AUDITED and EXAMINED
            // checked, the value is "X_SERVICE_AUDITED,X_EXAMINED".
            StringBuilder sb = new StringBuilder();
            foreach (CheckBox chk in grpTbTrace.Controls)
            {
                if (chk.Checked)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(chk.Tag.ToString());
                }
            }
            SetSetting("TBTradeTrace", sb.ToString()); //按设置保存
        }

        private void chkTBOfflineSend_CheckedChanged(object sender, EventArgs e)
        {
            SetSetting("TBOfflineSend", chkTBOfflineSend.Checked ? "1" : "0"); //按设置保存
        }

        private void AutoLoadTrade_CheckedChanged(object sender, EventArgs e)
        {
            UserSetting.AutoLoadTrade = this.chkAutoLoadTrade.Checked;
            UserSetting.SaveSettingValue("AutoLoadTrade", UserSetting.AutoLoadTrade);
        }

        private void TradeIncludeGift_CheckedChanged(object sender, EventArgs e)
        {
            UserSetting.TradeIncludeGift = this.chkTradeIncludeGift.Checked;
            UserSetting.SaveSettingValue("TradeIncludeGift", UserSetting.TradeIncludeGift);
        }

        private void chkAlwayOnlineLogistics_CheckedChanged(object sender, EventArgs e)
        {
            UserSetting.AlwayOnlineLogistics = chkAlwayOnlineLogistics.Checked;
            UserSetting.SaveSettingValue("AlwayOnlineLogistics", UserSetting.AlwayOnlineLogistics);
        }

        private void chkSearchAutoDownload_CheckedChanged(object sender, EventArgs e)
        {
            UserSetting.SearchOrderAutoDownload = chkSearchAutoDownload.Checked;
            UserSetting.SaveSettingValue("SearchOrderAutoDownload", UserSetting.SearchOrderAutoDownload);
        }

        private void chkUsePaytime_CheckedChanged(object sender, EventArgs e)
        {
            UserSetting.UsePaytime = chkUsePaytime.Checked;
            UserSetting.SaveSettingValue("UsePaytime", UserSetting.UsePaytime);
        }

        #region 保存设置到服务器
        /// <summary>
        /// Shows the wait indicator, which the completed handler removes. Every call creates its
        /// own worker, so quick toggles send separate posts. The key and value travel as a
        /// two-element array in the worker argument.
        /// </summary>
        private void SetSetting(string key, string value)
        {
            Utility.ShowWait(this);

            BackgroundWorker requestWorker = new BackgroundWorker();
            requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
            requestWorker.RunWorkerAsync(new string[] { key, value });
        }

        /// <summary>
        /// Runs on the worker thread and makes a blocking POST with service, action, param1 as the
        /// key and param2 as the value. It returns the response text and HTTP status together in a
        /// ResponseResult.
        /// </summary>
        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyWebClient webclient = new MyWebClient();
            webclient.Encoding = Encoding.UTF8;
            NameValueCollection requestParams = new NameValueCollection();
            requestParams.Add("service", "SecurityService");
            requestParams.Add("action", "SetSettingValue");

            string[] args = e.Argument as string[];
            requestParams.Add("param1", args[0]);
            requestParams.Add("param2", args[1]);

            ResponseResult result = new ResponseResult();
            result.Text = webclient.Post(Utility.GetHttpServerAddress(), requestParams);
            result.Status = webclient.StatusCode;
            webclient = null;
            e.Result = result;
        }

        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the dialog has closed; this return skips the wait and
            // cache updates in that case.
            if (this.IsDisposed) return;

            ResponseResult result = e.Result as ResponseResult;
            Utility.CancelWait(this);
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                // An HTTP 200 body can still hold an error reply, so it is parsed as an error
                // first and only otherwise as a SystemSetting.
                ResponseError error = Utility.ParseError(result.Text);
                if (error != null)
                {
                    Utility.ShowError(error);
                }
                else
                {
                    //更新 SystemSettingList
                    SystemSetting newSetting = SystemSetting.ParseJSON(result.Text);
                    // Removing by key before adding keeps one cached entry per setting key.
                    AppCache.RemoveSystemSetting(newSetting.SettingKey);
                    AppCache.SystemSettingList.Add(newSetting);
                }
            }
            else
            {
                Utility.ShowError(Utility.ParseError(result.Status));
            }
        }
        #endregion

        /// <summary>
        /// Set to true only after a successful clear, which also closes the dialog with OK.
        /// </summary>
        private bool clearTradeCache = false;
        public bool ClearTradeCache
        {
            get { return clearTradeCache; }
            set { clearTradeCache = value; }
        }

        private void btnClearTrades_Click(object sender, EventArgs e)
        {
            if (!Utility.ShowConfirmDialog("清理缓存之后，将重新下载订单\n确定清理吗？"))
                return;
            Utility.ShowWait(this);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(clearTradesWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(clearTradesWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// For each account nick, clears its stored trades and sets its trade-status last-updated
        /// time to 90 days before AppCache.SystemTime. A null Result means success; any exception
        /// is caught and its message becomes the Result.
        /// </summary>
        void clearTradesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (AppCache.TaobaoStatusList != null)
                {
                    foreach (TaobaoStatus taobao in AppCache.TaobaoStatusList)
                    {
                        TBTradeManager.Clear(taobao.Nick);
                        // With AppCache.SystemTime at day D, the stored time becomes D minus 90
                        // days.
                        TradeStatusManager.SetTopTradeStatusLastUpdated(taobao.Nick, AppCache.SystemTime.AddDays(-90));
                    }
                }
                e.Result = null;
            }
            catch (Exception exp)
            {
                e.Result = exp.Message;
            }
        }

        void clearTradesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed) return;

            Utility.CancelWait(this);
            if (e.Result == null)
            {
                this.ClearTradeCache = true;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // On failure the dialog stays open and shows the error text returned by the
                // worker.
                MessageBox.Show("清理失败：" + e.Result);
            }
        }

        /// <summary>
        /// Set to true when the column dialog returns OK; this dialog stays open either way.
        /// </summary>
        private bool filterColumn = false;
        public bool FilterColumn
        {
            get { return filterColumn; }
            set { filterColumn = value; }
        }

        private void btnFilterField_Click(object sender, EventArgs e)
        {
            dlgTradeColumnFilter dlg = new dlgTradeColumnFilter();
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                FilterColumn = true;
            } 
        }
    }
}
