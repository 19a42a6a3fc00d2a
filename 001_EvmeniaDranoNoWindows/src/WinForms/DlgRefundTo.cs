using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 退货入库：选择入库仓库、经办人、入库日期（或用退款申请时间）和退货运费，每个退款单生成一张退货入库单
    /// </summary>
    public partial class DlgRefundTo : Form
    {
        public DlgRefundTo()
        {
            InitializeComponent();
            cmbWareHouse.DataSource = AppCache.WareHouseList;
            cmbWareHouse.DisplayMember = "Name";
            cmbWareHouse.ValueMember = "WareHouseId";
            txtDate.Value = AppCache.SystemTime;
        }

        /// <summary>
        /// 可否合并为一张单据；退货入库按退款单逐张生成，调用者都传 false
        /// </summary>
        public bool CanMergeAll { get; set; }

        /// <summary>
        /// 要入库的退款单数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 经办人
        /// </summary>
        public string Master { get; set; }

        public int WareHouseId { get; private set; }

        /// <summary>
        /// 入库日期取退款申请时间
        /// </summary>
        public bool UseRefundTime { get; private set; }

        /// <summary>
        /// 退货运费（每张单据）
        /// </summary>
        public double FreightCost { get; private set; }

        public DateTime CreateDate { get; private set; }

        private void DlgRefundTo_Load(object sender, EventArgs e)
        {
            if (TotalCount <= 0)
            {
                MessageBox.Show("没有要退货入库的退款单");
                DialogResult = DialogResult.Cancel;
                return;
            }
            labCount.Text = string.Format("共 {0} 个退款单将退货入库", TotalCount);
            txtMaster.Enabled = !Utility.CheckOperation((int)OperationCode.点单选择经办人);
            if (txtMaster.Enabled)
            {
                txtMaster.DataSource = AppCache.MasterList;
            }
            txtMaster.Text = Master;
        }

        private void chkUseRefundTime_CheckedChanged(object sender, EventArgs e)
        {
            txtDate.Enabled = !chkUseRefundTime.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbWareHouse.SelectedValue == null)
            {
                Utility.ShowToolTip(cmbWareHouse, "请指定退货仓库", true);
                return;
            }
            if (!txtFreight.Validate())
            {
                ActiveControl = txtFreight;
                return;
            }
            WareHouseId = (int)cmbWareHouse.SelectedValue;
            Master = txtMaster.Text;
            UseRefundTime = chkUseRefundTime.Checked;
            FreightCost = Utility.ParseDouble(txtFreight.Text);
            CreateDate = txtDate.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
