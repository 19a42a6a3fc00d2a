using System;
using System.Windows.Forms;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 修改订单的物流公司和运单号
    /// </summary>
    public partial class DlgChangeCompanyCode : Form
    {
        /// <summary>
        /// 所修改的订单
        /// </summary>
        public Trade Trade { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// 运单号
        /// </summary>
        public string ExpressCode { get; set; }

        public DlgChangeCompanyCode()
        {
            InitializeComponent();
            cmbCompany.DataSource = AppCache.EnableLogisticsCompanyList;
            cmbCompany.DisplayMember = "Name";
            cmbCompany.ValueMember = "Code";
        }

        private void DlgChangeCompanyCode_Load(object sender, EventArgs e)
        {
            if (Trade != null)
            {
                labTrade.Text = string.Format("订单号：{0}    买家：{1}", Trade.Tid, Trade.BuyerNick);
            }
            cmbCompany.SelectedValue = CompanyCode ?? string.Empty;
            txtExpressCode.Text = ExpressCode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbCompany.SelectedValue == null)
            {
                MessageBox.Show("请选择物流公司");
                return;
            }
            if (txtExpressCode.Text.Trim().Length == 0)
            {
                MessageBox.Show("请填写运单号");
                txtExpressCode.Focus();
                return;
            }
            CompanyCode = cmbCompany.SelectedValue.ToString();
            ExpressCode = txtExpressCode.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
