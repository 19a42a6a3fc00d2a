// The stand-in server's one data store: a JSON object whose top-level keys are collections (arrays of objects),
// seeded from every seed/*.json beside the server (merged by top-level key) unless the data file already exists,
// and written back to the data file by Save().
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public sealed class Store
    {
        public static Store Current { get; internal set; }

        public readonly object Sync = new object();

        public JObject Data { get; private set; }

        private readonly string dataFile;

        public Store(string dataFile)
        {
            this.dataFile = dataFile;
            if (File.Exists(dataFile))
            {
                Data = JObject.Parse(File.ReadAllText(dataFile));
                return;
            }
            Data = new JObject();
            string seedDir = Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "seed");
            if (Directory.Exists(seedDir))
            {
                foreach (string file in Directory.GetFiles(seedDir, "*.json").OrderBy(f => f))
                {
                    foreach (JProperty p in JObject.Parse(File.ReadAllText(file)).Properties())
                    {
                        if (Data[p.Name] is JArray && p.Value is JArray)
                        {
                            ((JArray)Data[p.Name]).Merge(p.Value);
                        }
                        else
                        {
                            Data[p.Name] = p.Value;
                        }
                    }
                }
            }
            Save();
        }

        /// <summary>The collection with this name, created empty when missing.</summary>
        public JArray List(string name)
        {
            lock (Sync)
            {
                JArray list = Data[name] as JArray;
                if (list == null)
                {
                    list = new JArray();
                    Data[name] = list;
                }
                return list;
            }
        }

        /// <summary>
        /// The next number of a counter (kept in the "Counters" collection as {Name, Value}); a new counter starts
        /// above the largest value of the same-named field in any collection, or at 1.
        /// </summary>
        public long NextId(string counter)
        {
            lock (Sync)
            {
                JObject entry = List("Counters").Children<JObject>().FirstOrDefault(c => (string)c["Name"] == counter);
                if (entry == null)
                {
                    long max = Data.Properties().Where(p => p.Name != "Counters").Select(p => p.Value).OfType<JArray>()
                        .SelectMany(a => a.Children<JObject>()).Select(o => o[counter])
                        .Select(v => v != null && (v.Type == JTokenType.Integer || v.Type == JTokenType.String) && long.TryParse((string)v, out long id) ? id : 0)
                        .DefaultIfEmpty(0).Max();
                    entry = new JObject { ["Name"] = counter, ["Value"] = max };
                    List("Counters").Add(entry);
                }
                long next = (long)entry["Value"] + 1;
                entry["Value"] = next;
                return next;
            }
        }

        public void Save()
        {
            lock (Sync)
            {
                File.WriteAllText(dataFile, Data.ToString(Formatting.Indented));
            }
        }
    }
}
