/*
 * Holds one trade document as two property bags: ReceiptForm for the order-wide values and
 * ReceiptFormDetail for each product line, joined through ReceiptForm.Items. Each property is a
 * direct get/set over its own backing field, with no checks, formatting or derived values. The
 * code that fills an instance sets every value and keeps header totals consistent with the item
 * lines. Times are kept as strings exactly as assigned, and money and quantities as double. No
 * call order is needed beyond assigning a value before reading it.
 */
using System;
using System.Collections.Generic;

namespace Evmenia.DranoNo.Windows.Entities
{
    /// <summary>
    /// A new instance has every string null except ExpressCode, every number at 0, QRCode null, and
    /// an empty Items list ready for Add.
    /// </summary>
    public class ReceiptForm
    {
        private string type;
        private string title;
        private string tradeId;
        /// <summary>
        /// All time fields, createTime through sendedTime and printTime, are plain strings, so
        /// their format is whatever the filling code writes; nothing here parses or compares them.
        /// </summary>
        private string createTime;
        private string payTime;
        private string sendedTime;
        /// <summary>
        /// The five amount fields are independent. Assigning TotalMoney 100, PostFee 10 and
        /// Discount 5 leaves Payment at 0 until it is set itself, because nothing here sums or
        /// checks them.
        /// </summary>
        private double totalNum;
        private double totalMoney;
        private double postFee;
        private double discount;
        private double payment;
        private string printTime;
        private string buyerRealName;
        private string buyerNickName;
        private string buyerPhone;
        private string buyerMobile;
        private string buyerAddress;
        private string buyerZipcode;
        private string buyerMessage;
        private string sellerOrgan;
        private string sellerShop;
        private string sellerRealName;
        private string sellerNickName;
        private string sellerPhone;
        private string sellerMobile;
        private string sellerAddress;
        private string sellerZipcode;
        private string sellerNote;
        private string invoiceName;
        /// <summary>
        /// Starts as an empty string rather than null, so reading ExpressCode on an unfilled
        /// instance gives "" and string methods can be called without a null check. Assigning null
        /// later still stores null.
        /// </summary>
        private string expressCode = string.Empty;
        private byte[] qrCode;
        /// <summary>
        /// The explicit null equals the default for a string field, so Master stays null until a
        /// source document number is assigned.
        /// </summary>
        private string master = null;
        /// <summary>
        /// Created together with the instance so that Items.Add works at once, with no separate
        /// setup step.
        /// </summary>
        private List<ReceiptFormDetail> items = new List<ReceiptFormDetail>();

