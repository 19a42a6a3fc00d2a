// Stand-in for the Taobao open-platform SDK (Top.Api.Domain): the data classes and the members the program uses,
// read from the gateway's JSON by their Taobao snake_case names. Order.Tid, SellerNick, Manual, OrderFrom,
// PartMjzDiscount, PromotionDetail.Tid/Id and Trade.BuyerMemo are the program's own additions kept in its local cache.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Top.Api.Domain
{
    [Serializable]
    public class Trade : TopObject
    {
        [JsonProperty("tid")] public long Tid { get; set; }
        [JsonProperty("seller_nick")] public string SellerNick { get; set; }
        [JsonProperty("buyer_nick")] public string BuyerNick { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("num")] public long Num { get; set; }
        [JsonProperty("num_iid")] public long NumIid { get; set; }
        [JsonProperty("price")] public string Price { get; set; }
        [JsonProperty("seller_cod_fee")] public string SellerCodFee { get; set; }
        [JsonProperty("discount_fee")] public string DiscountFee { get; set; }
        [JsonProperty("point_fee")] public long PointFee { get; set; }
        [JsonProperty("has_post_fee")] public bool HasPostFee { get; set; }
        [JsonProperty("total_fee")] public string TotalFee { get; set; }
        [JsonProperty("is_lgtype")] public bool IsLgtype { get; set; }
        [JsonProperty("is_brand_sale")] public bool IsBrandSale { get; set; }
        [JsonProperty("is_force_wlb")] public bool IsForceWlb { get; set; }
        [JsonProperty("lg_aging")] public string LgAging { get; set; }
        [JsonProperty("lg_aging_type")] public string LgAgingType { get; set; }
        [JsonProperty("created")] public string Created { get; set; }
        [JsonProperty("pay_time")] public string PayTime { get; set; }
        [JsonProperty("modified")] public string Modified { get; set; }
        [JsonProperty("end_time")] public string EndTime { get; set; }
        [JsonProperty("consign_time")] public string ConsignTime { get; set; }
        [JsonProperty("buyer_message")] public string BuyerMessage { get; set; }
        [JsonProperty("buyer_memo")] public string BuyerMemo { get; set; }
        [JsonProperty("alipay_id")] public long AlipayId { get; set; }
        [JsonProperty("alipay_no")] public string AlipayNo { get; set; }
        [JsonProperty("seller_memo")] public string SellerMemo { get; set; }
        [JsonProperty("seller_flag")] public long SellerFlag { get; set; }
        [JsonProperty("seller_phone")] public string SellerPhone { get; set; }
        [JsonProperty("invoice_name")] public string InvoiceName { get; set; }
        [JsonProperty("buyer_area")] public string BuyerArea { get; set; }
        [JsonProperty("buyer_email")] public string BuyerEmail { get; set; }
        [JsonProperty("has_yfx")] public bool HasYfx { get; set; }
        [JsonProperty("yfx_fee")] public string YfxFee { get; set; }
        [JsonProperty("has_buyer_message")] public bool HasBuyerMessage { get; set; }
        [JsonProperty("area_id")] public string AreaId { get; set; }
        [JsonProperty("credit_card_fee")] public string CreditCardFee { get; set; }
        [JsonProperty("shipping_type")] public string ShippingType { get; set; }
        [JsonProperty("buyer_cod_fee")] public string BuyerCodFee { get; set; }
        [JsonProperty("express_agency_fee")] public string ExpressAgencyFee { get; set; }
        [JsonProperty("adjust_fee")] public string AdjustFee { get; set; }
        [JsonProperty("buyer_obtain_point_fee")] public long BuyerObtainPointFee { get; set; }
        [JsonProperty("cod_fee")] public string CodFee { get; set; }
        [JsonProperty("trade_from")] public string TradeFrom { get; set; }
        [JsonProperty("cod_status")] public string CodStatus { get; set; }
        [JsonProperty("can_rate")] public bool CanRate { get; set; }
        [JsonProperty("commission_fee")] public string CommissionFee { get; set; }
        [JsonProperty("trade_memo")] public string TradeMemo { get; set; }
        [JsonProperty("buyer_rate")] public bool BuyerRate { get; set; }
        [JsonProperty("seller_rate")] public bool SellerRate { get; set; }
        [JsonProperty("real_point_fee")] public long RealPointFee { get; set; }
        [JsonProperty("payment")] public string Payment { get; set; }
        [JsonProperty("post_fee")] public string PostFee { get; set; }
        [JsonProperty("buyer_alipay_no")] public string BuyerAlipayNo { get; set; }
        [JsonProperty("receiver_name")] public string ReceiverName { get; set; }
        [JsonProperty("receiver_state")] public string ReceiverState { get; set; }
        [JsonProperty("receiver_city")] public string ReceiverCity { get; set; }
        [JsonProperty("receiver_district")] public string ReceiverDistrict { get; set; }
        [JsonProperty("receiver_address")] public string ReceiverAddress { get; set; }
        [JsonProperty("receiver_zip")] public string ReceiverZip { get; set; }
        [JsonProperty("receiver_mobile")] public string ReceiverMobile { get; set; }
        [JsonProperty("receiver_phone")] public string ReceiverPhone { get; set; }
        [JsonProperty("available_confirm_fee")] public string AvailableConfirmFee { get; set; }
        [JsonProperty("is_3D")] public bool Is3D { get; set; }
        [JsonProperty("orders")] public List<Order> Orders { get; set; }
        [JsonProperty("promotion_details")] public List<PromotionDetail> PromotionDetails { get; set; }
        [JsonProperty("service_tags")] public List<LogisticsTag> ServiceTags { get; set; }
    }

    [Serializable]
    public class Order : TopObject
    {
        [JsonProperty("oid")] public long Oid { get; set; }
        [JsonProperty("tid")] public long Tid { get; set; }
        [JsonProperty("seller_nick")] public string SellerNick { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("price")] public string Price { get; set; }
        [JsonProperty("num_iid")] public long NumIid { get; set; }
        [JsonProperty("iid")] public string Iid { get; set; }
        [JsonProperty("item_meal_name")] public string ItemMealName { get; set; }
        [JsonProperty("sku_id")] public string SkuId { get; set; }
        [JsonProperty("num")] public long Num { get; set; }
        [JsonProperty("outer_iid")] public string OuterIid { get; set; }
        [JsonProperty("outer_sku_id")] public string OuterSkuId { get; set; }
        [JsonProperty("total_fee")] public string TotalFee { get; set; }
        [JsonProperty("payment")] public string Payment { get; set; }
        [JsonProperty("discount_fee")] public string DiscountFee { get; set; }
        [JsonProperty("adjust_fee")] public string AdjustFee { get; set; }
        [JsonProperty("divide_order_fee")] public string DivideOrderFee { get; set; }
        [JsonProperty("part_mjz_discount")] public string PartMjzDiscount { get; set; }
        [JsonProperty("sku_properties_name")] public string SkuPropertiesName { get; set; }
        [JsonProperty("snapshot")] public string Snapshot { get; set; }
        [JsonProperty("refund_id")] public long RefundId { get; set; }
        [JsonProperty("refund_status")] public string RefundStatus { get; set; }
        [JsonProperty("is_oversold")] public bool IsOversold { get; set; }
        [JsonProperty("is_daixiao")] public bool IsDaixiao { get; set; }
        [JsonProperty("end_time")] public string EndTime { get; set; }
        [JsonProperty("logistics_company")] public string LogisticsCompany { get; set; }
        [JsonProperty("invoice_no")] public string InvoiceNo { get; set; }
        [JsonProperty("pic_path")] public string PicPath { get; set; }
        [JsonProperty("buyer_rate")] public bool BuyerRate { get; set; }
        [JsonProperty("seller_rate")] public bool SellerRate { get; set; }
        [JsonProperty("seller_type")] public string SellerType { get; set; }
        [JsonProperty("cid")] public long Cid { get; set; }
        [JsonProperty("order_from")] public string OrderFrom { get; set; }
        [JsonProperty("manual")] public bool Manual { get; set; }
    }

    [Serializable]
    public class PromotionDetail : TopObject
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("tid")] public long Tid { get; set; }
        [JsonProperty("promotion_name")] public string PromotionName { get; set; }
        [JsonProperty("discount_fee")] public string DiscountFee { get; set; }
        [JsonProperty("gift_item_name")] public string GiftItemName { get; set; }
        [JsonProperty("gift_item_id")] public string GiftItemId { get; set; }
        [JsonProperty("gift_item_num")] public string GiftItemNum { get; set; }
        [JsonProperty("promotion_id")] public string PromotionId { get; set; }
    }

    [Serializable]
    public class LogisticsTag : TopObject
    {
        [JsonProperty("logistic_service_tag_list")] public List<LogisticServiceTag> LogisticServiceTagList { get; set; }
    }

    [Serializable]
    public class LogisticServiceTag : TopObject
    {
        [JsonProperty("service_type")] public string ServiceType { get; set; }
        [JsonProperty("service_tag")] public string ServiceTag { get; set; }
    }

    [Serializable]
    public class PurchaseOrder : TopObject
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("distributor_username")] public string DistributorUsername { get; set; }
        [JsonProperty("created")] public string Created { get; set; }
        [JsonProperty("modified")] public string Modified { get; set; }
        [JsonProperty("pay_time")] public string PayTime { get; set; }
        [JsonProperty("post_fee")] public string PostFee { get; set; }
        [JsonProperty("total_fee")] public string TotalFee { get; set; }
        [JsonProperty("distributor_payment")] public string DistributorPayment { get; set; }
        [JsonProperty("shipping")] public string Shipping { get; set; }
        [JsonProperty("memo")] public string Memo { get; set; }
        [JsonProperty("supplier_memo")] public string SupplierMemo { get; set; }
        [JsonProperty("supplier_flag")] public long SupplierFlag { get; set; }
        [JsonProperty("alipay_no")] public string AlipayNo { get; set; }
        [JsonProperty("logistics_id")] public string LogisticsId { get; set; }
        [JsonProperty("logistics_company_name")] public string LogisticsCompanyName { get; set; }
        [JsonProperty("receiver")] public FenxiaoReceiver Receiver { get; set; }
        [JsonProperty("sub_purchase_orders")] public List<SubPurchaseOrder> SubPurchaseOrders { get; set; }
    }

    [Serializable]
    public class FenxiaoReceiver : TopObject
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("state")] public string State { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("district")] public string District { get; set; }
        [JsonProperty("address")] public string Address { get; set; }
        [JsonProperty("zip")] public string Zip { get; set; }
        [JsonProperty("mobile_phone")] public string MobilePhone { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
    }

    [Serializable]
    public class SubPurchaseOrder : TopObject
    {
        [JsonProperty("fenxiao_id")] public long FenxiaoId { get; set; }
        [JsonProperty("num")] public long Num { get; set; }
        [JsonProperty("item_id")] public long ItemId { get; set; }
        [JsonProperty("sku_id")] public long SkuId { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("price")] public string Price { get; set; }
        [JsonProperty("distributor_payment")] public string DistributorPayment { get; set; }
        [JsonProperty("total_fee")] public string TotalFee { get; set; }
        [JsonProperty("item_outer_id")] public string ItemOuterId { get; set; }
        [JsonProperty("sku_outer_id")] public string SkuOuterId { get; set; }
        [JsonProperty("sku_properties")] public string SkuProperties { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
    }

    [Serializable]
    public class Refund : TopObject
    {
        [JsonProperty("refund_id")] public long RefundId { get; set; }
        [JsonProperty("tid")] public long Tid { get; set; }
        [JsonProperty("oid")] public long Oid { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("buyer_nick")] public string BuyerNick { get; set; }
        [JsonProperty("seller_nick")] public string SellerNick { get; set; }
        [JsonProperty("total_fee")] public string TotalFee { get; set; }
        [JsonProperty("refund_fee")] public string RefundFee { get; set; }
        [JsonProperty("price")] public string Price { get; set; }
        [JsonProperty("num")] public long Num { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("order_status")] public string OrderStatus { get; set; }
        [JsonProperty("good_status")] public string GoodStatus { get; set; }
        [JsonProperty("good_return_time")] public string GoodReturnTime { get; set; }
        [JsonProperty("company_name")] public string CompanyName { get; set; }
        [JsonProperty("sid")] public string Sid { get; set; }
        [JsonProperty("reason")] public string Reason { get; set; }
        [JsonProperty("desc")] public string Desc { get; set; }
        [JsonProperty("created")] public string Created { get; set; }
        [JsonProperty("modified")] public string Modified { get; set; }
        [JsonProperty("refund_remind_timeout")] public RefundRemindTimeout RefundRemindTimeout { get; set; }
    }

    [Serializable]
    public class RefundRemindTimeout : TopObject
    {
        [JsonProperty("exist_timeout")] public bool ExistTimeout { get; set; }
        [JsonProperty("timeout")] public string Timeout { get; set; }
    }

    [Serializable]
    public class RefundMessage : TopObject
    {
        [JsonProperty("content")] public string Content { get; set; }
        [JsonProperty("created")] public string Created { get; set; }
        [JsonProperty("message_type")] public string MessageType { get; set; }
        [JsonProperty("owner_nick")] public string OwnerNick { get; set; }
        [JsonProperty("owner_role")] public string OwnerRole { get; set; }
        [JsonProperty("pic_urls")] public List<PicUrl> PicUrls { get; set; }
    }

    [Serializable]
    public class PicUrl : TopObject
    {
        [JsonProperty("url")] public string Url { get; set; }
    }

    [Serializable]
    public class LogisticsCompany : TopObject
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("reg_mail_no")] public string RegMailNo { get; set; }
    }

    [Serializable]
    public class LogisticsPartner : TopObject
    {
        [JsonProperty("partner")] public PartnerDetail Partner { get; set; }
        [JsonProperty("cover_remark")] public string CoverRemark { get; set; }
        [JsonProperty("uncover_remark")] public string UncoverRemark { get; set; }
        [JsonProperty("carriage")] public CarriageDetail Carriage { get; set; }
    }

    [Serializable]
    public class PartnerDetail : TopObject
    {
        [JsonProperty("company_code")] public string CompanyCode { get; set; }
    }

    [Serializable]
    public class CarriageDetail : TopObject
    {
    }

    [Serializable]
    public class Shipping : TopObject
    {
        [JsonProperty("is_success")] public bool IsSuccess { get; set; }
    }

    [Serializable]
    public class ReachableResult : TopObject
    {
        [JsonProperty("error_code")] public string ErrorCode { get; set; }
        [JsonProperty("reachable")] public long Reachable { get; set; }
    }

    [Serializable]
    public class AddressResult : TopObject
    {
        [JsonProperty("seller_company")] public string SellerCompany { get; set; }
        [JsonProperty("contact_name")] public string ContactName { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
        [JsonProperty("mobile_phone")] public string MobilePhone { get; set; }
        [JsonProperty("zip_code")] public string ZipCode { get; set; }
        [JsonProperty("province")] public string Province { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("country")] public string Country { get; set; }
        [JsonProperty("addr")] public string Addr { get; set; }
    }

    [Serializable]
    public class Area : TopObject
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("type")] public long Type { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("parent_id")] public long ParentId { get; set; }
    }

    [Serializable]
    public class Shop : TopObject
    {
        [JsonProperty("title")] public string Title { get; set; }
    }

    [Serializable]
    public class Item : TopObject
    {
        [JsonProperty("num_iid")] public long NumIid { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("num")] public long Num { get; set; }
        [JsonProperty("outer_id")] public string OuterId { get; set; }
        [JsonProperty("pic_url")] public string PicUrl { get; set; }
        [JsonProperty("price")] public string Price { get; set; }
        [JsonProperty("delist_time")] public string DelistTime { get; set; }
        [JsonProperty("approve_status")] public string ApproveStatus { get; set; }
        [JsonProperty("props_name")] public string PropsName { get; set; }
        [JsonProperty("property_alias")] public string PropertyAlias { get; set; }
        [JsonProperty("skus")] public List<Sku> Skus { get; set; }
    }

    [Serializable]
    public class Sku : TopObject
    {
        [JsonProperty("sku_id")] public long SkuId { get; set; }
        [JsonProperty("quantity")] public long Quantity { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("properties")] public string Properties { get; set; }
        [JsonProperty("properties_name")] public string PropertiesName { get; set; }
        [JsonProperty("outer_id")] public string OuterId { get; set; }
    }

    [Serializable]
    public class SellerCat : TopObject
    {
        [JsonProperty("cid")] public long Cid { get; set; }
        [JsonProperty("parent_cid")] public long ParentCid { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    [Serializable]
    public class WaybillApplySubscriptionInfo : TopObject
    {
        [JsonProperty("cp_code")] public string CpCode { get; set; }
        [JsonProperty("cp_type")] public long CpType { get; set; }
        [JsonProperty("branch_account_cols")] public List<WaybillBranchAccount> BranchAccountCols { get; set; }
    }

    [Serializable]
    public class WaybillBranchAccount : TopObject
    {
        [JsonProperty("branch_code")] public string BranchCode { get; set; }
        [JsonProperty("cp_code")] public string CpCode { get; set; }
        [JsonProperty("seller_id")] public long SellerId { get; set; }
        [JsonProperty("quantity")] public long Quantity { get; set; }
        [JsonProperty("allocated_quantity")] public long AllocatedQuantity { get; set; }
        [JsonProperty("cancel_quantity")] public long CancelQuantity { get; set; }
        [JsonProperty("print_quantity")] public long PrintQuantity { get; set; }
        [JsonProperty("shipp_address_cols")] public List<WaybillAddress> ShippAddressCols { get; set; }
    }

    [Serializable]
    public class WaybillAddress : TopObject
    {
        [JsonProperty("province")] public string Province { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("area")] public string Area { get; set; }
        [JsonProperty("town")] public string Town { get; set; }
        [JsonProperty("address_detail")] public string AddressDetail { get; set; }
    }

    [Serializable]
    public class WaybillProductType : TopObject
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    [Serializable]
    public class WaybillApplyNewInfo : TopObject
    {
        [JsonProperty("waybill_code")] public string WaybillCode { get; set; }
        [JsonProperty("short_address")] public string ShortAddress { get; set; }
        [JsonProperty("shipping_branch_code")] public string ShippingBranchCode { get; set; }
        [JsonProperty("shipping_branch_name")] public string ShippingBranchName { get; set; }
        [JsonProperty("consignee_branch_code")] public string ConsigneeBranchCode { get; set; }
        [JsonProperty("consignee_branch_name")] public string ConsigneeBranchName { get; set; }
        [JsonProperty("package_center_code")] public string PackageCenterCode { get; set; }
        [JsonProperty("package_center_name")] public string PackageCenterName { get; set; }
    }

    [Serializable]
    public class WaybillApplyPrintCheckInfo : TopObject
    {
        [JsonProperty("waybill_code")] public string WaybillCode { get; set; }
        [JsonProperty("notice_message")] public string NoticeMessage { get; set; }
    }

    [Serializable]
    public class WaybillApplyUpdateInfo : TopObject
    {
        [JsonProperty("waybill_code")] public string WaybillCode { get; set; }
        [JsonProperty("short_address")] public string ShortAddress { get; set; }
        [JsonProperty("consignee_branch_code")] public string ConsigneeBranchCode { get; set; }
        [JsonProperty("consignee_branch_name")] public string ConsigneeBranchName { get; set; }
        [JsonProperty("package_center_code")] public string PackageCenterCode { get; set; }
        [JsonProperty("package_center_name")] public string PackageCenterName { get; set; }
    }
}
