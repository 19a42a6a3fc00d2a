// Stand-in for the HTKY (百世汇通) e-bill system that the EbillSdk client posts to: it checks the partner and the
// signature, creates waybills (numbers from a counter) and cancels them, keeping them in the shared store
// ("htkyPartners" from seed/ebill.json, "htkyWaybills").
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class Ebill
    {
        public const string Path = "/courier/htky";

        /// <summary>Form fields serviceType, partnerID, bizData (JSON), sign, msgId; answers
        /// {"result":"SUCCESS"|"FAILURE","errorCode","errorDescription",...}.</summary>
        public static object Handle(Request request)
        {
            string bizData = request.Form["bizData"] ?? string.Empty;
            lock (Store.Current.Sync)
            {
                JObject partner = Store.Current.List("htkyPartners").Children<JObject>().FirstOrDefault(p => (string)p["partnerId"] == request.Form["partnerID"]);
                if (partner == null)
                {
                    return Failure("B02", "用户不存在");
                }
                using (MD5 md5 = MD5.Create())
                {
                    if (request.Form["sign"] != Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(bizData + (string)partner["password"]))))
                    {
                        return Failure("S02", "商家密码错误");
                    }
                }
                switch (request.Form["serviceType"])
                {
                    case "EbillPrint":
                        return string.IsNullOrEmpty(request.Form["msgId"]) ? Failure("B99", "msgId为空") : Print(partner, JObject.Parse(bizData));
                    case "PrintDeliveryCancel":
                        return Cancel(partner, JObject.Parse(bizData));
                    default:
                        return Failure("S03", "无法识别的ServiceType");
                }
            }
        }

        /// <summary>A waybill per order; an order that already has a live waybill gets the same number again.</summary>
        private static string Print(JObject partner, JObject biz)
        {
            JArray waybills = Store.Current.List("htkyWaybills");
            JArray details = new JArray();
            foreach (JObject order in biz["EDIPrintDetailList"].Children<JObject>())
            {
                JObject waybill = waybills.Children<JObject>().FirstOrDefault(w => (string)w["partnerId"] == (string)partner["partnerId"]
                    && (string)w["txLogisticID"] == (string)order["txLogisticID"] && (string)w["status"] != "cancelled");
                if (waybill == null)
                {
                    waybill = new JObject
                    {
                        ["partnerId"] = partner["partnerId"],
                        ["txLogisticID"] = order["txLogisticID"],
                        ["mailNo"] = (500000000000 + Store.Current.NextId("htkyMailNo")).ToString(),
                        ["status"] = "created",
                        ["markDestination"] = ((string)order["receiveCity"] + " " + (string)order["receiveCounty"]).Trim(),
                        ["pkgCode"] = (string)order["receiveProvince"] + "集包",
                        ["billProvideSiteCode"] = partner["siteCode"],
                        ["billProvideSiteName"] = partner["siteName"],
                        ["order"] = order,
                    };
                    waybills.Add(waybill);
                }
                details.Add(new JObject(waybill.Properties().Where(p => p.Name != "order" && p.Name != "partnerId" && p.Name != "status")));
            }
            Store.Current.Save();
            JObject answer = Success();
            answer["EDIPrintDetailList"] = details;
            return answer.ToString();
        }

        private static string Cancel(JObject partner, JObject biz)
        {
            foreach (JObject order in biz["createPrintFeedbackList"].Children<JObject>())
            {
                JObject waybill = Store.Current.List("htkyWaybills").Children<JObject>().FirstOrDefault(w => (string)w["partnerId"] == (string)partner["partnerId"]
                    && (string)w["mailNo"] == (string)order["mailNo"]);
                if (waybill == null || (string)waybill["status"] == "cancelled")
                {
                    return Failure("B03", "运单号不存在或已取消：" + order["mailNo"]);
                }
                waybill["status"] = "cancelled";
            }
            Store.Current.Save();
            return Success().ToString();
        }

        private static JObject Success()
        {
            return new JObject { ["result"] = "SUCCESS", ["errorCode"] = "", ["errorDescription"] = "" };
        }

        private static string Failure(string code, string description)
        {
            return new JObject { ["result"] = "FAILURE", ["errorCode"] = code, ["errorDescription"] = description }.ToString();
        }
    }
}