        /// <summary>
        /// Stored and returned exactly as given; nothing in this class limits which values Type may
        /// take.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public string TradeId
        {
            get { return tradeId; }
            set { tradeId = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        /// <summary>
        /// 交易开始时间
        /// </summary>
        public string PayTime
        {
            get { return payTime; }
            set { payTime = value; }
        }

        /// <summary>
        /// 发货时间
        /// </summary>
        public string SendedTime
        {
            get { return sendedTime; }
            set { sendedTime = value; }
        }

        /// <summary>
        /// 商品总数量
        /// </summary>
        public double TotalNum
        {
            get { return totalNum; }
            set { totalNum = value; }
        }


        /// <summary>
        /// 商品总金额
        /// </summary>
        public double TotalMoney
        {
            // TotalMoney is not computed from Items. With two items whose Money is 30 and 20, it
            // still reads 0 unless the caller sets it to 50.
            get { return totalMoney; }
            set { totalMoney = value; }
        }

        /// <summary>
        /// 快递费
        /// </summary>
        public double PostFee
        {
            get { return postFee; }
            set { postFee = value; }
        }

        /// <summary>
        /// 优惠
        /// </summary>
        public double Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        /// <summary>
        /// 付款金额
        /// </summary>
        public double Payment
        {
            get { return payment; }
            set { payment = value; }
        }

        /// <summary>
        /// 打印日期
        /// </summary>
        public string PrintTime
        {
            get { return printTime; }
            set { printTime = value; }
        }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string BuyerRealName
        {
            get { return buyerRealName; }
            set { buyerRealName = value; }
        }

        /// <summary>
        /// 买家用户昵称
        /// </summary>
        public string BuyerNickName
        {
            get { return buyerNickName; }
            set { buyerNickName = value; }
        }

        /// <summary>
        /// 买家电话
        /// </summary>
        public string BuyerPhone
        {
            get { return buyerPhone; }
            set { buyerPhone = value; }
        }

        /// <summary>
        /// 买家手机
        /// </summary>
        public string BuyerMobile
        {
            get { return buyerMobile; }
            set { buyerMobile = value; }
        }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string BuyerAddress
        {
            get { return buyerAddress; }
            set { buyerAddress = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string BuyerZipcode
        {
            get { return buyerZipcode; }
            set { buyerZipcode = value; }
        }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string BuyerMessage
        {
            get { return buyerMessage; }
            set { buyerMessage = value; }
        }

        /// <summary>
        /// 组织
        /// </summary>
        public string SellerOrgan
        {
            get { return sellerOrgan; }
            set { sellerOrgan = value; }
        }

        /// <summary>
        /// 门店
        /// </summary>
        public string SellerShop
        {
            get { return sellerShop; }
            set { sellerShop = value; }
        }

        /// <summary>
        /// 卖家姓名
        /// </summary>
        public string SellerRealName
        {
            get { return sellerRealName; }
            set { sellerRealName = value; }
        }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        public string SellerNickName
        {
            get { return sellerNickName; }
            set { sellerNickName = value; }
        }

        /// <summary>
        /// 卖家电话
        /// </summary>
        public string SellerPhone
        {
            get { return sellerPhone; }
            set { sellerPhone = value; }
        }

        /// <summary>
        /// 卖家手机
        /// </summary>
        public string SellerMobile
        {
            get { return sellerMobile; }
            set { sellerMobile = value; }
        }

        /// <summary>
        /// 卖家地址
        /// </summary>
        public string SellerAddress
        {
            get { return sellerAddress; }
            set { sellerAddress = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string SellerZipcode
        {
            get { return sellerZipcode; }
            set { sellerZipcode = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string SellerNote
        {
            get { return sellerNote; }
            set { sellerNote = value; }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceName
        {
            get { return invoiceName; }
            set { invoiceName = value; }
        }

        /// <summary>
        /// Returns "" on a new instance because of the field initializer, unlike the other string
        /// properties, which return null.
        /// </summary>
        public string ExpressCode
        {
            get { return expressCode; }
            set { expressCode = value; }
        }

        public byte[] QRCode
        {
            // Returns the same array that was assigned, so changing its bytes through either
            // reference changes what this form holds.
            get { return qrCode; }
            set { qrCode = value; }
        }

        /// <summary>
        /// 来源单据编号
        /// </summary>
        public string Master
        {
            get { return master; }
            set { master = value; }
        }

        /// <summary>
        /// 单据详情
        /// </summary>
        public List<ReceiptFormDetail> Items
        {
            // Returns the live list, so items added or removed through the result change this
            // form's contents directly.
            get { return items; }
            // Replaces the list reference outright, even with null. After that, Items returns null
            // and the default empty list is gone.
            set { items = value; }
        }
    }

    /// <summary>
    /// One product line of the document; Num, Price, Money and DiscountFee are stored separately
    /// and are never derived from each other here.
    /// </summary>
    public class ReceiptFormDetail
    {
        /// <summary>
        /// Declared above the other fields but backs PicUrl, which reads null until assigned.
        /// </summary>
        private string picUrl = null;

        /// <summary>
        /// 商品代码
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string code;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string name;
        /// <summary>
        /// 本地名称
        /// </summary>
        public string LocalName
        {
            get { return localName; }
            set { localName = value; }
        }
        private string localName;
        /// <summary>
        /// 商家编码
        /// </summary>
        public string OutCode
        {
            get { return outCode; }
            set { outCode = value; }
        }
        private string outCode;
        /// <summary>
        /// SKU编码
        /// </summary>
        public string SkuOutCode
        {
            get { return skuOutCode; }
            set { skuOutCode = value; }
        }
        private string skuOutCode;
        /// <summary>
        /// 规格属性代码
        /// </summary>
        public string SpecProps
        {
            get { return specProps; }
            set { specProps = value; }
        }
        private string specProps;
        /// <summary>
        /// SKU名称
        /// </summary>
        public string SkuName
        {
            get { return skuName; }
            set { skuName = value; }
        }
        private string skuName;
        /// <summary>
        /// 总数量
        /// </summary>
        public double Num
        {
            get { return num; }
            set { num = value; }
        }
        /// <summary>
        /// Quantity is a double, so fractional amounts such as 1.5 can be stored as well as whole
        /// counts.
        /// </summary>
        private double num;
        /// <summary>
        /// 商品价格
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }
        private double price;
        /// <summary>
        /// 总金额
        /// </summary>
        public double Money
        {
            // Money is not Num times Price. With Num 3 and Price 2.5, Money stays 0 unless the
            // caller stores 7.5 or another amount.
            get { return money; }
            set { money = value; }
        }
        private double money;
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        private string note;
        /// <summary>
        /// 直接优惠
        /// </summary>
        public double DiscountFee
        {
            // Held as a separate value that Money does not subtract. Whether Money already
            // includes the discount depends on how callers fill both.
            get { return discountFee; }
            set { discountFee = value; }
        }
        private double discountFee;
        public string PicUrl
        {
            get { return picUrl; }
            set { picUrl = value; }
        }
        /// <summary>
        /// Like the other string properties of a line, Shelf has no default and reads null until
        /// assigned.
        /// </summary>
        public string Shelf
        {
            get { return shelf; }
            set { shelf = value; }
        }
        private string shelf;
    }
}
