// Stand-in for the Cainiao e-waybill methods of the Taobao gateway (taobao.wlb.waybill.i.search, .product, .get,
// .cancel, .print, .fullupdate) as DlgPrintWLB calls them: the seller's waybill accounts per courier (seed
// taobaoWaybillAccounts), waybill numbers issued from a counter and kept in taobaoWaybills.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    internal static class TaobaoWaybills
    {
        private static readonly string[] AddressFields = { "province", "city", "area", "address_detail" };

        public static JObject Answer(string method, NameValueCollection p, string nick)
        {
            switch (method)
            {
                case "taobao.wlb.waybill.i.search":
                    string searched = (string)Json(p, "waybill_apply_request")["cp_code"];
                    if (!Accounts(nick, searched).Any())
                    {
                        throw TaobaoGateway.Error("isv.branch-account-not-exist", "店铺未开通" + searched + "电子面单网点账号");
                    }
                    return new JObject(new JProperty("subscribtions", new JArray(Accounts(nick, searched)
                        .GroupBy(a => (string)a["cp_code"])
                        .Select(g => new JObject(
                            new JProperty("cp_code", g.Key),
                            new JProperty("cp_type", g.First()["cp_type"]),
                            new JProperty("branch_account_cols", new JArray(g.Select(a => TaobaoGateway.Fields(a, "branch_code,cp_code,seller_id,quantity,allocated_quantity,cancel_quantity,print_quantity,shipp_address_cols")))))))));
                case "taobao.wlb.waybill.i.product":
                    string cp = (string)Json(p, "waybill_product_type_request")["cp_code"];
                    return new JObject(new JProperty("product_types", new JArray(Store.Current.List("taobaoWaybillProducts").OfType<JObject>()
                        .Where(t => (string)t["cp_code"] == cp).Select(t => TaobaoGateway.Fields(t, "code,name")))));
                case "taobao.wlb.waybill.i.get":
                    return Issue(nick, Json(p, "waybill_apply_new_request"));
                case "taobao.wlb.waybill.i.cancel":
                    JObject cancel = Json(p, "waybill_apply_cancel_request");
                    JObject waybill = Waybill(nick, (string)cancel["cp_code"], cancel);
                    waybill["status"] = "cancelled";
                    JObject account = Account(nick, waybill);
                    account["quantity"] = (long)account["quantity"] + 1;
                    account["cancel_quantity"] = (long)account["cancel_quantity"] + 1;
                    Store.Current.Save();
                    return new JObject(new JProperty("cancel_result", true));
                case "taobao.wlb.waybill.i.print":
                    return Print(nick, Json(p, "waybill_apply_print_check_request"));
                default:
                    JObject update = Json(p, "waybill_apply_full_update_request");
                    JObject changed = Waybill(nick, (string)update["cp_code"], update);
                    Consignee(changed, update);
                    Store.Current.Save();
                    return new JObject(new JProperty("waybill_apply_update_info",
                        TaobaoGateway.Fields(changed, "waybill_code,short_address,consignee_branch_code,consignee_branch_name,package_center_code,package_center_name")));
            }
        }

        /// <summary>
        /// One waybill number per trade_order_info_cols entry, from the account whose shipping address is the one
        /// sent; a package already holding a live number gets that number again.
        /// </summary>
        private static JObject Issue(string nick, JObject request)
        {
            string cp = (string)request["cp_code"];
            JObject from = (JObject)request["shipping_address"];
            JObject account = Accounts(nick, cp).FirstOrDefault(a => a["shipp_address_cols"].Any(s => SameAddress((JObject)s, from)));
            if (account == null)
            {
                throw TaobaoGateway.Error("isv.shipping-address-not-subscribed", "发货地址未开通" + cp + "电子面单");
            }
            JToken cols = request["trade_order_info_cols"];
            JArray issued = new JArray();
            foreach (JObject col in cols is JArray ? cols.OfType<JObject>() : new[] { (JObject)cols })
            {
                string orders = string.Join(",", col["trade_order_list"].Select(o => (string)o));
                JObject waybill = Store.Current.List("taobaoWaybills").OfType<JObject>().FirstOrDefault(w => (string)w["nick"] == nick && (string)w["cp_code"] == cp
                    && (string)w["trade_order_list"] == orders && (string)w["package_id"] == (string)col["package_id"] && (string)w["status"] != "cancelled");
                if (waybill == null)
                {
                    if ((long)account["quantity"] <= 0)
                    {
                        throw TaobaoGateway.Error("isv.waybill-quantity-not-enough", "电子面单余额不足");
                    }
                    account["quantity"] = (long)account["quantity"] - 1;
                    account["allocated_quantity"] = (long)account["allocated_quantity"] + 1;
                    waybill = new JObject(
                        new JProperty("waybill_code", (string)account["waybill_prefix"] + Store.Current.NextId("taobaoWaybillNo").ToString("D8")),
                        new JProperty("nick", nick),
                        new JProperty("cp_code", cp),
                        new JProperty("shipping_branch_code", account["branch_code"]),
                        new JProperty("shipping_branch_name", account["branch_name"]),
                        new JProperty("trade_order_list", orders),
                        new JProperty("package_id", col["package_id"]),
                        new JProperty("real_user_id", col["real_user_id"]),
                        new JProperty("product_type", col["product_type"]),
                        new JProperty("status", "issued"),
                        new JProperty("print_count", 0),
                        new JProperty("created", DateTime.Now.ToString(TaobaoGateway.TimeFormat)));
                    Consignee(waybill, col);
                    Store.Current.List("taobaoWaybills").Add(waybill);
                }
                issued.Add(TaobaoGateway.Fields(waybill, "waybill_code,short_address,shipping_branch_code,shipping_branch_name,consignee_branch_code,consignee_branch_name,package_center_code,package_center_name"));
            }
            Store.Current.Save();
            return new JObject(new JProperty("waybill_apply_new_cols", issued));
        }

        /// <summary>
        /// Checks each waybill before printing: the receiver's address must still be the one the number was issued
        /// for ("consigneeAddress check error" asks for a full update first); counts the prints.
        /// </summary>
        private static JObject Print(string nick, JObject request)
        {
            JArray infos = new JArray();
            foreach (JObject col in request["print_check_info_cols"].OfType<JObject>())
            {
                JObject waybill = Waybill(nick, (string)request["cp_code"], col);
                JObject consignee = (JObject)col["consignee_address"];
                if (consignee != null && !SameAddress((JObject)waybill["consignee_address"], consignee))
                {
                    throw TaobaoGateway.Error("consigneeAddress check error", "收货地址与取号时不一致");
                }
                long count = (long)waybill["print_count"] + 1;
                waybill["print_count"] = count;
                if (count == 1)
                {
                    JObject account = Account(nick, waybill);
                    account["print_quantity"] = (long)account["print_quantity"] + 1;
                }
                infos.Add(new JObject(
                    new JProperty("waybill_code", waybill["waybill_code"]),
                    new JProperty("print_quantity", count),
                    new JProperty("notice_message", count > 1 ? "该面单已打印" + (count - 1) + "次" : null)));
            }
            Store.Current.Save();
            return new JObject(new JProperty("waybill_apply_print_check_infos", infos));
        }

        /// <summary>The live waybill with this number, issued to the same user (else "userId check error").</summary>
        private static JObject Waybill(string nick, string cp, JObject request)
        {
            string code = (string)request["waybill_code"];
            JObject waybill = Store.Current.List("taobaoWaybills").OfType<JObject>()
                .FirstOrDefault(w => (string)w["nick"] == nick && (string)w["cp_code"] == cp && (string)w["waybill_code"] == code);
            if (waybill == null || (string)waybill["status"] == "cancelled")
            {
                throw TaobaoGateway.Error("isv.waybill-not-exist", "电子面单" + code + "不存在或已取消");
            }
            if (request["real_user_id"] != null && (string)request["real_user_id"] != (string)waybill["real_user_id"])
            {
                throw TaobaoGateway.Error("userId check error", "real_user_id与取号时不一致");
            }
            return waybill;
        }

        /// <summary>Takes the receiver from the request and works out the sorting codes from the area table.</summary>
        private static void Consignee(JObject waybill, JObject source)
        {
            JObject address = (JObject)source["consignee_address"];
            waybill["consignee_address"] = address.DeepClone();
            waybill["consignee_name"] = source["consignee_name"];
            waybill["consignee_phone"] = source["consignee_phone"];
            JObject district = Area((string)address["area"]);
            JObject province = Area((string)address["province"]);
            waybill["short_address"] = ((string)address["city"] ?? string.Empty).TrimEnd('市') + " " + (string)address["area"];
            waybill["consignee_branch_code"] = district == null ? "000000" : (string)waybill["cp_code"] + district["id"];
            waybill["consignee_branch_name"] = (string)address["area"] + "网点";
            waybill["package_center_code"] = province == null ? "000000" : ((long)province["id"]).ToString();
            waybill["package_center_name"] = ((string)address["province"] ?? string.Empty).TrimEnd('省') + "转运中心";
        }

        private static JObject Area(string name)
        {
            return Store.Current.List("taobaoAreas").OfType<JObject>().FirstOrDefault(a => (string)a["name"] == name);
        }

        private static bool SameAddress(JObject a, JObject b)
        {
            return a != null && b != null && AddressFields.All(f => ((string)a[f] ?? string.Empty) == ((string)b[f] ?? string.Empty));
        }

        private static IEnumerable<JObject> Accounts(string nick, string cp)
        {
            return TaobaoGateway.Mine("taobaoWaybillAccounts", "nick", nick).Where(a => cp == null || (string)a["cp_code"] == cp);
        }

        private static JObject Account(string nick, JObject waybill)
        {
            return Accounts(nick, (string)waybill["cp_code"]).First(a => (string)a["branch_code"] == (string)waybill["shipping_branch_code"]);
        }

        private static JObject Json(NameValueCollection p, string name)
        {
            try
            {
                return JObject.Parse(TaobaoGateway.Required(p, name));
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                throw TaobaoGateway.InvalidArgument(name);
            }
        }
    }
}
