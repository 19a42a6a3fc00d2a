using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// 360buy.ware.sku.get
    /// </summary>
    public class WareSkuGetRequest : IJdRequest<WareSkuGetResponse>
    {
        [JsonProperty("sku_id")]
        public string skuId { get; set; }

        [JsonProperty("fields")]
        public string fields { get; set; }

        public string GetApiName()
        {
            return "360buy.ware.sku.get";
        }
    }
}
