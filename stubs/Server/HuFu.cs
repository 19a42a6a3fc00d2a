// Stand-in for the JD Cloud HuFu API (hufu.cn-north-1.jdcloud-api.net) that 002's HuFuTools calls: checks the
// JDCloudSDK.Core signature against the app's secret and sign password in the store (seed/hufu.json) and answers
// with the call's method and parameters, or with the JD Cloud error body.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using JDCloudSDK.Core.Http;
using JDCloudSDK.Core.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class HuFu
    {
        public const string Path = "/hufu";

        public static object Handle(Request request)
        {
            Match auth = Regex.Match(request.Headers[SignHeaders.Authorization] ?? string.Empty, "^" + SignHeaders.Algorithm + " Credential=([^,]*), Signature=([0-9a-f]+)$");
            JObject app;
            lock (Store.Current.Sync)
            {
                app = Store.Current.List("hufuApps").OfType<JObject>().FirstOrDefault(a => (string)a["app_key"] == auth.Groups[1].Value);
            }
            if (!auth.Success || app == null || (string)app["app_key"] != request.Query["app_key"])
            {
                Fail("unknown app_key");
            }
            string expected = Signer.Sign((string)app["secret"], (string)app["sign_pwd"], request.Method, request.Path, request.Query,
                request.Headers[SignHeaders.Date], request.Headers[SignHeaders.Nonce], request.Body);
            if (expected != auth.Groups[2].Value)
            {
                Fail("signature does not match");
            }
            JObject parameters = new JObject(request.Query.AllKeys.Where(k => !string.IsNullOrEmpty(k) && k != "method" && k != "app_key" && k != "customerId")
                .Select(k => new JProperty(k, request.Query[k])));
            JObject result = new JObject(
                new JProperty("method", request.Query["method"]),
                new JProperty("customerId", request.Query["customerId"]),
                new JProperty("params", parameters),
                new JProperty("data", string.IsNullOrEmpty(request.Body) ? null : JToken.Parse(request.Body)));
            return new JObject(new JProperty("requestId", Guid.NewGuid().ToString("N")), new JProperty("result", result)).ToString(Formatting.None);
        }

        /// <summary>
        /// Host answers the HttpException with its status (401) and its message as the body, which is the JD Cloud error object.
        /// </summary>
        private static void Fail(string message)
        {
            throw new System.Web.HttpException(401, new JObject(new JProperty("error", new JObject(
                new JProperty("code", 401), new JProperty("status", "UNAUTHENTICATED"), new JProperty("message", message)))).ToString(Formatting.None));
        }
    }
}
