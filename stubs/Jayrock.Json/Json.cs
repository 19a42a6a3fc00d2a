// Stand-in for Jayrock.Json: JsonObject, JsonArray, the text reader/writer and JsonConvert.Import/Export as the
// program calls them, handing the parsing and writing on to Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Jayrock.Json
{
    public abstract class JsonReader
    {
        internal abstract JToken ReadToken();
    }

    public class JsonTextReader : JsonReader
    {
        private readonly TextReader reader;

        public JsonTextReader(TextReader reader)
        {
            this.reader = reader;
        }

        internal override JToken ReadToken()
        {
            Newtonsoft.Json.JsonTextReader r = new Newtonsoft.Json.JsonTextReader(reader) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None };
            return JToken.ReadFrom(r);
        }
    }

    public abstract class JsonWriter
    {
        internal abstract TextWriter Writer { get; }

        public void Close()
        {
            Writer.Close();
        }
    }

    public class JsonTextWriter : JsonWriter
    {
        private readonly StringWriter writer = new StringWriter();

        internal override TextWriter Writer
        {
            get { return writer; }
        }

        public override string ToString()
        {
            return writer.ToString();
        }
    }

    /// <summary>An object's members in their order; a missing member reads as null, as in Jayrock.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        public new object this[string name]
        {
            get
            {
                object value;
                TryGetValue(name, out value);
                return value;
            }
            set { base[name] = value; }
        }

        public ICollection<string> Names
        {
            get { return Keys; }
        }

        public bool Contains(string name)
        {
            return ContainsKey(name);
        }

        public void Put(string name, object value)
        {
            base[name] = value;
        }

        public void Import(JsonReader reader)
        {
            foreach (JProperty p in ((JObject)reader.ReadToken()).Properties())
            {
                base[p.Name] = Conversion.JsonConvert.FromToken(p.Value);
            }
        }

        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }

    public class JsonArray : List<object>
    {
        public JsonObject GetObject(int index)
        {
            return this[index] as JsonObject;
        }

        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}

namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        /// <summary>Parses JSON text into JsonObject, JsonArray, string, bool, long/decimal or null.</summary>
        public static object Import(string text)
        {
            return FromToken(new JsonTextReader(new StringReader(text)).ReadToken());
        }

        /// <summary>Writes the public fields and properties of the value as JSON.</summary>
        public static void Export(object value, JsonWriter writer)
        {
            writer.Writer.Write(Newtonsoft.Json.JsonConvert.SerializeObject(value));
        }

        internal static object FromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JsonObject o = new JsonObject();
                    foreach (JProperty p in ((JObject)token).Properties())
                    {
                        o.Put(p.Name, FromToken(p.Value));
                    }
                    return o;
                case JTokenType.Array:
                    JsonArray a = new JsonArray();
                    foreach (JToken item in token)
                    {
                        a.Add(FromToken(item));
                    }
                    return a;
                case JTokenType.Integer:
                    return (long)token;
                case JTokenType.Float:
                    return (decimal)token;
                case JTokenType.Null:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
