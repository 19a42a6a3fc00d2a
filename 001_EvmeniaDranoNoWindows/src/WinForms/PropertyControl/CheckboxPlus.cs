/*
 * A user control that pairs a CheckBox with a hidden, borderless TextBox so the box's label can be
 * edited in place. Checking the box shows the text box over the label, filled with the label text
 * and selected. Pressing Enter or unchecking copies the edited text back into the label. When
 * ReadOnly is set, checking does nothing extra. A Value of "[Temp]" makes the control remove
 * itself from its parent when unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evmenia.DranoNo.Windows.WinForms.PropertyControl
{
    public partial class CheckboxPlus : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Public backing field for ReadOnly; writing either one has the same effect.
        /// </summary>
        public bool readOnly = false;

        public string value = null;

        public CheckboxPlus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CheckedChanged also fires when Checked is set from code, so setting Checked to true
        /// opens the editor unless ReadOnly is set.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (ReadOnly)
            {

            }
            else
            {
                if (checkBox1.Checked)
                {
                    // The text box sits at x=18, so a 72-pixel checkbox gives a 47-pixel box
                    // covering the label area.
                    textBox1.Width = checkBox1.Width - 25;
                    textBox1.Visible = true;
                    textBox1.Text = checkBox1.Text;
                    textBox1.Focus();
                    textBox1.SelectAll();
                }
                else
                {
                    // The Enter handler may already have hidden the box and copied the text, so
                    // the copy happens only if editing is still open.
                    if (textBox1.Visible)
                    {
                        textBox1.Visible = false;
                        checkBox1.Text = textBox1.Text;
                    }
                    // Unchecking removes the control from its parent's Controls collection.
                    if (Value != null && Value.Equals("[Temp]"))
                    {
                        ((Control)this).Parent.Controls.Remove(this);
                    }
                }
            }
        }

        [Category("自定义")]
        [Description("是否只读，非只读时可以编辑选项框的文本")]
        [DefaultValue("false")]
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { this.readOnly = value; }
        }

        [Browsable(true)]
        [Category("自定义")]
        [Description("是否选中")]
        [DefaultValue("false")]
        public bool Checked
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        [Browsable(true)]
        [Category("自定义")]
        [Description("文本内容")]
        [DefaultValue("false")]
        public override string Text
        {
            get
            {
                // While editing, this returns the unsaved text; the setter writes only the
                // checkbox label, not the open text box.
                if (textBox1.Visible)
                {
                    return textBox1.Text;
                }
                else
                {
                    return checkBox1.Text;
                }
            }
            set { checkBox1.Text = value; }
        }

        [Browsable(true)]
        [Category("自定义")]
        [Description("控件的值")]
        [DefaultValue("false")]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// This hides Control.Width only when the control is used through a CheckboxPlus reference.
        /// It returns the inner checkbox's width and has no setter.
        /// </summary>
        public new int Width
        {
            get { return checkBox1.Width; }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the edit but leaves the box checked.
            if (e.KeyChar == '\r')
            {
                textBox1.Visible = false;
                checkBox1.Text = textBox1.Text;
            }
        }
    }
}
