// Stand-in for the vendor back end's user administration beyond BackEndSecurity.cs: adding a user (FrmUserAdd) and
// changing or resetting a password (FrmResetPassword).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndUsers
    {
        /// <summary>
        /// param1 = Users JSON, param2 = password: a new ordinary user of the caller's organisation, with the modules
        /// that hold its operations; answers the user without the password. Only an administrator adds users, and a
        /// user name is taken only once.
        /// </summary>
        [Action("SecurityService", "CreateUser")]
        public static string CreateUser(Request r)
        {
            if (!CallerIsAdmin(r))
            {
                return BackEnd.Error("24", "只有管理员可以新增用户");
            }
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            string name = ((string)posted["UserName"] ?? "").Trim();
            JArray users = Store.Current.List("Users");
            if (name.Length == 0 || users.Children<JObject>().Any(u => (string)u["UserName"] == name))
            {
                return BackEnd.Error("22", "用户名“" + name + "”已存在");
            }
            JArray operations = posted["OperationIds"] as JArray ?? new JArray();
            JObject user = new JObject
            {
                ["UserId"] = (users.Children<JObject>().Select(u => long.Parse((string)u["UserId"])).DefaultIfEmpty(0).Max() + 1).ToString(),
                ["OrganId"] = BackEnd.OrganId(r),
                ["UserName"] = name,
                ["NickName"] = posted["NickName"],
                ["RegEmail"] = posted["RegEmail"],
                ["Note"] = posted["Note"],
                ["Status"] = posted["Status"],
                ["UserType"] = 1,
                ["RegDate"] = DateTime.Now,
                ["ModuleIds"] = ModuleIds(r, operations),
                ["OperationIds"] = operations
            };
            JObject answer = (JObject)user.DeepClone();
            user["Password"] = BackEnd.Param(r, 2);
            users.Add(user);
            return BackEnd.Json(answer);
        }

        /// <summary>
        /// param1 = UserId, param2 = the old password, param3 = the new one. Without an old password only an
        /// administrator may set it (a reset).
        /// </summary>
        [Action("SecurityService", "ModifyPassword")]
        public static string ModifyPassword(Request r)
        {
            JObject user = BackEnd.Find(r, "Users", "UserId", BackEnd.Param(r, 1));
            if (user == null)
            {
                return BackEnd.Error("20", "用户不存在");
            }
            if (BackEnd.Param(r, 2).Length == 0)
            {
                if (!CallerIsAdmin(r))
                {
                    return BackEnd.Error("24", "只有管理员可以重置别人的密码");
                }
            }
            else if ((string)user["Password"] != BackEnd.Param(r, 2))
            {
                return BackEnd.Error("23", "原密码不正确");
            }
            user["Password"] = BackEnd.Param(r, 3);
            return (string)user["UserId"];
        }

        /// <summary>The ids of the modules that hold any of these operations.</summary>
        internal static JArray ModuleIds(Request r, JArray operations)
        {
            return new JArray(BackEnd.Mine(r, "Module")
                .Where(m => (m["Operations"] as JArray ?? new JArray()).Any(o => operations.Any(id => (string)id == (string)o["Value"])))
                .Select(m => m["ModuleId"]));
        }

        private static bool CallerIsAdmin(Request r)
        {
            JObject caller = BackEnd.Find(r, "Users", "UserId", (string)BackEnd.Ticket(r)["UserId"]);
            return caller != null && (int)caller["UserType"] == 0;
        }
    }
}
