using System.ComponentModel;

namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 单据类别（StockForm.SBCID，SBCName 取说明）；名称的 ToString() 用作单据编码前缀
    /// </summary>
    public enum SaleBillCategory
    {
        [Description("库存盘点单")]
        StockItemSum = 1,
        [Description("销售出库单")]
        XiaoShouChuKu = 2,
        [Description("网店退货入库单")]
        ecReturnIn = 3,
        [Description("销售退货单")]
        SALE_TRADE_RETURN_FORM = 4,
        [Description("返修品入库单")]
        SALE_DEFECTIVE_ENTER_STOCK_FORM = 5,
        [Description("换货出库单")]
        SALE_REPLACE_OUT_STOCK_FORM = 6,
        [Description("运费单")]
        Freight = 7,
        [Description("运费统计单")]
        StatFreight = 8,
        [Description("代垫运费统计单")]
        StatLendFreight = 9,
    }
}
