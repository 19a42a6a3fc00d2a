using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms.PropertyControl;

namespace Evmenia.DranoNo.Windows.WinForms.Controls
{
    /// <summary>
    /// 一组复选框（每个选项一个 CheckboxPlus），按控件宽度逐行排列，高度随行数变化
    /// </summary>
    public class CheckboxGroup : Panel
    {
        private const int CellWidth = 130;
        private const int CellHeight = 22;

        private List<Option> options = new List<Option>();

        /// <summary>
        /// 默认选中的选项文本，多项用逗号间隔
        /// </summary>
        public string DefaultText { get; set; }

        /// <summary>
        /// 只读时不能编辑选项的文本
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 绑定选项：Selected 或文本在 DefaultText 中的选项为选中
        /// </summary>
        public List<Option> BindData
        {
            set
            {
                options = value ?? new List<Option>();
                Controls.Clear();
                List<string> defaults = new List<string>((DefaultText ?? string.Empty).Split(','));
                foreach (Option option in options)
                {
                    CheckboxPlus box = new CheckboxPlus();
                    box.AutoSize = false;
                    box.Size = new Size(CellWidth, CellHeight);
                    box.Text = option.Text;
                    box.Value = option.Value;
                    // ReadOnly is set before Checked, so a ticked box does not open the text editor.
                    box.ReadOnly = ReadOnly;
                    box.Checked = option.Selected || defaults.Contains(option.Text);
                    Controls.Add(box);
                }
                LayoutBoxes();
            }
        }

        /// <summary>
        /// 选中的选项
        /// </summary>
        public List<Option> CheckedOptions
        {
            get { return FinalOptions.FindAll(o => o.Selected); }
        }

        /// <summary>
        /// 全部选项，文本与选中状态取自复选框
        /// </summary>
        public List<Option> FinalOptions
        {
            get
            {
                List<Option> result = new List<Option>();
                foreach (CheckboxPlus box in Controls)
                {
                    Option option = new Option(box.Value, box.Text);
                    option.Selected = box.Checked;
                    result.Add(option);
                }
                return result;
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutBoxes();
        }

        private void LayoutBoxes()
        {
            int columns = Math.Max(1, Width / CellWidth);
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Location = new Point(i % columns * CellWidth, i / columns * CellHeight);
            }
            int rows = (Controls.Count + columns - 1) / columns;
            int height = Math.Max(1, rows) * CellHeight;
            if (Height != height)
            {
                Height = height;
            }
        }
    }
}
