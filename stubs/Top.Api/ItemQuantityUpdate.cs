// Stand-in for the Taobao open-platform SDK: taobao.item.quantity.update, which sets the stock of an item or of one of
// its SKUs (by outer_id) on the shop; the answer carries the item's num_iid, num and modified time.
using Newtonsoft.Json;
using Top.Api.Domain;
using Top.Api.Response;

namespace Top.Api.Request
{
    public class ItemQuantityUpdateRequest : BaseTopRequest<ItemQuantityUpdateResponse>
    {
        [JsonProperty("num_iid")] public long? NumIid { get; set; }
        [JsonProperty("outer_id")] public string OuterId { get; set; }
        [JsonProperty("quantity")] public long? Quantity { get; set; }
        /// <summary>1 = set to Quantity (the default), 2 = add Quantity.</summary>
        [JsonProperty("type")] public long? Type { get; set; }
        public override string GetApiName() { return "taobao.item.quantity.update"; }
    }
}

namespace Top.Api.Response
{
    public class ItemQuantityUpdateResponse : TopResponse
    {
        [JsonProperty("item")] public Item Item { get; set; }
    }
}
