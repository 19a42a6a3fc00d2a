using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 自定义的发货对象
    /// </summary>
    public class SendWareItem
    {
        /// <summary>
        /// 主订单ID
        /// </summary>
        public long tid = 0L;

        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string company = string.Empty;

        /// <summary>
        /// 运单号
        /// </summary>
        public string mailno = string.Empty;

        /// <summary>
        /// 交易数据
        /// </summary>
        public Trade trade = null;

        /// <summary>
        /// 单笔标记
        /// </summary>
        public bool offline = true;

        /// <summary>
        /// 子订单号
        /// </summary>
        public string subTid = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tid">主订单ID</param>
        /// <param name="company">物流公司代码</param>
        /// <param name="mailno">运单号</param>
        /// <param name="trade">交易数据内容</param>
        /// <param name="offline">单笔发货</param>
        /// <param name="subTid">子订单号</param>
        public SendWareItem(long tid, string company, string mailno, Trade trade, bool offline, string subTid)
        {
            // The fields are public and can still be changed after construction. The stored
            // company code is expected to be a courier code such as the ones JdUtil maps.
            this.tid = tid;
            this.company = company;
            this.mailno = mailno;
            this.trade = trade;
            // Unlike the field default of true, this value is whatever the caller passes.
            this.offline = offline;
            this.subTid = subTid;
        }

    }
}
