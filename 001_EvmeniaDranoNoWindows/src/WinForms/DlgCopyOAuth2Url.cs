using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 显示授权页地址（已复制到剪贴板），供无法自动打开浏览器时手工打开
    /// </summary>
    public partial class DlgCopyOAuth2Url : Form
    {
        public DlgCopyOAuth2Url()
        {
            InitializeComponent();
        }

        public string OauthUrl
        {
            get { return txtUrl.Text; }
            set { txtUrl.Text = value; }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtUrl.Text);
            txtUrl.SelectAll();
            txtUrl.Focus();
        }
    }
}
