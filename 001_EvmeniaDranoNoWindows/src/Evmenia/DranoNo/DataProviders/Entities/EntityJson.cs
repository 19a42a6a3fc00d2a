using System;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 实体与服务器之间的 JSON（键为 .NET 属性名，日期为 ISO 格式）。
    /// 格式不对的文本得到 null，调用方据此提示“数据格式错误”。
    /// </summary>
    internal static class EntityJson
    {
        public static T Parse<T>(string json) where T : class
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
