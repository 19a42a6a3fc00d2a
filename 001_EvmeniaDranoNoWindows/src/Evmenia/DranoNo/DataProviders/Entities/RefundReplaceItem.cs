using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 退换货的一个商品行
    /// </summary>
    public class RefundReplaceItem
    {
        public int ItemId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string SkuCode { get; set; }
        public string SkuName { get; set; }
        public string Shelf { get; set; }
        public int IsComponent { get; set; }
        public double Num { get; set; }
        public double Price { get; set; }
        public double DiscountMoney { get; set; }
        /// <summary>
        /// 匹配产品失败的原因，空为匹配成功
        /// </summary>
        public string MatchFaild { get; set; }
    }
}
