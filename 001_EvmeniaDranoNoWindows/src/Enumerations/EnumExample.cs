/*
 * Ten sample enum members, Example0 to Example9; only Example0 and Example1 carry a Description
 * attribute with display text.
 */
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.Enumerations
{
    public enum EnumExample
    {
        [Description("枚举示例0")]
        Example0,
        [Description("枚举示例1")]
        Example1,
        Example2,
        Example3,
        Example4,
        Example5,
        Example6,
        Example7,
        Example8,
        Example9,

    }
}
