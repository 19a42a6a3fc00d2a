// Stand-in for the vendor's back end (`/api`): form POSTs of service, action and param1..param8, dispatched to the
// [Action(service, action)] static methods of any class in this assembly (BackEndSecurity.cs, BackEndProducts.cs ...).
// Every action except SecurityService/Login and SendErrorReport needs the `Ticket` header of a login; errors answer
// {"Error":"<code>","Message":"<text>"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ActionAttribute : Attribute
    {
        public ActionAttribute(string service, string action)
        {
            Service = service;
            Action = action;
        }

        public string Service { get; private set; }
        public string Action { get; private set; }
    }

    public static class BackEnd
    {
        public const string Path = "/api";

        private static readonly Dictionary<string, MethodInfo> actions = typeof(BackEnd).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
            .Select(m => new { Method = m, Action = m.GetCustomAttribute<ActionAttribute>() })
            .Where(x => x.Action != null)
            .ToDictionary(x => x.Action.Service + "/" + x.Action.Action, x => x.Method);

        public static object Handle(Request request)
        {
            string name = request.Form["service"] + "/" + request.Form["action"];
            MethodInfo method;
            if (!actions.TryGetValue(name, out method))
            {
                return Error("404", "不支持的服务：" + name);
            }
            Store store = Store.Current;
            lock (store.Sync)
            {
                if (name != "SecurityService/Login" && name != "SecurityService/SendErrorReport" && Ticket(request) == null)
                {
                    return Error("11", "您尚未登录或登录已过期，请重新登录");
                }
                try
                {
                    object result = method.Invoke(null, new object[] { request });
                    if (!request.Form["action"].StartsWith("Get"))
                    {
                        store.Save();
                    }
                    return result;
                }
                catch (TargetInvocationException ex)
                {
                    Console.Error.WriteLine(ex.InnerException);
                    return Error("99", ex.InnerException.Message);
                }
            }
        }

        /// <summary>The error body that Utility.ParseError recognises.</summary>
        public static string Error(string code, string message)
        {
            return new JObject { ["Error"] = code, ["Message"] = message }.ToString(Formatting.None);
        }

        /// <summary>The login ticket named by the request's Ticket header, or null.</summary>
        public static JObject Ticket(Request request)
        {
            string id = request.Headers["Ticket"];
            return string.IsNullOrEmpty(id) ? null : Store.Current.List("Tickets").Children<JObject>().FirstOrDefault(t => (string)t["TicketId"] == id);
        }

        public static string OrganId(Request request)
        {
            return (string)Ticket(request)["OrganId"];
        }

        /// <summary>param1..param8 ("" when missing).</summary>
        public static string Param(Request request, int n)
        {
            return request.Form["param" + n] ?? "";
        }

        /// <summary>Reads what the program's GZipWrapper.Compress wrote: Base64 of gzip of UTF-8 text.</summary>
        public static string Unzip(string text)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(text)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The rows of a collection that belong to the caller's organisation (or to none).</summary>
        public static List<JObject> Mine(Request request, string list)
        {
            string organ = OrganId(request);
            return Store.Current.List(list).Children<JObject>().Where(o => string.IsNullOrEmpty((string)o["OrganId"]) || (string)o["OrganId"] == organ).ToList();
        }

        /// <summary>The caller's row of a collection whose key field has this value, or null.</summary>
        public static JObject Find(Request request, string list, string key, string value)
        {
            return Mine(request, list).FirstOrDefault(o => (string)o[key] == value);
        }

        public static string Json(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None);
        }

        /// <summary>Copies every property of the posted object onto the stored row (except the listed ones).</summary>
        public static void Merge(JObject row, JObject posted, params string[] except)
        {
            foreach (JProperty p in posted.Properties().Where(p => !except.Contains(p.Name)))
            {
                row[p.Name] = p.Value.DeepClone();
            }
        }

        /// <summary>A date parameter ("yyyy-MM-dd" or "yyyy-MM-dd HH:mm:ss"); empty gives the fallback.</summary>
        public static DateTime Date(string text, DateTime fallback)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? value : fallback;
        }
    }
}
