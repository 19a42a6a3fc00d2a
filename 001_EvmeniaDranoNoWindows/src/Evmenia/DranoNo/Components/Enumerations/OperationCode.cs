namespace Evmenia.DranoNo.Components.Enumerations
{
    /// <summary>
    /// 操作权限代码（Utility.CheckOperation(int)，Users.OperationIds）
    /// </summary>
    public enum OperationCode
    {
        /// <summary>退货入库单直接审核</summary>
        SuplementReturnAudit = 1203,
        销售金额查看 = 1302,
        /// <summary>勾选时隐藏成本价</summary>
        产品资料_查看成本价 = 1901,
        /// <summary>勾选时开单不能改经办人</summary>
        点单选择经办人 = 1902,
    }
}
