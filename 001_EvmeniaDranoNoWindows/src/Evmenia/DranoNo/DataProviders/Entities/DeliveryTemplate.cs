using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 运费模板
    /// </summary>
    public class DeliveryTemplate
    {
        public int TemplateId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// "编码:名称;…"
        /// </summary>
        public string Companies { get; set; }
        public string DestAreas { get; set; }
        /// <summary>
        /// 0 按件，其他按重量
        /// </summary>
        public int Valuation { get; set; }
        public string StartStandards { get; set; }
        public string StartFees { get; set; }
        public string AddStandards { get; set; }
        public string AddFees { get; set; }
        public DateTime CreateDate { get; set; }

        public static List<DeliveryTemplate> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<DeliveryTemplate>>(json);
        }
    }
}
