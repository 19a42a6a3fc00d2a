using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// 360buy.ware.sku.get 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class WareSkuGetResponse : JdResponse
    {
        [JsonProperty("sku"), JsonConverter(typeof(JsonTextConverter))]
        public string sku { get; set; }
    }
}
