namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public enum UserStatus
    {
        Disabled = 0,
        Normal = 1,
    }
}
