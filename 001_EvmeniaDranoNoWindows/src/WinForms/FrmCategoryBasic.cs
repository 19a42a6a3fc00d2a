using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 类别、品牌的新增和编辑窗体的基类：上级、名称和销售属性模板（下拉第0项为不用模板）
    /// </summary>
    public partial class FrmCategoryBasic : Form
    {
        /// <summary>
        /// 打开本窗体的类别页（TabProductCategory 或 TabBrandCategory）
        /// </summary>
        protected UserControl parent;
        protected ProductCategory category;

        public FrmCategoryBasic()
        {
            InitializeComponent();
        }

        /// <param name="labParentText">上级的标签文字，null 时用默认</param>
        /// <param name="labNameText">名称的标签文字，null 时用默认</param>
        public FrmCategoryBasic(UserControl from, CategoryType type, string title, string labParentText, string labNameText, ProductCategory category)
        {
            InitializeComponent();
            this.parent = from;
            this.category = category;
            this.Text = title;
            if (labParentText != null)
            {
                labParent.Text = labParentText;
            }
            if (labNameText != null)
            {
                labName.Text = labNameText;
            }
            if (type == CategoryType.CATEGORY)
            {
                bindTemplateList();
            }
        }

        /// <summary>
        /// 模板列表未取过时先从后台取
        /// </summary>
        private void bindTemplateList()
        {
            if (AppCache.ProductTemplateList == null)
            {
                ResponseError error;
                string text = Main.PostAction(out error, "CategoryService", "GetProductTemplateList");
                AppCache.ProductTemplateList = error == null ? ProductTemplate.ParseJSONArray(text) : new System.Collections.Generic.List<ProductTemplate>();
            }
            cmbTemplate.Items.Add("（不使用模板）");
            cmbTemplate.SelectedIndex = 0;
            foreach (ProductTemplate template in AppCache.ProductTemplateList)
            {
                cmbTemplate.Items.Add("模板" + template.TemplateId);
                if (template.TemplateId == category.TemplateId)
                {
                    cmbTemplate.SelectedIndex = cmbTemplate.Items.Count - 1;
                }
            }
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }
    }
}
