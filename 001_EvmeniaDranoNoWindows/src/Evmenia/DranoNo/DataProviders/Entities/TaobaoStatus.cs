using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 绑定的店铺（淘宝或京东）
    /// </summary>
    public class TaobaoStatus
    {
        public long UserId { get; set; }
        /// <summary>
        /// 京东店铺以 "JD:" 开头
        /// </summary>
        public string Nick { get; set; }
        /// <summary>
        /// 0、1 淘宝，2 京东
        /// </summary>
        public int Platform { get; set; }
        /// <summary>
        /// 空表示用默认应用
        /// </summary>
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        public string SessionKey { get; set; }
        public string RefreshToken { get; set; }
        public DateTime R2Expires { get; set; }
        /// <summary>
        /// 订购到期日
        /// </summary>
        public DateTime? InvalidateDate { get; set; }
        /// <summary>
        /// "1" 同步库存
        /// </summary>
        public string SyncStock { get; set; }
        public int SyncBaseNum { get; set; }

        public static TaobaoStatus ParseJSON(string json)
        {
            return EntityJson.Parse<TaobaoStatus>(json);
        }
    }
}
