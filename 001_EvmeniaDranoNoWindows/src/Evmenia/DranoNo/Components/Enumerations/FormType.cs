namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 单据窗口的打开方式
    /// </summary>
    public enum FormType
    {
        Edit,
        View,
    }
}
