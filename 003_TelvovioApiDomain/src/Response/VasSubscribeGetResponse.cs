using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// jingdong.vas.subscribe.get 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class VasSubscribeGetResponse : JdResponse
    {
        [JsonProperty("article_user_subscribe"), JsonConverter(typeof(JsonTextConverter))]
        public string ArticleUserSubscribe { get; set; }
    }
}
