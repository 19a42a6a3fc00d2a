using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 出入库单据的明细行，StockFormDetailPlus 由它派生
    /// </summary>
    public class StockFormDetail
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string SkuCode { get; set; }
        public string SpecProps { get; set; }
        public string OrganId { get; set; }
        public int IsComponent { get; set; }
        public int Group { get; set; }
        public double Num { get; set; }
        public double StockNum { get; set; }
        public double Price { get; set; }
        public double Money { get; set; }
        public double Cost { get; set; }
        public double DiscountValue { get; set; }
        public double DiscountRate { get; set; }
        public double DiscountPrice { get; set; }
        public double DiscountMoney { get; set; }
        public double DiscountPM { get; set; }
        public string Note { get; set; }
        public string Note1 { get; set; }
    }
}
