using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 地区对应的首选、次选物流公司
    /// </summary>
    public class AreaLogistics
    {
        public string AreaId { get; set; }
        public string AreaName { get; set; }
        public string FirstCompanyCode { get; set; }
        public string SecondCompanyCode { get; set; }
        public int AutoFillOption { get; set; }

        public static List<AreaLogistics> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<AreaLogistics>>(json);
        }
    }
}
