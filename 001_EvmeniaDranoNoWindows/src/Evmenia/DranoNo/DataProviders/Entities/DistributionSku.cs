using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 配货单的一个商品行
    /// </summary>
    public class DistributionSku
    {
        public long ItemId { get; set; }
        public string OuterId { get; set; }
        public string SkuOuterId { get; set; }
        public string Shelf { get; set; }
        public string ItemName { get; set; }
        public string SkuName { get; set; }
        public int Num { get; set; }

        public DistributionSku Clone()
        {
            return (DistributionSku)MemberwiseClone();
        }
    }
}
