using System.Collections.Specialized;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 淘宝授权：用授权码换取访问令牌（DlgAddShop 新增淘宝分店时使用）
    /// </summary>
    public static class DlgTaobaoAuthorizeCS
    {
        /// <summary>
        /// 返回授权服务的原始应答（令牌或 {"error":...}）与状态码，由调用方解析
        /// </summary>
        public static ResponseResult CheckAuthCode(string authCode, string appKey, string appSecret)
        {
            NameValueCollection postData = new NameValueCollection();
            postData.Add("grant_type", "authorization_code");
            postData.Add("client_id", appKey);
            postData.Add("client_secret", appSecret);
            postData.Add("code", authCode);
            postData.Add("redirect_uri", "urn:ietf:wg:oauth:2.0:oob");

            MyWebClient client = new MyWebClient();
            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Properties.Settings.Default.TaobaoOAuthServerAddress + "/token", postData);
            result.Status = client.StatusCode;
            return result;
        }
    }
}
