using System;
using System.Text;
using System.Windows.Forms;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 订单列表显示哪些列：未钩选的列名存入 UserSetting.TradeColumnUIFilter（如 "邮编,重量,"），订单处理界面据此隐藏
    /// </summary>
    public partial class dlgTradeColumnFilter : Form
    {
        /// <summary>
        /// 订单列表中可隐藏的列（店铺名与钩选列由订单处理界面自行控制）
        /// </summary>
        private static readonly string[] Columns = { "宝贝标题", "买家会员名", "快递单", "发货单", "发货状态", "物流公司", "能到", "运单号", "出库状态", "买家留言",
            "备注", "收货人", "付款时间", "退款状态", "数量", "交易金额", "邮费", "收货地址", "邮编", "货到付款", "物流方式", "商品清单", "订单状态", "重量" };

        public dlgTradeColumnFilter()
        {
            InitializeComponent();
            string hidden = "," + UserSetting.TradeColumnUIFilter;
            foreach (string column in Columns)
            {
                lstColumns.Items.Add(column, hidden.IndexOf("," + column + ",") < 0);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lstColumns.Items.Count; i++)
            {
                if (!lstColumns.GetItemChecked(i))
                {
                    sb.Append(lstColumns.Items[i]);
                    sb.Append(",");
                }
            }
            if (sb.ToString().Equals(UserSetting.TradeColumnUIFilter))
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                UserSetting.TradeColumnUIFilter = sb.ToString();
                UserSetting.SaveSettingValue("TradeColumnUIFilter", UserSetting.TradeColumnUIFilter);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
