using System;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.WinForms.MyControl;
using Newtonsoft.Json;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 产品资料页：左边类别树，右边所选类别（含下级类别）的产品；新增、复制、编辑、查看
    /// </summary>
    public partial class TabProductList : UserControl, ITabProductList
    {
        private Main parent;

        /// <summary>
        /// true 时是组合产品页（TabComponentList）：只列组合产品，编辑和查看用组合产品窗体
        /// </summary>
        private bool componentMode;

        public TabProductList(Main parent)
            : this(parent, false)
        {
        }

        protected TabProductList(Main parent, bool componentMode)
        {
            this.parent = parent;
            this.componentMode = componentMode;
            InitializeComponent();
            btnCopy.Visible = !componentMode;
            bindCategoryList();
        }

        /// <summary>
        /// 按 AppCache 中的类别重建类别树，保留所选类别
        /// </summary>
        public void bindCategoryList()
        {
            object selected = treeCategory.SelectedNode == null ? 1 : treeCategory.SelectedNode.Tag;
            treeCategory.Nodes.Clear();
            treeCategory.Nodes.Add((TreeNode)new CategoryTreeView().Nodes[0].Clone());
            treeCategory.ExpandAll();
            treeCategory.SelectedNode = FindNode(treeCategory.Nodes[0], (int)selected) ?? treeCategory.Nodes[0];
        }

        private static TreeNode FindNode(TreeNode node, int categoryId)
        {
            if ((int)node.Tag == categoryId)
            {
                return node;
            }
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode found = FindNode(child, categoryId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private int SelectedCategoryId
        {
            get { return treeCategory.SelectedNode == null ? 1 : (int)treeCategory.SelectedNode.Tag; }
        }

        /// <summary>
        /// 列出所选类别及其下级类别中本页的产品
        /// </summary>
        private void bindProductList()
        {
            int categoryId = SelectedCategoryId;
            bool maskCost = Utility.CheckOperation((int)OperationCode.产品资料_查看成本价);
            grdProducts.Rows.Clear();
            foreach (Product p in AppCache.ProductList)
            {
                if ((p.IsComponent == 1) != componentMode)
                {
                    continue;
                }
                if (categoryId > 1 && p.CategoryId != categoryId && !AppCache.IsChildCategory(p.CategoryId, categoryId))
                {
                    continue;
                }
                int index = grdProducts.Rows.Add(p.Code, p.Name, p.Brand, p.Model, p.Unit,
                    maskCost ? "*****" : p.Cost.ToString(), p.Price1, p.Price2,
                    p.SkuItems == null ? 0 : p.SkuItems.Count, p.CurrStock, "1".Equals(p.Enable) ? "启用" : "停用");
                grdProducts.Rows[index].Tag = p;
            }
            parent.SetFormStatus(string.Format("共 {0} 个产品", grdProducts.Rows.Count));
        }

        private Product SelectedProduct
        {
            get { return grdProducts.CurrentRow == null ? null : grdProducts.CurrentRow.Tag as Product; }
        }

        private void SelectProduct(int itemId)
        {
            foreach (DataGridViewRow row in grdProducts.Rows)
            {
                if (((Product)row.Tag).ItemId == itemId)
                {
                    grdProducts.CurrentCell = row.Cells[0];
                }
            }
        }

        #region ITabProductList

        public void AddNewProduct(Product product)
        {
            AppCache.ProductList.Add(product);
            bindProductList();
            SelectProduct(product.ItemId);
            if (componentMode)
            {
                // 组合产品先建成普通产品，新增窗体关闭后再在组合产品窗体中选组件
                BeginInvoke(new MethodInvoker(delegate { new FrmComponentEdit(this, product).ShowDialog(this); }));
            }
        }

        public void UpdateProduct(Product item)
        {
            bindProductList();
            SelectProduct(item.ItemId);
        }

        #endregion

        private void treeCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bindProductList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Product product = new Product();
            product.CategoryId = SelectedCategoryId;
            FrmProductAdd form = new FrmProductAdd(this, product);
            form.Text = componentMode ? "组合产品 - 新增" : "产品资料 - 新增";
            form.ShowDialog(this);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (SelectedProduct != null)
            {
                FrmProductAdd form = new FrmProductAdd(this, SelectedProduct);
                form.Text = "产品资料 - 复制";
                form.ShowDialog(this);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            if (product == null)
            {
                return;
            }
            if (componentMode)
            {
                new FrmComponentEdit(this, product).ShowDialog(this);
            }
            else
            {
                new FrmProductEdit(this, product).ShowDialog(this);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            if (product == null)
            {
                return;
            }
            if (componentMode)
            {
                new FrmComponentView(this, product).ShowDialog(this);
            }
            else
            {
                new FrmProductView(this, product).ShowDialog(this);
            }
        }

        /// <summary>
        /// 选淘宝宝贝与选中产品绑定，绑定的宝贝编号经 ProductService/Modify 保存
        /// </summary>
        private void btnBindTaobao_Click(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            if (product == null)
            {
                return;
            }
            using (FrmBindTaobao dlg = new FrmBindTaobao(product) { Keyword = product.Name })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Product bound = product.Clone();
                bound.TaobaoId = dlg.TaobaoId;
                ResponseError error;
                Utility.ShowWait(this);
                Main.PostAction(out error, "ProductService", "Modify", bound.ToJSONString());
                Utility.CancelWait(this);
                if (error != null)
                {
                    Utility.ShowError(error);
                    return;
                }
                product.TaobaoId = bound.TaobaoId;
                UpdateProduct(product);
            }
        }

        private void grdProducts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnView_Click(sender, e);
            }
        }

        /// <summary>
        /// 从后台重新取全部产品（含SKU）
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ResponseError error;
            Utility.ShowWait(this);
            string text = Main.PostAction(out error, "ProductService", "GetProductListIncludeSku", Utility.Ticket.OrganId, "0", "2");
            Utility.CancelWait(this);
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            AppCache.ProductList = JsonConvert.DeserializeObject<ProductListResult>(text).Data;
            bindProductList();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }
    }
}
