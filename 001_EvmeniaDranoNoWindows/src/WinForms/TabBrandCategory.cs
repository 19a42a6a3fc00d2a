using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 品牌目录页：品牌是根类别 2（产品品牌）下的类别；新增、改名、删除
    /// </summary>
    public partial class TabBrandCategory : UserControl
    {
        private Main parent;

        public TabBrandCategory(Main parent)
        {
            this.parent = parent;
            InitializeComponent();
        }

        private void TabBrandCategory_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// 从后台重新取品牌列表（AppCache.ProductBrandList）
        /// </summary>
        public void LoadData()
        {
            string text;
            if (Post(out text, "GetProductBrandList", Utility.Ticket.OrganId))
            {
                AppCache.ProductBrandList = ProductCategory.ParseJSONArray(text);
                lstBrand.Items.Clear();
                foreach (ProductCategory brand in AppCache.ProductBrandList)
                {
                    lstBrand.Items.Add(new ListViewItem(brand.CategoryName) { Tag = brand });
                }
                parent.SetFormStatus(string.Format("共 {0} 个品牌", lstBrand.Items.Count));
            }
        }

        private bool Post(out string text, string action, string param1)
        {
            ResponseError error;
            Utility.ShowWait(this);
            text = Main.PostAction(out error, "CategoryService", action, param1);
            Utility.CancelWait(this);
            if (error != null)
            {
                Utility.ShowError(error);
            }
            return error == null;
        }

        private ProductCategory SelectedBrand
        {
            get { return lstBrand.SelectedItems.Count == 0 ? null : (ProductCategory)lstBrand.SelectedItems[0].Tag; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtBrandName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("请输入品牌名称");
                txtBrandName.Focus();
                return;
            }
            ProductCategory brand = new ProductCategory();
            brand.ParentId = (int)CategoryType.BRAND;
            brand.CategoryName = name;
            brand.OrganId = Utility.Ticket.OrganId;
            string text;
            if (Post(out text, "Create", brand.ToJSONString()))
            {
                txtBrandName.Text = "";
                LoadData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ProductCategory brand = SelectedBrand;
            if (brand != null)
            {
                brand.ParentName = "产品品牌";
                new FrmBrandCategoryEdit(this, CategoryType.BRAND, "品牌 - 编辑", "上级目录：", "品牌名称：", brand).ShowDialog(this);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ProductCategory brand = SelectedBrand;
            string text;
            if (brand != null && Utility.ShowConfirmDialog(string.Format("确定要删除“{0}”吗？", brand.CategoryName))
                && Post(out text, "Delete", brand.CategoryId.ToString()))
            {
                LoadData();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }
    }
}
