// Stand-in for the JD open-platform gateway (api.jd.com/routerjson) that Telvovio.Api's DefaultJdClient posts to:
// orders, wares, SKUs, the vender's shop and its VAS subscription, from the shared store (seed/jd.json).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class JdGateway
    {
        public const string Path = "/routerjson";

        public static object Handle(Request request)
        {
            string method = request.Form["method"] ?? string.Empty;
            JObject param = string.IsNullOrEmpty(request.Form["360buy_param_json"]) ? new JObject() : JObject.Parse(request.Form["360buy_param_json"]);
            lock (Store.Current.Sync)
            {
                JObject shop = Store.Current.List("jdShops").OfType<JObject>().FirstOrDefault(s => (string)s["access_token"] == request.Form["access_token"]);
                if (shop == null)
                {
                    return Error("19", "access_token无效", "Invalid access_token");
                }
                string vender = (string)shop["vender_id"];
                JObject answer;
                switch (method)
                {
                    case "360buy.order.search":
                        answer = new JObject(new JProperty("order_search", SearchOrders(vender, param)));
                        break;
                    case "360buy.order.get":
                        JObject order = Find("jdOrders", vender, "order_id", param);
                        if (order == null)
                        {
                            return Error("10400001", "订单不存在", "order not found");
                        }
                        answer = new JObject(new JProperty("order_detail_info", Select(order, "order_id", (string)param["optional_fields"])));
                        break;
                    case "360buy.order.vender.remark.update":
                        JObject target = Find("jdOrders", vender, "order_id", param);
                        if (target == null)
                        {
                            return Error("10400001", "订单不存在", "order not found");
                        }
                        target["vender_remark"] = (string)param["remark"];
                        Store.Current.Save();
                        answer = new JObject();
                        break;
                    case "360buy.ware.get":
                        answer = Found("ware", Find("jdWares", vender, "ware_id", param), "ware_id", (string)param["fields"]);
                        break;
                    case "360buy.ware.sku.get":
                        answer = Found("sku", Find("jdSkus", vender, "sku_id", param), "sku_id", (string)param["fields"]);
                        break;
                    case "jingdong.seller.vender.info.get":
                        answer = new JObject(new JProperty("vender_info_result", Select(shop, null, "vender_id,shop_id,shop_name")));
                        break;
                    case "jingdong.vas.subscribe.get":
                        answer = new JObject(new JProperty("article_user_subscribe", Subscription((string)param["user_name"])));
                        break;
                    default:
                        return Error("67", "无效的API方法:" + method, "Invalid method");
                }
                return new JObject(new JProperty(method.Replace('.', '_') + "_responce", answer)).ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        /// <summary>
        /// Orders of the vender in the given states (comma list), modified within start_date..end_date,
        /// oldest first, one page of page_size.
        /// </summary>
        private static JObject SearchOrders(string vender, JObject param)
        {
            string[] states = ((string)param["order_state"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            DateTime? start = ParseDate((string)param["start_date"]);
            DateTime? end = ParseDate((string)param["end_date"]);
            List<JObject> orders = Store.Current.List("jdOrders").OfType<JObject>()
                .Where(o => (string)o["vender_id"] == vender)
                .Where(o => states.Length == 0 || states.Contains((string)o["order_state"]))
                .Where(o => (start == null || DateTime.Parse((string)o["modified"]) >= start) && (end == null || DateTime.Parse((string)o["modified"]) <= end))
                .OrderBy(o => DateTime.Parse((string)o["modified"])).ThenBy(o => (string)o["order_id"])
                .ToList();
            int page = Math.Max(1, ParseInt((string)param["page"], 1));
            int pageSize = Math.Max(1, ParseInt((string)param["page_size"], 10));
            string fields = (string)param["optional_fields"];
            return new JObject(
                new JProperty("order_total", orders.Count),
                new JProperty("order_info_list", new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize).Select(o => Select(o, "order_id", fields)))));
        }

        private static JObject Find(string collection, string vender, string key, JObject param)
        {
            return Store.Current.List(collection).OfType<JObject>().FirstOrDefault(o => (string)o["vender_id"] == vender && (string)o[key] == (string)param[key]);
        }

        private static JObject Found(string name, JObject item, string key, string fields)
        {
            return item == null ? new JObject() : new JObject(new JProperty(name, Select(item, key, fields)));
        }

        /// <summary>
        /// Copy of the item with the key field and the comma-separated fields (all fields when none are named).
        /// </summary>
        private static JObject Select(JObject item, string key, string fields)
        {
            if (string.IsNullOrEmpty(fields))
            {
                return (JObject)item.DeepClone();
            }
            HashSet<string> names = new HashSet<string>(fields.Split(',').Select(f => f.Trim()));
            return new JObject(item.Properties().Where(p => p.Name == key || names.Contains(p.Name)).Select(p => new JProperty(p.Name, p.Value.DeepClone())));
        }

        /// <summary>
        /// Not subscribed (no end_date) unless a jdSubscriptions entry names the user.
        /// </summary>
        private static JObject Subscription(string userName)
        {
            JObject subscription = Store.Current.List("jdSubscriptions").OfType<JObject>().FirstOrDefault(s => (string)s["user_name"] == userName);
            return subscription != null ? (JObject)subscription.DeepClone() : new JObject(new JProperty("user_name", userName));
        }

        private static string Error(string code, string zh, string en)
        {
            return new JObject(new JProperty("error_response", new JObject(new JProperty("code", code), new JProperty("zh_desc", zh), new JProperty("en_desc", en))))
                .ToString(Newtonsoft.Json.Formatting.None);
        }

        private static DateTime? ParseDate(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? value : (DateTime?)null;
        }

        private static int ParseInt(string text, int fallback)
        {
            int value;
            return int.TryParse(text, out value) ? value : fallback;
        }
    }
}
