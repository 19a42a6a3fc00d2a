/*
 * Holds an app key, secret, optional session token and portal address, and sends typed requests
 * through a DefaultJdClient that asks for JSON. Every constructor trims the key and secret and
 * takes the portal address from application settings; the session-only constructor falls back to
 * the class constants. Request makes at most four attempts. It stops at the first non-error
 * response or at an error IsRetryable rejects, sleeps between retryable errors, and retries at
 * once after an exception. It returns the last response, or null if every attempt threw.
 */
using System;

using Telvovio.Api.Request;
using Telvovio.Api.Response;
using Telvovio.Api;

namespace Evmenia.DranoNo.Windows.Trans
{
    /// <summary>
    /// 京东平台通讯客户端
    /// </summary>
    public class JdClient
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        public const string APPKEY = "YOUR_JD_APP_KEY";
        /// <summary>
        /// 应用密钥
        /// </summary>
        public const string APPSECRET = "YOUR_JD_APP_SECRET";
        /// <summary>
        /// 回调地址
        /// </summary>
        public const string REDIRECT_URL = "http://www.callback-site.example/jd/";
        /// <summary>
        /// 京东服务器
        /// </summary>
        public static string JDAPI_URL { get { return Properties.Settings.Default.JdServerAddress; } }

        /// <summary>
        /// 平台服务器地址
        /// </summary>
        public String PortalUrl
        {
            get { return portalUrl; }
            set { portalUrl = value; }
        }

        private string appkey = null;
        private string appsecret = null;
        private string session = null;
        private string portalUrl = null;

        /// <summary>
        /// 初始化构造函数
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        public JdClient(String appkey, String appsecret)
        {
            // Trim is called directly, so a null key or secret throws NullReferenceException here.
            this.appkey = appkey.Trim();
            this.appsecret = appsecret.Trim();
            this.PortalUrl = JdClient.JDAPI_URL;
        }

        /// <summary>
        /// 初始化带有令牌的构造函数
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        /// <param name="session"></param>
        public JdClient(String appkey, String appsecret, String session)
        {
            this.appkey = appkey.Trim();
            this.appsecret = appsecret.Trim();
            // A null session is allowed and stays null; it is passed as-is to every Execute call.
            if (session != null)
            {
                this.session = session.Trim();
            }
            this.PortalUrl = JdClient.JDAPI_URL;
        }

        /// <summary>
        /// 用默认的AppKey和AppSecret生成带有访问令牌的Client对象
        /// </summary>
        /// <param name="session">访问令牌</param>
        public JdClient(String session)
            : this(APPKEY, APPSECRET, session)
        {
        }

        /// <summary>
        /// 调用JD服务器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="req"></param>
        /// <returns></returns>
        public T Request<T>(IJdRequest<T> req) where T : JdResponse
        {
            // A new underlying client is built on each call, so a PortalUrl change takes effect on
            // the next request.
            IJdClient client = new DefaultJdClient(this.PortalUrl, this.appkey, this.appsecret, "json");
            // Stays null only if all four attempts throw before Execute returns.
            T resp = null;
            int retryCount = 0;
            // Indexed by retryCount, which runs 0 to 3, so the wait grows with each retryable
            // error: 500 ms after the first attempt, 1000 ms after the second.
            int[] sleepTimes = new int[] { 500, 1000, 3000, 5000, 10000 };
            do
            {
                try
                {
                    resp = client.Execute<T>(req, this.session);
                    if (resp.IsError)
                    {
                        if (!IsRetryable(resp))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(sleepTimes[retryCount]);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    // The failure is only written to the console; there is no sleep, and resp
                    // keeps whatever an earlier attempt returned.
                    Console.WriteLine(req.GetType().Name + " network abort:" + e);
                }
            } while (++retryCount < 4);

            return resp;
        }

        /// <summary>
        /// 判断是否是错误重试
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static bool IsRetryable(JdResponse response)
        {
            // Always false, so Request returns any error response after its first attempt without
            // sleeping.
            return false;
        }
    }
}
