using System;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 店铺授权（OAuth）成功时的令牌应答，键名照授权服务器的写法；有效期以秒计
    /// </summary>
    public class TBOauthResult
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string taobao_user_id { get; set; }
        public string taobao_user_nick { get; set; }
        public long expires_in { get; set; }
        public long re_expires_in { get; set; }
        public long r2_expires_in { get; set; }

        public static TBOauthResult ParseJson(string json)
        {
            return EntityJson.Parse<TBOauthResult>(json);
        }
    }
}
