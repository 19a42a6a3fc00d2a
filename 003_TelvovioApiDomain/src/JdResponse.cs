using System;
using Newtonsoft.Json;

namespace Telvovio.Api
{
    /// <summary>
    /// Base of every JD response; an error answer fills the error fields.
    /// </summary>
    [Serializable]
    public abstract class JdResponse : JdObject
    {
        /// <summary>
        /// 是否错误 (the gateway answered error_response)
        /// </summary>
        [JsonIgnore]
        public bool IsError { get; internal set; }

        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty("code")]
        public string SubErrCode { get; set; }

        /// <summary>
        /// 英文错误信息
        /// </summary>
        [JsonProperty("en_desc")]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 中文错误信息
        /// </summary>
        [JsonProperty("zh_desc")]
        public string SubErrMsg { get; set; }
    }
}
