using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 往来单位：客户和供应商两页，新增、编辑
    /// </summary>
    public partial class FrmCompany : Form
    {
        private Main parent;

        public FrmCompany(Main parentForm)
        {
            parent = parentForm;
            InitializeComponent();
        }

        /// <summary>
        /// 向后台取往来单位：type 1 客户，2 供应商，3 全部
        /// </summary>
        public static ResponseResult LoadCompanyList(int type)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection data = new NameValueCollection();
            data.Add("service", "CompanyService");
            data.Add("action", "GetCompanyList");
            data.Add("param1", Utility.Ticket.OrganId);
            data.Add("param2", type.ToString());
            ResponseResult result = new ResponseResult();
            result.Text = client.Post(Utility.GetHttpServerAddress(), data);
            result.Status = client.StatusCode;
            return result;
        }

        private void FrmCompany_Load(object sender, EventArgs e)
        {
            if (AppCache.CompanyList == null)
            {
                LoadData();
            }
            else
            {
                BindConsumerList();
                BindSupplierList();
            }
        }

        private void LoadData()
        {
            Utility.ShowWait(this);
            ResponseResult result = LoadCompanyList(3);
            Utility.CancelWait(this);
            ResponseError error = result.Status.Equals(HttpStatusCode.OK) ? Utility.ParseError(result.Text) : Utility.ParseError(result.Status);
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            AppCache.CompanyList = Company.ParseJSONArray(result.Text);
            BindConsumerList();
            BindSupplierList();
        }

        public void BindConsumerList()
        {
            BindList(lstConsumer, 1);
        }

        public void BindSupplierList()
        {
            BindList(lstSupplier, 2);
        }

        private void BindList(ListView list, int type)
        {
            list.Items.Clear();
            foreach (Company c in AppCache.CompanyList)
            {
                if ((c.Type == 1) == (type == 1))
                {
                    ListViewItem item = new ListViewItem(new string[] { c.FullName, c.Contact, c.Telphone, c.FAX, c.Address, c.ZipCode, c.Email, c.Bank, c.BankAccount, c.Note });
                    item.Tag = c;
                    list.Items.Add(item);
                }
            }
            if ((type == 1) == ConsumerTab)
            {
                parent.SetFormStatus(string.Format("共 {0} 个{1}", list.Items.Count, type == 1 ? "客户" : "供应商"));
            }
        }

        private bool ConsumerTab
        {
            get { return tabHolder.SelectedTab == tabConsumer; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmCompanyAdd form = new FrmCompanyAdd(this);
            form.Type = ConsumerTab ? 1 : 2;
            form.Title = ConsumerTab ? "新增客户" : "新增供应商";
            form.ShowDialog(this);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ListView list = ConsumerTab ? lstConsumer : lstSupplier;
            if (list.SelectedItems.Count > 0)
            {
                FrmCompanyEdit form = new FrmCompanyEdit(this);
                form.Company = (Company)list.SelectedItems[0].Tag;
                form.Type = ConsumerTab ? 1 : 2;
                form.Title = ConsumerTab ? "编辑客户资料" : "编辑供应商资料";
                form.ShowDialog(this);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmCompany_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }
    }
}
