using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms.MyControl;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 组合产品窗体的基类：产品资料和组件表格（每行一个组件产品，可选SKU，填数量）
    /// </summary>
    public partial class FrmComponentBasic : Form
    {
        protected Product product;
        protected ITabProductList parent;

        public FrmComponentBasic()
        {
            InitializeComponent();
        }

        public FrmComponentBasic(ITabProductList from, Product product)
        {
            InitializeComponent();
            this.parent = from;
            this.product = product;

            if (AppCache.ProductBrandList != null)
            {
                foreach (ProductCategory brand in AppCache.ProductBrandList)
                {
                    cmbBrand.Items.Add(brand.CategoryName);
                }
            }
            CategoryTreeView tree = new CategoryTreeView();
            cmbCatetory.SetTreeView(tree);
            TreeNode node = FindNode(tree.Nodes[0], product.CategoryId);
            if (node != null)
            {
                cmbCatetory.SetCurSelected(node);
                cmbCatetory.Name = "cmbCatetory";
            }
            for (int i = 0; i < 100; i++)
            {
                AddRow();
            }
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

        /// <summary>
        /// 组件表格被用户改过
        /// </summary>
        public bool ItemChanged { get; set; }

        public void AddRow()
        {
            grdProducts.Rows.Add();
        }

        /// <summary>
        /// 选了产品且数量大于0的行
        /// </summary>
        public List<Component> GetComponentItems()
        {
            List<Component> items = new List<Component>();
            foreach (DataGridViewRow row in grdProducts.Rows)
            {
                Product part = row.Tag as Product;
                double count = Utility.ParseDouble(Convert.ToString(row.Cells[3].Value));
                if (part == null || count <= 0)
                {
                    continue;
                }
                Component comp = new Component();
                comp.CompItemId = part.ItemId;
                comp.Count = count;
                string key = row.Cells[1].Tag as string;
                if (!string.IsNullOrEmpty(key))
                {
                    if (part.SkuItems != null && part.SkuItems.Count > 0)
                    {
                        comp.SkuCode = key;
                    }
                    else
                    {
                        comp.SpecProps = Prop.ToXml(DlgSelectProps.ParsePropFromString(key));
                    }
                }
                items.Add(comp);
            }
            return items;
        }

        /// <summary>
        /// 类别、名称、价格格式，至少一个组件，数量为数字
        /// </summary>
        public bool checkData()
        {
            if (cmbCatetory.Tag == null || (int)cmbCatetory.Tag <= 2)
            {
                Utility.ShowToolTip(cmbCatetory, "请选择类别", ToolTipIcon.Info);
                cmbCatetory.Focus();
                return false;
            }
            foreach (FormatTextBox box in new FormatTextBox[] { txtName, txtCode, txtWeight, txtPrice1, txtPrice2 })
            {
                if ((box == txtName || box.Text.Length > 0) && !box.Validate(true))
                {
                    box.Focus();
                    return false;
                }
            }
            foreach (ComboBox box in new ComboBox[] { cmbMinStock, cmbMaxStock })
            {
                if (!box.Text.Equals("不限") && !Regex.IsMatch(box.Text, FormatTextBox.matchExpSet["num"]))
                {
                    Utility.ShowToolTip(box, "格式错误", ToolTipIcon.Info);
                    box.Focus();
                    return false;
                }
            }
            foreach (DataGridViewRow row in grdProducts.Rows)
            {
                string count = Convert.ToString(row.Cells[3].Value);
                if (row.Tag != null && !Regex.IsMatch(count, FormatTextBox.matchExpSet["num+"]))
                {
                    grdProducts.CurrentCell = row.Cells[3];
                    Utility.ShowToolTip(grdProducts, "请输入数量", ToolTipIcon.Info);
                    return false;
                }
            }
            if (GetComponentItems().Count == 0)
            {
                Utility.ShowToolTip(grdProducts, "请至少选择一个组件产品", ToolTipIcon.Info);
                return false;
            }
            return true;
        }

        protected void grdProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ItemChanged = true;
        }

        /// <summary>
        /// 当前格为产品列（或有SKU的产品的SKU列）时，在格上显示选择框
        /// </summary>
        private void grdProducts_CurrentCellChanged(object sender, EventArgs e)
        {
            pnlProductCell.Visible = false;
            DataGridViewCell cell = grdProducts.CurrentCell;
            if (cell == null || cell.ColumnIndex > 1 || !grdProducts.Enabled)
            {
                return;
            }
            cmbPick.Items.Clear();
            Product part = grdProducts.Rows[cell.RowIndex].Tag as Product;
            if (cell.ColumnIndex == 0)
            {
                foreach (Product p in AppCache.ProductList)
                {
                    if (p.IsComponent == 0 && p.ItemId != product.ItemId)
                    {
                        cmbPick.Items.Add(p);
                    }
                }
            }
            else if (part != null && part.SkuItems != null)
            {
                cmbPick.Items.AddRange(part.SkuItems.ToArray());
            }
            if (cmbPick.Items.Count > 0)
            {
                pnlProductCell.Bounds = grdProducts.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                pnlProductCell.Visible = true;
            }
        }

        private void cmbPick_Format(object sender, ListControlConvertEventArgs e)
        {
            Product p = e.ListItem as Product;
            e.Value = p != null ? "[" + p.Code + "]" + p.Name : ((SkuItem)e.ListItem).SkuName;
        }

        private void cmbPick_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataGridViewRow row = grdProducts.CurrentRow;
            Product p = cmbPick.SelectedItem as Product;
            if (p != null)
            {
                row.Tag = p;
                row.Cells[0].Value = "[" + p.Code + "]" + p.Name;
                row.Cells[1].Value = null;
                row.Cells[1].Tag = null;
                row.Cells[2].Value = p.Unit;
                row.Cells[4].Value = p.Cost;
                row.Cells[5].Value = p.Price1;
                if (row.Cells[3].Value == null)
                {
                    row.Cells[3].Value = 1;
                }
            }
            else
            {
                SkuItem sku = (SkuItem)cmbPick.SelectedItem;
                row.Cells[1].Value = sku.SkuName;
                row.Cells[1].Tag = sku.SkuCode;
                row.Cells[4].Value = sku.Cost;
                row.Cells[5].Value = sku.Price1;
            }
            pnlProductCell.Visible = false;
        }

        private void btnEmpty_Click(object sender, EventArgs e)
        {
            if (grdProducts.CurrentRow != null)
            {
                DataGridViewRow row = grdProducts.CurrentRow;
                row.Tag = null;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = null;
                    cell.Tag = null;
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (grdProducts.CurrentRow != null)
            {
                grdProducts.Rows.Remove(grdProducts.CurrentRow);
                AddRow();
                ItemChanged = true;
            }
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnReset_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnResetCost_Click(object sender, EventArgs e)
        {
        }
    }
}
