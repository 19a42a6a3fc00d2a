using System;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.Enumerations
{
    /// <summary>
    /// 枚举值的中文说明（[Description]），没有说明时为名称
    /// </summary>
    public static class EnumCollection
    {
        public static string GetEnumDescription(this Enum value)
        {
            string name = value.ToString();
            System.Reflection.FieldInfo field = value.GetType().GetField(name);
            DescriptionAttribute attribute = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
            return attribute == null ? name : attribute.Description;
        }
    }
}
