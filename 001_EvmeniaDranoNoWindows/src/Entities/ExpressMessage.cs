using System;
using System.Collections.Generic;
using Top.Api.Domain;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// 一张待打印的快递单（也是报表的数据源）。模板标签按字段名取值：this[标签.Name]；
    /// 设计器里可放的字段是 SenderSet、ReceiverSet、OrderSet 三组。
    /// </summary>
    public class ExpressMessage
    {
        /// <summary>
        /// 快递单对应的订单
        /// </summary>
        public Trade Trade { get; set; }

        public string SenderName { get; set; }
        public string SenderOrgan { get; set; }
        public string SenderSite { get; set; }
        public string SenderSiteCode { get; set; }
        public string SenderProvince { get; set; }
        public string SenderCity { get; set; }
        public string SenderTown { get; set; }
        public string SenderAddress { get; set; }
        public string SenderForepartAdd { get; set; }
        public string SenderFullAddress { get; set; }
        public string SenderZipcode { get; set; }
        public string SenderTel { get; set; }
        public string SenderMobile { get; set; }

        public string ReceiverName { get; set; }
        public string ReceiverOrgan { get; set; }
        public string ReceiverSite { get; set; }
        public string ReceiverSiteCode { get; set; }
        public string ReceiverProvince { get; set; }
        public string ReceiverCity { get; set; }
        public string ReceiverTown { get; set; }
        public string ReceiverAddress { get; set; }
        public string ReceiverForepartAdd { get; set; }
        public string ReceiverFullAddress { get; set; }
        public string ReceiverZipcode { get; set; }
        public string ReceiverTel { get; set; }
        public string ReceiverMobile { get; set; }

        public string OrderId { get; set; }
        public string AllOrderIds { get; set; }
        public string OrderTitle { get; set; }
        public string OrderNick { get; set; }
        public string OrderShop { get; set; }
        public string SellerNick { get; set; }
        public string OrderNote { get; set; }
        public string BuyerMessage { get; set; }
        public string OrderMoney { get; set; }
        public string OrderPayment { get; set; }
        public string OrderPostFee { get; set; }
        public string OrderNum { get; set; }
        public string PayedDate { get; set; }
        public string TradeType { get; set; }
        public string Weight { get; set; }
        public string PageNo { get; set; }
        public string OrderWareExplain { get; set; }
        public string OrderWareExplain1 { get; set; }
        public string OrderWareExplain2 { get; set; }
        public string OrderWareExplain3 { get; set; }
        public string OrderWareExplain4 { get; set; }
        public string OrderWareExplain5 { get; set; }
        public string OrderWareExplain6 { get; set; }
        public string OrderWareExplain7 { get; set; }

        public string ExpressCode { get; set; }
        public string LogisticsCompany { get; set; }
        public string PackageCenterCode { get; set; }
        public string PackageCenterName { get; set; }
        public string Extend1 { get; set; }
        public string Extend3 { get; set; }
        public string Extend4 { get; set; }
        public string Extend5 { get; set; }
        public string Extend9 { get; set; }
        public string Extend10 { get; set; }

        /// <summary>
        /// 条码、二维码图片
        /// </summary>
        public byte[] BarcodeBig { get; set; }
        public byte[] BarcodeSmall { get; set; }
        public byte[] QRCode { get; set; }
        public byte[] ShopQRCode { get; set; }
        /// <summary>
        /// 各电子面单自带的附加数据
        /// </summary>
        public object ExtendData { get; set; }

        /// <summary>
        /// 按字段名取值，没有这个字段时为 null
        /// </summary>
        public object this[string name]
        {
            get
            {
                System.Reflection.PropertyInfo property = typeof(ExpressMessage).GetProperty(name);
                return property == null || property.GetIndexParameters().Length > 0 ? null : property.GetValue(this, null);
            }
        }

        public ExpressMessage Clone()
        {
            return (ExpressMessage)MemberwiseClone();
        }

        public static readonly List<ExpressLabel> SenderSet = new List<ExpressLabel>
        {
            new ExpressLabel("SenderName", "寄件人姓名", "寄件人姓名"),
            new ExpressLabel("SenderOrgan", "寄件人单位", "寄件人单位"),
            new ExpressLabel("SenderSite", "始发地", "始发地"),
            new ExpressLabel("SenderSiteCode", "始发地代码", "始发地代码"),
            new ExpressLabel("SenderProvince", "寄件人省份", "寄件人省份"),
            new ExpressLabel("SenderCity", "寄件人城市", "寄件人城市"),
            new ExpressLabel("SenderTown", "寄件人区县", "寄件人区县"),
            new ExpressLabel("SenderAddress", "寄件人地址", "寄件人地址"),
            new ExpressLabel("SenderForepartAdd", "寄件人省市区", "寄件人省市区"),
            new ExpressLabel("SenderFullAddress", "寄件人完整地址", "寄件人完整地址"),
            new ExpressLabel("SenderZipcode", "寄件人邮编", "寄件人邮编"),
            new ExpressLabel("SenderTel", "寄件人电话", "寄件人电话"),
            new ExpressLabel("SenderMobile", "寄件人手机", "寄件人手机")
        };

        public static readonly List<ExpressLabel> ReceiverSet = new List<ExpressLabel>
        {
            new ExpressLabel("ReceiverName", "收件人姓名", "收件人姓名"),
            new ExpressLabel("ReceiverOrgan", "收件人单位", "收件人单位"),
            new ExpressLabel("ReceiverSite", "目的地", "目的地"),
            new ExpressLabel("ReceiverSiteCode", "目的地代码", "目的地代码"),
            new ExpressLabel("ReceiverProvince", "收件人省份", "收件人省份"),
            new ExpressLabel("ReceiverCity", "收件人城市", "收件人城市"),
            new ExpressLabel("ReceiverTown", "收件人区县", "收件人区县"),
            new ExpressLabel("ReceiverAddress", "收件人地址", "收件人地址"),
            new ExpressLabel("ReceiverForepartAdd", "收件人省市区", "收件人省市区"),
            new ExpressLabel("ReceiverFullAddress", "收件人完整地址", "收件人完整地址"),
            new ExpressLabel("ReceiverZipcode", "收件人邮编", "收件人邮编"),
            new ExpressLabel("ReceiverTel", "收件人电话", "收件人电话"),
            new ExpressLabel("ReceiverMobile", "收件人手机", "收件人手机")
        };

        public static readonly List<ExpressLabel> OrderSet = new List<ExpressLabel>
        {
            new ExpressLabel("OrderId", "订单编号", "订单编号"),
            new ExpressLabel("AllOrderIds", "合并订单编号", "合并订单编号"),
            new ExpressLabel("OrderTitle", "宝贝标题", "宝贝标题"),
            new ExpressLabel("OrderNick", "买家昵称", "买家昵称"),
            new ExpressLabel("OrderShop", "店铺名称", "店铺名称"),
            new ExpressLabel("SellerNick", "卖家昵称", "卖家昵称"),
            new ExpressLabel("OrderNote", "卖家备注", "卖家备注"),
            new ExpressLabel("BuyerMessage", "买家留言", "买家留言"),
            new ExpressLabel("OrderMoney", "订单金额", "订单金额"),
            new ExpressLabel("OrderPayment", "实付金额", "实付金额"),
            new ExpressLabel("OrderPostFee", "邮费", "邮费"),
            new ExpressLabel("OrderNum", "宝贝数量", "宝贝数量"),
            new ExpressLabel("PayedDate", "付款时间", "付款时间"),
            new ExpressLabel("TradeType", "订单类型", "订单类型"),
            new ExpressLabel("Weight", "重量", "重量"),
            new ExpressLabel("PageNo", "页码", "页码"),
            new ExpressLabel("OrderWareExplain", "发货清单", "发货清单"),
            new ExpressLabel("OrderWareExplain1", "发货清单1", "发货清单1"),
            new ExpressLabel("OrderWareExplain2", "发货清单2", "发货清单2"),
            new ExpressLabel("OrderWareExplain3", "发货清单3", "发货清单3"),
            new ExpressLabel("OrderWareExplain4", "发货清单4", "发货清单4"),
            new ExpressLabel("OrderWareExplain5", "发货清单5", "发货清单5"),
            new ExpressLabel("OrderWareExplain6", "发货清单6", "发货清单6"),
            new ExpressLabel("OrderWareExplain7", "发货清单7", "发货清单7")
        };
    }
}
