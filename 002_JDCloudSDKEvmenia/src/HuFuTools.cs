/*
 * Sends signed GET and POST requests to a remote API and wraps each outcome in HuFuResult. The
 * static constructor first runs the stored app key and secret through Parse, which DES-decrypts
 * them. ResetAppBasicInfo can later overwrite the key, secret, base URL and signing password. All
 * of these are shared static fields, so a reset affects every later call in the process. The short
 * overloads build the query URL from those fields and delegate to the full overloads, which sign
 * the request, read the reply and turn failures into a HuFuError.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using JDCloudSDK.Core.Auth;
using JDCloudSDK.Core.Extensions;
using JDCloudSDK.Core.Http;
using JDCloudSDK.Core.Model;

namespace JDCloudSDK.Evmenia
{
    public class HuFuTools
    {
        /// <summary>
        /// The key and secret start as Base64 DES ciphertext and are replaced by their decrypted
        /// text before first use. A value that is not valid Base64 is kept as given.
        /// </summary>
        private static string APP_KEY = "<ENCRYPTED_APP_KEY>";
        private static string SECRET_KEY = "<ENCRYPTED_SECRET_KEY>";
        private static string HUFU_URL = "https://hufu.cn-north-1.jdcloud-api.net";
        /// <summary>
        /// Customer id sent by the two-argument GetHufuApi and PostHufuApi overloads.
        /// </summary>
        private const string CUSTOMER_ID = "1000001";
        /// <summary>
        /// Signing password handed to DoSign with each request made through the short overloads.
        /// </summary>
        private static string SIGN_PWD = "<SIGN_PASSWORD>";
        /// <summary>
        /// Both strings are turned into UTF-8 bytes and used as the DES IV and key in Parse. DES
        /// takes an 8-byte key and IV, so each must encode to 8 bytes.
        /// </summary>
        private static string iv = "<DES_IV>";
        private static string key = "<DES_KEY>";

        /// <summary>
        /// Runs once, before the class is first used. Values passed to ResetAppBasicInfo afterwards
        /// are taken as plain text, with no decryption.
        /// </summary>
        static HuFuTools()
        {
            APP_KEY = Parse(APP_KEY);
            SECRET_KEY = Parse(SECRET_KEY);
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        /// <param name="hufuUrl"></param>
        /// <param name="signPWD"></param>
        public static void ResetAppBasicInfo(string appkey, string appsecret, string hufuUrl, string signPWD)
        {
            // A null or empty argument keeps the current value, so passing null for all but
            // hufuUrl changes only the URL.
            if (!string.IsNullOrEmpty(appkey))
            {
                APP_KEY = appkey;
            }
            if (!string.IsNullOrEmpty(appsecret))
            {
                SECRET_KEY = appsecret;
            }
            if (!string.IsNullOrEmpty(hufuUrl))
            {
                HUFU_URL = hufuUrl;
            }
            if (!string.IsNullOrEmpty(signPWD))
            {
                SIGN_PWD = signPWD;
            }
        }

        /// <summary>
        /// 调用img下的api,GET方法
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="signPwd"></param>
        /// <param name="url"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static HuFuResult GetHufuApi(string appKey, string appSecret, string signPwd, string url, string paramList)
        {
            HuFuResult res = new HuFuResult();

            //初始化 Http请求
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            Credentials credentials = new Credentials(appKey, appSecret);
            request.Method = "GET";
            // Timeout is in milliseconds: 5 * 1000 gives 5 seconds for GET, against 30 seconds for
            // POST.
            request.Timeout = 5 * 1000;
            try
            {
                // GetResponse throws WebException for timeouts, failed connections and 4xx/5xx
                // replies, so those reach the catch block. Only other statuses arrive here.
                HttpWebResponse response = request.DoSign(credentials, signPwd, null, false).GetResponse() as HttpWebResponse;

                if (response != null)
                {
                    // Any status other than 200 counts as failure. A 204 reply, for example, gives
                    // Code "500" with Status and Message both "NoContent".
                    if (response.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string result = sr.ReadToEnd();
                            res.Result = result;
                        }
                    }
                    else
                    {
                        res.Error = new HuFuError();
                        res.Error.Code = "500";
                        res.Error.Status = response.StatusCode.ToString();
                        res.Error.Message = response.StatusCode.ToString();
                    }
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                // The empty error is needed by the no-response branch. When a reply exists, it is
                // replaced by the parsed one.
                res.Error = new HuFuError();
                // ex.Response is set when the server answered with an error status, and its body
                // goes through HuFuError.Parse. Without a reply, for example after a timeout, Code
                // becomes "404" and Status becomes the WebExceptionStatus name, such as "Timeout".
                using (HttpWebResponse response = ex.Response as HttpWebResponse)
                {
                    if (response != null)
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string str = sr.ReadToEnd();
                            res.Error = HuFuError.Parse(str);
                        }
                    }
                    else
                    {
                        res.Error.Code = "404";
                        res.Error.Status = ex.Status.ToString();
                        res.Error.Message = ex.Message;
                    }

                }
            }
            return res;
        }

        /// <summary>
        /// 调用img下的api,GET方法
        /// </summary>
        /// <param name="api"></param>
        /// <param name="customerId"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static HuFuResult GetHufuApi(string api, string customerId, string paramList)
        {
            // Nothing is URL-encoded here, so paramList must already be a query fragment. For
            // example, api "x" with paramList "a=1&b=2" gives HUFU_URL +
            // "?method=x&app_key=…&customerId=1000001&a=1&b=2".
            string url = $"{HUFU_URL}?method={api}&app_key={APP_KEY}&customerId={customerId}&{paramList}";
            HuFuResult a = GetHufuApi(APP_KEY, SECRET_KEY, SIGN_PWD, url, paramList);
            return a;
        }

        /// <summary>
        /// 调用img下的api,GET方法,默认采用 CUSTOMER_ID:1000001
        /// </summary>
        /// <param name="api"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static HuFuResult GetHufuApi(string api, string paramList)
        {
            // Uses the fixed CUSTOMER_ID "1000001".
            return GetHufuApi(api, CUSTOMER_ID, paramList);
        }

        /// <summary>
        /// 调用img下的api,POST方法
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="signPwd"></param>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static HuFuResult PostHufuApi(string appKey, string appSecret, string signPwd, string url, string data)
        {
            HuFuResult res = new HuFuResult();

            //初始化 Http请求
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            Credentials credentials = new Credentials(appKey, appSecret);
            request.Method = "POST";
            request.ContentType = "application/json";
            // POST sends the body as JSON and allows 30 seconds.
            request.Timeout = 30 * 1000;
            try
            {
                // Unlike the GET path, the body string is handed to DoSign. The reply and error
                // handling below match GetHufuApi step for step.
                HttpWebResponse response = request.DoSign(credentials, signPwd, data, true).GetResponse() as HttpWebResponse;

                if (response != null)
                {
                    if (response.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string result = sr.ReadToEnd();
                            res.Result=result;
                        }
                    }
                    else
                    {
                        res.Error = new HuFuError();
                        res.Error.Code = "500";
                        res.Error.Status = response.StatusCode.ToString();
                        res.Error.Message = response.StatusCode.ToString();
                    }
                    response.Close();
                }
            }
            catch (WebException ex)
            {
                res.Error = new HuFuError();
                using (HttpWebResponse response = ex.Response as HttpWebResponse)
                {
                    if (response != null)
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string str = sr.ReadToEnd();
                            res.Error = HuFuError.Parse(str);
                        }
                    }
                    else
                    {
                        res.Error.Code = "404";
                        res.Error.Status = ex.Status.ToString();
                        res.Error.Message = ex.Message;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 调用img下的api,POST方法
        /// </summary>
        /// <param name="api"></param>
        /// <param name="customerId"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static HuFuResult PostHufuApi(string api, string customerId, string data)
        {
            // The POST URL carries only method, app key and customer id; every other parameter
            // travels in the JSON body.
            string url = $"{HUFU_URL}?method={api}&app_key={APP_KEY}&customerId={customerId}";
            HuFuResult Result = PostHufuApi(APP_KEY, SECRET_KEY, SIGN_PWD, url, data);
            return Result;
        }

        /// <summary>
        /// 调用img下的api,POST方法,默认采用 CUSTOMER_ID:1000001
        /// </summary>
        /// <param name="api"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static HuFuResult PostHufuApi(string api,string data)
        {
            return PostHufuApi(api, CUSTOMER_ID, data);
        }

        /// <summary>
        /// Decrypts a Base64 DES string into UTF-8 text, using the default CBC mode with PKCS7
        /// padding. Null, empty or non-Base64 input is returned unchanged. A CryptographicException
        /// from a wrong key or bad padding is not caught, and during the static constructor it
        /// surfaces as a TypeInitializationException.
        /// </summary>
        private static string Parse(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            byte[] keyByet = Encoding.UTF8.GetBytes(key);
            byte[] ivByet = Encoding.UTF8.GetBytes(iv);

            byte[] inputByteArray = null;

            try
            {
                inputByteArray = Convert.FromBase64String(content);
            }
            catch (FormatException fe)
            {
                // A Base64 failure is only printed to the console, and the input is returned as it
                // was.
                Console.WriteLine(fe.ToString());
                return content;
            }
            
            string outStr = null;                       
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            using (MemoryStream ms = new MemoryStream())
            {
                // In write mode, the decryptor writes plaintext into ms as ciphertext is pushed
                // through cst.
                using (CryptoStream cst = new CryptoStream(ms, des.CreateDecryptor(keyByet, ivByet), CryptoStreamMode.Write))
                {

                    cst.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock decrypts the last block and strips its padding. Reading ms
                    // before this call would miss the final bytes.
                    cst.FlushFinalBlock();
                    if (ms.Length >= 0)
                    {
                        outStr = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    }

                }
            }
            
            return outStr;

        }
    }
}
