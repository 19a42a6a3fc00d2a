// Stand-in for the vendor back end's SecurityService: login tickets, users, bound shops (TaobaoStatus), system
// settings and the multi-shop subscription (none unless a test puts one into "MultiShopSubscriptions").
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndSecurity
    {
        [Action("SecurityService", "Login")]
        public static string Login(Request r)
        {
            JObject user = Store.Current.List("Users").Children<JObject>()
                .FirstOrDefault(u => (string)u["UserName"] == BackEnd.Param(r, 1) && (string)u["Password"] == BackEnd.Param(r, 2));
            if (user == null)
            {
                return BackEnd.Error("10", "用户名或密码错误");
            }
            if ((int)user["Status"] != 1)
            {
                return BackEnd.Error("12", "该用户已停用");
            }
            JObject ticket = new JObject
            {
                ["TicketId"] = Guid.NewGuid().ToString("N"),
                ["OrganId"] = user["OrganId"],
                ["UserId"] = user["UserId"],
                ["UserName"] = user["UserName"],
                ["NickName"] = user["NickName"],
                ["ServerTime"] = DateTime.Now,
                ["IpAddress"] = "127.0.0.1"
            };
            Store.Current.List("Tickets").Add(ticket);
            return BackEnd.Json(ticket);
        }

        [Action("SecurityService", "GetOrgan")]
        public static string GetOrgan(Request r)
        {
            return BackEnd.Json(BackEnd.Find(r, "Organ", "OrganId", BackEnd.OrganId(r)));
        }

        /// <summary>param1 = UserId: the modules named by the user's ModuleIds.</summary>
        [Action("SecurityService", "GetModuleList")]
        public static string GetModuleList(Request r)
        {
            JObject user = BackEnd.Find(r, "Users", "UserId", BackEnd.Param(r, 1));
            JArray ids = user == null ? new JArray() : user["ModuleIds"] as JArray ?? new JArray();
            return BackEnd.Json(BackEnd.Mine(r, "Module").Where(m => ids.Any(id => (string)id == (string)m["ModuleId"])));
        }

        [Action("SecurityService", "GetSystemSettingList")]
        public static string GetSystemSettingList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "SystemSetting"));
        }

        /// <summary>The bound shops, each with its multi-shop subscription expiry (null = none).</summary>
        [Action("SecurityService", "GetTaobaoStatusList")]
        public static string GetTaobaoStatusList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "TaobaoStatus").Select(s => new JObject(s) { ["InvalidateDate"] = ExpiryDate(r, (string)s["Nick"]) }));
        }

        [Action("SecurityService", "GetUserList")]
        public static string GetUserList(Request r)
        {
            return BackEnd.Json(BackEnd.Mine(r, "Users").Select(WithoutPassword));
        }

        [Action("SecurityService", "ModifyUser")]
        public static string ModifyUser(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            JObject user = BackEnd.Find(r, "Users", "UserId", (string)posted["UserId"]);
            if (user == null)
            {
                return BackEnd.Error("20", "用户不存在");
            }
            BackEnd.Merge(user, posted, "UserId", "UserName", "Password", "OrganId", "RegDate");
            user["ModuleIds"] = BackEndUsers.ModuleIds(r, user["OperationIds"] as JArray ?? new JArray());
            return (string)user["UserId"];
        }

        [Action("SecurityService", "DeleteUser")]
        public static string DeleteUser(Request r)
        {
            JObject user = BackEnd.Find(r, "Users", "UserId", BackEnd.Param(r, 1));
            if (user == null)
            {
                return BackEnd.Error("20", "用户不存在");
            }
            if ((string)user["UserId"] == (string)BackEnd.Ticket(r)["UserId"] || (int)user["UserType"] != 1)
            {
                return BackEnd.Error("21", "不能删除自己或管理员用户");
            }
            user.Remove();
            return (string)user["UserId"];
        }

        [Action("SecurityService", "SetSettingValue")]
        public static string SetSettingValue(Request r)
        {
            JObject setting = BackEnd.Find(r, "SystemSetting", "SettingKey", BackEnd.Param(r, 1));
            if (setting == null)
            {
                setting = new JObject { ["OrganId"] = BackEnd.OrganId(r), ["SettingKey"] = BackEnd.Param(r, 1) };
                Store.Current.List("SystemSetting").Add(setting);
            }
            setting["SettingValue"] = BackEnd.Param(r, 2);
            return BackEnd.Json(setting);
        }

        [Action("SecurityService", "GetTopMultiShopUserExpiryDate")]
        public static string GetTopMultiShopUserExpiryDate(Request r)
        {
            DateTime? expiry = ExpiryDate(r, BackEnd.Param(r, 1));
            return expiry == null ? "" : expiry.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Binds a shop (or renews its session). A Taobao shop (platform other than 2) needs an unexpired multi-shop
        /// subscription, else error "01".
        /// </summary>
        [Action("SecurityService", "CreateTaobaoStatus3")]
        public static string CreateTaobaoStatus3(Request r)
        {
            string nick = BackEnd.Param(r, 2);
            int platform = int.Parse(BackEnd.Param(r, 7));
            DateTime? expiry = ExpiryDate(r, nick);
            if (platform != 2 && (expiry == null || expiry.Value <= DateTime.Now))
            {
                return BackEnd.Error("01", "店铺" + nick + "尚未订购多店铺服务或已过期");
            }
            JObject shop = BackEnd.Find(r, "TaobaoStatus", "Nick", nick);
            if (shop == null)
            {
                shop = new JObject { ["OrganId"] = BackEnd.OrganId(r), ["Nick"] = nick, ["AppKey"] = "", ["AppSecret"] = "", ["SyncStock"] = "0", ["SyncBaseNum"] = 0 };
                Store.Current.List("TaobaoStatus").Add(shop);
            }
            long userId;
            shop["UserId"] = long.TryParse(BackEnd.Param(r, 1), out userId) ? userId : Store.Current.NextId("UserId");
            shop["SessionKey"] = BackEnd.Param(r, 3);
            shop["RefreshToken"] = BackEnd.Param(r, 4);
            shop["R2Expires"] = BackEnd.Date(BackEnd.Param(r, 6), DateTime.Now);
            shop["Platform"] = platform;
            shop["InvalidateDate"] = expiry;
            return BackEnd.Json(shop);
        }

        [Action("SecurityService", "UpdateJDSession")]
        public static string UpdateJDSession(Request r)
        {
            JObject shop = BackEnd.Find(r, "TaobaoStatus", "Nick", BackEnd.Param(r, 2));
            if (shop == null)
            {
                return BackEnd.Error("30", "店铺不存在：" + BackEnd.Param(r, 2));
            }
            shop["SessionKey"] = BackEnd.Param(r, 3);
            shop["RefreshToken"] = BackEnd.Param(r, 4);
            shop["R2Expires"] = BackEnd.Date(BackEnd.Param(r, 6), DateTime.Now);
            return "OK";
        }

        [Action("SecurityService", "DeleteTaobaoStatus")]
        public static string DeleteTaobaoStatus(Request r)
        {
            JObject shop = BackEnd.Find(r, "TaobaoStatus", "UserId", BackEnd.Param(r, 1));
            if (shop == null)
            {
                return BackEnd.Error("30", "店铺不存在");
            }
            shop.Remove();
            return (string)shop["UserId"];
        }

        [Action("SecurityService", "UpdateSyncStock")]
        public static string UpdateSyncStock(Request r)
        {
            JObject shop = BackEnd.Find(r, "TaobaoStatus", "UserId", BackEnd.Param(r, 1));
            if (shop == null)
            {
                return BackEnd.Error("30", "店铺不存在");
            }
            shop["SyncStock"] = BackEnd.Param(r, 2);
            int baseNum;
            if (int.TryParse(BackEnd.Param(r, 3), out baseNum))
            {
                shop["SyncBaseNum"] = baseNum;
            }
            return "OK";
        }

        /// <summary>Taken with or without a login (BackEnd.Handle): a crash before login is reported too.</summary>
        [Action("SecurityService", "SendErrorReport")]
        public static string SendErrorReport(Request r)
        {
            JObject ticket = BackEnd.Ticket(r);
            Store.Current.List("ErrorReports").Add(new JObject
            {
                ["OrganId"] = ticket?["OrganId"],
                ["UserId"] = ticket?["UserId"],
                ["Time"] = DateTime.Now,
                ["Message"] = BackEnd.Param(r, 1)
            });
            return "OK";
        }

        private static DateTime? ExpiryDate(Request r, string nick)
        {
            JObject subscription = BackEnd.Find(r, "MultiShopSubscriptions", "Nick", nick);
            return subscription == null ? (DateTime?)null : (DateTime)subscription["ExpiryDate"];
        }

        private static JObject WithoutPassword(JObject user)
        {
            JObject copy = (JObject)user.DeepClone();
            copy.Remove("Password");
            return copy;
        }
    }
}
