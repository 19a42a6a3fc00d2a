using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 组合商品的一个组成部分
    /// </summary>
    public class Component
    {
        public int CompItemId { get; set; }
        public string SkuCode { get; set; }
        public string SpecProps { get; set; }
        public double Count { get; set; }
    }
}
