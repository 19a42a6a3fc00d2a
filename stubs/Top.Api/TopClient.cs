// Stand-in for the Taobao open-platform SDK (Top.Api): the client, the request and response base types and the
// JSON reading that the program calls. It posts to the address it is given (the stand-in server's /router/rest).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Top.Api.Util;

namespace Top.Api
{
    [Serializable]
    public abstract class TopObject
    {
    }

    public abstract class TopResponse : TopObject
    {
        [JsonProperty("code")] public string ErrCode { get; set; }
        [JsonProperty("msg")] public string ErrMsg { get; set; }
        [JsonProperty("sub_code")] public string SubErrCode { get; set; }
        [JsonProperty("sub_msg")] public string SubErrMsg { get; set; }
        [JsonIgnore] public string Body { get; set; }

        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(ErrCode) || !string.IsNullOrEmpty(SubErrCode); }
        }
    }

    public interface ITopRequest<T> where T : TopResponse
    {
        string GetApiName();
        IDictionary<string, string> GetParameters();
    }

    /// <summary>Base of the requests: the Taobao parameter names come from the [JsonProperty] names; unset values are not sent.</summary>
    public abstract class BaseTopRequest<T> : ITopRequest<T> where T : TopResponse
    {
        public abstract string GetApiName();

        public IDictionary<string, string> GetParameters()
        {
            JsonSerializer serializer = new JsonSerializer { NullValueHandling = NullValueHandling.Ignore };
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (JProperty p in JObject.FromObject(this, serializer).Properties())
            {
                parameters[p.Name] = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None);
            }
            return parameters;
        }
    }

    public static class TopConstants
    {
        public const string FORMAT_JSON = "json";
        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
    }

    public interface ITopLogger
    {
        void Error(string message);
    }

    public class DefaultTopLogger : ITopLogger
    {
        public void Error(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString(TopConstants.DATE_TIME_FORMAT) + " " + message);
        }
    }

    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }

    public class DefaultTopClient : ITopClient
    {
        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string format;
        private ITopLogger logger = new DefaultTopLogger();

        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
            : this(serverUrl, appKey, appSecret, TopConstants.FORMAT_JSON)
        {
        }

        /// <summary>The app secret would sign the call; the stand-in gateway does not check signatures.</summary>
        public DefaultTopClient(string serverUrl, string appKey, string appSecret, string format)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.format = format;
        }

        public void SetTopLogger(ITopLogger logger)
        {
            this.logger = logger;
        }

        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            NameValueCollection form = new NameValueCollection();
            form.Add("method", request.GetApiName());
            form.Add("app_key", appKey);
            if (!string.IsNullOrEmpty(session))
            {
                form.Add("session", session);
            }
            form.Add("timestamp", DateTime.Now.ToString(TopConstants.DATE_TIME_FORMAT));
            form.Add("format", format);
            form.Add("v", "2.0");
            foreach (KeyValuePair<string, string> p in request.GetParameters())
            {
                form.Add(p.Key, p.Value);
            }

            string body;
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                body = Encoding.UTF8.GetString(client.UploadValues(serverUrl, "POST", form));
            }
            T response = TopUtils.ParseResponse<T>(body);
            if (response.IsError)
            {
                logger.Error(request.GetApiName() + " " + response.ErrCode + " " + response.ErrMsg + " " + response.SubErrCode + " " + response.SubErrMsg);
            }
            return response;
        }
    }
}

namespace Top.Api.Util
{
    public static class TopUtils
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new WrappedListResolver(), NullValueHandling = NullValueHandling.Ignore });

        /// <summary>Reads {"xxx_response":{...}} or {"error_response":{...}} into the response class.</summary>
        public static T ParseResponse<T>(string body) where T : TopResponse
        {
            JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(body)) { DateParseHandling = DateParseHandling.None };
            JObject root = JObject.Load(reader);
            JProperty first = root.First as JProperty;
            T response = (first != null && first.Value is JObject ? first.Value : new JObject()).ToObject<T>(Serializer);
            response.Body = body;
            return response;
        }

        /// <summary>Taobao wraps every list one level ({"trades":{"trade":[...]}}); bare arrays are read as well.</summary>
        private class WrappedListResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
            {
                Newtonsoft.Json.Serialization.JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    property.Converter = new WrappedListConverter();
                }
                return property;
            }
        }

        private class WrappedListConverter : JsonConverter
        {
            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return true;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                if (token is JObject)
                {
                    JProperty inner = ((JObject)token).First as JProperty;
                    token = inner != null ? inner.Value : new JArray();
                }
                return token.Type == JTokenType.Null ? null : token.ToObject(objectType, serializer);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
