using System;
using System.Collections.Generic;
using System.Linq;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 出库单窗口的规格文字工具（导入库存时校验、转换“属性名=属性值”形式的规格文字）
    /// </summary>
    public partial class FrmTakeOut
    {
        /// <summary>
        /// 规格文字的示例：每个有选项的属性取第一个选项，如“颜色=红色,尺码=L”
        /// </summary>
        public static string BuildDemoSpecPropsText(List<CustomProperty> props)
        {
            return string.Join(",", props.Where(p => p.Options != null && p.Options.Count > 0).Select(p => p.Name + "=" + p.Options[0].Text));
        }

        /// <summary>
        /// 把“颜色=红色,尺码:L”形式的规格文字转为规格属性 XML（空文字得到 null）
        /// </summary>
        public static string BuildFullSpecProp(string text)
        {
            List<Prop> props = new List<Prop>();
            foreach (string pair in (text ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameValue = pair.Split(pair.Contains("=") ? '=' : ':');
                props.Add(new Prop(null, nameValue[0].Trim(), nameValue.Length > 1 ? nameValue[1].Trim() : string.Empty));
            }
            return props.Count == 0 ? null : Prop.ToXml(props);
        }
    }
}
