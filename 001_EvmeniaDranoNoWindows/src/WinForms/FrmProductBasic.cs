using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.WinForms.MyControl;
using Evmenia.DranoNo.Windows.WinForms.PropertyControl;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 产品资料窗体的基类：新增、编辑、查看共用的控件，销售属性（非SKU模式）和SKU表格（SKU模式）
    /// </summary>
    public partial class FrmProductBasic : Form
    {
        protected Product product;
        protected TabProductList parent;
        protected ProductCategory category;

        public FrmProductBasic()
        {
            InitializeComponent();
        }

        public FrmProductBasic(TabProductList from, Product product)
        {
            InitializeComponent();
            this.parent = from;
            this.product = product;

            int categoryId = product == null ? 0 : product.CategoryId;
            category = AppCache.GetProductCategory(categoryId) ?? new ProductCategory { CategoryId = categoryId };

            if (AppCache.ProductBrandList != null)
            {
                foreach (ProductCategory brand in AppCache.ProductBrandList)
                {
                    cmbBrand.Items.Add(brand.CategoryName);
                }
            }

            CategoryTreeView tree = new CategoryTreeView();
            cmbCatetory.SetTreeView(tree);
            TreeNode node = FindNode(tree.Nodes, categoryId);
            if (node != null)
            {
                cmbCatetory.SetCurSelected(node);
                cmbCatetory.Name = "cmbCatetory";
            }
            cmbCatetory.SelectedIndexChanged += new EventHandler(cmbCatetory_SelectedIndexChanged);
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, int categoryId)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = (int)node.Tag == categoryId ? node : FindNode(node.Nodes, categoryId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// SKU 表格被用户改过
        /// </summary>
        public bool SkuChanged { get; set; }

        #region 销售属性

        /// <summary>
        /// 每个属性一行：Controls[0] 为属性名，Controls[1] 为 PropertyHolder；null 时清空
        /// </summary>
        public void BindSalePropertys(List<CustomProperty> props)
        {
            pnlProps.Controls.Clear();
            if (props == null)
            {
                return;
            }
            int top = 0;
            foreach (CustomProperty prop in props)
            {
                Panel row = new Panel();
                row.Top = top;
                row.Width = pnlProps.ClientSize.Width - 20;
                Label name = new Label();
                name.Text = prop.Name + "：";
                name.Width = 70;
                name.Top = 4;
                PropertyHolder holder = new PropertyHolder();
                holder.Left = 72;
                holder.Width = row.Width - 72;
                Option selected = prop.Options.Find(o => o.Selected);
                if (prop.InputMode != InputMode.CHECKBOX_GROUP && selected != null)
                {
                    holder.DefaultText = selected.Text;
                }
                row.Controls.Add(name);
                row.Controls.Add(holder);
                holder.BindData = prop;
                row.Height = holder.Height + 4;
                pnlProps.Controls.Add(row);
                top += row.Height;
            }
        }

        /// <summary>
        /// 界面上的销售属性及选中的选项（SaleProps 格式，同模板）；没有属性时为 null
        /// </summary>
        public XmlDocument GetSalePropsList()
        {
            if (pnlProps.Controls.Count == 0)
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("SaleProps");
            doc.AppendChild(root);
            foreach (Control row in pnlProps.Controls)
            {
                PropertyHolder holder = (PropertyHolder)row.Controls[1];
                CustomProperty prop = holder.BindData;
                List<Option> options;
                if (prop.InputMode == InputMode.CHECKBOX_GROUP)
                {
                    options = holder.ResultOptions ?? prop.Options;
                }
                else
                {
                    string result = holder.Result;
                    options = new List<Option>();
                    foreach (Option o in prop.Options)
                    {
                        options.Add(new Option(o.Value, o.Text) { Selected = o.Text == result });
                    }
                    if (result != null && !options.Exists(o => o.Selected))
                    {
                        options.Add(new Option(result, result) { Selected = true });
                    }
                }
                XmlElement node = doc.CreateElement("Prop");
                node.SetAttribute("Name", prop.Name);
                node.SetAttribute("InputMode", prop.InputMode.ToString());
                node.SetAttribute("MustInput", prop.MustInput ? "true" : "false");
                if (prop.Control != null) node.SetAttribute("Control", prop.Control);
                if (prop.Match != null) node.SetAttribute("Match", prop.Match);
                if (prop.ErrorMsg != null) node.SetAttribute("ErrorMsg", prop.ErrorMsg);
                foreach (Option o in options)
                {
                    XmlElement option = doc.CreateElement("Option");
                    option.SetAttribute("Value", o.Value);
                    option.SetAttribute("Text", o.Text);
                    if (o.Selected) option.SetAttribute("Selected", "true");
                    node.AppendChild(option);
                }
                root.AppendChild(node);
            }
            return doc;
        }

        #endregion

        #region SKU

        public void BindSkus(List<SkuItem> skuItems)
        {
            grdSkus.Rows.Clear();
            if (skuItems == null)
            {
                return;
            }
            foreach (SkuItem sku in skuItems)
            {
                grdSkus.Rows.Add(sku.SkuCode, sku.SkuName, sku.Barcode, sku.Cost, sku.Price1, sku.Price2);
            }
        }

        /// <summary>
        /// 表格中填了编码的SKU；isNew 为 true 时不带产品编号（由后台新建）
        /// </summary>
        public List<SkuItem> GetSkuItems(bool isNew)
        {
            List<SkuItem> items = new List<SkuItem>();
            foreach (DataGridViewRow row in grdSkus.Rows)
            {
                string code = CellText(row, "colSkuCode");
                if (code.Length == 0)
                {
                    continue;
                }
                SkuItem sku = new SkuItem();
                sku.ItemId = isNew || product == null ? 0 : product.ItemId;
                sku.SkuCode = code;
                sku.SkuName = CellText(row, "colSkuName");
                sku.Barcode = CellText(row, "colSkuBarcode");
                sku.Cost = Utility.ParseDouble(CellText(row, "colCost"));
                sku.Price1 = Utility.ParseDouble(CellText(row, "colPrice1"));
                sku.Price2 = Utility.ParseDouble(CellText(row, "colPrice2"));
                items.Add(sku);
            }
            return items;
        }

        /// <summary>
        /// 每行有编码就要有名称，编码不重复，价格为数字
        /// </summary>
        public bool CheckSkuRows()
        {
            List<string> codes = new List<string>();
            foreach (DataGridViewRow row in grdSkus.Rows)
            {
                string code = CellText(row, "colSkuCode");
                string message = null;
                string column = "colSkuCode";
                if (code.Length == 0)
                {
                    if (CellText(row, "colSkuName").Length > 0) message = "请输入SKU编码";
                }
                else if (codes.Contains(code))
                {
                    message = "SKU编码重复";
                }
                else if (CellText(row, "colSkuName").Length == 0)
                {
                    message = "请输入SKU名称";
                    column = "colSkuName";
                }
                else
                {
                    foreach (string col in new string[] { "colCost", "colPrice1", "colPrice2" })
                    {
                        string text = CellText(row, col);
                        if (text.Length > 0 && !System.Text.RegularExpressions.Regex.IsMatch(text, FormatTextBox.matchExpSet["num"]))
                        {
                            message = "格式错误";
                            column = col;
                        }
                    }
                }
                if (message != null)
                {
                    grdSkus.CurrentCell = row.Cells[column];
                    Utility.ShowToolTip(grdSkus, message, ToolTipIcon.Info);
                    grdSkus.Focus();
                    return false;
                }
                codes.Add(code);
            }
            return true;
        }

        private static string CellText(DataGridViewRow row, string column)
        {
            object value = row.Cells[column].Value;
            return value == null ? "" : value.ToString().Trim();
        }

        private void grdSkus_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SkuChanged = true;
        }

        private void grdSkus_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            SkuChanged = true;
        }

        #endregion

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
        }

        protected virtual void cmbCatetory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected virtual void btnRemoveProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        protected virtual void btnResetCost_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnClearProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
    }
}
