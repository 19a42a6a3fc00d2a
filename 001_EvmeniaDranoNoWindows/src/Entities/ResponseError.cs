using System;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 服务器返回的错误：{"Error":"代码","Message":"说明"}（由 Utility.ParseError 读出）
    /// </summary>
    public class ResponseError
    {
        public string Error { get; set; }
        public string Message { get; set; }
    }
}
