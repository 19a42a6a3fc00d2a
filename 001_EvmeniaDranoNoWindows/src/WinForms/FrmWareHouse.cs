using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 仓库列表，新增仓库
    /// </summary>
    public partial class FrmWareHouse : Form
    {
        private Main parent;

        public FrmWareHouse(Main parentForm)
        {
            parent = parentForm;
            InitializeComponent();
        }

        private void FrmWareHouse_Load(object sender, EventArgs e)
        {
            BindList();
        }

        /// <summary>
        /// 从后台重新取仓库列表（AppCache.WareHouseList）
        /// </summary>
        public void LoadData()
        {
            ResponseError error;
            Utility.ShowWait(this);
            string text = Main.PostAction(out error, "WareHouseService", "GetWareHouseList", Utility.Ticket.OrganId);
            Utility.CancelWait(this);
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            AppCache.WareHouseList = JsonConvert.DeserializeObject<List<WareHouse>>(text);
            BindList();
        }

        private void BindList()
        {
            lstWareHouse.Items.Clear();
            foreach (WareHouse wh in AppCache.WareHouseList)
            {
                lstWareHouse.Items.Add(new ListViewItem(new string[] { wh.Code, wh.Name, wh.Address, wh.Telphone }));
            }
            parent.SetFormStatus(string.Format("共 {0} 个仓库", lstWareHouse.Items.Count));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            new FrmWareHouseAdd(this).ShowDialog(this);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmWareHouse_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.ShowLastForm();
        }
    }
}
