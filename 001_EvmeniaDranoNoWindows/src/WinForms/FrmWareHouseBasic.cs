using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 仓库资料窗体的基类
    /// </summary>
    public partial class FrmWareHouseBasic : Form
    {
        public FrmWareHouseBasic()
        {
            InitializeComponent();
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }
    }
}
