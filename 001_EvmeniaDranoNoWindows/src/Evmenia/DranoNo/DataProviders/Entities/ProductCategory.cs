using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品类别或品牌（树形，Path 形如 "0-3-17"）
    /// </summary>
    public class ProductCategory
    {
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public string CategoryName { get; set; }
        public string ParentName { get; set; }
        public string Path { get; set; }
        public int TemplateId { get; set; }
        public string OrganId { get; set; }

        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static List<ProductCategory> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<ProductCategory>>(json);
        }
    }
}
