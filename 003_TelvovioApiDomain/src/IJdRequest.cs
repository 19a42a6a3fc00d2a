using System;

namespace Telvovio.Api
{
    /// <summary>
    /// 京东API请求; its public properties are the method's parameters (JSON names).
    /// </summary>
    public interface IJdRequest<T> where T : JdResponse
    {
        /// <summary>
        /// API名称, e.g. "360buy.order.search"
        /// </summary>
        string GetApiName();
    }
}
