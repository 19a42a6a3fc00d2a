// Stand-in for JDCloudSDK.Core (JD Cloud SDK): DoSign, which signs a web request for a JD Cloud gateway.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using JDCloudSDK.Core.Auth;
using JDCloudSDK.Core.Http;
using JDCloudSDK.Core.Model;

namespace JDCloudSDK.Core.Extensions
{
    public static class HttpWebRequestExtensions
    {
        /// <summary>
        /// Signs method, URL and body with the secret and the sign password into the request
        /// headers; for a POST it then writes the body. Returns the request.
        /// </summary>
        public static HttpWebRequest DoSign(this HttpWebRequest request, Credentials credentials, string signPwd, string body, bool isPost)
        {
            string date = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'");
            string nonce = Guid.NewGuid().ToString("N");
            string signature = Signer.Sign(credentials.SecretAccessKey, signPwd, request.Method, request.RequestUri.AbsolutePath,
                HttpUtility.ParseQueryString(request.RequestUri.Query), date, nonce, isPost ? body : null);
            request.Headers[SignHeaders.Date] = date;
            request.Headers[SignHeaders.Nonce] = nonce;
            request.Headers[SignHeaders.Authorization] = SignHeaders.Algorithm + " Credential=" + credentials.AccessKeyId + ", Signature=" + signature;
            if (isPost)
            {
                byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return request;
        }
    }
}
