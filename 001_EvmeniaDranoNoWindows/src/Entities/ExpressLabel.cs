using System;
using System.Drawing;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 快递单模板上的一个标签。Name 为 ExpressMessage 的字段名（自定义文字为空），
    /// Text 为显示或打印的文字，Value 为字段的说明；位置、大小以厘米计
    /// </summary>
    public class ExpressLabel
    {
        public ExpressLabel()
        {
        }

        public ExpressLabel(string name, string text, string value)
        {
            Name = name;
            Text = text;
            Value = value;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool IsCodebar { get; set; }
        public bool IsSingleLine { get; set; }
        public Font Font { get; set; }

        public ExpressLabel Clone()
        {
            return (ExpressLabel)MemberwiseClone();
        }
    }
}
