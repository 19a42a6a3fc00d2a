using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品的一个 SKU
    /// </summary>
    public class SkuItem
    {
        /// <summary>
        /// 所属产品的 ItemId
        /// </summary>
        public int ItemId { get; set; }
        public string SkuCode { get; set; }
        public string SkuName { get; set; }
        public string Barcode { get; set; }
        public string Shelf { get; set; }
        public double Cost { get; set; }
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Stock { get; set; }
        public double? MinStock { get; set; }
        public double? MaxStock { get; set; }
    }
}
