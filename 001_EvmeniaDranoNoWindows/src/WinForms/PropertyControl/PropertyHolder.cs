/*
 * Builds one input child from a CustomProperty and later reads the user's answer back from it.
 * Setting BindData picks a FormatTextBox, a drop-down-only ComboBox or a CheckboxGroup by
 * InputMode, placed at the top-left and as wide as the holder. Result and ResultOptions then read
 * the answer from Controls[0]. ReadOnly and DefaultText must be set before BindData, because they
 * are copied into the child only while it is built.
 */
using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using System.Collections.Generic;
using Evmenia.DranoNo.Windows.WinForms.Controls;

namespace Evmenia.DranoNo.Windows.WinForms.PropertyControl
{
    public partial class PropertyHolder : UserControl
    {
        private CustomProperty data;
        public bool readOnly = false;
        public string defaultText = string.Empty;
        public PropertyHolder()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Description("数据绑定，指定控件绑定的CustomProperty对象"),
        System.ComponentModel.Category("Data")]
        public CustomProperty BindData
        {
            get { return data; }
            set
            {
                // The value is stored even when it is null, but then no child is created.
                data = value;
                if (data != null)
                {
                    // A child is built only when Control is null or "normal"; any other value
                    // keeps data but leaves the holder empty.
                    if (data.Control == null || data.Control == "normal")
                    {
                        switch (data.InputMode)
                        {
                            case InputMode.TEXT:
                                FormatTextBox ftb = new FormatTextBox();
                                ftb.MustInput = data.MustInput;
                                ftb.Match = data.Match;
                                if (data.ErrorMsg != null)
                                {
                                    ftb.MatchMessage = data.ErrorMsg;
                                }
                                // The current ReadOnly value is copied here, so changing ReadOnly
                                // afterwards does not reach the text box.
                                ftb.ReadOnly = ReadOnly;
                                if (DefaultText != null)
                                {
                                    ftb.Text = DefaultText;
                                }
                                ftb.Left = 0;
                                ftb.Top = 0;
                                ftb.Width = Width;
                                Controls.Add(ftb);
                                break;
                            case InputMode.COMBO_BOX:
                                Utility.WriteLine("this.Text=" + DefaultText);
                                ComboBox cb = new ComboBox();
                                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                                cb.Width = Width;
                                cb.Left = 0;
                                cb.Top = 0;
                                for (int i = 0; i < data.Options.Count; i++)
                                {
                                    cb.Items.Add(data.Options[i].Text);
                                    // An option is selected when its text equals DefaultText or
                                    // when it is flagged Selected. The loop does not stop at a
                                    // match, so the last match wins: with options A, B (Selected)
                                    // and C and DefaultText "C", the index ends at 2.
                                    if (DefaultText == data.Options[i].Text||data.Options[i].Selected)
                                    {
                                        cb.SelectedIndex = i;
                                    }
                                }
                                Controls.Add(cb);
                                break;
                            case InputMode.CHECKBOX_GROUP:
                                CheckboxGroup cg = new CheckboxGroup();
                                cg.Width = Width;
                                cg.Left = 0;
                                cg.Top = 0;
                                // DefaultText and ReadOnly are handed over before the options are
                                // bound further down.
                                cg.DefaultText = DefaultText;
                                cg.ReadOnly = ReadOnly;
                                Controls.Add(cg);
                                cg.BindData = data.Options;
                                // The holder takes the group's height once the options are bound.
                                // Only an editable group keeps it in step later through
                                // group_SizeChanged; a read-only group keeps the height it had at
                                // binding.
                                Height = cg.Height;
                                if (!ReadOnly)
                                    cg.SizeChanged += new EventHandler(group_SizeChanged);
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The sender is always the CheckboxGroup subscribed in BindData, so the holder grows or
        /// shrinks with it.
        /// </summary>
        private void group_SizeChanged(Object sender, EventArgs e)
        {
            this.Height = ((CheckboxGroup)sender).Height;
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Description("是否只读，非只读时可以编辑选项框的文本"),
        System.ComponentModel.Category("自定义"),
        System.ComponentModel.DefaultValue("false")]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Description("默认文本内容，多项文本用逗号间隔"),
        System.ComponentModel.Category("自定义"),
        System.ComponentModel.DefaultValue("false")]
        public string DefaultText
        {
            get { return defaultText; }
            set { defaultText = value; }
        }

        public string Result
        {
            get
            {
                // Returns null when the text fails validation (after focusing the box), when a
                // required combo has no selection (after a warning tooltip), and for
                // CHECKBOX_GROUP, whose answer comes from ResultOptions instead.
                switch (data.InputMode)
                {
                    case InputMode.TEXT:
                        FormatTextBox ftb = Controls[0] as FormatTextBox;
                        if (ftb.Validate())
                        {
                            return ftb.Text;
                        }
                        else
                        { ftb.Focus(); }
                        break;
                    case InputMode.COMBO_BOX:
                        ComboBox cb = Controls[0] as ComboBox;
                        // A combo that is not required and has nothing selected skips the warning;
                        // SelectedItem is then null, so the getter returns null without a message.
                        if (data.MustInput && cb.SelectedIndex < 0)
                        {
                            Utility.ShowToolTip(cb, "请选择一个选项", ToolTipIcon.Warning);
                            cb.Focus();
                        }
                        else if (cb.SelectedItem != null)
                        {
                            return cb.SelectedItem.ToString();
                        }
                        break;
                }
                return null;
            }
        }

        public List<Option> ResultOptions
        {
            get
            {
                // Only checkbox groups answer here; every other mode gives null. A required group
                // with nothing checked shows a warning and returns null, otherwise FinalOptions is
                // returned rather than CheckedOptions.
                if (data.InputMode.Equals(InputMode.CHECKBOX_GROUP))
                {
                    CheckboxGroup cg = Controls[0] as CheckboxGroup;
                    if (cg.CheckedOptions.Count <= 0&&data.MustInput)
                    {
                        Utility.ShowToolTip(cg, "请至少选择一个选项", ToolTipIcon.Warning);
                        return null;
                    }
                    else return cg.FinalOptions;
                }

                return null;
            }
        }
    }
}
