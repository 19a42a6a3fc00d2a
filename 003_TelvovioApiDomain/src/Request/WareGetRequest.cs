using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// 360buy.ware.get
    /// </summary>
    public class WareGetRequest : IJdRequest<WareGetResponse>
    {
        [JsonProperty("ware_id")]
        public string wareId { get; set; }

        [JsonProperty("fields")]
        public string fields { get; set; }

        public string GetApiName()
        {
            return "360buy.ware.get";
        }
    }
}
