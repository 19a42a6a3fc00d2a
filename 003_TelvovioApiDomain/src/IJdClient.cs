using System;

namespace Telvovio.Api
{
    /// <summary>
    /// 京东开放平台客户端
    /// </summary>
    public interface IJdClient
    {
        /// <summary>
        /// 执行京东公开API请求
        /// </summary>
        T Execute<T>(IJdRequest<T> request, string session) where T : JdResponse;
    }
}
