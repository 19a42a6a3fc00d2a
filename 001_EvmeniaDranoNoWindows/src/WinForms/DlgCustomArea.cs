using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 把选中的地区存为一个有名称的自定义地区（本地数据库）
    /// </summary>
    public partial class DlgCustomArea : Form
    {
        private CustomArea customArea;

        public DlgCustomArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要保存的自定义地区，AreaNameSet 为 "地区,地区,"
        /// </summary>
        public CustomArea CustomArea
        {
            get { return customArea; }
            set
            {
                customArea = value;
                txtTitle.Text = value.AreaTitle;
                txtAreas.Text = value.AreaNameSet;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim().Length == 0)
            {
                MessageBox.Show("请填写地区名称");
                txtTitle.Focus();
                return;
            }
            customArea.AreaTitle = txtTitle.Text.Trim();
            customArea.Nick = Utility.Ticket.UserName;
            if (CustomAreaDBManager.Create(customArea))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("保存自定义地区失败");
            }
        }
    }
}
