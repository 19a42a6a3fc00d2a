using System;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 往来单位（客户、供应商）新增和编辑窗体的基类
    /// </summary>
    public partial class FrmCompanyBasic : Form
    {
        public FrmCompanyBasic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体标题，由打开者设置
        /// </summary>
        public string Title { get; set; }

        public Company Company { get; set; }

        /// <summary>
        /// 1 为客户，其他为供应商
        /// </summary>
        public int Type { get; set; }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }
    }
}
