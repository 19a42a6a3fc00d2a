using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 配货单
    /// </summary>
    public class DistributionForm
    {
        public int Id { get; set; }
        public string BuyerNick { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        /// <summary>
        /// 合并的订单号，逗号分隔
        /// </summary>
        public string TradeIds { get; set; }
        public string BuyerMessage { get; set; }
        public string SellerMemo { get; set; }
        public List<DistributionSku> Skus { get; set; }
    }
}
