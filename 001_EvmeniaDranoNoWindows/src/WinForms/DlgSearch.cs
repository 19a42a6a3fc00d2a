using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 查找对话框：输入关键字
    /// </summary>
    public partial class DlgSearch : Form
    {
        public DlgSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 对话框标题
        /// </summary>
        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 关键字的标签文字
        /// </summary>
        public string FindLabel
        {
            get { return labFind.Text; }
            set { labFind.Text = value; }
        }

        /// <summary>
        /// 是否接着上次的结果查找下一个（调用方在重新绑定数据后置为 false）
        /// </summary>
        public bool FindNext { get; set; }

        /// <summary>
        /// 输入的关键字
        /// </summary>
        public string Result { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtKeyword.Text.Trim().Length == 0)
            {
                Utility.ShowToolTip(txtKeyword, "请输入要查找的关键字", true);
                return;
            }
            Result = txtKeyword.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
