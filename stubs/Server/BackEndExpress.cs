// Stand-in for the vendor back end's ExpressService (waybill templates and their backgrounds, shops' sender
// addresses, area-to-courier map, the shared copy of local trade statuses) and DeliveryTemplateService, plus the
// files it hands out (template backgrounds under /UpFile/Express/MobanBg/, thumbnails under .../MobanBg/Small/).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndExpress
    {
        public const string Path = "/UpFile";

        /// <summary>A stored file ("Files": {Name, Content Base64}); a thumbnail is the file itself.</summary>
        public static object Handle(Request request)
        {
            string name = request.Path.Substring(Path.Length + 1).Replace("MobanBg/Small/", "MobanBg/");
            lock (Store.Current.Sync)
            {
                JObject file = Store.Current.List("Files").Children<JObject>().FirstOrDefault(f => (string)f["Name"] == name);
                if (file == null)
                {
                    throw new FileNotFoundException("no such file", name);
                }
                return Convert.FromBase64String((string)file["Content"]);
            }
        }

        [Action("ExpressService", "GetTemplateList")]
        public static string GetTemplateList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "ExpressTemplate").Select(t => WithUrl(r, t)));
        }

        /// <summary>param1 = keyword in the name, param2 = page (from 1), param3 = page size.</summary>
        [Action("ExpressService", "GetTemplateBgList")]
        public static string GetTemplateBgList(Request r)
        {
            int page = Math.Max(1, int.Parse(BackEnd.Param(r, 2))), size = int.Parse(BackEnd.Param(r, 3));
            return BackEnd.Json(BackEnd.Mine(r, "ExpressBackground").Where(b => ((string)b["Name"]).Contains(BackEnd.Param(r, 1)))
                .Skip((page - 1) * size).Take(size).Select(b => WithUrl(r, b)));
        }

        /// <summary>Answers "id\nbackground URL".</summary>
        [Action("ExpressService", "CreateTemplate")]
        public static string CreateTemplate(Request r)
        {
            if (BackEnd.Mine(r, "ExpressTemplate").Any(t => (string)t["Name"] == BackEnd.Param(r, 1) && (string)t["OrganId"] == BackEnd.OrganId(r)))
            {
                return BackEnd.Error("60", "已有名为“" + BackEnd.Param(r, 1) + "”的模板");
            }
            JObject template = new JObject
            {
                ["TemplateId"] = Store.Current.NextId("TemplateId"),
                ["Name"] = BackEnd.Param(r, 1),
                ["Note"] = BackEnd.Param(r, 2),
                ["Content"] = BackEnd.Param(r, 3),
                ["Background"] = "",
                ["OrganId"] = BackEnd.OrganId(r),
                ["ApplyTo"] = "",
                ["CreateDate"] = DateTime.Now
            };
            SetBackground(template, BackEnd.Param(r, 4));
            Store.Current.List("ExpressTemplate").Add(template);
            return template["TemplateId"] + "\n" + WithUrl(r, template)["Background"];
        }

        [Action("ExpressService", "ModifyTemplate")]
        public static string ModifyTemplate(Request r)
        {
            JObject template = OwnTemplate(r);
            if (template == null)
            {
                return BackEnd.Error("61", "模板不存在或是系统模板");
            }
            template["Name"] = BackEnd.Param(r, 2);
            template["Note"] = BackEnd.Param(r, 3);
            template["Content"] = BackEnd.Param(r, 4);
            SetBackground(template, BackEnd.Param(r, 5));
            return (string)template["TemplateId"];
        }

        [Action("ExpressService", "DeleteTemplate")]
        public static string DeleteTemplate(Request r)
        {
            JObject template = OwnTemplate(r);
            if (template == null)
            {
                return BackEnd.Error("61", "模板不存在或是系统模板");
            }
            template.Remove();
            return (string)template["TemplateId"];
        }

        [Action("ExpressService", "SetTemplateApplyTo")]
        public static string SetTemplateApplyTo(Request r)
        {
            JObject template = BackEnd.Find(r, "ExpressTemplate", "TemplateId", BackEnd.Param(r, 1));
            if (template == null)
            {
                return BackEnd.Error("61", "模板不存在");
            }
            template["ApplyTo"] = BackEnd.Param(r, 2);
            return (string)template["TemplateId"];
        }

        [Action("ExpressService", "CreateOrModifyShopMail")]
        public static string CreateOrModifyShopMail(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            if (string.IsNullOrEmpty((string)posted["Shop"]))
            {
                return BackEnd.Error("62", "请指定店铺");
            }
            Upsert(r, "ShopMail", "Shop", posted);
            return "OK";
        }

        [Action("ExpressService", "GetShopMailList")]
        public static string GetShopMailList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "ShopMail"));
        }

        /// <summary>The couriers, as Taobao's LogisticsCompany (snake_case keys).</summary>
        [Action("ExpressService", "GetLogisticsCompanyList")]
        public static string GetLogisticsCompanyList(Request r)
        {
            return BackEnd.Json(Store.Current.List("LogisticsCompany"));
        }

        /// <summary>param1 = trade ids (";"), param2 = seller nick, param3 = trace action, param4 = time: one trace row per trade.</summary>
        [Action("ExpressService", "PushTBTradeTrace")]
        public static string PushTBTradeTrace(Request r)
        {
            string[] tids = BackEnd.Param(r, 1).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string tid in tids)
            {
                Store.Current.List("TBTradeTrace").Add(new JObject
                {
                    ["OrganId"] = BackEnd.OrganId(r),
                    ["Tid"] = long.Parse(tid),
                    ["SellerNick"] = BackEnd.Param(r, 2),
                    ["Action"] = BackEnd.Param(r, 3),
                    ["Time"] = BackEnd.Date(BackEnd.Param(r, 4), DateTime.Now)
                });
            }
            return tids.Length.ToString();
        }

        [Action("ExpressService", "GetAreaLogisticsList")]
        public static string GetAreaLogisticsList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "AreaLogistics"));
        }

        /// <summary>param1 = JSON list of AreaLogistics, each saved by AreaId.</summary>
        [Action("ExpressService", "CreateOrModifyAreaLogistics")]
        public static string CreateOrModifyAreaLogistics(Request r)
        {
            JArray list = JArray.Parse(BackEnd.Param(r, 1));
            foreach (JObject posted in list.Children<JObject>())
            {
                Upsert(r, "AreaLogistics", "AreaId", posted);
            }
            return list.Count.ToString();
        }

        /// <summary>param1 = seller nick, param2 = since: the server time, a line break, the statuses changed since then.</summary>
        [Action("ExpressService", "GetTopTradeStatusListV2")]
        public static string GetTopTradeStatusListV2(Request r)
        {
            DateTime now = DateTime.Now;
            DateTime since = BackEnd.Date(BackEnd.Param(r, 2), now.AddDays(-30));
            return now.ToString("yyyy-MM-dd HH:mm:ss") + "\n" + BackEnd.Json(BackEnd.Mine(r, "TopTradeStatus")
                .Where(s => (string)s["SellerNick"] == BackEnd.Param(r, 1) && (DateTime)s["LastUpdate"] >= since));
        }

        /// <summary>param1 = gzip of a TopTradeStatus list, each saved by seller nick and trade id; answers the count.</summary>
        [Action("ExpressService", "UpdateTopTradeStatusListGZip")]
        public static string UpdateTopTradeStatusListGZip(Request r)
        {
            JArray list = JArray.Parse(BackEnd.Unzip(BackEnd.Param(r, 1)));
            foreach (JObject posted in list.Children<JObject>())
            {
                JObject row = BackEnd.Mine(r, "TopTradeStatus").FirstOrDefault(s => (string)s["SellerNick"] == (string)posted["SellerNick"] && (long)s["TradeId"] == (long)posted["TradeId"]);
                if (row == null)
                {
                    row = new JObject { ["RecordId"] = Store.Current.NextId("RecordId"), ["OrganId"] = BackEnd.OrganId(r) };
                    Store.Current.List("TopTradeStatus").Add(row);
                }
                BackEnd.Merge(row, posted, "RecordId", "OrganId");
                row["LastUpdate"] = DateTime.Now;
            }
            return list.Count.ToString();
        }

        [Action("DeliveryTemplateService", "GetList")]
        public static string GetDeliveryTemplateList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "DeliveryTemplate"));
        }

        [Action("DeliveryTemplateService", "Delete")]
        public static string DeleteDeliveryTemplate(Request r)
        {
            JObject template = BackEnd.Find(r, "DeliveryTemplate", "TemplateId", BackEnd.Param(r, 1));
            if (template == null)
            {
                return BackEnd.Error("63", "运费模板不存在");
            }
            template.Remove();
            return (string)template["TemplateId"];
        }

        /// <summary>param1's template when it is the caller's own (not a built-in one).</summary>
        private static JObject OwnTemplate(Request r)
        {
            JObject template = BackEnd.Find(r, "ExpressTemplate", "TemplateId", BackEnd.Param(r, 1));
            return template != null && (string)template["OrganId"] == BackEnd.OrganId(r) ? template : null;
        }

        /// <summary>Stores a posted Base64 background (empty = unchanged) as the template's file.</summary>
        private static void SetBackground(JObject template, string base64)
        {
            if (base64 == "")
            {
                return;
            }
            string name = "Express/MobanBg/T" + template["TemplateId"] + ".jpg";
            JArray files = Store.Current.List("Files");
            files.Children<JObject>().Where(f => (string)f["Name"] == name).ToList().ForEach(f => f.Remove());
            files.Add(new JObject { ["Name"] = name, ["Content"] = Convert.ToBase64String(Convert.FromBase64String(base64)) });
            template["Background"] = name;
        }

        /// <summary>A copy whose stored background name is the URL it is served at.</summary>
        private static JObject WithUrl(Request r, JObject template)
        {
            JObject copy = (JObject)template.DeepClone();
            string background = (string)copy["Background"];
            if (!string.IsNullOrEmpty(background))
            {
                copy["Background"] = "http://" + r.Headers["Host"] + Path + "/" + background;
            }
            return copy;
        }

        private static void Upsert(Request r, string list, string key, JObject posted)
        {
            JObject row = BackEnd.Find(r, list, key, (string)posted[key]);
            if (row == null)
            {
                row = new JObject { ["OrganId"] = BackEnd.OrganId(r) };
                Store.Current.List(list).Add(row);
            }
            BackEnd.Merge(row, posted, "OrganId");
        }
    }
}
