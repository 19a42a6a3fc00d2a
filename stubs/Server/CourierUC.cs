// Stand-in for UC Express (优速)'s e-waybill web service OrderInfService (SOAP operations OrderInfoPush, OrderInfoCancel,
// OrderInfoSearch and OrderInfoEdit, each taking customerId, validateCode, data (JSON), type and charset and answering
// JSON text in return): it checks the customer id and validate code ("ucCustomers" from seed/uc_ttkd.json), creates
// waybills (bill codes from a counter), cancels, finds and edits them, keeping them in the shared store ("ucWaybills").
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierUC
    {
        public const string Path = "/courier/uc";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://ucebill/OrderInfService";

        /// <summary>Fields a new or edited order must carry, with the code UC answers when one is empty.</summary>
        private static readonly string[][] Required =
        {
            new[] { "senderName", "S0019" }, new[] { "senderProvince", "S0030" }, new[] { "senderCity", "S0031" },
            new[] { "senderCounty", "S0032" }, new[] { "senderAddress", "S0033" }, new[] { "receiverName", "S0021" },
            new[] { "receiverProvince", "S0026" }, new[] { "receiverCity", "S0027" }, new[] { "receiverCounty", "S0028" },
            new[] { "receiverAddress", "S0029" },
        };

        /// <summary>Answers the SOAP envelope as an XElement, which the host sends as text/xml.</summary>
        public static object Handle(Request request)
        {
            XElement call = XDocument.Parse(request.Body).Root.Element(Soap + "Body").Elements().First();
            string answer;
            lock (Store.Current.Sync)
            {
                answer = Answer(call.Name.LocalName, (string)call.Element("customerId"), (string)call.Element("validateCode"),
                    (string)call.Element("data")).ToString(Formatting.None);
            }
            return new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                new XElement(Service + (call.Name.LocalName + "Response"), new XElement("return", answer))));
        }

        /// <summary>Search takes one object and answers one; the others take an array and answer one result per order.</summary>
        private static JToken Answer(string operation, string customerId, string validateCode, string data)
        {
            if (string.IsNullOrEmpty(customerId))
            {
                return Error("S0018");
            }
            JObject customer = Store.Current.List("ucCustomers").Children<JObject>().FirstOrDefault(c => (string)c["customerId"] == customerId);
            if (customer == null)
            {
                return Error("S0001");
            }
            if ((string)customer["validateCode"] != validateCode)
            {
                return Error("S0002");
            }
            JToken orders;
            try
            {
                orders = JToken.Parse(data ?? "");
            }
            catch (JsonException)
            {
                return Error("S0003");
            }
            if (operation == "OrderInfoSearch")
            {
                JObject found = orders is JObject ? Live(customerId, (string)orders["orderCode"]) : null;
                return found == null ? Error("S0012") : Result(found);
            }
            if (!(orders is JArray) || !orders.Any())
            {
                return Error("S0010");
            }
            JArray answers = new JArray(orders.Children<JObject>().Select(order => One(operation, customerId, order)));
            Store.Current.Save();
            return answers;
        }

        private static JObject One(string operation, string customerId, JObject order)
        {
            string orderCode = (string)order["orderCode"];
            if (string.IsNullOrEmpty(orderCode))
            {
                return Error("S0015");
            }
            JObject waybill = Live(customerId, orderCode);
            string[] missing = Required.FirstOrDefault(r => string.IsNullOrEmpty((string)order[r[0]]));
            switch (operation)
            {
                case "OrderInfoPush":
                    if (missing != null || waybill != null)
                    {
                        return Error(missing != null ? missing[1] : "S0008");
                    }
                    waybill = new JObject
                    {
                        ["customerId"] = customerId,
                        ["orderCode"] = orderCode,
                        ["billCode"] = (880000000000 + Store.Current.NextId("ucBillNo")).ToString(),
                        ["status"] = "created",
                    };
                    Store.Current.List("ucWaybills").Add(waybill);
                    break;
                case "OrderInfoEdit":
                    if (missing != null || waybill == null)
                    {
                        return Error(missing != null ? missing[1] : "S0012");
                    }
                    break;
                case "OrderInfoCancel":
                    if (waybill == null)
                    {
                        return Error("S0013");
                    }
                    waybill["status"] = "cancelled";
                    return Result(waybill);
                default:
                    return Error("S0004");
            }
            waybill["destination"] = ((string)order["receiverCity"] + " " + (string)order["receiverCounty"]).Trim();
            waybill["order"] = order;
            return Result(waybill);
        }

        /// <summary>The customer's waybill for the order that is not cancelled, or null.</summary>
        private static JObject Live(string customerId, string orderCode)
        {
            return Store.Current.List("ucWaybills").Children<JObject>().FirstOrDefault(w => (string)w["customerId"] == customerId
                && (string)w["orderCode"] == orderCode && (string)w["status"] != "cancelled");
        }

        private static JObject Result(JObject waybill)
        {
            return new JObject { ["isSuccess"] = "T", ["orderCode"] = waybill["orderCode"], ["billCode"] = waybill["billCode"], ["destination"] = waybill["destination"] };
        }

        private static JObject Error(string code)
        {
            return new JObject { ["isSuccess"] = "F", ["errorCode"] = code };
        }
    }
}
