// Stand-in for SF Express's BSP e-waybill web service (SOAP operation sfexpressService, one XML message in arg0 and one
// back in return): it checks the customer code and checkword of the message head ("sfPartners" from
// seed/couriers.json), creates waybills (OrderService, numbers from a counter), cancels them (OrderConfirmService
// dealtype 2) and finds them again (OrderSearchService), keeping them in the shared store ("sfWaybills").
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierSF
    {
        public const string Path = "/courier/sf";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://service.expressservice.integration.sf.com/";

        /// <summary>Answers the SOAP envelope as an XElement, which the host sends as text/xml.</summary>
        public static object Handle(Request request)
        {
            XElement arg = XDocument.Parse(request.Body).Descendants().First(e => e.Name.LocalName == "arg0");
            XElement message = XElement.Parse(arg.Value);
            string service = (string)message.Attribute("service");
            string answer;
            lock (Store.Current.Sync)
            {
                answer = Answer(service, message).ToString(SaveOptions.DisableFormatting);
            }
            return new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                new XElement(Service + "sfexpressServiceResponse", new XElement("return", answer))));
        }

        private static XElement Answer(string service, XElement message)
        {
            string[] head = ((string)message.Element("Head") ?? "").Split(',');
            JObject partner = Store.Current.List("sfPartners").Children<JObject>().FirstOrDefault(p => (string)p["partnerId"] == head[0]);
            if (partner == null || head.Length < 2 || (string)partner["checkword"] != head[1])
            {
                return Error(service, "4001", "系统发生数据错误或运行时异常：顾客编码或校验码错误");
            }
            XElement body = message.Element("Body").Elements().First();
            JArray waybills = Store.Current.List("sfWaybills");
            JObject waybill = waybills.Children<JObject>().FirstOrDefault(w => (string)w["partnerId"] == head[0]
                && (string)w["orderid"] == (string)body.Attribute("orderid") && (string)w["status"] != "cancelled");
            switch (service)
            {
                case "OrderService":
                    if (string.IsNullOrEmpty((string)body.Attribute("d_address")))
                    {
                        return Error(service, "8014", "到件方地址不能为空");
                    }
                    if (waybill != null)
                    {
                        return Error(service, "8016", "重复下单：" + waybill["orderid"]);
                    }
                    waybill = new JObject
                    {
                        ["partnerId"] = head[0],
                        ["orderid"] = (string)body.Attribute("orderid"),
                        ["mailno"] = (100000000000 + Store.Current.NextId("sfMailNo")).ToString(),
                        ["origincode"] = CityCode((string)body.Attribute("j_city")),
                        ["destcode"] = CityCode((string)body.Attribute("d_city")),
                        ["status"] = "created",
                        ["order"] = new JObject(body.Attributes().Select(a => new JProperty(a.Name.LocalName, a.Value))),
                    };
                    waybills.Add(waybill);
                    Store.Current.Save();
                    return Ok(service, OrderResponse(waybill));
                case "OrderConfirmService":
                    if (waybill == null || (string)waybill["mailno"] != (string)body.Attribute("mailno"))
                    {
                        return Error(service, "8037", "订单不存在或已取消");
                    }
                    if ((string)body.Attribute("dealtype") == "2")
                    {
                        waybill["status"] = "cancelled";
                        Store.Current.Save();
                    }
                    return Ok(service, new XElement("OrderConfirmResponse", new XAttribute("orderid", (string)waybill["orderid"]),
                        new XAttribute("mailno", (string)waybill["mailno"]), new XAttribute("res_status", "2")));
                case "OrderSearchService":
                    return waybill == null ? Error(service, "8018", "未获取到订单信息") : Ok(service, OrderResponse(waybill));
                default:
                    return Error(service, "4002", "报文解析错误：不支持的服务 " + service);
            }
        }

        private static XElement OrderResponse(JObject waybill)
        {
            return new XElement("OrderResponse", new XAttribute("orderid", (string)waybill["orderid"]), new XAttribute("mailno", (string)waybill["mailno"]),
                new XAttribute("origincode", (string)waybill["origincode"]), new XAttribute("destcode", (string)waybill["destcode"]), new XAttribute("filter_result", "2"));
        }

        /// <summary>The city's code from seed "sfCityCodes", or "000" for a city not listed.</summary>
        private static string CityCode(string city)
        {
            JObject entry = Store.Current.List("sfCityCodes").Children<JObject>().FirstOrDefault(c => (string)c["city"] == city);
            return entry == null ? "000" : (string)entry["code"];
        }

        private static XElement Ok(string service, XElement body)
        {
            return new XElement("Response", new XAttribute("service", service), new XElement("Head", "OK"), new XElement("Body", body));
        }

        private static XElement Error(string service, string code, string text)
        {
            return new XElement("Response", new XAttribute("service", service), new XElement("Head", "ERR"),
                new XElement("ERROR", new XAttribute("code", code), text));
        }
    }
}
