using System;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Newtonsoft.Json;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 新增或修改运费模板：适用的物流公司、目的地区、计价方式（按件或按重量）、首件（重）和续件（重）的费用
    /// </summary>
    public partial class DlgDeliveryTemplate : Form
    {
        public DlgDeliveryTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要修改的模板（保存成功后更新它）；为 null 时新增
        /// </summary>
        public DeliveryTemplate Template { get; set; }

        private void DlgDeliveryTemplate_Load(object sender, EventArgs e)
        {
            string companies = Template != null ? Template.Companies : string.Empty;
            foreach (LogisticsCompany company in AppCache.EnableLogisticsCompanyList)
            {
                chkCompanies.Items.Add(new Option(company.Code, company.Name), companies.Contains(company.Code + ":"));
            }
            if (Template != null)
            {
                Text = "修改运费模板";
                txtName.Text = Template.Name;
                txtDestAreas.Text = Template.DestAreas;
                rdoWeight.Checked = Template.Valuation != 0;
                numStartStandards.Value = (decimal)Utility.ParseDouble(Template.StartStandards);
                numStartFees.Value = (decimal)Utility.ParseDouble(Template.StartFees);
                numAddStandards.Value = (decimal)Utility.ParseDouble(Template.AddStandards);
                numAddFees.Value = (decimal)Utility.ParseDouble(Template.AddFees);
            }
        }

        private void btnSelectArea_Click(object sender, EventArgs e)
        {
            DlgSelectArea dlg = new DlgSelectArea();
            dlg.AreaNames = txtDestAreas.Text.Length > 0 ? txtDestAreas.Text + "," : string.Empty;
            if (dlg.ShowDialog(this).Equals(DialogResult.OK))
            {
                txtDestAreas.Text = dlg.AreaNames.TrimEnd(',');
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder companies = new StringBuilder();
            foreach (Option company in chkCompanies.CheckedItems)
            {
                companies.AppendFormat("{0}:{1};", company.Value, company.Text);
            }
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("请填写模板名称");
                txtName.Focus();
                return;
            }
            if (companies.Length == 0)
            {
                MessageBox.Show("请选择物流公司");
                return;
            }
            if (txtDestAreas.Text.Length == 0)
            {
                MessageBox.Show("请选择目的地区");
                return;
            }
            if (numAddStandards.Value <= 0)
            {
                MessageBox.Show("续件（重）须大于0");
                numAddStandards.Focus();
                return;
            }
            DeliveryTemplate template = new DeliveryTemplate();
            template.TemplateId = Template != null ? Template.TemplateId : 0;
            template.Name = txtName.Text.Trim();
            template.Companies = companies.ToString();
            template.DestAreas = txtDestAreas.Text;
            template.Valuation = rdoWeight.Checked ? 1 : 0;
            template.StartStandards = numStartStandards.Value.ToString("0.##");
            template.StartFees = numStartFees.Value.ToString("0.##");
            template.AddStandards = numAddStandards.Value.ToString("0.##");
            template.AddFees = numAddFees.Value.ToString("0.##");

            ResponseError error;
            Cursor = Cursors.WaitCursor;
            Main.PostAction(out error, "DeliveryTemplateService", Template != null ? "Modify" : "Create", JsonConvert.SerializeObject(template));
            Cursor = Cursors.Default;
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            if (Template != null)
            {
                template.CreateDate = Template.CreateDate;
                JsonConvert.PopulateObject(JsonConvert.SerializeObject(template), Template);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
