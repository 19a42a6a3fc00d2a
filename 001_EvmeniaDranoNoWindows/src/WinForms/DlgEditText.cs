using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 编辑一段多行文字
    /// </summary>
    public partial class DlgEditText : Form
    {
        public DlgEditText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口标题
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Content
        {
            get { return txtContent.Text; }
            set { txtContent.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
