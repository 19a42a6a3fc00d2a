using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.Components.Enumerations;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 出入库单据：显示单据的表头和商品明细（入库单；出库单见 FrmTakeOut）
    /// </summary>
    public partial class FrmPutInBasic : Form
    {
        public FrmPutInBasic(FormType type, StockForm stockForm, bool modal)
        {
            InitializeComponent();
            ShowInTaskbar = !modal;
            Text = Text + " [" + stockForm.Code + "]" + (type == FormType.View ? "（查看）" : string.Empty);

            txtType.Text = stockForm.SBCName;
            txtWareHouse.Text = AppCache.GetWareHouseName(stockForm.TargetWAID);
            txtDate.Text = stockForm.CreateDate.ToString("yyyy-MM-dd");
            txtCompany.Text = stockForm.Company;
            txtMaster.Text = stockForm.Master;
            txtNote.Text = stockForm.Note;
            labMoney.Text = string.Format("金额：{0}    运费：{1}    优惠：{2}", stockForm.Money, stockForm.Freight, stockForm.Discount);
            if (stockForm.Items != null)
            {
                foreach (StockFormDetail item in stockForm.Items)
                {
                    Product product = AppCache.GetProduct(item.ItemId);
                    int index = grdProducts.Rows.Add(product == null ? "[已删]" : product.Code, item.ItemName, GetSpecText(product, item),
                        product == null ? string.Empty : product.Unit, item.Num, item.Price, item.Money, item.DiscountMoney);
                    grdProducts.Rows[index].Tag = product;
                }
            }
        }

        /// <summary>
        /// 明细行的规格：SKU 模式为 SKU 名称（找不到时为 SKU 编码），否则为规格属性文字
        /// </summary>
        private static string GetSpecText(Product product, StockFormDetail item)
        {
            if (Utility.EnableSkuMode)
            {
                SkuItem sku = product == null || string.IsNullOrEmpty(item.SkuCode) ? null : AppCache.FindSkuItem(product.SkuItems, item.SkuCode);
                return sku != null ? sku.SkuName : item.SkuCode;
            }
            return string.IsNullOrEmpty(item.SpecProps) ? string.Empty : FrmStockQuery.BuildSpecPropsSimplifyText(item.SpecProps);
        }

        /// <summary>
        /// 商品表格中各行产品（行的 Tag）的编号，用于出入库后刷新这些产品的库存
        /// </summary>
        public static List<int> GetItemIds(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag as Product).Where(p => p != null).Select(p => p.ItemId).Distinct().ToList();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
