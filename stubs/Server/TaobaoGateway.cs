// Stand-in for the Taobao open-platform gateway (router/rest) that the Top.Api replacement posts to: trades, memos,
// addresses, shipping, logistics, areas, refunds, items, SKUs, seller categories, the shop, fenxiao orders, service
// subscriptions and the Cainiao e-waybill (wlb.waybill.i.*) methods, answered from the shared store (seed/taobao.json)
// in Taobao's JSON shape: {"<method>_response":{...}} with lists wrapped one level, or {"error_response":{...}}.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class TaobaoGateway
    {
        public const string Path = "/router/rest";

        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Methods Taobao answers without a shop's session.</summary>
        private static readonly string[] Public =
        {
            "taobao.areas.get", "taobao.logistics.companies.get", "taobao.logistics.partners.get",
            "taobao.logistics.address.reachable", "taobao.shop.get", "taobao.sellercats.list.get"
        };

        /// <summary>The element name inside each wrapped list where it is not the list name without its "s".</summary>
        private static readonly Dictionary<string, string> ListItems = new Dictionary<string, string>
        {
            { "service_tags", "logistics_tag" }, { "reachable_result_list", "address_reachable_result" },
            { "addresses", "address_result" }, { "subscribtions", "waybill_apply_subscription_info" },
            { "branch_account_cols", "waybill_branch_account" }, { "shipp_address_cols", "waybill_address" },
            { "waybill_apply_new_cols", "waybill_apply_new_info" }, { "product_types", "waybill_product_type" },
            { "waybill_apply_print_check_infos", "waybill_apply_print_check_info" },
            { "logistics_companies", "logistics_company" }, { "article_user_subscribes", "article_user_subscribe" }
        };

        private static readonly string[] Unshipped = { "WAIT_BUYER_PAY", "WAIT_SELLER_SEND_GOODS" };

        private class TopError : Exception
        {
            public readonly int Code;
            public readonly string Msg;
            public readonly string SubCode;

            public TopError(int code, string message, string subCode, string subMessage) : base(subMessage ?? message)
            {
                Code = code;
                Msg = message;
                SubCode = subCode;
            }
        }

        public static object Handle(Request request)
        {
            NameValueCollection p = request.Form;
            string method = p["method"] ?? string.Empty;
            try
            {
                lock (Store.Current.Sync)
                {
                    string session = p["session"];
                    string nick = Seller(session);
                    if (nick == null && !string.IsNullOrEmpty(session))
                    {
                        throw new TopError(27, "Invalid session", "invalid-sessionkey", "SessionKey非法或已过期");
                    }
                    if (nick == null && !Public.Contains(method))
                    {
                        throw new TopError(26, "Missing session", null, null);
                    }
                    JObject answer = Answer(method, p, nick);
                    return new JObject(new JProperty(method.Substring(method.IndexOf('.') + 1).Replace('.', '_') + "_response", Wire(answer))).ToString(Formatting.None);
                }
            }
            catch (TopError e)
            {
                JObject error = new JObject(new JProperty("code", e.Code), new JProperty("msg", e.Msg));
                if (e.SubCode != null)
                {
                    error.Add("sub_code", e.SubCode);
                    error.Add("sub_msg", e.Message);
                }
                return new JObject(new JProperty("error_response", error)).ToString(Formatting.None);
            }
        }

        private static JObject Answer(string method, NameValueCollection p, string nick)
        {
            switch (method)
            {
                case "taobao.trades.sold.get":
                    return Page("trades", Mine("taobaoTrades", "seller_nick", nick)
                        .Where(t => p["status"] == null || (string)t["status"] == p["status"])
                        .Where(t => p["type"] == null || p["type"].Split(',').Contains((string)t["type"]))
                        .Where(t => Within(t["created"], p["start_created"], p["end_created"]))
                        .OrderByDescending(t => Time(t["created"])), p, p["fields"]);
                case "taobao.trade.fullinfo.get":
                    return new JObject(new JProperty("trade", Fields(Trade(nick, p), p["fields"])));
                case "taobao.trade.memo.update":
                    return Touch(Trade(nick, p), t =>
                    {
                        if (Bool(p, "reset"))
                        {
                            t["seller_memo"] = null;
                        }
                        else if (p["memo"] != null)
                        {
                            t["seller_memo"] = p["memo"];
                        }
                        if (p["flag"] != null)
                        {
                            t["seller_flag"] = Long(p, "flag");
                        }
                    });
                case "taobao.trade.shippingaddress.update":
                    return Touch(Trade(nick, p), t =>
                    {
                        if (!Unshipped.Contains((string)t["status"]))
                        {
                            throw Error("isv.trade-status-error", "订单已发货，不能修改收货地址");
                        }
                        foreach (string field in new[] { "receiver_name", "receiver_phone", "receiver_mobile", "receiver_state", "receiver_city", "receiver_district", "receiver_address", "receiver_zip" })
                        {
                            if (p[field] != null)
                            {
                                t[field] = p[field];
                            }
                        }
                    });
                case "taobao.trade.ordersku.update":
                    return UpdateOrderSku(nick, p);
                case "taobao.logistics.offline.send":
                case "taobao.logistics.online.send":
                    return Send(nick, p);
                case "taobao.logistics.companies.get":
                    return new JObject(new JProperty("logistics_companies", new JArray(Store.Current.List("taobaoLogisticsCompanies").Select(c => Fields((JObject)c, p["fields"] ?? "id,code,name,reg_mail_no")))));
                case "taobao.logistics.partners.get":
                    return Partners(p);
                case "taobao.logistics.address.reachable":
                    return Reachable(p);
                case "taobao.logistics.address.search":
                    return new JObject(new JProperty("addresses", new JArray(Mine("taobaoAddresses", "nick", nick)
                        .Where(a => p["rdef"] == null || (bool?)a[p["rdef"]] == true).Select(a => Fields(a, null)))));
                case "taobao.areas.get":
                    return new JObject(new JProperty("areas", new JArray(Store.Current.List("taobaoAreas").Select(a => Fields((JObject)a, p["fields"])))));
                case "taobao.refunds.receive.get":
                    return Page("refunds", Mine("taobaoRefunds", "seller_nick", nick)
                        .Where(r => p["status"] == null || (string)r["status"] == p["status"])
                        .Where(r => Within(r["modified"], p["start_modified"], p["end_modified"]))
                        .OrderByDescending(r => Time(r["modified"])), p, p["fields"]);
                case "taobao.refund.get":
                    return new JObject(new JProperty("refund", Fields(Refund(nick, p), p["fields"])));
                case "taobao.refund.messages.get":
                    long refundId = (long)Refund(nick, p)["refund_id"];
                    return Page("refund_messages", Store.Current.List("taobaoRefundMessages").OfType<JObject>()
                        .Where(m => (long)m["refund_id"] == refundId).OrderBy(m => Time(m["created"])), p, p["fields"]);
                case "taobao.refund.message.add":
                    return AddRefundMessage(nick, p);
                case "taobao.items.onsale.get":
                    return Items(nick, "onsale", p);
                case "taobao.items.inventory.get":
                    return Items(nick, "instock", p);
                case "taobao.item.get":
                    return new JObject(new JProperty("item", Fields(Item(nick, Long(p, "num_iid")), p["fields"])));
                case "taobao.item.quantity.update":
                    return UpdateItemQuantity(nick, p);
                case "taobao.item.skus.get":
                    // Here Taobao names each property as "pid:vid:name:value" (the store keeps "name:value" as orders show it).
                    return new JObject(new JProperty("skus", new JArray(Required(p, "num_iids").Split(',')
                        .SelectMany(id => (JArray)Item(nick, long.Parse(id.Trim()))["skus"]).Select(s =>
                        {
                            JObject sku = Fields((JObject)s, p["fields"]);
                            if (sku["properties_name"] != null)
                            {
                                sku["properties_name"] = string.Join(";", ((string)s["properties"]).Split(';').Zip(((string)s["properties_name"]).Split(';'), (pv, nv) => pv + ":" + nv));
                            }
                            return sku;
                        }))));
                case "taobao.sellercats.list.get":
                    return new JObject(new JProperty("seller_cats", new JArray(Mine("taobaoSellerCats", "nick", Required(p, "nick")).Select(c => Fields(c, null)))));
                case "taobao.shop.get":
                    JObject shop = Mine("taobaoShops", "nick", Required(p, "nick")).FirstOrDefault();
                    if (shop == null)
                    {
                        throw Error("isv.shop-not-exist", "店铺不存在");
                    }
                    return new JObject(new JProperty("shop", Fields(shop, p["fields"] ?? "sid,nick,title")));
                case "taobao.fenxiao.orders.get":
                    return Page("purchase_orders", Mine("taobaoFenxiaoOrders", "supplier_username", nick)
                        .Where(o => p["status"] == null || (string)o["status"] == p["status"])
                        .Where(o => Within(o["created"], p["start_created"], p["end_created"]))
                        .OrderByDescending(o => Time(o["created"])), p, p["fields"]);
                case "taobao.fenxiao.order.remark.update":
                    JObject order = Mine("taobaoFenxiaoOrders", "supplier_username", nick).FirstOrDefault(o => (long)o["id"] == Long(p, "purchase_order_id"));
                    if (order == null)
                    {
                        throw Error("isv.purchase-order-not-exist", "采购单不存在");
                    }
                    order["supplier_memo"] = Required(p, "supplier_memo");
                    if (p["supplier_memo_flag"] != null)
                    {
                        order["supplier_flag"] = Long(p, "supplier_memo_flag");
                    }
                    order["modified"] = DateTime.Now.ToString(TimeFormat);
                    Store.Current.Save();
                    return new JObject(new JProperty("is_success", true));
                case "taobao.vas.subscribe.get":
                    return new JObject(new JProperty("article_user_subscribes", new JArray(Store.Current.List("taobaoSubscriptions").OfType<JObject>()
                        .Where(s => (string)s["nick"] == (p["nick"] ?? nick) && (p["article_code"] == null || (string)s["article_code"] == p["article_code"]))
                        .Select(s => Fields(s, null)))));
                case "taobao.wlb.waybill.i.search":
                case "taobao.wlb.waybill.i.product":
                case "taobao.wlb.waybill.i.get":
                case "taobao.wlb.waybill.i.cancel":
                case "taobao.wlb.waybill.i.print":
                case "taobao.wlb.waybill.i.fullupdate":
                    return TaobaoWaybills.Answer(method, p, nick);
                default:
                    throw new TopError(22, "Invalid method", "isv.invalid-method", "不存在的方法名:" + method);
            }
        }

        /// <summary>The seller whose session this is: a seeded shop's session or the session of a bound shop (TaobaoStatus).</summary>
        private static string Seller(string session)
        {
            if (string.IsNullOrEmpty(session))
            {
                return null;
            }
            JObject shop = Store.Current.List("taobaoShops").OfType<JObject>().FirstOrDefault(s => (string)s["session"] == session);
            if (shop != null)
            {
                return (string)shop["nick"];
            }
            JObject bound = Store.Current.List("TaobaoStatus").OfType<JObject>().FirstOrDefault(s => (string)s["SessionKey"] == session);
            return bound == null ? null : (string)bound["Nick"];
        }

        internal static IEnumerable<JObject> Mine(string collection, string key, string nick)
        {
            return Store.Current.List(collection).OfType<JObject>().Where(o => (string)o[key] == nick);
        }

        private static JObject Trade(string nick, NameValueCollection p)
        {
            long tid = Long(p, "tid");
            JObject trade = Mine("taobaoTrades", "seller_nick", nick).FirstOrDefault(t => (long)t["tid"] == tid);
            if (trade == null)
            {
                throw Error("isv.trade-not-exist", "交易" + tid + "不存在");
            }
            return trade;
        }

        private static JObject Refund(string nick, NameValueCollection p)
        {
            long refundId = Long(p, "refund_id");
            JObject refund = Mine("taobaoRefunds", "seller_nick", nick).FirstOrDefault(r => (long)r["refund_id"] == refundId);
            if (refund == null)
            {
                throw Error("isv.refund-not-exist", "退款" + refundId + "不存在");
            }
            return refund;
        }

        private static JObject Item(string nick, long numIid)
        {
            JObject item = Mine("taobaoItems", "nick", nick).FirstOrDefault(i => (long)i["num_iid"] == numIid);
            if (item == null)
            {
                throw Error("isv.item-not-exist", "商品" + numIid + "不存在");
            }
            return item;
        }

        /// <summary>Sets (type 1, the default) or adds to (type 2) the stock of the item or of its SKU named by outer_id;
        /// an item with SKUs then holds their sum.</summary>
        private static JObject UpdateItemQuantity(string nick, NameValueCollection p)
        {
            JObject item = Item(nick, Long(p, "num_iid"));
            long quantity = Long(p, "quantity");
            JObject target = item;
            string field = "num";
            if (!string.IsNullOrEmpty(p["outer_id"]))
            {
                target = item["skus"].OfType<JObject>().FirstOrDefault(s => (string)s["outer_id"] == p["outer_id"]);
                if (target == null)
                {
                    throw Error("isv.sku-not-exist", "商品" + item["num_iid"] + "没有商家编码为" + p["outer_id"] + "的SKU");
                }
                field = "quantity";
            }
            target[field] = p["type"] == "2" ? (long)target[field] + quantity : quantity;
            if (target != item)
            {
                item["num"] = item["skus"].Sum(s => (long)s["quantity"]);
            }
            item["modified"] = DateTime.Now.ToString(TimeFormat);
            Store.Current.Save();
            return new JObject(new JProperty("item", new JObject(new JProperty("num_iid", item["num_iid"]), new JProperty("num", item["num"]), new JProperty("modified", item["modified"]))));
        }

        /// <summary>Changes the trade, stamps it modified, saves, and answers {trade:{tid, modified}}.</summary>
        private static JObject Touch(JObject trade, Action<JObject> change)
        {
            change(trade);
            trade["modified"] = DateTime.Now.ToString(TimeFormat);
            Store.Current.Save();
            return new JObject(new JProperty("trade", new JObject(new JProperty("tid", trade["tid"]), new JProperty("modified", trade["modified"]))));
        }

        /// <summary>Moves an unshipped order to another SKU of the same item.</summary>
        private static JObject UpdateOrderSku(string nick, NameValueCollection p)
        {
            long oid = Long(p, "oid");
            JObject trade = Mine("taobaoTrades", "seller_nick", nick).FirstOrDefault(t => t["orders"].Any(o => (long)o["oid"] == oid));
            if (trade == null)
            {
                throw Error("isv.order-not-exist", "子订单" + oid + "不存在");
            }
            if (!Unshipped.Contains((string)trade["status"]))
            {
                throw Error("isv.trade-status-error", "订单已发货，不能修改SKU");
            }
            JObject order = trade["orders"].OfType<JObject>().First(o => (long)o["oid"] == oid);
            JObject sku = Item(nick, (long)order["num_iid"])["skus"].OfType<JObject>().FirstOrDefault(s => (long)s["sku_id"] == Long(p, "sku_id"));
            if (sku == null)
            {
                throw Error("isv.sku-not-exist", "该商品没有此SKU");
            }
            order["sku_id"] = ((long)sku["sku_id"]).ToString();
            order["sku_properties_name"] = sku["properties_name"];
            order["outer_sku_id"] = sku["outer_id"];
            Touch(trade, t => { });
            return new JObject(new JProperty("order", new JObject(new JProperty("oid", oid), new JProperty("modified", trade["modified"]))));
        }

        /// <summary>
        /// Ships the trade (or the orders in sub_tid) with the courier's waybill number: a trade waiting for shipment
        /// becomes WAIT_BUYER_CONFIRM_GOODS, or SELLER_CONSIGNED_PART while other orders are left.
        /// </summary>
        private static JObject Send(string nick, NameValueCollection p)
        {
            JObject trade = Trade(nick, p);
            JObject company = Store.Current.List("taobaoLogisticsCompanies").OfType<JObject>().FirstOrDefault(c => (string)c["code"] == Required(p, "company_code"));
            if (company == null)
            {
                throw Error("isv.logistics-company-not-exist", "物流公司不存在");
            }
            if ((string)trade["status"] != "WAIT_SELLER_SEND_GOODS" && (string)trade["status"] != "SELLER_CONSIGNED_PART")
            {
                throw Error("isv.logistics-status-error", "订单状态不允许发货");
            }
            string[] subTids = (p["sub_tid"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string now = DateTime.Now.ToString(TimeFormat);
            foreach (JObject order in trade["orders"].OfType<JObject>().Where(o => subTids.Length == 0 || subTids.Contains((string)o["oid"])))
            {
                order["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                order["logistics_company"] = company["name"];
                order["invoice_no"] = Required(p, "out_sid");
                order["consign_time"] = now;
            }
            bool all = trade["orders"].All(o => (string)o["status"] == "WAIT_BUYER_CONFIRM_GOODS");
            trade["status"] = all ? "WAIT_BUYER_CONFIRM_GOODS" : "SELLER_CONSIGNED_PART";
            trade["consign_time"] = now;
            Touch(trade, t => { });
            return new JObject(new JProperty("shipping", new JObject(new JProperty("is_success", true))));
        }

        /// <summary>Couriers offering the service type ("online" only those marked online) that cover the area (target_id).</summary>
        private static JObject Partners(NameValueCollection p)
        {
            long? area = p["target_id"] == null ? (long?)null : Long(p, "target_id");
            return new JObject(new JProperty("logistics_partners", new JArray(Store.Current.List("taobaoLogisticsCompanies").OfType<JObject>()
                .Where(c => p["service_type"] != "online" || (bool)c["online"])
                .Where(c => area == null || !AreaAndParents(area.Value).Any(a => c["uncover_areas"].Any(u => (long)u == a)))
                .Select(c => new JObject(
                    new JProperty("partner", new JObject(new JProperty("company_code", c["code"]), new JProperty("company_name", c["name"]))),
                    new JProperty("cover_remark", "全境派送"),
                    new JProperty("uncover_remark", string.Join(",", c["uncover_areas"].Select(u => AreaName((long)u)))))))));
        }

        /// <summary>For each courier id in partner_ids: 1 when the address names none of the areas it does not cover, else 0.</summary>
        private static JObject Reachable(NameValueCollection p)
        {
            string address = Required(p, "address");
            return new JObject(new JProperty("reachable_result_list", new JArray(Required(p, "partner_ids").Split(',').Select(id =>
            {
                JObject company = Store.Current.List("taobaoLogisticsCompanies").OfType<JObject>().FirstOrDefault(c => ((long)c["id"]).ToString() == id.Trim());
                if (company == null)
                {
                    return new JObject(new JProperty("error_code", "isv.partner-not-exist"), new JProperty("reachable", 0));
                }
                bool blocked = company["uncover_areas"].Any(u => address.Contains(AreaName((long)u)));
                return new JObject(new JProperty("partner_id", company["id"]), new JProperty("reachable", blocked ? 0 : 1));
            }))));
        }

        private static IEnumerable<long> AreaAndParents(long id)
        {
            for (JObject area = AreaById(id); area != null; area = AreaById((long)area["parent_id"]))
            {
                yield return (long)area["id"];
            }
        }

        private static JObject AreaById(long id)
        {
            return Store.Current.List("taobaoAreas").OfType<JObject>().FirstOrDefault(a => (long)a["id"] == id);
        }

        private static string AreaName(long id)
        {
            JObject area = AreaById(id);
            return area == null ? id.ToString() : (string)area["name"];
        }

        private static JObject AddRefundMessage(string nick, NameValueCollection p)
        {
            JObject refund = Refund(nick, p);
            JObject message = new JObject(
                new JProperty("id", Store.Current.List("taobaoRefundMessages").Select(m => (long)m["id"]).DefaultIfEmpty(0).Max() + 1),
                new JProperty("refund_id", refund["refund_id"]),
                new JProperty("owner_nick", nick),
                new JProperty("owner_role", "2"),
                new JProperty("message_type", "NORMAL"),
                new JProperty("content", Required(p, "content")),
                new JProperty("created", DateTime.Now.ToString(TimeFormat)),
                new JProperty("pic_urls", new JArray()));
            Store.Current.List("taobaoRefundMessages").Add(message);
            Store.Current.Save();
            return new JObject(new JProperty("refund_message", new JObject(new JProperty("id", message["id"]), new JProperty("created", message["created"]))));
        }

        /// <summary>The seller's items on sale or in stock, filtered by seller category ids and a title keyword.</summary>
        private static JObject Items(string nick, string approveStatus, NameValueCollection p)
        {
            string[] cids = (p["seller_cids"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Page("items", Mine("taobaoItems", "nick", nick)
                .Where(i => (string)i["approve_status"] == approveStatus)
                .Where(i => cids.Length == 0 || cids.Any(c => ((string)i["seller_cids"] ?? string.Empty).Contains("," + c + ",")))
                .Where(i => string.IsNullOrEmpty(p["q"]) || ((string)i["title"]).Contains(p["q"])), p, p["fields"]);
        }

        /// <summary>{total_results, name:[one page]}; page_no from 1, page_size 40 unless given.</summary>
        internal static JObject Page(string name, IEnumerable<JObject> rows, NameValueCollection p, string fields)
        {
            List<JObject> all = rows.ToList();
            int pageNo = Math.Max(1, p["page_no"] == null ? 1 : (int)Long(p, "page_no"));
            int pageSize = Math.Max(1, p["page_size"] == null ? 40 : (int)Long(p, "page_size"));
            return new JObject(
                new JProperty("total_results", all.Count),
                new JProperty(name, new JArray(all.Skip((pageNo - 1) * pageSize).Take(pageSize).Select(r => Fields(r, fields)))));
        }

        /// <summary>A copy of the row with only the named fields ("orders.title" keeps "orders"); all fields when none are named.</summary>
        internal static JObject Fields(JObject row, string fields)
        {
            if (string.IsNullOrEmpty(fields))
            {
                return (JObject)row.DeepClone();
            }
            HashSet<string> names = new HashSet<string>(fields.Split(',').Select(f => f.Trim().Split('.')[0]));
            // A list is asked for by its singular name as well, as Taobao's "sku" gives an item's "skus".
            return new JObject(row.Properties().Where(f => names.Contains(f.Name) || (f.Value is JArray && names.Contains(f.Name.TrimEnd('s'))))
                .Select(f => new JProperty(f.Name, f.Value.DeepClone())));
        }

        /// <summary>The answer as Taobao writes it: every list wrapped in an object ({"trades":{"trade":[...]}}), times as text.</summary>
        internal static JToken Wire(JToken token)
        {
            JObject row = token as JObject;
            if (row != null)
            {
                JObject copy = new JObject();
                foreach (JProperty f in row.Properties())
                {
                    string item;
                    copy.Add(f.Name, f.Value is JArray
                        ? new JObject(new JProperty(ListItems.TryGetValue(f.Name, out item) ? item : f.Name.TrimEnd('s'), Wire(f.Value)))
                        : Wire(f.Value));
                }
                return copy;
            }
            if (token is JArray)
            {
                return new JArray(token.Select(Wire));
            }
            return token.Type == JTokenType.Date ? new JValue(((DateTime)token).ToString(TimeFormat)) : token.DeepClone();
        }

        internal static DateTime? Time(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
            {
                return null;
            }
            return value.Type == JTokenType.Date ? (DateTime)value : DateTime.Parse((string)value);
        }

        /// <summary>True when the time lies within start..end (either may be missing).</summary>
        internal static bool Within(JToken value, string start, string end)
        {
            DateTime? time = Time(value);
            return (start == null || (time != null && time >= DateTime.Parse(start))) && (end == null || (time != null && time <= DateTime.Parse(end)));
        }

        internal static string Required(NameValueCollection p, string name)
        {
            if (string.IsNullOrEmpty(p[name]))
            {
                throw new TopError(40, "Missing required arguments:" + name, null, null);
            }
            return p[name];
        }

        internal static long Long(NameValueCollection p, string name)
        {
            long value;
            if (!long.TryParse(Required(p, name), out value))
            {
                throw InvalidArgument(name);
            }
            return value;
        }

        internal static Exception InvalidArgument(string name)
        {
            return new TopError(41, "Invalid arguments:" + name, null, null);
        }

        private static bool Bool(NameValueCollection p, string name)
        {
            return string.Equals(p[name], "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A business error: code 15 with the sub code, which TopClient does not retry.</summary>
        internal static Exception Error(string subCode, string subMessage)
        {
            return new TopError(15, "Remote service error", subCode, subMessage);
        }
    }
}
