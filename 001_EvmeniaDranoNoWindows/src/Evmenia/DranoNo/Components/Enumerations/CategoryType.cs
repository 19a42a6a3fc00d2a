using System.ComponentModel;

namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 类别树的种类，数值为顶层节点的 ParentId
    /// </summary>
    public enum CategoryType
    {
        [Description("产品类别")]
        CATEGORY = 1,
        [Description("产品品牌")]
        BRAND = 2,
    }
}
