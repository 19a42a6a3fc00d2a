using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 系统设置项
    /// </summary>
    public class SystemSetting
    {
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }

        public static SystemSetting ParseJSON(string json)
        {
            return EntityJson.Parse<SystemSetting>(json);
        }
    }
}
