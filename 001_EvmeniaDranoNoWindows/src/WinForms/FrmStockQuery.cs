using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 库存查询：一个产品各规格在各仓库的库存
    /// </summary>
    public partial class FrmStockQuery : Form
    {
        public FrmStockQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要查询的产品
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// 规格属性 XML 的各属性值，以空格连接（与 Utility.TileSaleProps(product, AppCache.Plat.V) 的写法相同）
        /// </summary>
        public static string BuildSpecPropsText(string specProps)
        {
            return DlgStockNotifyForm.BuildSpecPropsText(specProps);
        }

        /// <summary>
        /// 显示用的规格文字
        /// </summary>
        public static string BuildSpecPropsSimplifyText(string specProps)
        {
            return BuildSpecPropsText(specProps);
        }

        private void FrmStockQuery_Load(object sender, EventArgs e)
        {
            Text = "库存查询：" + Product.Name;
            //组合产品的库存由组件库存组装，已在 Product.StockDetail 中
            if (Product.IsComponent == 1)
            {
                BindStocks(Product.StockDetail ?? new List<Stock>());
                return;
            }
            BackEndRequest.Run(this, JsonConvert.DeserializeObject<List<Stock>>, BindStocks, "StockService", "GetStockDetail", "0", Product.ItemId.ToString());
        }

        /// <summary>
        /// SKU 模式下按 SKU 编码，否则按规格文字区分库存
        /// </summary>
        private static string StockKey(Stock stock)
        {
            return (Utility.EnableSkuMode ? stock.SkuCode : BuildSpecPropsText(stock.SpecProps)) ?? string.Empty;
        }

        /// <summary>
        /// 每个规格一行（产品的规格在前，库存里另有的规格在后），每个仓库一列，最后是合计
        /// </summary>
        private void BindStocks(List<Stock> stocks)
        {
            foreach (WareHouse wh in AppCache.WareHouseList)
            {
                grdStocks.Columns.Insert(grdStocks.Columns.Count - 1, new DataGridViewTextBoxColumn { HeaderText = wh.Name, Width = 80 });
            }
            List<string> keys = new List<string>();
            if (Utility.EnableSkuMode && Product.SkuItems != null)
            {
                keys.AddRange(Product.SkuItems.Select(s => s.SkuCode));
            }
            else if (!Utility.EnableSkuMode)
            {
                keys.AddRange(Utility.TileSaleProps(Product, AppCache.Plat.V) ?? new List<string>());
            }
            keys.AddRange(stocks.Select(StockKey).Where(k => !keys.Contains(k)).Distinct().ToList());
            foreach (string key in keys)
            {
                SkuItem sku = AppCache.FindSkuItem(Product.SkuItems, key);
                List<object> row = new List<object>();
                row.Add(sku != null ? sku.SkuName : (key.Length == 0 ? "（无规格）" : key));
                foreach (WareHouse wh in AppCache.WareHouseList)
                {
                    row.Add(stocks.Where(s => StockKey(s) == key && s.WareHouseId == wh.WareHouseId).Sum(s => s.EndNum));
                }
                row.Add(stocks.Where(s => StockKey(s) == key).Sum(s => s.EndNum));
                grdStocks.Rows.Add(row.ToArray());
            }
        }
    }
}
