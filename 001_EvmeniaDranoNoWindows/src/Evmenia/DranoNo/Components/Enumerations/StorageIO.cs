namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 出入库方向（StockForm.IOType 取 Input、Out 的数值），也是选择规格、SKU 对话框的用途
    /// </summary>
    public enum StorageIO
    {
        /// <summary>入库</summary>
        Input = 1,
        /// <summary>出库</summary>
        Out = 2,
        /// <summary>销售</summary>
        Sale = 3,
        /// <summary>库存</summary>
        Stock = 4,
        /// <summary>退货</summary>
        StockBack = 5,
    }
}
