using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 选择快递单模板适用的物流公司（按名称）
    /// </summary>
    public partial class DlgApplyToLogistics : Form
    {
        private List<string> logisticsCompanyList = new List<string>();

        public DlgApplyToLogistics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 允许一个都不选
        /// </summary>
        public bool AllowEmpty { get; set; }

        /// <summary>
        /// 选中的物流公司名称
        /// </summary>
        public List<string> LogisticsCompanyList
        {
            get { return logisticsCompanyList; }
            set { logisticsCompanyList = value; }
        }

        private void DlgApplyToLogistics_Load(object sender, EventArgs e)
        {
            foreach (LogisticsCompany company in AppCache.EnableLogisticsCompanyList)
            {
                chkList.Items.Add(company.Name, logisticsCompanyList.Contains(company.Name));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (chkList.CheckedItems.Count == 0 && !AllowEmpty)
            {
                MessageBox.Show("请选择物流公司");
                return;
            }
            logisticsCompanyList = new List<string>();
            foreach (object item in chkList.CheckedItems)
            {
                logisticsCompanyList.Add(item.ToString());
            }
            DialogResult = DialogResult.OK;
        }
    }
}
