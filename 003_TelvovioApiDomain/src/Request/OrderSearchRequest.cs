using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// 360buy.order.search
    /// </summary>
    public class OrderSearchRequest : IJdRequest<OrderSearchResponse>
    {
        [JsonProperty("start_date")]
        public string startDate { get; set; }

        [JsonProperty("end_date")]
        public string endDate { get; set; }

        [JsonProperty("order_state")]
        public string orderState { get; set; }

        [JsonProperty("page")]
        public string page { get; set; }

        [JsonProperty("page_size")]
        public string pageSize { get; set; }

        [JsonProperty("optional_fields")]
        public string optionalFields { get; set; }

        public string GetApiName()
        {
            return "360buy.order.search";
        }
    }
}
