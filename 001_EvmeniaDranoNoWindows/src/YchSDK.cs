using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Evmenia.DranoNo.Windows.Trans;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 订单访问日志：每次把订单数据交给快递公司后，向后台报告操作人、IP、机器码、快递接口地址和订单号
    /// </summary>
    public static class YchSDK
    {
        public static void SendOrder(string userId, string ip, string sid, string url, string orderId, string carrierName)
        {
            SendOrder(userId, ip, sid, url, new List<string> { orderId }, carrierName);
        }

        /// <summary>
        /// 报告失败只记日志，不影响面单的处理
        /// </summary>
        public static void SendOrder(string userId, string ip, string sid, string url, List<string> orderIds, string carrierName)
        {
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection form = new NameValueCollection();
            form.Add("service", "YchService");
            form.Add("action", "SendOrder");
            form.Add("param1", userId);
            form.Add("param2", ip);
            form.Add("param3", sid);
            form.Add("param4", url);
            form.Add("param5", string.Join(",", orderIds));
            form.Add("param6", carrierName);
            string text = client.Post(Utility.GetHttpServerAddress(), form);
            if (client.StatusCode != HttpStatusCode.OK || Utility.ParseError(text) != null)
            {
                Utility.WriteLine("订单访问日志发送失败：" + text);
            }
        }
    }
}
