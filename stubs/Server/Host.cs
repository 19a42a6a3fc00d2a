// Stand-in for every server the program talks to (the vendor back end, the RDS download server, the Taobao and JD
// gateways, the couriers' systems): one HttpListener on http://127.0.0.1:<port>/ that hands each request to the
// gateway class whose Path matches (every class in namespace Server with `public const string Path` and
// `public static object Handle(Request)`), answering from one data store (Store.cs).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;

namespace Server
{
    /// <summary>
    /// One HTTP request as the gateways see it: form fields (urlencoded or multipart, UTF-8), query, headers and the
    /// body as UTF-8 text.
    /// </summary>
    public class Request
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public NameValueCollection Form { get; set; }
        public NameValueCollection Query { get; set; }
        public NameValueCollection Headers { get; set; }
        public string Body { get; set; }
    }

    public sealed class Host : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Thread> workers = new List<Thread>();
        private readonly List<KeyValuePair<string, MethodInfo>> routes;
        private readonly string tempFile;

        private Host(int port, string dataFile)
        {
            if (dataFile == null)
            {
                dataFile = tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N") + ".json");
            }
            Store.Current = new Store(dataFile);
            routes = typeof(Host).Assembly.GetTypes()
                .Where(t => t.Namespace == "Server")
                .Select(t => new { Field = t.GetField("Path", BindingFlags.Public | BindingFlags.Static), Handle = t.GetMethod("Handle", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(Request) }, null) })
                .Where(x => x.Field != null && x.Field.IsLiteral && x.Handle != null)
                .Select(x => new KeyValuePair<string, MethodInfo>((string)x.Field.GetRawConstantValue(), x.Handle))
                .OrderByDescending(x => x.Key.Length)
                .ToList();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            for (int i = 0; i < 8; i++)
            {
                Thread t = new Thread(Serve) { IsBackground = true, Name = "Server-" + i };
                t.Start();
                workers.Add(t);
            }
        }

        /// <summary>Starts the stand-in on 127.0.0.1:port; dataFile null keeps the data in a temp file.</summary>
        public static IDisposable Start(int port, string dataFile)
        {
            return new Host(port, dataFile);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            string dataFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            Start(port, dataFile);
            Console.WriteLine("Server listening on http://127.0.0.1:" + port + "/ (data: " + dataFile + ")");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Close();
            foreach (Thread t in workers)
            {
                t.Join(2000);
            }
            if (tempFile != null)
            {
                File.Delete(tempFile);
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest http = context.Request;
            Request request = Read(http);
            HttpListenerResponse response = context.Response;
            KeyValuePair<string, MethodInfo> route = routes.FirstOrDefault(r => request.Path == r.Key || request.Path.StartsWith(r.Key.TrimEnd('/') + "/"));
            byte[] body;
            if (route.Value == null)
            {
                response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("no such path: " + request.Path);
            }
            else
            {
                object result;
                try
                {
                    result = route.Value.Invoke(null, new object[] { request });
                }
                catch (TargetInvocationException ex)
                {
                    Console.Error.WriteLine(ex.InnerException);
                    response.StatusCode = ex.InnerException is HttpException ? ((HttpException)ex.InnerException).GetHttpCode() : 500;
                    result = ex.InnerException.Message;
                }
                body = result as byte[] ?? Encoding.UTF8.GetBytes(result == null ? "" : result.ToString());
                // An XML answer (XDocument/XElement) goes out as text/xml, which SOAP clients insist on.
                response.ContentType = result is byte[] ? "application/octet-stream" : result is System.Xml.Linq.XNode ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }

        private static Request Read(HttpListenerRequest http)
        {
            byte[] raw;
            using (MemoryStream ms = new MemoryStream())
            {
                http.InputStream.CopyTo(ms);
                raw = ms.ToArray();
            }
            Request request = new Request
            {
                Method = http.HttpMethod,
                Path = http.Url.AbsolutePath,
                Query = HttpUtility.ParseQueryString(http.Url.Query, Encoding.UTF8),
                Headers = http.Headers,
                Body = Encoding.UTF8.GetString(raw),
                Form = new NameValueCollection()
            };
            string type = http.ContentType ?? "";
            if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                request.Form = HttpUtility.ParseQueryString(request.Body, Encoding.UTF8);
            }
            else if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ReadMultipart(raw, type.Substring(type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase) + 9).Trim('"'), request.Form);
            }
            return request;
        }

        /// <summary>Each part's content, read as UTF-8 text, under the part's name.</summary>
        private static void ReadMultipart(byte[] raw, string boundary, NameValueCollection form)
        {
            // Latin-1 keeps one char per byte, so offsets in the text are offsets in the bytes.
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(raw);
            foreach (string part in text.Split(new[] { "--" + boundary }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0)
                {
                    continue;
                }
                string head = part.Substring(0, split);
                int nameAt = head.IndexOf("name=\"", StringComparison.OrdinalIgnoreCase);
                if (nameAt < 0)
                {
                    continue;
                }
                string name = head.Substring(nameAt + 6, head.IndexOf('"', nameAt + 6) - nameAt - 6);
                string content = part.Substring(split + 4);
                if (content.EndsWith("\r\n"))
                {
                    content = content.Substring(0, content.Length - 2);
                }
                form.Add(name, Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(content)));
            }
        }
    }
}
