using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 服务器保存的订单本地状态（与 Entities.TopTradeLocal 字段一一对应）
    /// </summary>
    public class TopTradeStatus
    {
        public int RecordId { get; set; }
        public string SellerNick { get; set; }
        public long TradeId { get; set; }
        public string BuyerNick { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }
        public int IsExpress { get; set; }
        public DateTime ExpressTime { get; set; }
        public int IsReceipt { get; set; }
        public DateTime ReceiptTime { get; set; }
        public int IsSendWare { get; set; }
        public string ExpressCompany { get; set; }
        public string ExpressCode { get; set; }
        public DateTime SendWareTime { get; set; }
        public int IsTakeOut { get; set; }
        public int StockFormId { get; set; }
        public DateTime TakeOutTime { get; set; }
        public DateTime LastUpdate { get; set; }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static List<TopTradeStatus> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<TopTradeStatus>>(json);
        }
    }
}
