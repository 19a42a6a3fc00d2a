using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 功能模块（AppCache.ModuleList）
    /// </summary>
    public class Module
    {
    }
}
