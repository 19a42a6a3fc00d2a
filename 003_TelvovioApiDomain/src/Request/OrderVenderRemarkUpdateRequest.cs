using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// 360buy.order.vender.remark.update
    /// </summary>
    public class OrderVenderRemarkUpdateRequest : IJdRequest<OrderVenderRemarkUpdateResponse>
    {
        [JsonProperty("order_id")]
        public string orderId { get; set; }

        [JsonProperty("flag")]
        public string flag { get; set; }

        [JsonProperty("remark")]
        public string remark { get; set; }

        public string GetApiName()
        {
            return "360buy.order.vender.remark.update";
        }
    }
}
