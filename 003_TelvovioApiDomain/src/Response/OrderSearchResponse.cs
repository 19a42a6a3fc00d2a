using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// 360buy.order.search 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class OrderSearchResponse : JdResponse
    {
        [JsonProperty("order_search"), JsonConverter(typeof(JsonTextConverter))]
        public string orderSearch { get; set; }
    }
}
