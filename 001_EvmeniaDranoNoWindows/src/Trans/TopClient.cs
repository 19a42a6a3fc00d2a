/*
 * Wraps the Top.Api SDK client. It holds a trimmed app key, a secret and an optional session, and
 * sends requests in JSON format to Utility.ApiServerAddress. Request tries again after network
 * exceptions and after error responses that IsRetryable accepts, up to four attempts, and returns
 * the last response.
 */
using System;
using Top.Api;
using Top.Api.Request;

namespace Evmenia.DranoNo.Windows.Trans
{
    /// <summary>
    /// 淘宝网与银狐商家管理系统之间的网络交互实现类
    /// </summary>
    public class TopClient
    {
        public string PortalUrl
        {
            get { return portalUrl; }
            set { portalUrl = value; }
        }
        
        private string appkey = null;
        private string appsecret = null;
        private string session = null;
        private string portalUrl = null;

        public TopClient(string appkey, string appsecret)
        {
            this.appkey = appkey.Trim();
            this.appsecret = appsecret.Trim();
            this.PortalUrl = Utility.ApiServerAddress;
        }

        /// <summary>
        /// session may be null for calls that need none; key and secret are trimmed and so must not
        /// be null.
        /// </summary>
        public TopClient(string appkey, string appsecret, string session)
        {
            this.appkey = appkey.Trim();
            this.appsecret = appsecret.Trim();
            if (session != null)
            {
                this.session = session.Trim();
            }
            this.PortalUrl = Utility.ApiServerAddress;
        }

        public T Request<T>(ITopRequest<T> req) where T : TopResponse
        {
            // A new SDK client is built on each call, so a changed PortalUrl takes effect on the
            // next request.
            DefaultTopClient c = new DefaultTopClient(PortalUrl, appkey, appsecret, TopConstants.FORMAT_JSON);
            c.SetTopLogger(new DefaultTopLogger());

            T rsp = null;

            int retry = 0;
            // The wait grows with each retryable error: 500, 1000, 3000, then 5000 ms. The loop
            // ends after four attempts.
            int[] times = new int[]{500,1000,3000,5000,10000};
            do
            {
                try
                {
                    rsp = c.Execute<T>(req, session);
                    if (rsp.IsError)
                    {
                        if (!IsRetryable(rsp))
                        {
                            break;//非可重试错误[专门用于规避subErrCode带"isp"字样却非isp错误]
                        }
                        System.Threading.Thread.Sleep(times[retry]);
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    // An exception is only logged and counts as an attempt, with no wait. If every
                    // attempt throws, null is returned.
                    Console.WriteLine(req.GetType().Name+" network abort:"+e);
                }
                retry++;
            } while (retry < 4);

            return rsp;
        }

        /// <summary>
        /// 判断某淘宝API错误是否可以重试
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static bool IsRetryable(Top.Api.TopResponse response)
        {
            // Example: ErrCode 7 returns false. ErrCode 15 or 520 goes on to the sub-code check
            // and is retryable only when the trimmed sub-code starts with isp.
            if (int.Parse(response.ErrCode) < 100&&int.Parse(response.ErrCode)!=15)
            {
                return false;
            }

            if ((response.SubErrCode != null) && response.SubErrCode.Trim().StartsWith("isp."))//服务端异常
            {
                return true;
            }

            return false;
        }
    }
}
