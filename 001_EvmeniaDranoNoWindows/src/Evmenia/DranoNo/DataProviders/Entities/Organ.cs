using System;

namespace Evmenia.DranoNo.DataProviders.Entities
{
    /// <summary>
    /// 当前用户所属组织（AppCache.Organ）
    /// </summary>
    public class Organ
    {
    }
}
