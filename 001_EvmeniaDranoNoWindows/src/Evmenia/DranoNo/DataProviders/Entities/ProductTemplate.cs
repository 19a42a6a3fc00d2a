using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品模板，Content 为销售属性 XML
    /// </summary>
    public class ProductTemplate
    {
        public int TemplateId { get; set; }
        public string Content { get; set; }

        public static List<ProductTemplate> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<ProductTemplate>>(json);
        }
    }
}
