using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telvovio.Api
{
    /// <summary>
    /// Reads a JSON value into a string property as its JSON text (callers parse it themselves).
    /// </summary>
    internal class JsonTextConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
