using System;
using Telvovio.Api.Response;

namespace Telvovio.Api.Request
{
    /// <summary>
    /// jingdong.seller.vender.info.get
    /// </summary>
    public class SellerVenderInfoGetRequest : IJdRequest<SellerVenderInfoGetResponse>
    {
        public string GetApiName()
        {
            return "jingdong.seller.vender.info.get";
        }
    }
}
