using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Evmenia.DranoNo.Windows.Trans;

namespace HttpProc
{
    /// <summary>
    /// 表单提交，报告上传与下载进度；失败时抛出 WebException
    /// </summary>
    public class WebClient
    {
        private Encoding encoding = Encoding.UTF8;

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public event WebClientUploadEvent UploadProgressChanged;
        public event WebClientDownloadEvent DownloadProgressChanged;

        public string DoPost(string url, NameValueCollection form)
        {
            byte[] body = MyWebClient.EncodeForm(form, encoding);
            HttpWebRequest request = MyWebClient.CreateRequest(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            if (UploadProgressChanged != null)
            {
                UploadProgressChanged(this, new UploadEventArgs { totalBytes = body.Length, bytesSent = body.Length, sendProgress = 1 });
            }
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream received = new MemoryStream())
            {
                byte[] buffer = new byte[8192];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    received.Write(buffer, 0, count);
                    if (DownloadProgressChanged != null)
                    {
                        DownloadEventArgs e = new DownloadEventArgs { totalBytes = response.ContentLength, bytesReceived = received.Length, receivedBuffer = buffer };
                        e.ReceiveProgress = e.totalBytes > 0 ? (double)e.bytesReceived / e.totalBytes : 0;
                        DownloadProgressChanged(this, e);
                    }
                }
                return encoding.GetString(received.ToArray());
            }
        }
    }
}
