/*
 * Talks to a courier order service through HTTP form posts: each request is built as XML, signed,
 * posted, and the XML reply becomes a YTOOrderResponse. PostOrder serialises a YTOOrderRequest
 * through ToXml, which pulls sender, receiver and item fragments from YtoMember and YtoItem.
 * CancelOrder builds its withdraw XML inline. Both methods send the XML, the client id and a
 * digest from Sign, choose the base address by comparing the client id with DEV_CLIENT_ID, and
 * turn a non-OK HTTP status into an error response without parsing. ParseResponse reads the
 * success flag, then the reason or the waybill fields, and reports its own failures with codes 15
 * and 16.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Collections.Specialized;
using System.Xml;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 圆通快递接口
    /// </summary>
    public class YTOApi
    {
        /// <summary>
        /// 商用服务URL
        /// </summary>
        public static string SERVER_URL
        {
            // Read from the application settings on each access, so a changed setting applies to
            // the next request.
            get { return Properties.Settings.Default.YTOServerAddress; }
        }

        /// <summary>
        /// 模拟环境Client Id
        /// </summary>
        public const string DEV_CLIENT_ID = "YOUR_DEV_CLIENT_ID";

        /// <summary>
        /// 模拟环境parternId
        /// </summary>
        public const string DEV_PARTERN_ID = "YOUR_DEV_PARTNER_ID";

        /// <summary>
        /// 模拟服务URL
        /// </summary>
        public static string DEV_SERVER_URL
        {
            get { return Properties.Settings.Default.YTOServerAddress; }
        }

        /// <summary>
        /// 提交电子面单订单
        /// </summary>
        public static YTOOrderResponse PostOrder(YTOOrderRequest order, string clientId, string parternId)
        {
            // The XML goes out as the logistics_interface field, and data_digest carries Sign of
            // that exact string, so the XML must stay unchanged between signing and sending.
            string reqXml = order.ToXml();
            Trans.MyWebClient web = new Trans.MyWebClient();
            web.Encoding = Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("clientId", clientId);
            nvc.Add("logistics_interface", reqXml);
            nvc.Add("data_digest", Sign(reqXml, parternId));
            ResponseResult rep = new ResponseResult();
            // The endpoint path is appended directly to the base address, so the address needs its
            // trailing separator. DEV_SERVER_URL is used only when clientId equals DEV_CLIENT_ID;
            // otherwise SERVER_URL is used.
            rep.Text = web.Post((DEV_CLIENT_ID.Equals(clientId) ? DEV_SERVER_URL : SERVER_URL) + "CommonOrderModeBServlet.action", nvc);
            rep.Status = web.StatusCode;
            web = null;
            YTOOrderResponse result = null;
            // Only a 200 status reaches the parser. Any other status gives an error response whose
            // ErrorCode is the status name, for example NotFound, and the reply text is not read.
            if (rep.Status == HttpStatusCode.OK)
            {
                result = YTOOrderResponse.ParseResponse(rep.Text);
            }
            else
            {
                result = new YTOOrderResponse();
                result.IsError = true;
                result.ErrorCode = rep.Status.ToString();
                result.ErrorMessage = "无法访问圆通服务";
            }
            // OrderId is overwritten with the request's tradeNo even when the reply held its own
            // tradeNo, so the result always matches the order that was sent.
            result.OrderId = order.tradeNo;
            return result;
        }

        /// <summary>
        /// Withdraws an order through the same endpoint, signing and status handling as PostOrder.
        /// orderId is passed without the LP prefix, which the template adds to form txLogisticID.
        /// </summary>
        public static YTOOrderResponse CancelOrder(string orderId, string mailNo, string clientId, string parternId)
        {
            // For orderId 908579193184457 the txLogisticID element becomes LP908579193184457, the
            // same LP plus tradeNo form used when the order was posted.
            string reqXml = string.Format(@"<UpdateInfo>
	<logisticProviderID>YTO</logisticProviderID>
	<clientID>{0}</clientID>
	<txLogisticID>LP{1}</txLogisticID>
	<mailNo>{2}</mailNo>
	<infoType>INSTRUCTION</infoType>
	<infoContent>WITHDRAW</infoContent>
</UpdateInfo>", clientId, orderId, mailNo);
            Trans.MyWebClient web = new Trans.MyWebClient();
            web.Encoding = Encoding.UTF8;
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("clientId", clientId);
            nvc.Add("logistics_interface", reqXml);
            nvc.Add("data_digest", Sign(reqXml, parternId));
            ResponseResult rep = new ResponseResult();
            rep.Text = web.Post((DEV_CLIENT_ID.Equals(clientId) ? DEV_SERVER_URL : SERVER_URL) + "CommonOrderModeBServlet.action", nvc);
            rep.Status = web.StatusCode;
            web = null;
            YTOOrderResponse result = null;
            if (rep.Status == HttpStatusCode.OK)
            {
                result = YTOOrderResponse.ParseResponse(rep.Text);
            }
            else
            {
                result = new YTOOrderResponse();
                result.IsError = true;
                result.ErrorCode = rep.Status.ToString();
                result.ErrorMessage = "无法访问圆通服务";
            }
            // As in PostOrder, the caller's orderId replaces whatever tradeNo the reply carried.
            result.OrderId = orderId;
            return result;
        }

        /// <summary>
        /// 测试方法
        /// </summary>
        public static void TestPostOrder()
        {
            // Posts a fixed sample order with DEV_CLIENT_ID and DEV_PARTERN_ID and discards the
            // response, so it only runs the request path.
            YTOOrderRequest order = new YTOOrderRequest();
            order.clientID = YTOApi.DEV_CLIENT_ID;
            order.tradeNo = "2007082300225715";
            order.txLogisticID = "LP" + order.tradeNo;
            order.orderType = 1;
            order.serviceType = 1;
            order.sender = new YtoMember();
            order.sender.name = "测试发件人";
            order.sender.postCode = "310013";
            order.sender.phone = "231234134";
            order.sender.mobile = "13800000000";
            order.sender.prov = "上海市";
            order.sender.city = "上海市,青浦区";
            order.sender.address = "盈港东路7766号";
            order.receiver = new YtoMember();
            order.receiver.name = "李四";
            order.receiver.postCode = "100000";
            order.receiver.phone = "231234134";
            order.receiver.mobile = "13800000000";
            order.receiver.prov = "广西壮族自治区";
            order.receiver.city = "王林市";
            order.receiver.address = "神速镇新龙科技大厦9层";
            order.items = new List<YtoItem>();
            YtoItem item = new YtoItem();
            item.itemName = "拖鞋";
            order.items.Add(item);

            YTOApi.PostOrder(order, YTOApi.DEV_CLIENT_ID, YTOApi.DEV_PARTERN_ID);
        }


        public static void TestCancelOrder()
        {
            // Cancels a fixed sample order and mail number with the development credentials; the
            // result is kept in a local that nothing reads.
            var ret = YTOApi.CancelOrder("908579193184457", "858691261113", YTOApi.DEV_CLIENT_ID, YTOApi.DEV_PARTERN_ID);
        }

        /// <summary>
        /// 数据签名
        /// </summary>
        public static string Sign(string xmldata, string partnerId)
        {
            // The digest is MD5 over the UTF-8 bytes of the XML with the partner id appended
            // directly, then Base64 encoded. The 16-byte hash always gives a 24-character string
            // ending in ==.
            var md5 = System.Security.Cryptography.MD5.Create();
            var data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(xmldata + partnerId));
            return Convert.ToBase64String(data);
        }
    }



    /// <summary>
    /// Base for request bodies; each subclass returns the complete XML document that gets signed
    /// and sent.
    /// </summary>
    public abstract class YtoBaseRequest
    {
        public abstract string ToXml();
    }

    /// <summary>
    /// 圆通电子面单提交请求
    /// </summary>
    public class YTOOrderRequest : YtoBaseRequest
    {
        public string clientID;
        public string logisticProviderID;  //固定值：YTO
        public string txLogisticID;  //客户物流单号, LP+tradeNo
        public string tradeNo;   //13-18位，物流订单号（详询圆通），交易号，订单号
        public int type = 1;   //固定值1
        public double totalServiceFee = 1;   //total-service-fee,非必要 1
        public double codSplitFee = 1;    //cod-split-fee，非必要1
        public int orderType = 1;    //all>0
        public int serviceType = 1;  //all>0
        public YtoMember sender;   //非必要
        public YtoMember receiver;  //非必要
        DateTime sendStartTime = DateTime.Now; ////非必要
        DateTime sendEndTime = DateTime.Now; ////非必要
        public double goodsValue = 1; ////非必要
        public double totalValue = 1;//orderType = 3 and totalValue >0
        public double itemsValue = 1;////非必要
        public double itemsWeight = 1;////非必要
        public int special = 1;////非必要
        public double insuranceValue = 1;////非必要
        public List<YtoItem> items;//非空
        public string remark;////非必要

        public override string ToXml()
        {
            StringBuilder sb = new StringBuilder("<RequestOrder>");
            // clientID fills both the clientID and customerId elements, and logisticProviderID is
            // written as the literal YTO.
            sb.AppendFormat("<clientID>{0}</clientID><logisticProviderID>YTO</logisticProviderID><customerId>{1}</customerId><txLogisticID>{2}</txLogisticID><tradeNo>{3}</tradeNo>",
                clientID, clientID, txLogisticID, tradeNo);
            // The doubles are formatted with the current culture, so a value of 1.5 comes out as
            // 1.5 or 1,5 depending on the machine's number settings.
            sb.AppendFormat("<totalServiceFee>{0}</totalServiceFee><codSplitFee>{1}</codSplitFee><orderType>{3}</orderType><serviceType>{4}</serviceType><flag>0</flag>",
                totalServiceFee, codSplitFee, 1, orderType, serviceType);
            // A null sender or receiver leaves its element out entirely rather than writing an
            // empty one.
            if (sender != null)
            {
                sb.Append(sender.ToSenderXml());
            }
            if (receiver != null)
            {
                sb.Append(receiver.ToReceiverXml());
            }
            // Both send times are private and set when the request object is created, so both
            // carry that moment in year-month-day hour:minute:second form.
            sb.AppendFormat("<sendStartTime>{0}</sendStartTime>", sendStartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendFormat("<sendEndTime>{0}</sendEndTime>", sendEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendFormat("<goodsValue>{0}</goodsValue>", goodsValue);
            sb.AppendFormat("<itemsValue>{0}</itemsValue>", itemsValue);
            sb.AppendFormat("<insuranceValue>{0}</insuranceValue>", insuranceValue);
            sb.AppendFormat("<special>{0}</special>", special);
            // The remark and the item name are escaped as XML text, while the member fields below
            // are wrapped in CDATA.
            sb.AppendFormat("<remark>{0}</remark>", System.Security.SecurityElement.Escape(remark));
            sb.AppendFormat("<type>{0}</type>", type);
            sb.AppendFormat("<totalValue>{0}</totalValue>", totalValue);
            sb.AppendFormat("<itemsWeight>{0}</itemsWeight>", itemsWeight);
            // A null items list leaves the element out, while an empty list still writes an empty
            // items pair.
            if (items != null)
            {
                sb.Append("<items>");
                foreach (var item in items)
                {
                    sb.Append(item.ToXml());
                }
                sb.Append("</items>");
            }
            sb.Append("</RequestOrder>");
            return sb.ToString();
        }
    }


    /// <summary>
    /// 圆通成员信息
    /// </summary>
    public class YtoMember
    {
        public string name;
        public string postCode;
        public string phone;
        /// <summary>
        /// 手机，部分字段空就出问题，非必要
        /// </summary>
        public string mobile;
        /// <summary>
        /// 省(直辖市)名称
        /// </summary>
        public string prov;
        public string city;
        public string address;

        /// <summary>
        /// Both wrappers share ToXmlBody, so sender and receiver carry the same seven child
        /// elements in the same order.
        /// </summary>
        public string ToSenderXml()
        {
            return string.Format("<sender>{0}</sender>", ToXmlBody());
        }

        public string ToReceiverXml()
        {
            return string.Format("<receiver>{0}</receiver>", ToXmlBody());
        }

        /// <summary>
        /// Each of the seven values passes through Utility.FormatXmlCDATA before it is placed in
        /// its element, in the fixed order name, postCode, phone, mobile, prov, city, address.
        /// </summary>
        protected string ToXmlBody()
        {
            return string.Format(
@"<name>{0}</name><postCode>{1}</postCode><phone>{2}</phone><mobile>{3}</mobile><prov>{4}</prov><city>{5}</city><address>{6}</address>",
                Utility.FormatXmlCDATA(name),
                Utility.FormatXmlCDATA(postCode),
                Utility.FormatXmlCDATA(phone),
                Utility.FormatXmlCDATA(mobile),
                Utility.FormatXmlCDATA(prov),
                Utility.FormatXmlCDATA(city),
                Utility.FormatXmlCDATA(address));
        }
    }

    /// <summary>
    /// 圆通运单明细
    /// </summary>
    public class YtoItem
    {
        public string itemName;
        public int number = 1;
        public double itemValue = 1;
        /// <summary>
        /// number and itemValue default to 1, so an item with only itemName set is written with
        /// number 1 and itemValue 1.
        /// </summary>
        public string ToXml()
        {
            return string.Format("<item><itemName>{0}</itemName><number>{1}</number><itemValue>{2}</itemValue></item>",
                System.Security.SecurityElement.Escape(itemName), number, itemValue);
        }
    }



    /// <summary>
    /// IsError starts false; the parser and the API methods set it together with ErrorCode and
    /// ErrorMessage whenever a request fails.
    /// </summary>
    public abstract class YtoBaseResponse
    {
        public string ErrorCode;
        public string ErrorMessage;
        /// <summary>
        /// 该订单是否发生错误
        /// </summary>
        public bool IsError = false;
    }

    public class YTOOrderResponse : YtoBaseResponse
    {
        public string OrderId;
        public string Mailno;
        public string DestSite;

        /// <summary>
        /// Builds the response from the reply text without letting exceptions escape, because parse
        /// failures are caught and turned into an error response.
        /// </summary>
        public static YTOOrderResponse ParseResponse(string result)
        {
            YTOOrderResponse response = new YTOOrderResponse();
            // A null or empty reply skips parsing and gives error code 15.
            if (!string.IsNullOrEmpty(result))
            {
                //解析结果
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(result);
                    XmlNode xsnode = doc.SelectSingleNode("/Response/success");
                    if (xsnode != null)
                    {
                        // bool.Parse accepts only true or false, in any case; any other success
                        // text throws and is reported through the catch with code 16.
                        response.IsError = !bool.Parse(xsnode.InnerText);
                        if (response.IsError)
                        {
                            //获取错误信息
                           XmlNode reason = doc.SelectSingleNode("/Response/reason");
                           if (reason != null)
                           {
                               response.ErrorCode = reason.InnerText;
                               // The reason text is kept as ErrorCode unchanged and is also mapped
                               // to a readable message.
                               response.ErrorMessage = ParseErrorMessage(response.ErrorCode);
                           }
                        }
                        else
                        {
                            //获取运单信息
                            var xn1 = doc.SelectSingleNode("/Response/orderMessage/tradeNo");
                            if (xn1 != null)
                            {
                                response.OrderId = xn1.InnerText;
                            }
                            var xn2 = doc.SelectSingleNode("/Response/orderMessage/mailNo");
                            if (xn2 != null)
                            {
                                response.Mailno = xn2.InnerText;
                            }
                            // bigPen is stored as DestSite. Any of the three waybill elements may
                            // be missing, which leaves its field null.
                            var xn3 = doc.SelectSingleNode("/Response/orderMessage/bigPen");
                            if (xn3 != null)
                            {
                                response.DestSite = xn3.InnerText;
                            }
                           
                        }
                    }
                    else
                    {
                        // A well-formed reply with no Response/success node is reported with code
                        // 16, the same code as a load or parse failure.
                        response.IsError = true;
                        response.ErrorCode = "16";
                        response.ErrorMessage = "Xml数据异常，缺少success";
                    }
                    doc = null;
                }
                catch (Exception e)
                {
                    // The full exception goes to the log, while the response keeps only its
                    // message after a fixed prefix.
                    Utility.WriteLine(e.ToString());
                    response.IsError = true;
                    response.ErrorCode = "16";
                    response.ErrorMessage = "Xml数据异常:" + e.Message;
                }
            }
            else
            {
                response.IsError = true;
                response.ErrorCode = "15";
                response.ErrorMessage = "缺少响应数据";
            }
            return response;
        }

        /// <summary>
        /// Maps a reason code to message text. For example, S02 returns the digital-signature
        /// message, S06 falls to the unknown-error case, and a four-character code such as S010
        /// fails the length test and is returned unchanged.
        /// </summary>
        private static string ParseErrorMessage(string code)
        {
            if (code.StartsWith("S0") && code.Length <= 3)
            {
                switch (code)
                {
                    case "S01":
                        return "错误的XML格式";
                    case "S02":
                        return "错误的数字签名";
                    case "S03":
                        return "错误的物流公司";
                    case "S04":
                        return "错误的通知类型";
                    case "S05":
                        return "错误的通知内容";
                    case "S07":
                        return "系统异常，请重试";
                    case "S08":
                        return "错误的电商平台";
                    default:
                        return "未知错误";
                }
            }
            else if ("system error".Equals(code))
            {
                return "圆通系统错误";
            }
            else
            {
                // Unrecognised codes, including an empty reason, are returned as they are, so
                // ErrorMessage then equals ErrorCode.
                return code;
            }
        }
    }
}
