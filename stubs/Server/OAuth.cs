// Stand-in for the Taobao (oauth.taobao.com) and JD (auth.360buy.com/oauth) authorisation servers that DlgAddShop,
// DlgTaobaoAuthorizeCS and DlgJDAuthorizeCS use to bind a shop: /oauth/<taobao|jd>/authorize is the page the seller
// opens in a browser (the seller "logs in" by adding &nick=<account> to its address; the page then shows a one-time
// code to paste into the program), /oauth/<taobao|jd>/token exchanges the code for the shop's session. The sellers
// are the shops of the Taobao and JD gateways (taobaoShops, jdShops). JD hands out a token only to a seller with an
// unexpired jdSubscriptions entry (else JD's error 405, not subscribed), which only a test's own call adds.
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class OAuth
    {
        public const string Path = "/oauth";

        public static object Handle(Request request)
        {
            string[] parts = request.Path.Substring(Path.Length).Trim('/').Split('/');
            string platform = parts[0];
            if (parts.Length != 2 || (platform != "taobao" && platform != "jd"))
            {
                return "no such page: " + request.Path;
            }
            lock (Store.Current.Sync)
            {
                return parts[1] == "token" ? Token(platform, request.Form["code"]) : Authorize(platform, request.Query["nick"]);
            }
        }

        /// <summary>The login page: asks for the account, then shows a code for it.</summary>
        private static string Authorize(string platform, string nick)
        {
            string name = platform == "jd" ? "京东" : "淘宝";
            if (string.IsNullOrEmpty(nick))
            {
                return name + "授权（模拟）\n请以卖家账号登录：在本页地址末尾加上 &nick=<卖家账号> 后重新打开。";
            }
            if (Seller(platform, nick) == null)
            {
                return name + "授权（模拟）\n账号“" + nick + "”不存在，请重新登录。";
            }
            string code = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            Store.Current.List("OAuthCodes").Add(new JObject { ["Code"] = code, ["Platform"] = platform, ["Nick"] = nick, ["Issued"] = DateTime.Now });
            Store.Current.Save();
            return name + "授权（模拟）\n账号：" + nick + "\n授权码：" + code + "\n请复制授权码，粘贴到银狐库存管家中完成授权（10分钟内有效）。";
        }

        /// <summary>A code is good once, for ten minutes, on the platform that issued it.</summary>
        private static string Token(string platform, string code)
        {
            JObject issued = Store.Current.List("OAuthCodes").Children<JObject>().FirstOrDefault(c => (string)c["Code"] == code && (string)c["Platform"] == platform);
            if (issued != null)
            {
                issued.Remove();
                Store.Current.Save();
            }
            JObject seller = issued == null || (DateTime)issued["Issued"] < DateTime.Now.AddMinutes(-10) ? null : Seller(platform, (string)issued["Nick"]);
            if (platform == "taobao")
            {
                if (seller == null)
                {
                    return Json(new JObject { ["error"] = "invalid_grant", ["error_description"] = "授权码无效或已过期" });
                }
                return Json(new JObject
                {
                    ["access_token"] = seller["session"],
                    ["token_type"] = "Bearer",
                    ["expires_in"] = 86400,
                    ["refresh_token"] = "refresh-" + seller["session"],
                    ["re_expires_in"] = 2592000,
                    ["r1_expires_in"] = 86400,
                    ["r2_expires_in"] = 86400,
                    ["w1_expires_in"] = 86400,
                    ["w2_expires_in"] = 1800,
                    ["taobao_user_id"] = ((long)seller["user_id"]).ToString(),
                    ["taobao_user_nick"] = HttpUtility.UrlEncode((string)seller["nick"])
                });
            }
            if (seller == null)
            {
                return Json(new JObject { ["code"] = 401, ["error_description"] = "invalid_authorization_code" });
            }
            JObject subscription = Store.Current.List("jdSubscriptions").Children<JObject>().FirstOrDefault(s => (string)s["user_name"] == (string)seller["user_name"]);
            DateTime end;
            if (subscription == null || !DateTime.TryParse((string)subscription["end_date"], out end) || end <= DateTime.Now)
            {
                return Json(new JObject { ["code"] = 405, ["error_description"] = "用户尚未订购该服务" });
            }
            return Json(new JObject
            {
                ["access_token"] = seller["access_token"],
                ["code"] = 0,
                ["expires_in"] = 86400,
                ["refresh_token"] = "refresh-" + seller["access_token"],
                ["time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds,
                ["token_type"] = "bearer",
                ["uid"] = seller["vender_id"],
                ["user_nick"] = HttpUtility.UrlEncode((string)seller["user_name"])
            });
        }

        /// <summary>The Taobao shop with this nick or the JD shop with this account name, or null.</summary>
        private static JObject Seller(string platform, string nick)
        {
            return platform == "jd"
                ? Store.Current.List("jdShops").Children<JObject>().FirstOrDefault(s => (string)s["user_name"] == nick)
                : Store.Current.List("taobaoShops").Children<JObject>().FirstOrDefault(s => (string)s["nick"] == nick);
        }

        private static string Json(JObject value)
        {
            return value.ToString(Formatting.None);
        }
    }
}
