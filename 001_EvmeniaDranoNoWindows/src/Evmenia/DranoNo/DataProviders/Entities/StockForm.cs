using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 出入库单据
    /// </summary>
    public class StockForm
    {
        /// <summary>
        /// 单据编号（服务器分配）
        /// </summary>
        public int SBID { get; set; }
        /// <summary>
        /// 单据类别，见 SaleBillCategory
        /// </summary>
        public int SBCID { get; set; }
        public string SBCName { get; set; }
        public string Code { get; set; }
        public string OrganId { get; set; }
        public string OperatorId { get; set; }
        public int TradeType { get; set; }
        /// <summary>
        /// 出入库方向，见 StorageIO
        /// </summary>
        public int IOType { get; set; }
        /// <summary>
        /// yyyyMM
        /// </summary>
        public int Month { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public int TargetWAID { get; set; }
        public string Company { get; set; }
        public string Master { get; set; }
        public string Reason { get; set; }
        public string Note { get; set; }
        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string OrderSource { get; set; }
        public string OrderSourceId { get; set; }
        public string LogisticsCompany { get; set; }
        public double TaxRate { get; set; }
        public double Money { get; set; }
        public double Freight { get; set; }
        public double FreightCost { get; set; }
        public double Discount { get; set; }
        public double Num { get; set; }
        public List<StockFormDetail> Items { get; set; }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static StockForm ParseJSON(string json)
        {
            return EntityJson.Parse<StockForm>(json);
        }

        public static List<StockForm> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<StockForm>>(json);
        }
    }
}
