using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Evmenia.DranoNo.Windows.Trans
{
    /// <summary>
    /// 访问后台及其它 HTTP 服务；登录后每个请求都带上头 Ticket
    /// </summary>
    public class MyWebClient
    {
        private Encoding encoding = Encoding.UTF8;

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /// <summary>
        /// 最近一次请求的状态码，无法连接时为 0
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }

        /// <summary>
        /// 以表单提交，返回应答内容；请求失败时返回错误应答的内容或空串
        /// </summary>
        public string Post(string url, NameValueCollection form)
        {
            HttpWebRequest request = CreateRequest(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=" + encoding.WebName;
            byte[] body = EncodeForm(form, encoding);
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            catch (WebException ex)
            {
                return Fail(ex);
            }
            return Read(request);
        }

        public string GetHtml(string url)
        {
            return Read(CreateRequest(url));
        }

        /// <summary>
        /// 下载内容，失败返回 null
        /// </summary>
        public byte[] GetData(string url)
        {
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)CreateRequest(url).GetResponse())
                using (MemoryStream data = new MemoryStream())
                {
                    StatusCode = response.StatusCode;
                    response.GetResponseStream().CopyTo(data);
                    return data.ToArray();
                }
            }
            catch (WebException ex)
            {
                Fail(ex);
                return null;
            }
        }

        public long RequestContentLength(string url)
        {
            using (HttpWebResponse response = (HttpWebResponse)CreateRequest(url).GetResponse())
            {
                StatusCode = response.StatusCode;
                return response.ContentLength;
            }
        }

        /// <summary>
        /// 下载到文件，失败返回 false
        /// </summary>
        public static bool DownloadFile(string url, string path)
        {
            try
            {
                byte[] data = new MyWebClient().GetData(url);
                if (data != null)
                {
                    File.WriteAllBytes(path, data);
                }
                return data != null;
            }
            catch (Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                return false;
            }
        }

        internal static HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (Utility.Ticket != null)
            {
                request.Headers["Ticket"] = Utility.Ticket.TicketId;
            }
            return request;
        }

        internal static byte[] EncodeForm(NameValueCollection form, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in form.AllKeys)
            {
                foreach (string value in form.GetValues(key) ?? new string[] { null })
                {
                    sb.Append(sb.Length > 0 ? "&" : string.Empty).Append(HttpUtility.UrlEncode(key, encoding))
                        .Append('=').Append(HttpUtility.UrlEncode(value ?? string.Empty, encoding));
                }
            }
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        private string Read(HttpWebRequest request)
        {
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    StatusCode = response.StatusCode;
                    return ReadText(response);
                }
            }
            catch (WebException ex)
            {
                return Fail(ex);
            }
        }

        private string Fail(WebException ex)
        {
            Utility.WriteLine(ex.Message);
            HttpWebResponse response = ex.Response as HttpWebResponse;
            StatusCode = response == null ? 0 : response.StatusCode;
            return response == null ? string.Empty : ReadText(response);
        }

        private string ReadText(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
