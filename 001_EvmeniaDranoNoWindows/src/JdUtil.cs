/*
 * Maps numeric logistics company ids to short carrier codes in both directions, and fetches a
 * ware, a SKU or an order through JdClient for a given shop account. Each fetch builds a request,
 * opens a client with the session key that Utility.GetSessionKey returns for the account, and
 * parses the JSON text from the response. Wares and SKUs come back as a JsonObject, while orders
 * go on to TBTradeManager.ParseTradeFromJd to become a Trade. A null response, an error response,
 * a missing payload or a parse exception all give null, and only exceptions are logged.
 */
using System;
using System.IO;
using Telvovio.Api;
using Telvovio.Api.Request;
using Telvovio.Api.Response;
using Evmenia.DranoNo.Windows.Trans;
using Jayrock.Json;
using System.Collections.Generic;
using Top.Api.Domain;
using Evmenia.DranoNo.Windows.Dbase;

namespace Evmenia.DranoNo.Windows
{
    public class JdUtil
    {

        #region 静态属性

        /// <summary>
        /// Keyed by logistics company id. It is filled once in the static constructor and only read
        /// afterwards. Every code value in it is distinct, so the reverse lookup in GetLogisticsId
        /// can match at most one key.
        /// </summary>
        private static Dictionary<long, string> logisticsMap;

        #endregion

        #region 静态构造函数

        /// <summary>
        /// 京东物流公司对应表
        /// </summary>
        static JdUtil()
        {
            // The static constructor runs before any static member is first used, so the lookups
            // below always see a filled map.
            logisticsMap = new Dictionary<long, string>();
            logisticsMap[470L] = "STO";   //申通
            logisticsMap[467L] = "SF";   //顺丰
            logisticsMap[465L] = "EMS";  //邮政
            logisticsMap[463L] = "YTO";  //圆通
            logisticsMap[1499L] = "ZTO";  // 中通
            logisticsMap[1409L] = "ZJS";  // 宅急送
            logisticsMap[1549L] = "YCT";  // 速必达
            logisticsMap[1274L] = "OTHER";   //其他
            logisticsMap[1327L] = "YUNDA";   //韵达速递
            logisticsMap[2094L] = "FAST";   //快捷
            logisticsMap[2096L] = "FEDEX";   //联邦
            logisticsMap[2100L] = "UAPEX";   //全一
            logisticsMap[2105L] = "SURE";    //速尔
            logisticsMap[2009L] = "TTKDEX";  //天天
            logisticsMap[1747L] = "UC";      //优速
            logisticsMap[1748L] = "HTKY";    //汇通
            logisticsMap[2016L] = "QFKD";    //全峰
            logisticsMap[2460L] = "CNEX";    //长宇
            logisticsMap[2462L] = "HOAU";    //宏傲
            logisticsMap[2130L] = "DBL";     //德邦
            logisticsMap[2465L] = "GTO";     //国通
            logisticsMap[2461L] = "XB";      //新邦
            logisticsMap[2170L] = "POSTB";   //邮政小包
            logisticsMap[2171L] = "POST";    //邮政包裹
            logisticsMap[3044L] = "QRT";     //全日通
            logisticsMap[5419L] = "CRE";      //华企
        }

        #endregion

        /// <summary>
        /// 取得京东物流供应商代码
        /// </summary>
        /// <param name="id">准确的供应商ID,未知时，请使用代码取值</param>
        /// <returns>供应商代码</returns>
        public static string GetLogisticsCode(long id)
        {
            // An unknown id falls back to "OTHER" instead of throwing. Because "OTHER" is stored
            // under 1274, an unknown id passed to GetLogisticsCode and then to GetLogisticsId
            // comes back as 1274, not as the original id.
            if (logisticsMap.ContainsKey(id))
            {
                return logisticsMap[id];
            }
            else
            {
                return "OTHER";
            }
        }

        public static long GetLogisticsId(string code)
        {
            // This is a linear scan over all entries, and string.Equals is ordinal and
            // case-sensitive. For example "sto" or a null code finds nothing.
            foreach (long key in logisticsMap.Keys)
            {
                if (logisticsMap[key].Equals(code))
                {
                    return key;
                }
            }
            // Zero means no code matched. No key in the map is zero, so the value cannot be
            // mistaken for a real id.
            return 0;
        }

        /// <summary>
        /// 取得单个商品信息
        /// </summary>
        /// <param name="numIid">商品ID</param>
        /// <param name="nick">店铺帐户</param>
        /// <param name="fields">字段列表，以,分隔</param>
        /// <returns>商品信息</returns>
        public static JsonObject GetWare(long numIid, string nick, string fields)
        {
            WareGetRequest req = new WareGetRequest();
            req.fields = fields;
            req.wareId = numIid.ToString();
            // A new client is built on every call, using the session key for the given shop
            // account.
            JdClient client = new JdClient(Utility.GetSessionKey(nick));
            WareGetResponse response = client.Request<WareGetResponse>(req);
            // Any of these three checks failing returns null without logging, so callers cannot
            // tell a rejected request from a missing ware.
            if (response != null && !response.IsError && response.ware != null)
            {
                JsonObject itemObject = new JsonObject();
                try
                {
                    // The ware arrives as JSON text and is parsed into itemObject. If parsing
                    // throws, the exception is logged and null is returned, the same result as a
                    // failed request.
                    itemObject.Import(new JsonTextReader(new StringReader(response.ware)));
                    return itemObject;
                }
                catch (Exception e)
                { Utility.WriteLine(e.ToString()); return null; }
            }
            return null;
        }

        /// <summary>
        /// 取得单个商品SKU信息
        /// </summary>
        /// <param name="skuId">SKU ID</param>
        /// <param name="nick">店铺帐户</param>
        /// <param name="fields">字段列表，以,分隔</param>
        /// <returns>SKU信息</returns>
        public static JsonObject GetSku(long skuId, string nick, string fields)
        {
            WareSkuGetRequest req = new WareSkuGetRequest();
            req.fields = fields;
            req.skuId = skuId.ToString();
            JdClient client = new JdClient(Utility.GetSessionKey(nick));
            WareSkuGetResponse response = client.Request<WareSkuGetResponse>(req);
            // Same checks and parse as in GetWare, applied to the sku payload.
            if (response != null && !response.IsError && response.sku != null)
            {
                JsonObject itemObject = new JsonObject();
                try
                {
                    itemObject.Import(new JsonTextReader(new StringReader(response.sku)));
                    return itemObject;
                }
                catch (Exception e)
                { Utility.WriteLine(e.ToString()); return null; }
            }
            return null;
        }

        public static Trade GetTrade(long orderId, string nick, string fields)
        {
            OrderGetRequest req = new OrderGetRequest();
            req.orderId = orderId.ToString();
            // The caller's comma-separated field list goes into optionalFields, not fields as in
            // the other two requests.
            req.optionalFields = fields;
            JdClient client = new JdClient(Utility.GetSessionKey(nick));
            OrderGetResponse response = client.Request<OrderGetResponse>(req);
            if (response != null && !response.IsError && response.orderDetailInfo != null)
            {
                JsonObject itemObject = new JsonObject();
                try
                {
                    itemObject.Import(new JsonTextReader(new StringReader(response.orderDetailInfo)));
                    // The try also covers ParseTradeFromJd, so an exception thrown while
                    // converting the order is logged and yields null as well.
                    return TBTradeManager.ParseTradeFromJd(nick, itemObject);
                }
                catch (Exception e)
                { Utility.WriteLine(e.ToString()); return null; }
            }
            return null;
        }

    }
}
