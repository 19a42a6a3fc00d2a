namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 产品的 SkuMode：是否按SKU管理
    /// </summary>
    public enum SkuMode
    {
        无Sku = 0,
        有Sku = 1,
    }
}
