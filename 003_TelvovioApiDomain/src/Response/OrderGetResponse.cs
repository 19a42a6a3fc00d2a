using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// 360buy.order.get 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class OrderGetResponse : JdResponse
    {
        [JsonProperty("order_detail_info"), JsonConverter(typeof(JsonTextConverter))]
        public string orderDetailInfo { get; set; }
    }
}
