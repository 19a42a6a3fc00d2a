using System;

namespace Telvovio.Api.Response
{
    /// <summary>
    /// 360buy.order.vender.remark.update 的应答
    /// </summary>
    [Serializable]
    public class OrderVenderRemarkUpdateResponse : JdResponse
    {
    }
}
