// Stand-in for the vendor back end's order-access log (YchService): the program reports every hand-over of orders to
// a courier's system (user, IP, machine id, courier address, order ids, courier) and the back end keeps the entries
// in "YchOrderLogs".
using System;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndYch
    {
        /// <summary>param1 user id, param2 IP, param3 machine id, param4 courier URL, param5 order ids (comma list),
        /// param6 courier name; answers the number of orders logged.</summary>
        [Action("YchService", "SendOrder")]
        public static string SendOrder(Request r)
        {
            string[] orderIds = BackEnd.Param(r, 5).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Store.Current.List("YchOrderLogs").Add(new JObject
            {
                ["OrganId"] = BackEnd.OrganId(r),
                ["UserId"] = BackEnd.Param(r, 1),
                ["Ip"] = BackEnd.Param(r, 2),
                ["Sid"] = BackEnd.Param(r, 3),
                ["Url"] = BackEnd.Param(r, 4),
                ["OrderIds"] = new JArray(orderIds),
                ["Carrier"] = BackEnd.Param(r, 6),
                ["Time"] = DateTime.Now,
            });
            return orderIds.Length.ToString();
        }
    }
}
