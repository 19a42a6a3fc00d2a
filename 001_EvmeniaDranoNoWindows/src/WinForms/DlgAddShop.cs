/*
 * Adds a branch shop through OAuth: the user picks a platform, enters an account or shop name,
 * opens an authorization page in a browser, pastes back the code, and the dialog exchanges it and
 * registers the shop with the app's HTTP server. Each network step runs on a BackgroundWorker
 * between Utility.ShowWait and Utility.CancelWait, and its completed handler, back on the UI
 * thread, decides the next step. The chain is btnRequestAuthCode_Click (nick check, and for Taobao
 * a subscription check), then btnOK_Click (code exchange), then CreateShop (registration), whose
 * success adds a TaobaoStatus to AppCache.TaobaoStatusList and closes with DialogResult.OK. The
 * rdoTaobao/rdoJD choice is read again in each handler, so it steers every step.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using System.Collections.Specialized;
using System.Net;
using System.Data.SQLite;
using System.ComponentModel;
using Newtonsoft.Json;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.DataProviders;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.WinForms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public partial class DlgAddShop : Form
    {
        /// <summary>
        /// Within this class only this setter assigns sessionKey; CreateShop's parameter of the
        /// same name shadows the field instead of setting it.
        /// </summary>
        public string SessionKey
        {
            get { return sessionKey; }
            set { sessionKey = value; }
        }

        /// <summary>
        /// Cleared by txtNick_TextChanged each time the account text changes.
        /// </summary>
        private bool shopIsExist = false;
        private string sessionKey = null;
        /// <summary>
        /// Uses the OAuth out-of-band redirect URN, so the provider shows the code to the user
        /// instead of redirecting, which is why the dialog asks for it to be pasted in; built once
        /// per dialog from settings.
        /// </summary>
        private string authUrl = Properties.Settings.Default.TaobaoOAuthServerAddress + "/authorize?response_type=code&redirect_uri=urn:ietf:wg:oauth:2.0:oob&scope=item&client_id=" + Properties.Settings.Default.TopAppkey;
        /// <summary>
        /// Unlike authUrl, this request redirects to a web address and carries state=auth;
        /// string.Format fills in the client id and redirect when the dialog is constructed.
        /// </summary>
        private string jdAuthUrl = string.Format(Properties.Settings.Default.JdOAuthServerAddress + "/authorize?response_type=code&client_id={0}&state=auth&redirect_uri={1}", "YOUR_JD_APP_KEY", "http://www.shop-auth.example/jd/");

        public DlgAddShop()
        {
            // Designer setup leaves rdoTaobao checked and btnOK disabled, so the Taobao path is
            // the default and OK stays off until txtAuthCode_TextChanged sees six characters.
            InitializeComponent();
        }

        private void DlgAddShop_Load(object sender, EventArgs e)
        {
           
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Same six-character trimmed threshold as txtAuthCode_TextChanged; the trimmed text is
            // also what the worker receives.
            if (txtAuthCode.Text.Trim().Length < 6)
            {
                MessageBox.Show("无效的授权码");
                return;
            }

            // Every completed handler in this class calls CancelWait, but only after its
            // IsDisposed check.
            Utility.ShowWait(this, null);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(checkAuthCodeWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkAuthCodeWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(txtAuthCode.Text.Trim());
        }//btnOK_Click

        void checkAuthCodeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The platform decides the exchange: the Taobao call also passes the app key and
            // secret, the JD call only the code; the completed handler reads the result as a
            // ResponseResult.
            if (rdoTaobao.Checked)
            {
                e.Result = DlgTaobaoAuthorizeCS.CheckAuthCode(e.Argument.ToString(), Properties.Settings.Default.TopAppkey, Utility.TOP_APPSECRET);
            }
            else
            {
                e.Result = DlgJDAuthorizeCS.CheckAuthCode(e.Argument.ToString());
            }
        }

        void checkAuthCodeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the dialog was closed while the worker ran, its controls are gone, so the handler
            // returns before anything else, including CancelWait.
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            ResponseResult result = e.Result as ResponseResult;
            // Only HTTP 200 is parsed further. A 200 with empty text matches no branch and shows
            // no message, yet the code field is still cleared at the end.
            if (result.Status.Equals(HttpStatusCode.OK))
            {
                if (result.Text.Length > 0)
                {
                    #region 授权有错误
                    // IndexOf > 0 needs the marker after the first character; for {"error":... it
                    // is found at index 1, so the test passes.
                    if(rdoTaobao.Checked && result.Text.Trim().IndexOf("\"error\":") > 0)  /// .NET Framework 2.0不支持以"error":开头的JSON字符串的自动反序列化，需要手动过滤
                    {
                        TBOauthError error = null;
                        try
                        {
                            // If deserialization throws, the exception is logged and error stays
                            // null, so the raw response text is shown instead.
                            error = (JsonConvert.DeserializeObject(result.Text.Trim(), typeof(TBOauthError)) as TBOauthError);
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteLine(ex);
                        }

                        if (error != null)
                        {
                            MessageBox.Show("授权失败：" + error.error_description);
                        }
                        else
                        {
                            MessageBox.Show("授权失败：" + result.Text.Trim());
                        }                        
                    }
                    else if(result.Text.Trim().IndexOf("\"error_description\":") > 0)  /// 京东授权有错误
                    {
                        // {"error": "401", "error_description": "invalid_authorization_code"}
                        TBOauthError error = null;
                        try
                        {
                            // Reached for either platform when the text has an error_description
                            // marker but the first test did not match; a throw here also leaves
                            // error null and falls back to the raw text.
                            error = DlgJDAuthorizeCS.ParseErrorJson(result.Text.Trim());
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteLine(ex);
                        }

                        if (error != null)
                        {
                            // Code "405" clears the pasted code and offers to open the order page;
                            // any other code just shows its description.
                            if (error.error.Equals("405"))
                            {
                                txtAuthCode.Clear();

                                // Answering yes opens the order page; the dialog stays open either
                                // way.
                                if (Utility.ShowQuestionDialog("会员“" + this.txtNick.Text + "”尚未订购《银狐库存管家-京东分店版》，是否前往订购？"))
                                {
                                    Utility.ProcessStart("http://fw.jd.com/16207.html");
                                }
                            }
                            else
                            {
                                MessageBox.Show("授权失败：" + error.error_description);
                            }
                        }
                        else
                        {
                            MessageBox.Show("授权失败：" + result.Text.Trim());
                        }
                    }
                    else /// 正式获取授权码
                    {
                        // Success path: the response carries tokens and the authorizing account,
                        // which must match what the user typed.
                        TBOauthResult oauth = null;
                        if (rdoTaobao.Checked)
                        {
                            oauth = TBOauthResult.ParseJson(result.Text.Trim());
                            if (oauth != null)
                            {
                                // The nick arrives URL-encoded; it is decoded as UTF-8, then
                                // compared case-insensitively with the trimmed txtNick, so a
                                // browser logged in as another account is refused.
                                string strUserName = UrlDecoder.UrlDecode(oauth.taobao_user_nick.Trim(), Encoding.UTF8);
                                if (this.txtNick.Text.Trim().ToLower().Equals(strUserName.ToLower()))
                                {
                                    // Expiry times are AppCache.SystemTime plus the returned
                                    // seconds, e.g. re_expires_in of 86400 gives SystemTime plus
                                    // one day. The last argument is the platform code: 0 here, 2
                                    // for JD.
                                    CreateShop(long.Parse(oauth.taobao_user_id), 
                                        strUserName, oauth.access_token, oauth.refresh_token,
                                        AppCache.SystemTime.AddSeconds(oauth.re_expires_in),
                                        AppCache.SystemTime.AddSeconds(oauth.r2_expires_in),
                                        0);
                                }
                                else
                                {
                                    MessageBox.Show("授权失败，你授权的账号不是当前会员“" + this.txtNick.Text + "”.\n请关闭浏览器后再重试！");
                                }
                            }
                            else
                            {
                                MessageBox.Show("授权失败，请使用分店主账号进行授权");
                            }
                        }
                        else if (rdoJD.Checked)
                        {
                            // For JD the decoded nick and access token fetch the shop, and
                            // shop.Title is compared with txtNick exactly: case-sensitive and
                            // untrimmed, unlike the Taobao test.
                            oauth = DlgJDAuthorizeCS.ParseJson(result.Text.Trim());
                            if (oauth != null && oauth.taobao_user_nick != null)
                            {
                                string strUserName = UrlDecoder.UrlDecode(oauth.taobao_user_nick.Trim(), Encoding.UTF8);
                                Top.Api.Domain.Shop shop = FrmMultiShop.RequestJdShopInfo(strUserName, oauth.access_token);
                                if (shop != null)
                                {
                                    if (this.txtNick.Text.Equals(shop.Title))
                                    {
                                        // The stored nick gets a "JD:" prefix, which is the form
                                        // CheckNick looks for when rejecting duplicates.
                                        CreateShop(long.Parse(oauth.taobao_user_id), "JD:" + strUserName, oauth.access_token, oauth.refresh_token,
                                        AppCache.SystemTime.AddSeconds(oauth.re_expires_in), 
                                        AppCache.SystemTime.AddSeconds(oauth.r2_expires_in),
                                        2);
                                    }
                                    else
                                    {
                                        MessageBox.Show("授权失败，你刚刚授权店铺是“"+ shop.Title +"”。\n请先关闭浏览器后再重试！");    
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("授权失败，无法验证店铺：" + this.txtNick.Text);
                                }
                            }
                            else
                            {
                                MessageBox.Show("授权失败，未知错误");
                            }
                        }
                    }
                    #endregion
                }
            }
            else
            {
                MessageBox.Show("授权码无效，请重新获取授权码");
            }

            // Runs after every outcome, including a started CreateShop, so a retry needs a freshly
            // pasted code; emptying the field fires TextChanged, which disables btnOK.
            this.txtAuthCode.Text = string.Empty;
        }//checkAuthCodeWorker_RunWorkerCompleted

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton and carries DialogResult.Cancel in the
            // designer, so Esc closes the modal dialog with the same result.
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtNick_TextChanged(object sender, EventArgs e)
        {
            shopIsExist = false;
        }

        private void btnRequestAuthCode_Click(object sender, EventArgs e)
        {
            // CheckNick may rewrite txtNick, stripping "JD:", before either branch reads it.
            if (!CheckNick())
            {
                return;
            }
            // Only Taobao checks the subscription first; JD opens its page at once, and a missing
            // JD order shows up later as error 405.
            if (rdoTaobao.Checked)
            {
                Utility.ShowWait(this, null);

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(requestCheckWorker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCheckWorker_RunWorkerCompleted);
                worker.RunWorkerAsync(this.txtNick.Text);
            }
            else if (rdoJD.Checked)
            {
                txtAuthCode.Enabled = true;

                Utility.ProcessStart(jdAuthUrl);
                this.ActiveControl = this.txtAuthCode;
            }
        }

        /// <summary>
        /// 检查会员账号和其是否是卖家
        /// </summary>
        /// <returns></returns>
        private bool CheckNick()
        {
            // The minimum is measured by Utility.GetStringLenInByte, not in characters.
            if (Utility.GetStringLenInByte(txtNick.Text.Trim()) < 4)
            {
                MessageBox.Show("请输入正确的会员账号");
                return false;
            }
            else
            {
                // Replace removes every "JD:", not just the leading one; e.g. "JD:a:b" becomes
                // "a:b", which the colon test below then rejects.
                if (txtNick.Text.StartsWith("JD:"))
                {
                    txtNick.Text = txtNick.Text.Replace("JD:", string.Empty);
                }
                if (txtNick.Text.IndexOf(":") >= 0)
                {
                    MessageBox.Show("请输入分店铺主账号");
                    return false;
                }

                // JD shops are stored as "JD:" plus the name, so the JD branch adds the prefix
                // before comparing; both comparisons ignore case.
                foreach (TaobaoStatus shopInfo in AppCache.TaobaoStatusList)
                {
                    if (rdoTaobao.Checked)
                    {
                        if (shopInfo.Nick.ToLower().Equals(this.txtNick.Text.Trim().ToLower()))
                        {
                            MessageBox.Show("会员“" + this.txtNick.Text + "”的店铺已存在，请不要重复添加");
                            return false;
                        }
                    }
                    else if (rdoJD.Checked)
                    {
                        if (shopInfo.Nick.ToLower().Equals(("JD:"+this.txtNick.Text.Trim()).ToLower()))
                        {
                            MessageBox.Show("会员“" + this.txtNick.Text + "”的店铺已存在，请不要重复添加");
                            return false;
                        }
                    }
                }

                return true;
            }            
        }//CheckNick

        void requestCheckWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string strNick = e.Argument.ToString();
            // A null expiry, or one at or before AppCache.SystemTime, yields 2 (order needed); a
            // later one yields 0.
            DateTime? expiryDate = FrmMultiShop.RequestExpiryDate(strNick);

            if (expiryDate == null || expiryDate.Value <= AppCache.SystemTime)
            {
                e.Result = 2;
                return;
            }
            e.Result = 0;
        }

        void requestCheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            Utility.CancelWait(this);

            // 0 enables the code box, opens authUrl and focuses the box; 2 disables it and offers
            // to order, and answering yes also closes the dialog with Cancel.
            switch((int)e.Result)
            {
                case 0:
                    txtAuthCode.Enabled = true;
                    Utility.ProcessStart(authUrl);
                    this.ActiveControl = this.txtAuthCode;
                    break;
                case 1:
                    txtAuthCode.Enabled = false;
                    MessageBox.Show("会员“" + this.txtNick.Text + "”不是淘宝卖家，请重新输入");
                    break;
                case 2:
                    txtAuthCode.Enabled = false;

                    if (Utility.ShowQuestionDialog("会员“" + this.txtNick.Text + "”尚未订购《银狐库存管家-分店版》，是否前往订购？"))
                    {
                        Utility.ProcessStart("http://fuwu.taobao.com/ser/detail.htm?service_id=13773");
                        this.DialogResult = DialogResult.Cancel;
                    }
                    break;
            }
        }

        private void txtAuthCode_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the check in btnOK_Click, so OK is only clickable when that check would pass
            // for typed text.
            if (this.txtAuthCode.Text.Trim().Length >= 6)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Replaces the whole field with the clipboard text, which fires TextChanged and
            // updates btnOK.
            txtAuthCode.Text = Clipboard.GetText();
        }

        private void CreateShop(long userId, string nick, string sessionKey, string refreshToken, DateTime refreshExpires, DateTime r2Expires, int platform)
        {
            Utility.ShowWait(this, null);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(requestCreateShopWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(requestCreateShopWorker_RunWorkerCompleted);
            // The array order is positional: requestCreateShopWorker_DoWork maps items 0 to 6 onto
            // param1 to param7. Times are sent as text in yyyy-MM-dd HH:mm:ss form.
            worker.RunWorkerAsync(new object[] { userId, nick, sessionKey, refreshToken, refreshExpires.ToString("yyyy-MM-dd HH:mm:ss"), r2Expires.ToString("yyyy-MM-dd HH:mm:ss"), platform });
        }

        void requestCreateShopWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region 注册 TBS Response
            object[] args = e.Argument as object[];

            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection form = new NameValueCollection();

            // The server selects the operation by service and action; param1 to param7 follow the
            // order of the array built in CreateShop.
            form.Add("service", "SecurityService");
            form.Add("action", "CreateTaobaoStatus3");
            form.Add("param1", args[0].ToString());
            form.Add("param2", args[1].ToString());
            form.Add("param3", args[2].ToString());
            form.Add("param4", args[3].ToString());
            form.Add("param5", args[4].ToString());
            form.Add("param6", args[5].ToString());
            form.Add("param7", args[6].ToString());

            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), form);
            // The status is read from the client after Post, so the completed handler gets both
            // the body and the HTTP status in one ResponseResult.
            result.Status = client.StatusCode;
            client = null;

            e.Result = result;
            #endregion
        }//requestCreateShopWorker_DoWork

        void requestCreateShopWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            ResponseResult result = e.Result as ResponseResult;

            Utility.CancelWait(this);

            ResponseError error = null;

            if (result.Status.Equals(HttpStatusCode.OK))
            {
                // On 200 the body may still be an error; a null from ParseError means it is a shop
                // record.
                error = Utility.ParseError(result.Text);

                if (error == null)
                {
                    // Adding to the cache lets later CheckNick calls refuse this shop as a
                    // duplicate; setting DialogResult closes the dialog.
                    AppCache.TaobaoStatusList.Add(TaobaoStatus.ParseJSON(result.Text));
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    Utility.ShowError(error);
                    
                    // Error "01" opens the order page and closes with Cancel; other errors leave
                    // the dialog open for another try.
                    if (error.Error.Equals("01"))
                    {
                        Utility.ProcessStart("http://fuwu.taobao.com/ser/detail.htm?service_id=13773");
                        this.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            }
            else
            {
                // A non-200 status is turned into an error from the status code alone.
                Utility.ShowError(Utility.ParseError(result.Status));
            }            
        }

        private void btnCopyUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgCopyOAuth2Url form;
            // For when no browser can be launched: the selected platform's URL is copied to the
            // clipboard and also shown modally in DlgCopyOAuth2Url.
            if (rdoTaobao.Checked)
            {
                Clipboard.SetText(authUrl);

                form = new DlgCopyOAuth2Url();
                form.OauthUrl = authUrl;
                form.ShowDialog(this);
            }
            else
            {
                Clipboard.SetText(jdAuthUrl);

                form = new DlgCopyOAuth2Url();
                form.OauthUrl = jdAuthUrl;
                form.ShowDialog(this);
            }
            
        }

        private void txtAuthCode_Enter(object sender, EventArgs e)
        {
            // Paired with txtAuthCode_Leave: entering clears the placeholder, and leaving an empty
            // field puts it back.
            if (this.txtAuthCode.Text.Trim().Equals("请将得到的授权码粘贴进来"))
            {
                this.txtAuthCode.Text = string.Empty;
            }
        }

        private void txtAuthCode_Leave(object sender, EventArgs e)
        {
            if (this.txtAuthCode.Text.Trim().Length == 0)
            {
                this.txtAuthCode.Text = "请将得到的授权码粘贴进来";
            }
        }

        private void rdoTaobao_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, and it fires for the one unchecked and the one
            // checked; reading Checked rather than sender makes both calls end on the same labels.
            // For JD the first field holds the shop name compared with shop.Title.
            if (rdoTaobao.Checked)
            {
                this.btnRequestAuthCode.Text = "登录淘宝，获取授权码(&G)";
                this.label1.Text = "会员账号：";
                
            }
            else if (rdoJD.Checked)
            {
                this.btnRequestAuthCode.Text = "登录京东，获取授权码(&G)";
                this.label1.Text = "店铺名称：";
            }
        }
    }//end class
}//end namespace
