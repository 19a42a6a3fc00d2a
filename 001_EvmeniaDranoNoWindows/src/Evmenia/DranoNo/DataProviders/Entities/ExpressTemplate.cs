using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 快递单模板
    /// </summary>
    public class ExpressTemplate
    {
        public int TemplateId { get; set; }
        public string Name { get; set; }
        public string Note { get; set; } = string.Empty;
        /// <summary>
        /// 标签 XML，见 ExpressTemplateContent
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 底图地址
        /// </summary>
        public string Background { get; set; } = string.Empty;
        /// <summary>
        /// 空为内置模板
        /// </summary>
        public string OrganId { get; set; }
        /// <summary>
        /// 适用的物流公司
        /// </summary>
        public string ApplyTo { get; set; }
        public DateTime CreateDate { get; set; }

        public ExpressTemplate Clone()
        {
            return (ExpressTemplate)MemberwiseClone();
        }

        public static List<ExpressTemplate> ParseJSONArray(string json)
        {
            return EntityJson.Parse<List<ExpressTemplate>>(json);
        }
    }
}
