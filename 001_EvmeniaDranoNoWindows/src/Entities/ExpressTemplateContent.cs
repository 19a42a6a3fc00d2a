/*
 * Holds a template's width and height with a list of labels, and converts it to and from an XML
 * string with a root Content element containing a LabelSet of Label elements, each holding a Font
 * child. ParseXml builds a new object from that XML, and ToXmlString writes the same shape back
 * but omits optional label attributes that hold default-like values. Clone(ExpressMessage) copies
 * every label and fills each named label's Text from the message, while the parameterless Clone
 * shares the label list with the original.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.Entities
{
    public class ExpressTemplateContent
    {
        /// <summary>
        /// Stays null until assigned; ToXmlString checks for null, but Clone(ExpressMessage)
        /// iterates it directly, so it must be set before that call.
        /// </summary>
        List<ExpressLabel> labelSet = null;
        public List<ExpressLabel> LabelSet
        {
            get { return labelSet; }
            set { labelSet = value; }
        }

        /// <summary>
        /// The default of 10 for Width and Height applies only to objects built with the
        /// constructor, because ParseXml always overwrites both from the root attributes.
        /// </summary>
        private float width = 10;
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        private float height = 10;
        public float Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// 从XML创建对象
        /// </summary>
        /// <param name="xml">xml字符串</param>
        /// <returns>对象</returns>
        public static ExpressTemplateContent ParseXml(string xml)
        {
            ExpressTemplateContent content = new ExpressTemplateContent();

            XmlDocument doc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities that the input
            // refers to.
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            XmlNode contentNode = doc.SelectSingleNode("/Content");
            // float.Parse uses the current culture, as does AppendFormat in ToXmlString, so a
            // round trip assumes the same culture on both sides.
            content.Width = float.Parse(contentNode.Attributes["Width"].Value);
            content.Height = float.Parse(contentNode.Attributes["Height"].Value);

            // The absolute path is evaluated from the document root, not from contentNode. When
            // there are no Label elements, the list is empty rather than null.
            XmlNodeList labelNodeSet = contentNode.SelectNodes("/Content/LabelSet/Label");
            content.LabelSet = new List<ExpressLabel>();
            ExpressLabel expresslabel;
            foreach (XmlNode labelNode in labelNodeSet)
            {
                // Name, Text and Value are required, because a missing one yields a null attribute
                // and the .Value access throws. The attributes checked below are optional and keep
                // the label's own defaults when absent.
                expresslabel = new ExpressLabel(labelNode.Attributes["Name"].Value, labelNode.Attributes["Text"].Value, labelNode.Attributes["Value"].Value);
                if (labelNode.Attributes["X"] != null)
                {
                    expresslabel.X = float.Parse(labelNode.Attributes["X"].Value);
                }
                if (labelNode.Attributes["Y"] != null)
                {
                    expresslabel.Y = float.Parse(labelNode.Attributes["Y"].Value);
                }
                if (labelNode.Attributes["Width"] != null)
                {
                    expresslabel.Width = float.Parse(labelNode.Attributes["Width"].Value);
                }
                if (labelNode.Attributes["Height"] != null)
                {
                    expresslabel.Height = float.Parse(labelNode.Attributes["Height"].Value);
                }
                if (labelNode.Attributes["IsCodebar"] != null)
                {
                    expresslabel.IsCodebar = bool.Parse(labelNode.Attributes["IsCodebar"].Value);
                }
                if (labelNode.Attributes["IsSingleLine"] != null)
                {
                    expresslabel.IsSingleLine = bool.Parse(labelNode.Attributes["IsSingleLine"].Value);
                }

                // The Font element must be the label's first child node. Its Size is in points and
                // may have a fraction, such as "10.5".
                XmlNode fontNode = labelNode.FirstChild;
                string fontName = fontNode.Attributes["FamilyName"].Value;
                float fontSize = float.Parse(fontNode.Attributes["Size"].Value);
                bool bold = bool.Parse(fontNode.Attributes["Bold"].Value);
                bool italic = bool.Parse(fontNode.Attributes["Italic"].Value);
                // The two flags combine independently: Bold="True" with Italic="False" gives
                // FontStyle.Bold, and both true gives Bold | Italic.
                FontStyle fontstyle = FontStyle.Regular;
                if (bold && italic)
                {
                    fontstyle = FontStyle.Bold | FontStyle.Italic;
                }
                else if (bold)
                {
                    fontstyle = FontStyle.Bold;
                }
                else if (italic)
                {
                    fontstyle = FontStyle.Italic;
                }

                // If the Font constructor rejects these arguments with ArgumentException, the
                // label falls back to a fixed family with the same size, style and charset byte.
                try
                {
                    expresslabel.Font = new Font(fontName, fontSize, fontstyle, GraphicsUnit.Point, ((byte)(134)));
                }
                catch (ArgumentException)
                {
                    expresslabel.Font = new Font("宋体", fontSize, fontstyle, GraphicsUnit.Point, ((byte)(134)));
                }

                content.LabelSet.Add(expresslabel);
            }

            doc = null;

            return content;
        }

        public string ToXmlString()
        {
            StringBuilder sb = new StringBuilder();
            // Width and Height are always written because ParseXml reads both without a null
            // check.
            sb.AppendFormat("<Content Width=\"{0}\" Height=\"{1}\">", this.Width, this.Height);
            sb.Append("<LabelSet>");

            if (this.LabelSet != null)
            {
                foreach (ExpressLabel expresslabel in this.LabelSet)
                {
                    // Name, Value and Text are escaped before being placed in attribute values,
                    // while X and Y are always written.
                    sb.AppendFormat("<Label Name=\"{0}\" Value=\"{1}\" Text=\"{2}\" X=\"{3}\" Y=\"{4}\"", Utility.EscapeXmlContent(expresslabel.Name), Utility.EscapeXmlContent(expresslabel.Value), Utility.EscapeXmlContent(expresslabel.Text), expresslabel.X, expresslabel.Y);
                    // Height is written only together with a positive Width. For example, a label
                    // with Width 0 and Height 20 produces no Width or Height attribute, so
                    // ParseXml keeps the label's default height.
                    if (expresslabel.Width > 0)
                    {
                        sb.AppendFormat(" Width=\"{0}\" Height=\"{1}\"", expresslabel.Width, expresslabel.Height);
                    }
                    if (expresslabel.IsCodebar)
                    {
                        sb.AppendFormat(" IsCodebar=\"{0}\"", expresslabel.IsCodebar);
                    }
                    if (expresslabel.IsSingleLine)
                    {
                        sb.AppendFormat(" IsSingleLine=\"{0}\"", expresslabel.IsSingleLine);
                    }
                    sb.Append(">");
                    // Writing Font as the label's only child keeps it as the first child, which is
                    // where ParseXml reads it.
                    sb.AppendFormat("<Font FamilyName=\"{0}\" Size=\"{1}\" Bold=\"{2}\" Italic=\"{3}\" />", Utility.EscapeXmlContent(expresslabel.Font.FontFamily.Name), expresslabel.Font.Size, expresslabel.Font.Bold, expresslabel.Font.Italic);
                    sb.Append("</Label>");
                }
            }
            sb.Append("</LabelSet>");
            sb.Append("</Content>");

            return sb.ToString();
        }

        public ExpressTemplateContent Clone()
        {
            // MemberwiseClone copies only field values, so both objects share one LabelSet list,
            // and changes to the labels through either object show in both.
            return this.MemberwiseClone() as ExpressTemplateContent;
        }

        /// <summary>
        /// 根据ExpressMessage替换ExpressTemplateContent的值
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public ExpressTemplateContent Clone(ExpressMessage msg)
        {
            // A new list filled with each label's Clone result keeps the rewrites below off the
            // source template's list.
            ExpressTemplateContent etc = new ExpressTemplateContent();
            etc.Width = this.Width;
            etc.Height = this.Height;
            etc.LabelSet = new List<ExpressLabel>();

            foreach (ExpressLabel expresslabel in this.LabelSet)
            {
                etc.LabelSet.Add(expresslabel.Clone());
            }

            foreach (ExpressLabel expresslabel in etc.LabelSet)
            {
                // Labels with an empty Name keep their Text from the template. A named label takes
                // msg[Name] cast to string, so the cast throws if that value is a non-string.
                if (expresslabel.Name.Length > 0)
                {
                    expresslabel.Text = (string)msg[expresslabel.Name];
                }
            }

            return etc;
        }
    }
}
