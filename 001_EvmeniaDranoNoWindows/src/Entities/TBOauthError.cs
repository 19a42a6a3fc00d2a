using System;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 店铺授权（OAuth）失败时的应答，键名照授权服务器的写法
    /// </summary>
    public class TBOauthError
    {
        public string error { get; set; }
        public string error_description { get; set; }
    }
}
