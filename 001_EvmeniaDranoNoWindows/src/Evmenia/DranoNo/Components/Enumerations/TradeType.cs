namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 单据的交易方式（StockForm.TradeType）
    /// </summary>
    public enum TradeType
    {
        trScheduled = 1,
    }
}
