using System;
using Newtonsoft.Json;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// jingdong.seller.vender.info.get 的应答 (the field holds the JSON text of the answer's object)
    /// </summary>
    [Serializable]
    public class SellerVenderInfoGetResponse : JdResponse
    {
        [JsonProperty("vender_info_result"), JsonConverter(typeof(JsonTextConverter))]
        public string venderInfoResult { get; set; }
    }
}
