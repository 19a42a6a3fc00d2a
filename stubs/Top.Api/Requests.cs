// Stand-in for the Taobao open-platform SDK (Top.Api.Request): the API calls the program makes, each with the
// parameters it sets (sent under their Taobao names).
using Newtonsoft.Json;
using Top.Api.Response;

namespace Top.Api.Request
{
    public class TradesSoldGetRequest : BaseTopRequest<TradesSoldGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("page_no")] public long? PageNo { get; set; }
        [JsonProperty("page_size")] public long? PageSize { get; set; }
        public override string GetApiName() { return "taobao.trades.sold.get"; }
    }

    public class TradeFullinfoGetRequest : BaseTopRequest<TradeFullinfoGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("tid")] public long? Tid { get; set; }
        public override string GetApiName() { return "taobao.trade.fullinfo.get"; }
    }

    public class TradeMemoUpdateRequest : BaseTopRequest<TradeMemoUpdateResponse>
    {
        [JsonProperty("tid")] public long? Tid { get; set; }
        [JsonProperty("memo")] public string Memo { get; set; }
        [JsonProperty("flag")] public long? Flag { get; set; }
        [JsonProperty("reset")] public bool? Reset { get; set; }
        public override string GetApiName() { return "taobao.trade.memo.update"; }
    }

    public class TradeShippingaddressUpdateRequest : BaseTopRequest<TradeShippingaddressUpdateResponse>
    {
        [JsonProperty("tid")] public long? Tid { get; set; }
        [JsonProperty("receiver_name")] public string ReceiverName { get; set; }
        [JsonProperty("receiver_phone")] public string ReceiverPhone { get; set; }
        [JsonProperty("receiver_mobile")] public string ReceiverMobile { get; set; }
        [JsonProperty("receiver_state")] public string ReceiverState { get; set; }
        [JsonProperty("receiver_city")] public string ReceiverCity { get; set; }
        [JsonProperty("receiver_district")] public string ReceiverDistrict { get; set; }
        [JsonProperty("receiver_address")] public string ReceiverAddress { get; set; }
        [JsonProperty("receiver_zip")] public string ReceiverZip { get; set; }
        public override string GetApiName() { return "taobao.trade.shippingaddress.update"; }
    }

    public class TradeOrderskuUpdateRequest : BaseTopRequest<TradeOrderskuUpdateResponse>
    {
        [JsonProperty("oid")] public long? Oid { get; set; }
        [JsonProperty("sku_id")] public long? SkuId { get; set; }
        public override string GetApiName() { return "taobao.trade.ordersku.update"; }
    }

    public class LogisticsOfflineSendRequest : BaseTopRequest<LogisticsOfflineSendResponse>
    {
        [JsonProperty("tid")] public long? Tid { get; set; }
        [JsonProperty("sub_tid")] public string SubTid { get; set; }
        [JsonProperty("out_sid")] public string OutSid { get; set; }
        [JsonProperty("company_code")] public string CompanyCode { get; set; }
        public override string GetApiName() { return "taobao.logistics.offline.send"; }
    }

    public class LogisticsOnlineSendRequest : BaseTopRequest<LogisticsOnlineSendResponse>
    {
        [JsonProperty("tid")] public long? Tid { get; set; }
        [JsonProperty("sub_tid")] public string SubTid { get; set; }
        [JsonProperty("out_sid")] public string OutSid { get; set; }
        [JsonProperty("company_code")] public string CompanyCode { get; set; }
        public override string GetApiName() { return "taobao.logistics.online.send"; }
    }

    public class LogisticsPartnersGetRequest : BaseTopRequest<LogisticsPartnersGetResponse>
    {
        [JsonProperty("service_type")] public string ServiceType { get; set; }
        [JsonProperty("target_id")] public string TargetId { get; set; }
        public override string GetApiName() { return "taobao.logistics.partners.get"; }
    }

    public class LogisticsAddressReachableRequest : BaseTopRequest<LogisticsAddressReachableResponse>
    {
        [JsonProperty("address")] public string Address { get; set; }
        [JsonProperty("service_type")] public long? ServiceType { get; set; }
        [JsonProperty("partner_ids")] public string PartnerIds { get; set; }
        public override string GetApiName() { return "taobao.logistics.address.reachable"; }
    }

    public class LogisticsAddressSearchRequest : BaseTopRequest<LogisticsAddressSearchResponse>
    {
        [JsonProperty("rdef")] public string Rdef { get; set; }
        public override string GetApiName() { return "taobao.logistics.address.search"; }
    }

    public class AreasGetRequest : BaseTopRequest<AreasGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        public override string GetApiName() { return "taobao.areas.get"; }
    }

    public class RefundGetRequest : BaseTopRequest<RefundGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("refund_id")] public long? RefundId { get; set; }
        public override string GetApiName() { return "taobao.refund.get"; }
    }

    public class RefundMessagesGetRequest : BaseTopRequest<RefundMessagesGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("refund_id")] public long? RefundId { get; set; }
        [JsonProperty("refund_phase")] public string RefundPhase { get; set; }
        [JsonProperty("page_no")] public long? PageNo { get; set; }
        [JsonProperty("page_size")] public long? PageSize { get; set; }
        public override string GetApiName() { return "taobao.refund.messages.get"; }
    }

    public class RefundMessageAddRequest : BaseTopRequest<RefundMessageAddResponse>
    {
        [JsonProperty("refund_id")] public long? RefundId { get; set; }
        [JsonProperty("content")] public string Content { get; set; }
        public override string GetApiName() { return "taobao.refund.message.add"; }
    }

    public class ItemsOnsaleGetRequest : BaseTopRequest<ItemsOnsaleGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("seller_cids")] public string SellerCids { get; set; }
        [JsonProperty("q")] public string Q { get; set; }
        [JsonProperty("page_no")] public long? PageNo { get; set; }
        [JsonProperty("page_size")] public long? PageSize { get; set; }
        public override string GetApiName() { return "taobao.items.onsale.get"; }
    }

    public class ItemsInventoryGetRequest : BaseTopRequest<ItemsInventoryGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("seller_cids")] public string SellerCids { get; set; }
        [JsonProperty("q")] public string Q { get; set; }
        [JsonProperty("page_no")] public long? PageNo { get; set; }
        [JsonProperty("page_size")] public long? PageSize { get; set; }
        public override string GetApiName() { return "taobao.items.inventory.get"; }
    }

    public class ItemGetRequest : BaseTopRequest<ItemGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("num_iid")] public long? NumIid { get; set; }
        public override string GetApiName() { return "taobao.item.get"; }
    }

    public class ItemSkusGetRequest : BaseTopRequest<ItemSkusGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("num_iids")] public string NumIids { get; set; }
        public override string GetApiName() { return "taobao.item.skus.get"; }
    }

    public class SellercatsListGetRequest : BaseTopRequest<SellercatsListGetResponse>
    {
        [JsonProperty("nick")] public string Nick { get; set; }
        public override string GetApiName() { return "taobao.sellercats.list.get"; }
    }

    public class ShopGetRequest : BaseTopRequest<ShopGetResponse>
    {
        [JsonProperty("fields")] public string Fields { get; set; }
        [JsonProperty("nick")] public string Nick { get; set; }
        public override string GetApiName() { return "taobao.shop.get"; }
    }

    public class FenxiaoOrderRemarkUpdateRequest : BaseTopRequest<FenxiaoOrderRemarkUpdateResponse>
    {
        [JsonProperty("purchase_order_id")] public long? PurchaseOrderId { get; set; }
        [JsonProperty("supplier_memo")] public string SupplierMemo { get; set; }
        [JsonProperty("supplier_memo_flag")] public long? SupplierMemoFlag { get; set; }
        public override string GetApiName() { return "taobao.fenxiao.order.remark.update"; }
    }

    public class WlbWaybillISearchRequest : BaseTopRequest<WlbWaybillISearchResponse>
    {
        [JsonProperty("waybill_apply_request")] public string WaybillApplyRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.search"; }
    }

    public class WlbWaybillIProductRequest : BaseTopRequest<WlbWaybillIProductResponse>
    {
        [JsonProperty("waybill_product_type_request")] public string WaybillProductTypeRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.product"; }
    }

    public class WlbWaybillIGetRequest : BaseTopRequest<WlbWaybillIGetResponse>
    {
        [JsonProperty("waybill_apply_new_request")] public string WaybillApplyNewRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.get"; }
    }

    public class WlbWaybillICancelRequest : BaseTopRequest<WlbWaybillICancelResponse>
    {
        [JsonProperty("waybill_apply_cancel_request")] public string WaybillApplyCancelRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.cancel"; }
    }

    public class WlbWaybillIPrintRequest : BaseTopRequest<WlbWaybillIPrintResponse>
    {
        [JsonProperty("waybill_apply_print_check_request")] public string WaybillApplyPrintCheckRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.print"; }
    }

    public class WlbWaybillIFullupdateRequest : BaseTopRequest<WlbWaybillIFullupdateResponse>
    {
        [JsonProperty("waybill_apply_full_update_request")] public string WaybillApplyFullUpdateRequest { get; set; }
        public override string GetApiName() { return "taobao.wlb.waybill.i.fullupdate"; }
    }
}
