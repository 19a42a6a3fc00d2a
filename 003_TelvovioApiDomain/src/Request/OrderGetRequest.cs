using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// 360buy.order.get
    /// </summary>
    public class OrderGetRequest : IJdRequest<OrderGetResponse>
    {
        [JsonProperty("order_id")]
        public string orderId { get; set; }

        [JsonProperty("optional_fields")]
        public string optionalFields { get; set; }

        public string GetApiName()
        {
            return "360buy.order.get";
        }
    }
}
