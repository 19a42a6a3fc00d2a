// Stand-in for TTKD (天天快递)'s interface platform: form fields appKey, serviceCode, params (JSON), timestamp and digest
// (Base64 of the lower-case hex MD5 of appKey + serviceCode + params + timestamp + secret). It checks the app key and
// the digest ("ttkdApps" from seed/uc_ttkd.json) and answers Waybill_GetBigMark with each address's routing code (大头笔),
// made from its city and district, and the province's package area.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class CourierTTKD
    {
        public const string Path = "/courier/ttkd";

        /// <summary>Answers {"code":"1000","data":[{"key","result","packageArea"}]} or {"code":"<error>","message":"..."}.</summary>
        public static object Handle(Request request)
        {
            JObject app;
            lock (Store.Current.Sync)
            {
                app = Store.Current.List("ttkdApps").Children<JObject>().FirstOrDefault(a => (string)a["appKey"] == request.Form["appKey"]);
            }
            if (app == null)
            {
                return Error("2001", "appKey不存在");
            }
            string text = request.Form["appKey"] + request.Form["serviceCode"] + request.Form["params"] + request.Form["timestamp"] + (string)app["secret"];
            using (MD5 md5 = MD5.Create())
            {
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
                if (request.Form["digest"] != Convert.ToBase64String(Encoding.UTF8.GetBytes(hex)))
                {
                    return Error("2002", "签名错误");
                }
            }
            if (request.Form["serviceCode"] != "Waybill_GetBigMark")
            {
                return Error("2003", "服务不存在：" + request.Form["serviceCode"]);
            }
            JArray data = new JArray();
            foreach (JObject address in JObject.Parse(request.Form["params"])["data"].Children<JObject>())
            {
                string city = Short((string)address["city"]);
                string area = (string)address["area"] == "其他区" ? "" : Short((string)address["area"]);
                data.Add(new JObject
                {
                    ["key"] = address["key"],
                    ["result"] = city.Length == 0 ? "" : (city + " " + area).Trim(),
                    ["packageArea"] = Short((string)address["prov"]) + "集包",
                });
            }
            return new JObject { ["code"] = "1000", ["message"] = "成功", ["data"] = data }.ToString();
        }

        /// <summary>A place name without its last 省/市/区/县 when at least two characters are left, e.g. 广州市 → 广州, 天河区 → 天河.</summary>
        private static string Short(string name)
        {
            name = (name ?? "").Trim();
            return name.Length > 2 && "省市区县".IndexOf(name[name.Length - 1]) >= 0 ? name.Substring(0, name.Length - 1) : name;
        }

        private static string Error(string code, string message)
        {
            return new JObject { ["code"] = code, ["message"] = message }.ToString();
        }
    }
}
