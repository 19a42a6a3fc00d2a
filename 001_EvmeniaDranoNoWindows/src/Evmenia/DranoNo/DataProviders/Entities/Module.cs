using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 功能模块（AppCache.ModuleList）
    /// </summary>
    public class Module
    {
        public int ModuleId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 模块的操作权限：Value 为操作代码（见 OperationCode），Text 为名称
        /// </summary>
        public List<Option> Operations { get; set; }
    }
}
