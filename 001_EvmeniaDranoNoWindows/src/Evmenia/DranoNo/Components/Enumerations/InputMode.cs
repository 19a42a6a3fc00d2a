namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 销售属性的输入方式
    /// </summary>
    public enum InputMode
    {
        TEXT,
        COMBO_BOX,
        CHECKBOX_GROUP,
    }
}
