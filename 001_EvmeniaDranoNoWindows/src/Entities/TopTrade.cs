/*
 * Extends the platform's Trade order with local tracking state: record id, create and modify
 * times, shipping, receipt, send and stock-out status, courier name and number, and last sync
 * time. The second constructor copies a fixed set of fields from a fetched trade onto a new
 * object, with TradeId standing in for Tid, and parseTradeList runs that constructor over a whole
 * list. The added members are plain settable fields with construction-time defaults: status codes
 * start at 0, strings at empty, and times either at the moment of construction or one year before
 * it.
 */
using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 订单对像
    /// </summary>
    public class TopTrade : Top.Api.Domain.Trade
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public TopTrade()
        {

        }

        /// <summary>
        /// 由外部初始化
        /// </summary>
        public TopTrade(Top.Api.Domain.Trade trade)
        {
            // Assigning TradeId writes the inherited Tid, so the order id carries over. Only the
            // properties listed in this constructor are copied; any other property of the source
            // stays at its default. A null trade throws a NullReferenceException here on the first
            // member access.
            this.TradeId = trade.Tid;
            this.BuyerNick = trade.BuyerNick;
            this.SellerNick = trade.SellerNick;
            this.AdjustFee = trade.AdjustFee;
            this.AlipayId = trade.AlipayId;
            this.AlipayNo = trade.AlipayNo;
            this.AreaId = trade.AreaId;
            this.BuyerArea = trade.BuyerArea;
            this.BuyerCodFee = trade.BuyerCodFee;
            this.BuyerMemo = trade.BuyerMemo;
            this.BuyerMessage = trade.BuyerMessage;
            this.BuyerObtainPointFee = trade.BuyerObtainPointFee;
            this.CodFee = trade.CodFee;
            this.CodStatus = trade.CodStatus;        //UNKNOWN-未知,NEW-创建,WAIT_BUYER_CONFIRM-待发货确认, WAIT_SELLER_SEND-待卖家确认发货,WAIT_BUYER_CONFM-待买家确认收货 ,SUCCESS-成功, FAILED-失败
            this.CommissionFee = trade.CommissionFee;
            this.Created = trade.Created;
            this.DiscountFee = trade.DiscountFee;
            this.EndTime = trade.EndTime;
            this.HasBuyerMessage = trade.HasBuyerMessage;
            this.HasYfx = trade.HasYfx;
            this.InvoiceName = trade.InvoiceName;
            this.IsForceWlb = trade.IsForceWlb;
            this.IsLgtype = trade.IsLgtype;
            this.Modified = trade.Modified;
            this.Num = trade.Num;
            this.Payment = trade.Payment;
            this.PayTime = trade.PayTime;
            this.PointFee = trade.PointFee;
            this.PostFee = trade.PostFee;
            this.RealPointFee = trade.RealPointFee;
            this.ReceiverAddress = trade.ReceiverAddress;
            this.ReceiverCity = trade.ReceiverCity;
            this.ReceiverDistrict = trade.ReceiverDistrict;
            this.ReceiverMobile = trade.ReceiverMobile;
            this.ReceiverName = trade.ReceiverName;
            this.ReceiverPhone = trade.ReceiverPhone;
            this.ReceiverState = trade.ReceiverState;
            this.ReceiverZip = trade.ReceiverZip;
            this.SellerCodFee = trade.SellerCodFee;
            this.SellerFlag = trade.SellerFlag;
            this.SellerMemo = trade.SellerMemo;
            this.ShippingType = trade.ShippingType;
            this.Status = trade.Status;
            this.TotalFee = trade.TotalFee;
            this.TradeFrom = trade.TradeFrom;
            this.TradeMemo = trade.TradeMemo;
            this.Type = trade.Type;
            this.YfxFee = trade.YfxFee;
            this.Orders = trade.Orders;
        }

        #region 数据成员
        private int recordId = 0;
        /// <summary>
        /// 记录ID
        /// </summary>
        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        
        /// <summary>
        /// CreateTime, ModifyTime and LastUpdate all start one year before construction, so until
        /// set they read as an old time rather than now; an object built today reports a LastUpdate
        /// of the same day one year earlier.
        /// </summary>
        private DateTime createTime = DateTime.Now.AddYears(-1);
        /// <summary>
        /// 单据生成时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        private DateTime modifyTime = DateTime.Now.AddYears(-1);
        /// <summary>
        /// 单据修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            get { return modifyTime; }
            set { modifyTime = value; }
        }

        /// <summary>
        /// The setter accepts any int, so values outside the 0 to 3 codes in the summary are stored
        /// as given.
        /// </summary>
        private int isExpress = 0;
        /// <summary>
        /// 订单快递状态（0:未快递,1:正快递,2:快递OK,3:快递失败）
        /// </summary>
        public int IsExpress
        {
            get { return isExpress; }
            set { isExpress = value; }
        }

        /// <summary>
        /// ExpressTime, ReceiptTime, SendWareTime and TakeOutTime start at the construction time,
        /// so a current-looking value does not show that the event happened; the matching status
        /// field does.
        /// </summary>
        private DateTime expressTime = DateTime.Now;
        /// <summary>
        /// 订单快递时间
        /// </summary>
        public DateTime ExpressTime
        {
            get { return expressTime; }
            set { expressTime = value; }
        }

        private int isReceipt = 0;
        /// <summary>
        /// 订单收件状态（0:未收件,1:已收件）
        /// </summary>
        public int IsReceipt
        {
            get { return isReceipt; }
            set { isReceipt = value; }
        }

        private DateTime receiptTime = DateTime.Now;
        /// <summary>
        /// 订单收件时间
        /// </summary>
        public DateTime ReceiptTime
        {
            get { return receiptTime; }
            set { receiptTime = value; }
        }

        /// <summary>
        /// As with IsExpress, the setter stores any int without checking the 0 to 2 range in the
        /// summary.
        /// </summary>
        private int isSendWare = 0;
        /// <summary>
        /// 是否已发货（0:未发货,1:已发货,2:发货成功）
        /// </summary>
        public int IsSendWare
        {
            get { return isSendWare; }
            set { isSendWare = value; }
        }

        /// <summary>
        /// ExpressCompany and ExpressCode start as empty strings, not null, so they can be read and
        /// concatenated before a courier is recorded.
        /// </summary>
        private string expressCompany = String.Empty;
        /// <summary>
        /// 快递公司
        /// </summary>
        public string ExpressCompany
        {
            get { return expressCompany; }
            set { expressCompany = value; }
        }

        private string expressCode = String.Empty;
        /// <summary>
        /// 快递单号
        /// </summary>
        public string ExpressCode
        {
            get { return expressCode; }
            set { expressCode = value; }
        }

        private DateTime sendWareTime = DateTime.Now;
        /// <summary>
        /// 订单发货时间
        /// </summary>
        public DateTime SendWareTime
        {
            get { return sendWareTime; }
            set { sendWareTime = value; }
        }

        private int isTakeOut = 0;
        /// <summary>
        /// 是否已经产生出库单
        /// </summary>
        public int IsTakeOut
        {
            get { return isTakeOut; }
            set { isTakeOut = value; }
        }

        /// <summary>
        /// StockFormId stays 0 until assigned, and it is set independently of IsTakeOut, so nothing
        /// here keeps the two in step.
        /// </summary>
        private int stockFormId = 0;
        /// <summary>
        /// 出库单据ID
        /// </summary>
        public int StockFormId
        {
            get { return stockFormId; }
            set { stockFormId = value; }
        }

        private DateTime takeOutTime = DateTime.Now;
        /// <summary>
        /// 订单产生出库单时间
        /// </summary>
        public DateTime TakeOutTime
        {
            get { return takeOutTime; }
            set { takeOutTime = value; }
        }

        private DateTime lastUpdate = DateTime.Now.AddYears(-1);
        /// <summary>
        /// 最近一次同步时间
        /// </summary>
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
        #endregion

        /// <summary>
        /// ID
        /// </summary>
        public long TradeId 
        {
            // TradeId has no field of its own: it reads and writes the inherited Tid, so both
            // names always show the same value.
            get { return this.Tid; }
            set { this.Tid = value; }
        }

        /// <summary>
        /// 转化为订单对象
        /// </summary>
        /// <param name="trades">帐单列表</param>
        /// <returns></returns>
        public static List<TopTrade> parseTradeList(List<Top.Api.Domain.Trade> trades)
        {
            // The result keeps input order with one new wrapper per trade; an empty input gives an
            // empty list, a null input throws at the foreach, and a null element throws inside the
            // copy constructor.
            List<TopTrade> result = new List<TopTrade>();

            foreach (Top.Api.Domain.Trade trade in trades)
            {
                result.Add(new TopTrade(trade));
            }

            return result;
        }
    }
}
