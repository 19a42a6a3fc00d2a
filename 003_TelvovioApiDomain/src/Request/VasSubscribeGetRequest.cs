using System;
using Newtonsoft.Json;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// jingdong.vas.subscribe.get
    /// </summary>
    public class VasSubscribeGetRequest : IJdRequest<VasSubscribeGetResponse>
    {
        [JsonProperty("user_name")]
        public string userName { get; set; }

        public string GetApiName()
        {
            return "jingdong.vas.subscribe.get";
        }
    }
}
