using System;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 导入库存：选择导入到哪个仓库，以及是否先清除该仓库原有库存
    /// </summary>
    public partial class DlgImportStockTo : Form
    {
        public DlgImportStockTo()
        {
            InitializeComponent();
            cmbWareHouse.DataSource = AppCache.WareHouseList;
            cmbWareHouse.DisplayMember = "Name";
            cmbWareHouse.ValueMember = "WareHouseId";
        }

        /// <summary>
        /// 目标仓库
        /// </summary>
        public int WareHouseId { get; private set; }

        /// <summary>
        /// 导入前清除该仓库原有库存
        /// </summary>
        public bool ClearOldStocks { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbWareHouse.SelectedValue == null)
            {
                Utility.ShowToolTip(cmbWareHouse, "请选择仓库", true);
                return;
            }
            WareHouseId = (int)cmbWareHouse.SelectedValue;
            ClearOldStocks = chkClear.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
