using System.ComponentModel;

namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 用户类型
    /// </summary>
    public enum UserType
    {
        [Description("管理员")]
        ADMIN = 0,
        [Description("普通")]
        NORMAL = 1,
    }
}
