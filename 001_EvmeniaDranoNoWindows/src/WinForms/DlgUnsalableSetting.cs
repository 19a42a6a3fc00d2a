using System;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 滞销设置：日均销量低于此标准的产品算滞销，保存为系统配置 UnsalableOnDay
    /// </summary>
    public partial class DlgUnsalableSetting : Form
    {
        public DlgUnsalableSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 滞销的日均销量标准
        /// </summary>
        public decimal UnsalableOnDay
        {
            get { return numDay.Value; }
            set { numDay.Value = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ResponseError error;
            string text = Main.PostAction(out error, "SecurityService", "SetSettingValue", "UnsalableOnDay", UnsalableOnDay.ToString());
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            SystemSetting setting = SystemSetting.ParseJSON(text);
            AppCache.RemoveSystemSetting(setting.SettingKey);
            AppCache.SystemSettingList.Add(setting);
            DialogResult = DialogResult.OK;
        }
    }
}
