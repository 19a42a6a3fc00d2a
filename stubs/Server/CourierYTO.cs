// Stand-in for YTO's e-waybill service (CommonOrderModeBServlet.action): form fields clientId, logistics_interface
// (XML) and data_digest (Base64 of MD5 of the XML followed by the partner id, "ytoClients" from seed/couriers.json).
// A <RequestOrder> creates a waybill (number from a counter), an <UpdateInfo> with WITHDRAW cancels one; waybills
// are kept in the shared store ("ytoWaybills").
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierYTO
    {
        public const string Path = "/courier/yto";

        public static object Handle(Request request)
        {
            string xml = request.Form["logistics_interface"] ?? "";
            lock (Store.Current.Sync)
            {
                JObject client = Store.Current.List("ytoClients").Children<JObject>().FirstOrDefault(c => (string)c["clientId"] == request.Form["clientId"]);
                if (client == null)
                {
                    return Failure("S03");
                }
                using (MD5 md5 = MD5.Create())
                {
                    if (request.Form["data_digest"] != Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(xml + (string)client["partnerId"]))))
                    {
                        return Failure("S02");
                    }
                }
                XElement message;
                try
                {
                    message = XElement.Parse(xml);
                }
                catch (System.Xml.XmlException)
                {
                    return Failure("S01");
                }
                switch (message.Name.LocalName)
                {
                    case "RequestOrder":
                        return Create(client, message);
                    case "UpdateInfo":
                        return (string)message.Element("infoContent") == "WITHDRAW" ? Cancel(client, message) : Failure("S05");
                    default:
                        return Failure("S04");
                }
            }
        }

        /// <summary>A new waybill for the order; an order that already has a live waybill gets the same number again.</summary>
        private static string Create(JObject client, XElement order)
        {
            XElement receiver = order.Element("receiver");
            if (receiver == null || string.IsNullOrWhiteSpace((string)receiver.Element("address")))
            {
                return Failure("收件人地址不能为空");
            }
            JArray waybills = Store.Current.List("ytoWaybills");
            JObject waybill = waybills.Children<JObject>().FirstOrDefault(w => (string)w["clientId"] == (string)client["clientId"]
                && (string)w["txLogisticID"] == (string)order.Element("txLogisticID") && (string)w["status"] != "cancelled");
            if (waybill == null)
            {
                string[] city = ((string)receiver.Element("city") ?? "").Split(',');
                waybill = new JObject
                {
                    ["clientId"] = client["clientId"],
                    ["txLogisticID"] = (string)order.Element("txLogisticID"),
                    ["tradeNo"] = (string)order.Element("tradeNo"),
                    ["mailNo"] = (880000000000 + Store.Current.NextId("ytoMailNo")).ToString(),
                    ["bigPen"] = (city[0].TrimEnd('市') + " " + (city.Length > 1 ? city[1] : "")).Trim(),
                    ["status"] = "created",
                    ["order"] = order.ToString(SaveOptions.DisableFormatting),
                };
                waybills.Add(waybill);
                Store.Current.Save();
            }
            return Success(waybill);
        }

        private static string Cancel(JObject client, XElement info)
        {
            JObject waybill = Store.Current.List("ytoWaybills").Children<JObject>().FirstOrDefault(w => (string)w["clientId"] == (string)client["clientId"]
                && (string)w["mailNo"] == (string)info.Element("mailNo") && (string)w["txLogisticID"] == (string)info.Element("txLogisticID"));
            if (waybill == null || (string)waybill["status"] == "cancelled")
            {
                return Failure("运单不存在或已取消");
            }
            waybill["status"] = "cancelled";
            Store.Current.Save();
            return Success(waybill);
        }

        private static string Success(JObject waybill)
        {
            return new XElement("Response", new XElement("success", "true"), new XElement("orderMessage",
                new XElement("tradeNo", (string)waybill["tradeNo"]), new XElement("mailNo", (string)waybill["mailNo"]), new XElement("bigPen", (string)waybill["bigPen"]))).ToString(SaveOptions.DisableFormatting);
        }

        private static string Failure(string reason)
        {
            return new XElement("Response", new XElement("success", "false"), new XElement("reason", reason)).ToString(SaveOptions.DisableFormatting);
        }
    }
}
