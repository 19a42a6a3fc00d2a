using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 勾选要导入的店铺类别（树形，点击名称可以改名）
    /// </summary>
    public partial class DlgSelectTBCategory : Form
    {
        public DlgSelectTBCategory()
        {
            InitializeComponent();
        }

        public string TipMessage
        {
            get { return labTipMessage.Text; }
            set { labTipMessage.Text = value; }
        }

        /// <summary>
        /// 店铺类别：ParentId 为 0 或不在列表中的是顶层
        /// </summary>
        public List<ProductCategory> CategoryList { get; set; }

        /// <summary>
        /// 勾选的类别，上级在下级之前，名称为改过的名称
        /// </summary>
        public List<ProductCategory> CheckedList
        {
            get
            {
                List<ProductCategory> list = new List<ProductCategory>();
                AddChecked(treeView1.Nodes, list);
                return list;
            }
        }

        private static void AddChecked(TreeNodeCollection nodes, List<ProductCategory> list)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    ProductCategory c = (ProductCategory)node.Tag;
                    c.CategoryName = node.Text;
                    list.Add(c);
                }
                AddChecked(node.Nodes, list);
            }
        }

        private void DlgSelectTBCategory_Load(object sender, EventArgs e)
        {
            foreach (ProductCategory c in CategoryList)
            {
                if (!CategoryList.Exists(p => p.CategoryId == c.ParentId))
                {
                    treeView1.Nodes.Add(CreateNode(c));
                }
            }
            treeView1.ExpandAll();
        }

        private TreeNode CreateNode(ProductCategory category)
        {
            TreeNode node = new TreeNode(category.CategoryName);
            node.Tag = category;
            node.Checked = true;
            foreach (ProductCategory c in CategoryList)
            {
                if (c.ParentId == category.CategoryId)
                {
                    node.Nodes.Add(CreateNode(c));
                }
            }
            return node;
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null && e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
            }
        }
    }
}
