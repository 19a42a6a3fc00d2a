using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms.MyControl
{
    /// <summary>
    /// 产品类别树：根节点“产品类别”（Tag 为 1），下面是 AppCache.ProductCategoryList 的各级类别，节点 Tag 为类别编号
    /// </summary>
    public class CategoryTreeView : TreeView
    {
        public CategoryTreeView()
        {
            TreeNode root = new TreeNode("产品类别");
            root.Tag = 1;
            Nodes.Add(root);
            AddChildNodes(root);
            ExpandAll();
        }

        private void AddChildNodes(TreeNode parent)
        {
            foreach (ProductCategory category in AppCache.ProductCategoryList)
            {
                if (category.ParentId == (int)parent.Tag)
                {
                    TreeNode node = new TreeNode(category.CategoryName);
                    node.Tag = category.CategoryId;
                    parent.Nodes.Add(node);
                    AddChildNodes(node);
                }
            }
        }
    }
}
