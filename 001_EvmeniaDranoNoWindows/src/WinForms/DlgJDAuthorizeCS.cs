/*
 * Runs the OAuth authorization-code flow for one shop. btnBegin opens the authorize page in a
 * browser and unlocks the code box; a code of six or more characters enables OK, which sends it to
 * the token endpoint on a BackgroundWorker. On the UI thread, ParseResult either reports an error
 * or looks up the shop, checks its title against TbStatus.Nick with "JD:" removed, and on a match
 * stores the tokens in TbStatus, sends them to the app server through UpdateJDSessionKey and
 * closes with DialogResult.OK. Callers set UserName and TbStatus before showing the dialog, since
 * Load and ParseResult read them.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Data.SqlClient;
using Jayrock.Json.Conversion;

using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.DataProviders.Entities;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Trans;
using System.Collections.Specialized;
using Jayrock.Json;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class DlgJDAuthorizeCS : System.Windows.Forms.Form
    {
        private string userName = string.Empty;
        /// <summary>
        /// Shop status that receives the new access token, refresh token and expiry when
        /// authorization succeeds; ParseResult reads its Nick to verify the shop.
        /// </summary>
        private TaobaoStatus tbStatus;
        private Label labMessage;
        private Timer timer1;
        private Label label1;
        private FormatTextBox txtAuthCode;
        private Button btnOK;
        private GroupBox groupBox1;
        private Button btnCopy;
        private Button btnCancel;
        private Label label2;
        private Button btnBegin;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public TaobaoStatus TbStatus
        {
            get { return tbStatus; }
            set { tbStatus = value; }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DlgJDAuthorizeCS()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer text holds a {0} item, filled here with the shop name minus "JD:". Code
        /// entry, paste and OK stay disabled until btnBegin is clicked.
        /// </summary>
        private void DlgJDAuthorizeCS_Load(object sender, EventArgs e)
        {
            labMessage.Text = string.Format(labMessage.Text, UserName.Replace("JD:",string.Empty));

            txtAuthCode.Enabled = false;
            btnCopy.Enabled = false;
            btnOK.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void btnBegin_Click(object sender, EventArgs e)
        {
            // Asks for response_type=code with state=auth. Under OAuth the redirect_uri here must
            // match the one CheckAuthCode sends with the code, so change both together.
            string urlStr = string.Format(Properties.Settings.Default.JdOAuthServerAddress + "/authorize?response_type=code&client_id={0}&state=auth&redirect_uri={1}", "YOUR_JD_APP_KEY", "http://www.shop-app.example/jd/");
            Utility.ProcessStart(urlStr);

            txtAuthCode.Enabled = true;
            btnCopy.Enabled = true;
            this.ActiveControl = txtAuthCode;
        }

        #region PostAuthCode 异步请求 token 或刷新 token

        /// <summary>
        /// Shows the wait indicator and runs CheckAuthCode on a worker thread; RunWorkerCompleted
        /// is raised back on the UI thread that started the worker, where the indicator is
        /// cancelled.
        /// </summary>
        private void PostAuthCode(string authCode)
        {
            Utility.ShowWait(this, null);
            BackgroundWorker requestWorker = new BackgroundWorker();
            requestWorker.DoWork += new DoWorkEventHandler(requestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestWorker_RunWorkerCompleted);
            requestWorker.RunWorkerAsync(authCode);
        }

        private void requestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The ResponseResult travels through e.Result to requestWorker_RunWorkerCompleted.
            e.Result = CheckAuthCode(e.Argument as string);
        }

        /// <summary>
        /// Synchronous and free of UI, so it can run off the UI thread: posts
        /// grant_type=authorization_code, client id and secret, the code and redirect_uri to
        /// {JdOAuthServerAddress}/token, and returns the response body with the HTTP status.
        /// </summary>
        public static Evmenia.DranoNo.Windows.Entities.ResponseResult CheckAuthCode(string authCode)
        {
            NameValueCollection postData = new NameValueCollection();
            postData.Add("grant_type", "authorization_code");
            postData.Add("client_id", "YOUR_JD_APP_KEY");
            postData.Add("client_secret", "YOUR_JD_APP_SECRET");
            postData.Add("code", authCode);
            postData.Add("redirect_uri", "http://www.shop-app.example/jd/");

            MyWebClient client = new MyWebClient();
            Evmenia.DranoNo.Windows.Entities.ResponseResult result = new Evmenia.DranoNo.Windows.Entities.ResponseResult();
            result.Text = client.Post(Properties.Settings.Default.JdOAuthServerAddress + "/token", postData);
            result.Status = client.StatusCode;
            client = null;
            Utility.WriteLine(result.Status);

            return result;
        }

        private void requestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the dialog was closed while the request ran, its controls are gone, so nothing
            // below may touch them.
            if (this.IsDisposed)
            {
                return;
            }
            Utility.CancelWait(this);

            Evmenia.DranoNo.Windows.Entities.ResponseResult result = e.Result as Evmenia.DranoNo.Windows.Entities.ResponseResult;
            // A non-OK status shows the invalid-code message; OK with an empty body shows nothing.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                if (result.Text.Length > 0)
                {
                    ParseResult(result);
                }
            }
            else
            {
                MessageBox.Show("授权码无效，请重新获取授权码");
            }

            // Cleared after every reply, so a retry needs a fresh code; the clear fires
            // TextChanged, which disables OK because the length drops to 0.
            txtAuthCode.Text = string.Empty;
        }
        #endregion

        /// <summary>
        /// Picks the error or success path by whether the trimmed body contains
        /// "error_description": at an index above 0; for example
        /// {"code":405,"error_description":"x"} takes the error path.
        /// </summary>
        private void ParseResult(Evmenia.DranoNo.Windows.Entities.ResponseResult result)
        {
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                if (result.Text.Length > 0)
                {
                    if (result.Text.Trim().IndexOf("\"error_description\":") > 0)
                    {
                        TBOauthError session = null;
                        try
                        {
                            // ParseErrorJson yields null when there is no code, the code is 0 or
                            // less, or the JSON fails to parse; then the raw body is shown
                            // instead.
                            session = ParseErrorJson(result.Text.Trim());
                        }
                        catch (Exception exp)
                        {
                            Utility.WriteLine(exp);
                        }
                        if (session != null)
                        {
                            // Error code 405 is treated as the shop lacking the subscription; the
                            // code box is cleared and the user is asked whether to open the
                            // subscription page.
                            if (session.error.Equals("405"))
                            {
                                this.txtAuthCode.Clear();
                                if (Utility.ShowQuestionDialog("会员“" + UserName.Replace("JD:",string.Empty) + "”尚未订购《银狐库存管家-京东分店版》，是否前往订购？"))
                                {
                                    Utility.ProcessStart("http://fw.jd.com/16207.html");
                                }
                            }
                            else
                            {
                                MessageBox.Show("授权失败：" + session.error_description);
                            }
                       }
                        else
                        {
                            MessageBox.Show("授权失败：" + result.Text.Trim());
                        }
                    }
                    else
                    {
                        // ParseJson stores user_nick in taobao_user_nick; without it the whole
                        // body is shown as the failure text.
                        TBOauthResult session = ParseJson(result.Text.Trim());
                        if (session != null && session.taobao_user_nick != null)
                        {
                            // The nick arrives URL-encoded and is decoded as UTF-8 before the shop
                            // lookup.
                            string newNick = Evmenia.DranoNo.Windows.Trans.UrlDecoder.UrlDecode(session.taobao_user_nick.Trim(), Encoding.UTF8);

                            //核对 nick，如果不一致，不允许登录
                            Top.Api.Domain.Shop jdShopInfo = FrmMultiShop.RequestJdShopInfo(newNick, session.access_token);
                            // A null shop means the shop could not be fetched with the new token,
                            // so nothing is stored.
                            if (jdShopInfo != null)
                            {
                                // Exact comparison of the fetched shop title with the expected
                                // nick without "JD:"; a mismatch means the browser authorized a
                                // different shop, hence the advice to close it and retry.
                                if (TbStatus.Nick.Replace("JD:", string.Empty).Equals(jdShopInfo.Title))
                                {
                                    TbStatus.SessionKey = session.access_token;
                                    TbStatus.RefreshToken = session.refresh_token;
                                    // Expiry is AppCache.SystemTime plus expires_in seconds; for
                                    // example expires_in 86400 gives one day after that time.
                                    TbStatus.R2Expires = AppCache.SystemTime.AddSeconds(session.expires_in);
                                    UpdateJDSessionKey(TbStatus.Nick, session.access_token, session.refresh_token, TbStatus.R2Expires);
                                    // Setting DialogResult closes a modal dialog.
                                    this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    MessageBox.Show("授权失败，你刚刚授权店铺是“" + jdShopInfo.Title + "”。\n请先关闭浏览器后再重试！");
                                }
                            }
                            else
                            {
                                MessageBox.Show("授权失败，无法验证店铺：" + TbStatus.Nick.Replace("JD:", string.Empty));
                            }
                        }
                        else
                        {
                            MessageBox.Show("授权失败：" + result.Text.Trim());
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("授权码无效，请重新获取授权码");
            }
        }

        #region 
        /// <summary>
        /// Copies each of five fields only when present; uid goes to taobao_user_id and user_nick
        /// to taobao_user_nick. Exceptions are logged, not thrown: a failed Import returns null,
        /// and a non-numeric expires_in leaves a result holding only access_token.
        /// </summary>
        public static TBOauthResult ParseJson(string response)
        {
            TBOauthResult result = null;
            JsonObject jsonObject = new JsonObject();
            try
            {
                jsonObject.Import(new JsonTextReader(new StringReader(response)));
                result = new TBOauthResult();
                if (jsonObject.Contains("access_token"))
                {
                    result.access_token = jsonObject["access_token"].ToString();
                }
                if (jsonObject.Contains("expires_in"))
                {
                    result.expires_in = int.Parse(jsonObject["expires_in"].ToString());
                }
                if (jsonObject.Contains("refresh_token"))
                {
                    result.refresh_token = jsonObject["refresh_token"].ToString();
                }
                if (jsonObject.Contains("uid"))
                {
                    result.taobao_user_id = jsonObject["uid"].ToString();
                }
                if (jsonObject.Contains("user_nick"))
                {
                    result.taobao_user_nick = jsonObject["user_nick"].ToString();
                }
            }
            catch (Exception e)
            {
                Utility.WriteLine(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns an error only for a positive integer "code"; for example code 405 gives error
        /// "405" plus error_description if present. A missing code, a code of 0 or less, or bad
        /// JSON gives null.
        /// </summary>
        public static TBOauthError ParseErrorJson(string response)
        {
            TBOauthError result = null;
            JsonObject jsonObject = new JsonObject();
            try
            {
                jsonObject.Import(new JsonTextReader(new StringReader(response)));
                if (jsonObject.Contains("code"))
                {
                    int code = int.Parse(jsonObject["code"].ToString());
                    if (code <= 0)
                    {
                        return null;
                    }
                    result = new TBOauthError();
                    result.error = code.ToString();
                    if (jsonObject.Contains("error_description"))
                    {
                        result.error_description = jsonObject["error_description"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Utility.WriteLine(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Splits a query-style string into a dictionary, logging each added pair. The first
        /// occurrence of a key wins; "t=x=y" maps t to "x=y"; a pair with an empty value does not
        /// match, so "a=&amp;b=2" gives only b=2.
        /// </summary>
        private static Dictionary<string, string> ParseParamsToMap(string paras)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            Regex reg = new Regex("([^&=]+)=([^&]+)");
            for (Match m = reg.Match(paras); m.Success; m = m.NextMatch())
            {
                string key = m.Groups[1].Value;
                string val = m.Groups[2].Value;
                if (!dict.ContainsKey(key))
                {
                    dict.Add(key, val);
                    Utility.WriteLine(string.Format("key={0},value={1}", key, val));
                }
            }
            return dict;
        }

        /// <summary>
        /// 更新京东店会话密钥
        /// </summary>
        public static bool UpdateJDSessionKey(string userNick, string session, string refreshToken, DateTime r2Expires)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            // Form fields for the app's own HTTP server: param2 is the nick, param3 and param4 the
            // access and refresh tokens, param5 and param6 both the expiry as yyyy-MM-dd HH:mm:ss,
            // and param1 is empty.
            NameValueCollection formData = new NameValueCollection();
            formData.Add("service", "SecurityService");
            formData.Add("action", "UpdateJDSession");
            formData.Add("param1", string.Empty);
            formData.Add("param2", userNick);
            formData.Add("param3", session);
            formData.Add("param4", refreshToken);
            formData.Add("param5", r2Expires.ToString("yyyy-MM-dd HH:mm:ss"));
            formData.Add("param6", r2Expires.ToString("yyyy-MM-dd HH:mm:ss"));
            Evmenia.DranoNo.Windows.Entities.ResponseResult result = new Evmenia.DranoNo.Windows.Entities.ResponseResult();
            // Up to three posts, repeating only while the status is not OK. OK with no parsed
            // error returns true at once; OK with an error stops and returns false. For example
            // 500, 500, 200 returns true on the third post, and three 500s return false.
            int trys = 0;
            do
            {
                result.Text = client.Post(Utility.GetHttpServerAddress(), formData);
                result.Status = client.StatusCode;
                Utility.WriteLine("UpdateTopAppSessionKey:" + result.Text);

                if (result.Status.Equals(HttpStatusCode.OK))
                {
                    ResponseError error = Utility.ParseError(result.Text);
                    if (error == null)
                    {
                        return true;
                    }
                    else
                    {
                        break;
                    }
                }
                trys++;
            }
            while (trys < 3);

            return false;
        }
        #endregion

        private void txtAuthCode_TextChanged(object sender, EventArgs e)
        {
            // Counts the untrimmed text, so spaces count toward the six characters; btnOK_Click
            // trims before posting.
            if (txtAuthCode.Text.Length < 6)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            PostAuthCode(txtAuthCode.Text.Trim());
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Replaces the box content with the clipboard text, which fires TextChanged and
            // updates the OK button.
            this.txtAuthCode.Text = Clipboard.GetText();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnBegin = new System.Windows.Forms.Button();
            this.labMessage = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtAuthCode = new Evmenia.DranoNo.Windows.WinForms.FormatTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBegin
            // 
            this.btnBegin.Location = new System.Drawing.Point(59, 43);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(158, 37);
            this.btnBegin.TabIndex = 0;
            this.btnBegin.Text = "登录京东，获取授权码(&G)";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Font = new System.Drawing.Font("宋体", 10F);
            this.labMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.labMessage.Location = new System.Drawing.Point(14, 18);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(280, 14);
            this.labMessage.TabIndex = 10;
            this.labMessage.Text = "请用登录京东店铺\"{0}\"，对应用进行授权！";
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "第二步：输入所得到的授权码：";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(35, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(130, 37);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定授权(&A)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnBegin);
            this.groupBox1.Controls.Add(this.btnCopy);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 162);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(284, 107);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 42);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Text = "粘贴";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "第一步：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(182, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 37);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取 消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(19, 107);
            this.txtAuthCode.Match = "";
            this.txtAuthCode.MatchMessage = "格式错误，请重输";
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.MustInput = false;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.NoInputMessage = "请输入";
            this.txtAuthCode.Size = new System.Drawing.Size(269, 43);
            this.txtAuthCode.TabIndex = 1;
            this.txtAuthCode.TextChanged += new System.EventHandler(this.txtAuthCode_TextChanged);
            // 
            // DlgJDAuthorizeCS
            // 
            this.AcceptButton = this.btnBegin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(361, 215);
            this.Controls.Add(this.txtAuthCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Icon = global::Evmenia.DranoNo.Windows.Properties.Resources.app;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgJDAuthorizeCS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银狐库存管家 - 请您授权";
            this.Load += new System.EventHandler(this.DlgJDAuthorizeCS_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
