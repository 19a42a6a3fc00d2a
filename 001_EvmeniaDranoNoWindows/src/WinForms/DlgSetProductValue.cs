using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 修改商品行的一个值（如数量），输入按 RegexMatch 校验
    /// </summary>
    public partial class DlgSetProductValue : Form
    {
        /// <summary>
        /// 所修改的字段名，如“数量”
        /// </summary>
        public string FieldName
        {
            get { return labField.Text.TrimEnd('：'); }
            set { labField.Text = value + "："; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return txtValue.Text.Trim(); }
            set { txtValue.Text = value; }
        }

        /// <summary>
        /// FormatTextBox 的内置格式名或正则表达式，如 "int+"
        /// </summary>
        public string RegexMatch
        {
            get { return txtValue.Match; }
            set { txtValue.Match = value; }
        }

        public DlgSetProductValue()
        {
            InitializeComponent();
        }

        private void DlgSetProductValue_Shown(object sender, EventArgs e)
        {
            txtValue.SelectAll();
            txtValue.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtValue.Validate(true))
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
