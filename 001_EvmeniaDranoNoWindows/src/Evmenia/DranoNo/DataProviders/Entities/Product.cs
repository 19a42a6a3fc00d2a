using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品（库存商品或组合商品），ProductStock 由它派生
    /// </summary>
    public class Product
    {
        public int ItemId { get; set; }
        public string OrganId { get; set; }
        public int CategoryId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Unit { get; set; }
        public string Barcode { get; set; }
        public string Shelf { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// "1" 启用，"0" 停用
        /// </summary>
        public string Enable { get; set; }
        /// <summary>
        /// 1 为组合商品
        /// </summary>
        public int IsComponent { get; set; }
        /// <summary>
        /// 1 按 SKU 管理库存
        /// </summary>
        public int SkuMode { get; set; }
        public double Cost { get; set; }
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Weight { get; set; }
        public double CurrStock { get; set; }
        /// <summary>
        /// 库存下限，null 表示不限
        /// </summary>
        public double? MinStock { get; set; }
        /// <summary>
        /// 库存上限，null 表示不限
        /// </summary>
        public double? MaxStock { get; set; }
        /// <summary>
        /// 规格属性 XML
        /// </summary>
        public string SpecProps { get; set; }
        public long TaobaoId { get; set; }
        public List<SkuItem> SkuItems { get; set; }
        public List<Stock> StockDetail { get; set; }
        public List<Component> ComponentList { get; set; }
        /// <summary>
        /// 销售属性名到可选值，由 Utility.ParseSaleProps 按模板填入
        /// </summary>
        public Dictionary<string, List<Option>> SalePropsValidOptions { get; set; }

        public Product Clone()
        {
            return (Product)MemberwiseClone();
        }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static Product ParseJSON(string json)
        {
            return EntityJson.Parse<Product>(json);
        }
    }
}
