using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// 360buy.ware.get 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class WareGetResponse : JdResponse
    {
        [JsonProperty("ware"), JsonConverter(typeof(JsonTextConverter))]
        public string ware { get; set; }
    }
}
