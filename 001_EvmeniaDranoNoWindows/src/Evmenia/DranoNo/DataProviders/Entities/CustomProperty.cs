using System;
using System.Collections.Generic;
using Evmenia.DranoNo.Components.Enumerations;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 产品模板中的一个销售属性（由 Utility.ParseSalePropsXml 读出，PropertyHolder 显示）
    /// </summary>
    public class CustomProperty
    {
        public string Name { get; set; }
        /// <summary>
        /// 空或 "normal" 时按 InputMode 生成输入控件
        /// </summary>
        public string Control { get; set; }
        public InputMode InputMode { get; set; }
        public bool MustInput { get; set; }
        /// <summary>
        /// 文本输入的校验规则与出错提示
        /// </summary>
        public string Match { get; set; }
        public string ErrorMsg { get; set; }
        public List<Option> Options { get; set; }
    }
}
