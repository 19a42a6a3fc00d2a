// Stand-in for Yunda's e-waybill service (cus_order/order_interface/*.php): form fields partnerid, version, request,
// xmldata (Base64 of the XML) and validation (lower-case MD5 of xmldata + partnerid + password, "yundaPartners" from
// seed/couriers.json). It creates waybills (numbers from a counter; label data in pdf_info), cancels them and looks
// them up, keeping them in the shared store ("yundaWaybills"). Answers are XML without a declaration, as the client
// takes the document's first node as the root. Also the stand-in for Yunda's local print service (YundaPrintService).
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierYunda
    {
        public const string Path = "/courier/yunda";

        public static object Handle(Request request)
        {
            string xmldata = request.Form["xmldata"] ?? "";
            lock (Store.Current.Sync)
            {
                JObject partner = Store.Current.List("yundaPartners").Children<JObject>().FirstOrDefault(p => (string)p["partnerId"] == request.Form["partnerid"]);
                if (partner == null)
                {
                    return Batch("合作商不存在");
                }
                using (MD5 md5 = MD5.Create())
                {
                    string sign = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(xmldata + partner["partnerId"] + partner["password"])).Select(b => b.ToString("x2")));
                    if (request.Form["validation"] != sign)
                    {
                        return Batch("验证失败");
                    }
                }
                XElement orders = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(xmldata)));
                Func<JObject, XElement, XElement> answer;
                switch (request.Path.Substring(Path.Length))
                {
                    case "/order_interface/interface_receive_order__mailno.php":
                        answer = Create;
                        break;
                    case "/order_interface/interface_cancel_order.php":
                        answer = Cancel;
                        break;
                    case "/order_interface/interface_order_info.php":
                        answer = Query;
                        break;
                    default:
                        return Batch("不支持的接口");
                }
                XElement responses = new XElement("responses", orders.Elements("order").Select(o => answer(partner, o)));
                Store.Current.Save();
                return responses.ToString(SaveOptions.DisableFormatting);
            }
        }

        private static JObject Find(JObject partner, XElement order)
        {
            return Store.Current.List("yundaWaybills").Children<JObject>().FirstOrDefault(w => (string)w["partnerId"] == (string)partner["partnerId"]
                && (string)w["order_serial_no"] == (string)order.Element("order_serial_no") && (string)w["status"] != "cancelled");
        }

        /// <summary>The receiver's address holds the "province,city,district" text, then the street.</summary>
        private static XElement Create(JObject partner, XElement order)
        {
            string serial = (string)order.Element("order_serial_no");
            XElement receiver = order.Element("receiver");
            string city = (string)receiver.Element("city") ?? "";
            string address = (string)receiver.Element("address") ?? "";
            if ((address.StartsWith(city) ? address.Substring(city.Length) : address).Trim().Length == 0)
            {
                return Response(serial, 0, "收件人地址不能为空");
            }
            if (Find(partner, order) != null)
            {
                return Response(serial, 0, "更新订单请使用更新接口");
            }
            string mailNo = (1200000000000 + Store.Current.NextId("yundaMailNo")).ToString();
            XElement sender = order.Element("sender");
            string label = "韵达快递 电子面单\n运单号：" + mailNo + "\n订单号：" + serial
                + "\n收件人：" + receiver.Element("name").Value + " " + receiver.Element("mobile").Value + " " + receiver.Element("phone").Value + "\n" + address
                + "\n寄件人：" + sender.Element("name").Value + " " + sender.Element("mobile").Value + "\n" + sender.Element("address").Value;
            JObject waybill = new JObject
            {
                ["partnerId"] = partner["partnerId"],
                ["order_serial_no"] = serial,
                ["mail_no"] = mailNo,
                ["pdf_info"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(label)),
                ["status"] = "created",
                ["order"] = order.ToString(SaveOptions.DisableFormatting),
            };
            Store.Current.List("yundaWaybills").Add(waybill);
            XElement response = Response(serial, 1, "下单成功");
            response.Add(new XElement("mail_no", mailNo), new XElement("pdf_info", (string)waybill["pdf_info"]));
            return response;
        }

        private static XElement Cancel(JObject partner, XElement order)
        {
            JObject waybill = Find(partner, order);
            if (waybill == null)
            {
                return Response((string)order.Element("order_serial_no"), 0, "订单不存在或已取消");
            }
            waybill["status"] = "cancelled";
            XElement response = Response((string)waybill["order_serial_no"], 1, "取消成功");
            response.Add(new XElement("mail_no", (string)waybill["mail_no"]));
            return response;
        }

        private static XElement Query(JObject partner, XElement order)
        {
            JObject waybill = Find(partner, order);
            if (waybill == null)
            {
                return Response((string)order.Element("order_serial_no"), 0, "订单不存在");
            }
            XElement response = Response((string)waybill["order_serial_no"], 1, "查询成功");
            response.Add(new XElement("mailno", (string)waybill["mail_no"]), new XElement("json_data", (string)waybill["pdf_info"]));
            return response;
        }

        private static XElement Response(string serial, int status, string msg)
        {
            return new XElement("response", new XElement("order_serial_no", serial), new XElement("status", status), new XElement("msg", msg));
        }

        /// <summary>A batch-level answer (order_serial_no 0) whose message the client copies to every order.</summary>
        private static string Batch(string msg)
        {
            return new XElement("responses", Response("0", 0, msg)).ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Stand-in for Yunda's local print service (ydecx/service/mailpx/printDirect.pdf on the port set in the program's
    /// Yunda options): form fields value (label data joined by '@') and docname; it prints every label the courier
    /// stand-in issued as one page on the default printer and answers "success".
    /// </summary>
    public static class YundaPrintService
    {
        public const string Path = "/ydecx";

        public static object Handle(Request request)
        {
            string[] labels;
            try
            {
                labels = (request.Form["value"] ?? "").Split('@').Select(v => Encoding.UTF8.GetString(Convert.FromBase64String(v))).ToArray();
            }
            catch (FormatException)
            {
                return "打印数据错误";
            }
            int page = 0;
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = request.Form["docname"];
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    e.Graphics.DrawString(labels[page], font, Brushes.Black, e.MarginBounds);
                    e.HasMorePages = ++page < labels.Length;
                };
                try
                {
                    document.Print();
                }
                catch (Exception ex)
                {
                    return "打印失败：" + ex.Message;
                }
            }
            return "success";
        }
    }
}
