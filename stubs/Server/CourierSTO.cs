// Stand-in for STO's e-waybill service (PreviewInterfaceAction.action): code vip0009 issues waybill numbers (from a
// counter) to a customer of a site ("stoCustomers" from seed/couriers.json), code vip0007 records the order data for
// issued numbers and answers the destination's big characters; numbers are kept in the shared store ("stoBills").
// Answers {"success":true,"data":...} or {"success":false,"message":"<code>","data":"<text>"}.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierSTO
    {
        public const string Path = "/courier/sto";

        public static object Handle(Request request)
        {
            lock (Store.Current.Sync)
            {
                JObject customer = Store.Current.List("stoCustomers").Children<JObject>().FirstOrDefault(c => (string)c["siteName"] == request.Form["cusite"]
                    && (request.Form["cusname"] == null || (string)c["cusName"] == request.Form["cusname"]));
                if (customer == null)
                {
                    return Failure("108", "发放客户或者发放网点不存在");
                }
                if ((string)customer["cusPwd"] != request.Form["cuspwd"])
                {
                    return Failure("133", "");
                }
                switch (request.Form["code"])
                {
                    case "vip0009":
                        return Issue(customer, int.Parse(request.Form["len"] ?? "1"));
                    case "vip0007":
                        return Record(customer, JArray.Parse(request.Form["data"] ?? "[]"));
                    default:
                        return Failure("102", "");
                }
            }
        }

        private static string Issue(JObject customer, int count)
        {
            if (count < 1 || count > 1000)
            {
                return Failure("105", "");
            }
            List<string> numbers = new List<string>();
            for (int i = 0; i < count; i++)
            {
                string number = (220000000000 + Store.Current.NextId("stoBillNo")).ToString();
                Store.Current.List("stoBills").Add(new JObject { ["billno"] = number, ["siteName"] = customer["siteName"], ["cusName"] = customer["cusName"], ["status"] = "issued" });
                numbers.Add(number);
            }
            Store.Current.Save();
            return new JObject { ["success"] = true, ["data"] = string.Join(",", numbers) }.ToString(Formatting.None);
        }

        private static string Record(JObject customer, JArray orders)
        {
            JArray answers = new JArray();
            foreach (JObject order in orders.Children<JObject>())
            {
                JObject bill = Store.Current.List("stoBills").Children<JObject>().FirstOrDefault(b => (string)b["billno"] == (string)order["billno"]
                    && (string)b["siteName"] == (string)customer["siteName"]);
                if (bill == null)
                {
                    return Failure("106", "");
                }
                if ((string)bill["status"] != "issued")
                {
                    return Failure("107", "");
                }
                if (string.IsNullOrWhiteSpace((string)order["receiveaddress"]))
                {
                    return Failure("128", "");
                }
                bill["status"] = "recorded";
                bill["order"] = order;
                bill["bigchar"] = (((string)order["receivecity"] ?? "").TrimEnd('市') + " " + (string)order["receivearea"]).Trim();
                answers.Add(new JObject { ["orderno"] = order["orderno"], ["bigchar"] = bill["bigchar"], ["expno"] = bill["billno"] });
            }
            Store.Current.Save();
            return new JObject { ["success"] = true, ["data"] = answers }.ToString(Formatting.None);
        }

        private static string Failure(string code, string text)
        {
            return new JObject { ["success"] = false, ["message"] = code, ["data"] = text }.ToString(Formatting.None);
        }
    }
}
