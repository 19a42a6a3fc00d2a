using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 下拉框、复选组的一个选项（DisplayMember "Text"，ValueMember "Value"）
    /// </summary>
    public class Option
    {
        public Option(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; set; }
        public string Text { get; set; }
        public bool Selected { get; set; }
    }
}
