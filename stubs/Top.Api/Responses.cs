// Stand-in for the Taobao open-platform SDK (Top.Api.Response): the answers the program reads, filled from the
// gateway's JSON by Top.Api.Util.TopUtils.ParseResponse.
using System.Collections.Generic;
using Newtonsoft.Json;
using Top.Api.Domain;

namespace Top.Api.Response
{
    public class TradesSoldGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("trades")] public List<Trade> Trades { get; set; }
    }

    public class TradeFullinfoGetResponse : TopResponse
    {
        [JsonProperty("trade")] public Trade Trade { get; set; }
    }

    public class TradeMemoUpdateResponse : TopResponse
    {
        [JsonProperty("trade")] public Trade Trade { get; set; }
    }

    public class TradeShippingaddressUpdateResponse : TopResponse
    {
        [JsonProperty("trade")] public Trade Trade { get; set; }
    }

    public class TradeOrderskuUpdateResponse : TopResponse
    {
        [JsonProperty("order")] public Order Order { get; set; }
    }

    public class LogisticsOfflineSendResponse : TopResponse
    {
        [JsonProperty("shipping")] public Shipping Shipping { get; set; }
    }

    public class LogisticsOnlineSendResponse : TopResponse
    {
        [JsonProperty("shipping")] public Shipping Shipping { get; set; }
    }

    public class LogisticsPartnersGetResponse : TopResponse
    {
        [JsonProperty("logistics_partners")] public List<LogisticsPartner> LogisticsPartners { get; set; }
    }

    public class LogisticsAddressReachableResponse : TopResponse
    {
        [JsonProperty("reachable_result_list")] public List<ReachableResult> ReachableResultList { get; set; }
    }

    public class LogisticsAddressSearchResponse : TopResponse
    {
        [JsonProperty("addresses")] public List<AddressResult> Addresses { get; set; }
    }

    public class AreasGetResponse : TopResponse
    {
        [JsonProperty("areas")] public List<Area> Areas { get; set; }
    }

    public class RefundGetResponse : TopResponse
    {
        [JsonProperty("refund")] public Refund Refund { get; set; }
    }

    public class RefundMessagesGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("refund_messages")] public List<RefundMessage> RefundMessages { get; set; }
    }

    public class RefundMessageAddResponse : TopResponse
    {
    }

    public class RefundsReceiveGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("refunds")] public List<Refund> Refunds { get; set; }
    }

    public class ItemsOnsaleGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("items")] public List<Item> Items { get; set; }
    }

    public class ItemsInventoryGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("items")] public List<Item> Items { get; set; }
    }

    public class ItemGetResponse : TopResponse
    {
        [JsonProperty("item")] public Item Item { get; set; }
    }

    public class ItemSkusGetResponse : TopResponse
    {
        [JsonProperty("skus")] public List<Sku> Skus { get; set; }
    }

    public class SellercatsListGetResponse : TopResponse
    {
        [JsonProperty("seller_cats")] public List<SellerCat> SellerCats { get; set; }
    }

    public class ShopGetResponse : TopResponse
    {
        [JsonProperty("shop")] public Shop Shop { get; set; }
    }

    public class FenxiaoOrdersGetResponse : TopResponse
    {
        [JsonProperty("total_results")] public long TotalResults { get; set; }
        [JsonProperty("purchase_orders")] public List<PurchaseOrder> PurchaseOrders { get; set; }
    }

    public class FenxiaoOrderRemarkUpdateResponse : TopResponse
    {
        [JsonProperty("is_success")] public bool IsSuccess { get; set; }
    }

    public class WlbWaybillISearchResponse : TopResponse
    {
        [JsonProperty("subscribtions")] public List<WaybillApplySubscriptionInfo> Subscribtions { get; set; }
    }

    public class WlbWaybillIProductResponse : TopResponse
    {
        [JsonProperty("product_types")] public List<WaybillProductType> ProductTypes { get; set; }
    }

    public class WlbWaybillIGetResponse : TopResponse
    {
        [JsonProperty("waybill_apply_new_cols")] public List<WaybillApplyNewInfo> WaybillApplyNewCols { get; set; }
    }

    public class WlbWaybillICancelResponse : TopResponse
    {
        [JsonProperty("cancel_result")] public bool CancelResult { get; set; }
    }

    public class WlbWaybillIPrintResponse : TopResponse
    {
        [JsonProperty("waybill_apply_print_check_infos")] public List<WaybillApplyPrintCheckInfo> WaybillApplyPrintCheckInfos { get; set; }
    }

    public class WlbWaybillIFullupdateResponse : TopResponse
    {
        [JsonProperty("waybill_apply_update_info")] public WaybillApplyUpdateInfo WaybillApplyUpdateInfo { get; set; }
    }
}
