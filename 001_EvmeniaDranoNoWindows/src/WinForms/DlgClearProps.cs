using System;
using System.Windows.Forms;
using System.Xml;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 清除产品的销售属性：勾选的属性从产品的 SpecProps 中去掉并保存到后台
    /// </summary>
    public partial class DlgClearProps : Form
    {
        private Product product;

        public DlgClearProps(Product product)
        {
            this.product = product;
            InitializeComponent();
            if (!string.IsNullOrEmpty(product.SpecProps))
            {
                foreach (CustomProperty prop in Utility.ParseSalePropsXml(product.SpecProps))
                {
                    lstProps.Items.Add(prop.Name);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstProps.CheckedItems.Count == 0)
            {
                Close();
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(product.SpecProps);
            foreach (object name in lstProps.CheckedItems)
            {
                foreach (XmlElement node in doc.SelectNodes("/SaleProps/Prop"))
                {
                    if (node.GetAttribute("Name") == (string)name)
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }
            Product changed = product.Clone();
            changed.SpecProps = doc.DocumentElement.HasChildNodes ? doc.OuterXml : null;
            changed.SkuItems = null;
            changed.ComponentList = null;
            ResponseError error;
            Main.PostAction(out error, "ProductService", "Modify", changed.ToJSONString());
            if (error != null)
            {
                Utility.ShowError(error);
                return;
            }
            product.SpecProps = changed.SpecProps;
            product.SalePropsValidOptions = null;
            DialogResult = DialogResult.OK;
        }
    }
}
