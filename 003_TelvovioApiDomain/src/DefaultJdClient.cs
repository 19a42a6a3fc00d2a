using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telvovio.Api
{
    /// <summary>
    /// 京东开放平台客户端: posts the method and its JSON parameters to the gateway URL and reads the
    /// "&lt;method&gt;_responce" (or "error_response") object of the answer into the response.
    /// </summary>
    public class DefaultJdClient : IJdClient
    {
        private static readonly JsonSerializerSettings paramSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        private string serverUrl;
        private string appKey;

        public DefaultJdClient(string serverUrl, string appKey, string appSecret, string format)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
        }

        public T Execute<T>(IJdRequest<T> request, string session) where T : JdResponse
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            form["method"] = request.GetApiName();
            form["app_key"] = appKey;
            form["access_token"] = session;
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            form["v"] = "2.0";
            form["360buy_param_json"] = JsonConvert.SerializeObject(request, paramSettings);
            string body = string.Join("&", form.Where(p => p.Value != null).Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));

            string text;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                text = client.UploadString(serverUrl, body);
            }

            JObject root = JObject.Parse(text);
            JToken error = root["error_response"];
            JToken answer = error ?? root[request.GetApiName().Replace('.', '_') + "_responce"];
            if (answer == null)
            {
                throw new WebException("京东接口应答无法识别: " + text);
            }
            T rsp = answer.ToObject<T>();
            rsp.IsError = error != null;
            return rsp;
        }
    }
}
