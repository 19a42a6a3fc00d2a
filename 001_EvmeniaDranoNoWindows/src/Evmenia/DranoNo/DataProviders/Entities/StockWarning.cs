using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 库存预警行
    /// </summary>
    public class StockWarning
    {
        public int ItemId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string SkuCode { get; set; }
        public string SpecProps { get; set; }
        public double CurrStock { get; set; }
        public double? MinStock { get; set; }
        public double? MaxStock { get; set; }

        public static List<StockWarning> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<StockWarning>>(json);
        }
    }
}
