using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 规格中的一个属性（名=值）。库存、单据明细的 SpecProps 是这些属性的 XML：
    /// &lt;SaleProps&gt;&lt;Prop Name="颜色" Value="红色" /&gt;…&lt;/SaleProps&gt;，
    /// 各处按字符串比较，所以 ToXml 与其他拼写处（FrmImportTaobaoOrder 的 Refunds、TakeOutAndMerge、TradeActions）写法一致。
    /// </summary>
    public class Prop
    {
        /// <summary>
        /// id 不保存（调用方都传 null）
        /// </summary>
        public Prop(string id, string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// 空文本得到空列表
        /// </summary>
        public static List<Prop> ParseXml(string xml)
        {
            List<Prop> props = new List<Prop>();
            if (string.IsNullOrEmpty(xml))
            {
                return props;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlElement node in doc.SelectNodes("/SaleProps/Prop"))
            {
                props.Add(new Prop(null, node.GetAttribute("Name"), node.GetAttribute("Value")));
            }
            return props;
        }

        /// <summary>
        /// null 列表得到 null（DlgSelectProps.GetStockNum 据此匹配无规格的库存）
        /// </summary>
        public static string ToXml(List<Prop> props)
        {
            if (props == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder("<SaleProps>");
            foreach (Prop p in props)
            {
                sb.AppendFormat("<Prop Name=\"{0}\" Value=\"{1}\" />", p.Name, p.Value);
            }
            sb.Append("</SaleProps>");
            return sb.ToString();
        }
    }
}
