using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 销售利润统计行，SaleProfitPlus 由它派生
    /// </summary>
    public class SaleProfit
    {
        public int ProductId { get; set; }
        /// <summary>
        /// 产品名称、SKU 编码或规格 XML
        /// </summary>
        public string Product { get; set; }
        public decimal TotalNum { get; set; }
        public decimal TotalMoney { get; set; }
        public decimal TotalCost { get; set; }
        public decimal Taxes { get; set; }
        public decimal Profit { get; set; }
        public decimal Freight { get; set; }
        public decimal GrossProfit { get; set; }
        public decimal GrossProfitRate { get; set; }

        public static List<SaleProfit> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<SaleProfit>>(json);
        }
    }
}
