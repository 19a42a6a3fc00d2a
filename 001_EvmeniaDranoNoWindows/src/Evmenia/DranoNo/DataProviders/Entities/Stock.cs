using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品（或 SKU、规格）在一个仓库的库存
    /// </summary>
    public class Stock
    {
        public int ItemId { get; set; }
        public int WareHouseId { get; set; }
        public string SkuCode { get; set; }
        public string SpecProps { get; set; }
        /// <summary>
        /// 期末（当前）库存
        /// </summary>
        public double EndNum { get; set; }

        public static List<Stock> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<Stock>>(json);
        }
    }
}
