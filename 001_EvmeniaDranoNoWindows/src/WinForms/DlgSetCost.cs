using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 重设产品成本价：确定后由本窗体提交后台（ProductService/SetCost）
    /// </summary>
    public partial class DlgSetCost : Form
    {
        public DlgSetCost()
        {
            InitializeComponent();
        }

        public int ProductId { get; set; }

        /// <summary>
        /// 打开前为原成本价，确定后为新成本价
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// 当前库存，仅显示
        /// </summary>
        public double Stock { get; set; }

        private void DlgSetCost_Load(object sender, EventArgs e)
        {
            labStock.Text = "当前库存：" + Stock;
            txtCost.Text = Cost.ToString();
            txtCost.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!txtCost.Validate(true))
            {
                txtCost.Focus();
                return;
            }
            double cost = Utility.ParseDouble(txtCost.Text);
            ResponseError error;
            Main.PostAction(out error, "ProductService", "SetCost", ProductId.ToString(), cost.ToString());
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            Cost = cost;
            DialogResult = DialogResult.OK;
        }
    }
}
