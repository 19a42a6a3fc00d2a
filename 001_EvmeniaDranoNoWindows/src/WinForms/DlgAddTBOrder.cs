using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Newtonsoft.Json.Linq;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 添加（或修改）一个商品行：选本地产品及其 SKU 或规格，填数量和单价，得到一个订单商品行
    /// </summary>
    public partial class DlgAddTBOrder : Form
    {
        /// <summary>
        /// 规格文字的格式：0 为淘宝的 "属性名:值;属性名:值"，1 为本地的 属性名="值",属性名="值"（SKU 产品都为 SKU 名称）
        /// </summary>
        public int PropertiesFormat { get; set; }

        /// <summary>
        /// 商品行；打开前设置时为修改该行
        /// </summary>
        public Order Order { get; set; }

        /// <summary>
        /// 所选产品（SKU）的货架
        /// </summary>
        public string Shelf { get; private set; }

        /// <summary>
        /// 所选产品是否组合产品
        /// </summary>
        public int IsComponent { get; private set; }

        public DlgAddTBOrder()
        {
            InitializeComponent();
            cmbProduct.DisplayMember = "Text";
            cmbProduct.ValueMember = "Value";
            cmbProduct.DataSource = AppCache.EnableProducts.Select(p => new Option(p.ItemId.ToString(), p.Code + " " + p.Name)).ToList();
            cmbProduct.SelectedIndex = -1;
        }

        private Product SelectedProduct
        {
            get
            {
                Option option = cmbProduct.SelectedItem as Option;
                return option == null ? null : AppCache.GetProduct(int.Parse(option.Value));
            }
        }

        private void DlgAddTBOrder_Load(object sender, EventArgs e)
        {
            if (Order != null && !string.IsNullOrEmpty(Order.Iid))
            {
                cmbProduct.SelectedValue = Order.Iid;
                Option spec = ((List<Option>)cmbSpec.DataSource ?? new List<Option>())
                    .FirstOrDefault(o => o.Value == Order.OuterSkuId || o.Text == Order.SkuPropertiesName || SpecText(o) == Order.SkuPropertiesName);
                if (spec != null)
                {
                    cmbSpec.SelectedItem = spec;
                }
                txtNum.Text = Order.Num.ToString();
                txtPrice.Text = Order.Price;
            }
        }

        /// <summary>
        /// 换产品时列出其 SKU（值为 SKU 编码）或规格组合（值为 JSON 形式的组合），单价取零售价
        /// </summary>
        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            List<Option> specs = new List<Option>();
            if (product != null)
            {
                if (product.SkuItems != null && product.SkuItems.Count > 0)
                {
                    specs = product.SkuItems.Select(s => new Option(s.SkuCode, s.SkuName)).ToList();
                }
                else if (!string.IsNullOrEmpty(product.SpecProps))
                {
                    specs = (Utility.TileSaleProps(product, 2) ?? new List<string>())
                        .Select(json => new Option(json, string.Join(";", JObject.Parse(json).Properties().Select(p => p.Name + ":" + p.Value)))).ToList();
                }
                txtPrice.Text = product.Price1.ToString();
            }
            cmbSpec.DisplayMember = "Text";
            cmbSpec.ValueMember = "Value";
            cmbSpec.DataSource = specs;
            cmbSpec.Enabled = specs.Count > 0;
        }

        private void cmbSpec_SelectedIndexChanged(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            Option spec = cmbSpec.SelectedItem as Option;
            SkuItem sku = product == null || spec == null ? null : AppCache.FindSkuItem(product.SkuItems, spec.Value);
            if (sku != null)
            {
                txtPrice.Text = sku.Price1.ToString();
            }
        }

        /// <summary>
        /// 规格组合按 PropertiesFormat 写成的文字；SKU 为 SKU 名称
        /// </summary>
        private string SpecText(Option spec)
        {
            if (!spec.Value.StartsWith("{") || PropertiesFormat != 1)
            {
                return spec.Text;
            }
            return DlgSelectProps.ParseKeyFromProps(JObject.Parse(spec.Value).Properties().Select(p => new Prop(null, p.Name, (string)p.Value)).ToList());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Product product = SelectedProduct;
            if (product == null)
            {
                MessageBox.Show("请选择产品");
                return;
            }
            Option spec = cmbSpec.SelectedItem as Option;
            if (cmbSpec.Enabled && spec == null)
            {
                MessageBox.Show("请选择规格");
                return;
            }
            if (!txtNum.Validate(true) || !txtPrice.Validate(true))
            {
                return;
            }
            SkuItem sku = spec == null ? null : AppCache.FindSkuItem(product.SkuItems, spec.Value);
            long num = long.Parse(txtNum.Text);
            double price = Utility.ParseDouble(txtPrice.Text);

            Order = new Order();
            Order.Iid = product.ItemId.ToString();
            Order.NumIid = product.TaobaoId;
            Order.Title = product.Name;
            Order.OuterIid = product.Code;
            Order.OuterSkuId = sku == null ? null : sku.SkuCode;
            Order.SkuPropertiesName = spec == null ? null : SpecText(spec);
            Order.Num = num;
            Order.Price = price.ToString();
            Order.TotalFee = Math.Round(num * price, 2).ToString();
            Order.Payment = Order.TotalFee;
            Order.Status = "WAIT_SELLER_SEND_GOODS";
            Shelf = sku != null && !string.IsNullOrEmpty(sku.Shelf) ? sku.Shelf : product.Shelf;
            IsComponent = product.IsComponent;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
