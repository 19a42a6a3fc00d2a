/*
 * Sends order data to a courier server and turns its XML replies into per-order results, and also
 * sends print payloads to a print service on the local machine. Each request method follows one
 * path: entity ToXml and ArrayToXml build the XML, which is UTF-8 encoded, base64 encoded and
 * signed with Sign, then posted as a form through MyWebClient. The reply is parsed into a
 * dictionary that already holds one response object for every requested id, so every id comes back
 * with an entry even when the reply leaves it out. Transport or parse failures stamp all entries
 * at once through the response classes' SetErrorResponse helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.Security.Cryptography;
using System.Xml;
using Evmenia.DranoNo.Windows.Trans;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// Each request method posts a form with the fields partnerid, version, request, xmldata and
    /// validation. It then maps the reply's child nodes onto the seeded result dictionary by id and
    /// returns that dictionary to the caller.
    /// </summary>
    public class YundaApi
    {
        /// <summary>
        /// Base address for production calls. The request methods append relative paths such as
        /// order_interface/... directly, so the setting must already end with its path separator.
        /// </summary>
        public static string SERVER_URL
        {
            get { return Properties.Settings.Default.YundaServerAddress; }
        }
        /// <summary>
        /// Chosen whenever the partner id equals DEV_USER. It reads the same YundaServerAddress
        /// setting as SERVER_URL, so both branches reach the same base address.
        /// </summary>
        public static string DEV_SERVER_URL
        {
            get { return Properties.Settings.Default.YundaServerAddress; }
        }

        /// <summary>
        /// Every request method compares this by value with its partnerId argument to choose
        /// DEV_SERVER_URL. TestPostOrders and TestRequestOrder send this pair.
        /// </summary>
        public const string DEV_USER = "YOUR_DEV_PARTNER_ID";
        public const string DEV_PWD = "YOUR_DEV_PASSWORD";

        /// <summary>
        /// TestRequestReach sends this pair. Any partner id other than DEV_USER routes to
        /// SERVER_URL.
        /// </summary>
        public const string GOOD_USER = "YOUR_PARTNER_ID";
        public const string GOOD_PWD = "YOUR_PARTNER_PASSWORD";

        /// <summary>
        /// Creates a batch of orders and returns results keyed by order_serial_no. The list and
        /// every serial number in it must be non-null, because the seeding loop runs outside the
        /// try block and uses each serial number as a dictionary key. Entries the reply never
        /// mentions keep Status 0, with null MailNo, Message and PdfInfo.
        /// </summary>
        public static Dictionary<string, YundaOrderResponse> PostOrders(List<YundaOrder> orders, string partnerId, string pwd)
        {
            // The base64 text, not the raw XML, is both the xmldata field and the input to Sign.
            // Both must therefore come from this one string, or the validation value will not
            // match the payload.
            string xml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(YundaOrder.ArrayToXml(orders)));
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("partnerid", partnerId);
            // Protocol version 1.2 is shared with CancelOrders and RequestOrders, while
            // RequestReach sends 1.0.
            param.Add("version", "1.2");
            param.Add("request", "data");
            param.Add("xmldata", xml);
            param.Add("validation", Sign(xml, partnerId, pwd));
            ResponseResult rr = new ResponseResult();
            // The status code is read from the client only after Post returns. ResponseResult just
            // carries the body and code for the checks below.
            rr.Text = client.Post((DEV_USER.Equals(partnerId) ? DEV_SERVER_URL : SERVER_URL) + "order_interface/interface_receive_order__mailno.php", param);
            rr.Status = client.StatusCode;
            client = null;
            // Seeding before parsing lets the error paths reach every requested order through
            // SetErrorResponse. Duplicate serial numbers collapse into one entry, because the
            // indexer overwrites.
            Dictionary<string, YundaOrderResponse> orderResponse = new Dictionary<string, YundaOrderResponse>();
            foreach (YundaOrder order in orders)
            {
                orderResponse[order.order_serial_no] = new YundaOrderResponse(order.order_serial_no);
            }

            // Any status other than 200 skips parsing and gives every entry the fixed
            // connection-failure message.
            if (rr.Status == HttpStatusCode.OK)
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    // With a null resolver, XmlDocument does not fetch external DTDs or entities
                    // that the reply refers to.
                    xd.XmlResolver = null;
                    xd.LoadXml(rr.Text);
                    // FirstChild is the document's first node, so the reply must begin with its
                    // root element. A reply that opens with an XML declaration makes the
                    // declaration node the first child; it has no children, so it takes the error
                    // branch.
                    XmlNode root = xd.FirstChild;
                    if (root == null || root.ChildNodes.Count <= 0)
                    {
                        YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                    }
                    else
                    {
                        // Each child node is one order result. Nodes whose serial number is not a
                        // requested key are ignored.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            XmlNode xOrderSerialNo = node.SelectSingleNode("order_serial_no");
                            if (xOrderSerialNo != null)
                            {
                                string order_serial_no = xOrderSerialNo.InnerText;
                                // Serial number "0" marks a batch-level failure. Its msg, when
                                // present, overwrites Status and Message on every entry, and the
                                // break stops reading any later nodes even when msg is absent.
                                if (order_serial_no.Equals("0"))
                                {
                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        YundaOrderResponse.SetErrorResponse(orderResponse, xMsg.InnerText);
                                    }
                                    break;
                                }
                                else if (orderResponse.ContainsKey(order_serial_no))
                                {
                                    // This is the seeded object itself, so setting its fields
                                    // updates the dictionary value in place.
                                    YundaOrderResponse or = orderResponse[order_serial_no];
                                    XmlNode xMailno = node.SelectSingleNode("mail_no");
                                    if (xMailno != null)
                                    {
                                        or.MailNo = xMailno.InnerText;
                                    }

                                    XmlNode xStatus = node.SelectSingleNode("status");
                                    if (xStatus != null)
                                    {
                                        // int.Parse throws on a non-numeric status. The catch then
                                        // stamps every entry with the XML-error message,
                                        // overwriting Status and Message already set from earlier
                                        // nodes, while their MailNo and PdfInfo stay.
                                        or.Status = int.Parse(xStatus.InnerText);
                                    }

                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        or.Message = xMsg.InnerText;
                                    }

                                    XmlNode xPdfInfo = node.SelectSingleNode("pdf_info");
                                    if (xPdfInfo != null)
                                    {
                                        // The pdf_info text is trimmed of surrounding whitespace
                                        // before it is stored. RequestOrders stores its json_data
                                        // text without trimming.
                                        or.PdfInfo = xPdfInfo.InnerText.Trim();
                                    }
                                }

                            }
                            else
                            {
                                // A node that lacks order_serial_no but has msg applies that
                                // message to all entries. Unlike the "0" case, the loop keeps
                                // going, so a later node can still fill in its own order.
                                XmlNode xMsg = node.SelectSingleNode("msg");
                                if (xMsg != null)
                                {
                                    YundaOrderResponse.SetErrorResponse(orderResponse, xMsg.InnerText);
                                }

                            }
                        }

                    }
                    xd = null;
                }
                catch (System.Exception ex)
                {
                    // Malformed XML and non-numeric numbers both land here. The exception is
                    // logged and every entry gets the fixed XML-error message.
                    Utility.WriteLine(ex.ToString());
                    YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                }
            }
            else
            {
                YundaOrderResponse.SetErrorResponse(orderResponse, "无法连接韵达");
            }

            return orderResponse;
        }

        /// <summary>
        /// Cancels orders by serial number with the same envelope as PostOrders. For example,
        /// ["A1","B2"] becomes
        /// &lt;orders&gt;&lt;order&gt;&lt;order_serial_no&gt;A1&lt;/order_serial_no&gt;&lt;/order&gt;&lt;order&gt;&lt;order_serial_no&gt;B2&lt;/order_serial_no&gt;&lt;/order&gt;&lt;/orders&gt;
        /// before encoding.
        /// </summary>
        public static Dictionary<string, YundaOrderResponse> CancelOrders(List<string> orders, string partnerId, string pwd)
        {
            StringBuilder sb = new StringBuilder("<orders>");
            foreach (string order in orders)
            {
                string serial_no = order;
                // Serial numbers are inserted verbatim, without the FormatXmlCDATA wrapping that
                // the order entities use for text fields.
                sb.AppendFormat("<order><order_serial_no>{0}</order_serial_no></order>", serial_no);
            }
            sb.Append("</orders>");

            string xml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sb.ToString()));
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("partnerid", partnerId);
            param.Add("version", "1.2");
            // The request field is cancel_order here, instead of the data value the other three
            // calls send.
            param.Add("request", "cancel_order");
            param.Add("xmldata", xml);
            param.Add("validation", Sign(xml, partnerId, pwd));
            ResponseResult rr = new ResponseResult();
            rr.Text = client.Post((DEV_USER.Equals(partnerId) ? DEV_SERVER_URL : SERVER_URL) + "order_interface/interface_cancel_order.php", param);
            rr.Status = client.StatusCode;
            client = null;
            // The keys are the caller's serial strings, so a reply node must match them exactly,
            // case and whitespace included, to be recorded.
            Dictionary<string, YundaOrderResponse> orderResponse = new Dictionary<string, YundaOrderResponse>();
            foreach (string orderSerialNo in orders)
            {
                orderResponse[orderSerialNo] = new YundaOrderResponse(orderSerialNo);
            }

            if (rr.Status == HttpStatusCode.OK)
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(rr.Text);
                    XmlNode root = xd.FirstChild;
                    if (root == null || root.ChildNodes.Count <= 0)
                    {
                        YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                    }
                    else
                    {
                        // Same per-node rules as PostOrders, with two differences: nodes lacking
                        // order_serial_no are skipped without reading msg, and pdf_info is never
                        // read.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            XmlNode xOrderSerialNo = node.SelectSingleNode("order_serial_no");
                            if (xOrderSerialNo != null)
                            {
                                string order_serial_no = xOrderSerialNo.InnerText;
                                // The "0" sentinel again applies its msg to all entries and ends
                                // the loop at once.
                                if (order_serial_no.Equals("0"))
                                {
                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        YundaOrderResponse.SetErrorResponse(orderResponse, xMsg.InnerText);
                                    }
                                    break;
                                }
                                else if (orderResponse.ContainsKey(order_serial_no))
                                {
                                    YundaOrderResponse or = orderResponse[order_serial_no];
                                    XmlNode xMailno = node.SelectSingleNode("mail_no");
                                    if (xMailno != null)
                                    {
                                        or.MailNo = xMailno.InnerText;
                                    }

                                    XmlNode xStatus = node.SelectSingleNode("status");
                                    if (xStatus != null)
                                    {
                                        or.Status = int.Parse(xStatus.InnerText);
                                    }

                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        or.Message = xMsg.InnerText;
                                    }
                                }

                            }
                        }

                    }
                    xd = null;
                }
                catch (System.Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                    YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                }
            }
            else
            {
                YundaOrderResponse.SetErrorResponse(orderResponse, "无法连接韵达");
            }

            return orderResponse;
        }

        /// <summary>
        /// Looks up existing orders through interface_order_info.php. Each order element also
        /// carries &lt;json_data&gt;1&lt;/json_data&gt;, and the reply's json_data element is what
        /// ends up in PdfInfo.
        /// </summary>
        public static Dictionary<string, YundaOrderResponse> RequestOrders(List<string> orders, string partnerId, string pwd)
        {
            StringBuilder sb = new StringBuilder("<orders>");
            foreach (string order in orders)
            {
                string serial_no = order;
                sb.AppendFormat("<order><order_serial_no>{0}</order_serial_no><json_data>1</json_data></order>", serial_no);
            }
            sb.Append("</orders>");

            string xml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sb.ToString()));
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("partnerid", partnerId);
            param.Add("version", "1.2");
            // The request field is data, as in PostOrders. Only the endpoint path differs between
            // this lookup and order creation.
            param.Add("request", "data");
            param.Add("xmldata", xml);
            param.Add("validation", Sign(xml, partnerId, pwd));
            ResponseResult rr = new ResponseResult();
            rr.Text = client.Post((DEV_USER.Equals(partnerId) ? DEV_SERVER_URL : SERVER_URL) + "order_interface/interface_order_info.php", param);
            rr.Status = client.StatusCode;
            client = null;
            Dictionary<string, YundaOrderResponse> orderResponse = new Dictionary<string, YundaOrderResponse>();
            foreach (string orderSerialNo in orders)
            {
                orderResponse[orderSerialNo] = new YundaOrderResponse(orderSerialNo);
            }

            if (rr.Status == HttpStatusCode.OK)
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(rr.Text);
                    XmlNode root = xd.FirstChild;
                    if (root == null || root.ChildNodes.Count <= 0)
                    {
                        YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                    }
                    else
                    {
                        // Node handling matches CancelOrders, including skipping nodes that have
                        // no serial number. The waybill and payload element names are the
                        // exceptions.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            XmlNode xOrderSerialNo = node.SelectSingleNode("order_serial_no");
                            if (xOrderSerialNo != null)
                            {
                                string order_serial_no = xOrderSerialNo.InnerText;
                                if (order_serial_no.Equals("0"))
                                {
                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        YundaOrderResponse.SetErrorResponse(orderResponse, xMsg.InnerText);
                                    }
                                    break;
                                }
                                else if (orderResponse.ContainsKey(order_serial_no))
                                {
                                    YundaOrderResponse or = orderResponse[order_serial_no];

                                    XmlNode xStatus = node.SelectSingleNode("status");
                                    if (xStatus != null)
                                    {
                                        or.Status = int.Parse(xStatus.InnerText);
                                    }

                                    // This reply names the waybill element mailno, without the
                                    // underscore that PostOrders and CancelOrders read. A mail_no
                                    // element here is not picked up.
                                    XmlNode xMailno = node.SelectSingleNode("mailno");
                                    if (xMailno != null)
                                    {
                                        or.MailNo = xMailno.InnerText;
                                    }


                                    XmlNode xJsonInfo = node.SelectSingleNode("json_data");
                                    if (xJsonInfo != null)
                                    {
                                        // The json_data text is stored unchanged in PdfInfo, which
                                        // is the same field PostOrders fills from pdf_info.
                                        or.PdfInfo = xJsonInfo.InnerText;
                                    }

                                    XmlNode xMsg = node.SelectSingleNode("msg");
                                    if (xMsg != null)
                                    {
                                        or.Message = xMsg.InnerText;
                                    }

                                }

                            }
                        }

                    }
                    xd = null;
                }
                catch (System.Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                    YundaOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                }
            }
            else
            {
                YundaOrderResponse.SetErrorResponse(orderResponse, "无法连接韵达");
            }

            return orderResponse;
        }

        /// <summary>
        /// Asks, for each ReachOrder id and address, whether delivery reaches that address. It uses
        /// version 1.0 and a pub_crontab endpoint. Results are keyed by ReachOrder id and carry the
        /// reach and status integers parsed from the reply.
        /// </summary>
        public static Dictionary<string, ReachOrderResponse> RequestReach(List<ReachOrder> orders, string partnerId, string pwd)
        {
            string xml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ReachOrder.ArrayToXml(orders)));
            MyWebClient client = new MyWebClient();
            client.Encoding = Encoding.UTF8;
            NameValueCollection param = new NameValueCollection();
            param.Add("partnerid", partnerId);
            param.Add("version", "1.0");
            param.Add("request", "data");
            param.Add("xmldata", xml);
            param.Add("validation", Sign(xml, partnerId, pwd));
            ResponseResult rr = new ResponseResult();
            rr.Text = client.Post((DEV_USER.Equals(partnerId) ? DEV_SERVER_URL : SERVER_URL) + "pub_crontab/order_select_reach.php", param);
            rr.Status = client.StatusCode;
            client = null;
            // Ids the reply leaves out keep reach and status at 0 and msg null. Duplicate ids
            // collapse into one entry.
            Dictionary<string, ReachOrderResponse> orderResponse = new Dictionary<string, ReachOrderResponse>();
            foreach (ReachOrder order in orders)
            {
                orderResponse[order.id] = new ReachOrderResponse(order.id);
            }

            if (rr.Status == HttpStatusCode.OK)
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(rr.Text);
                    XmlNode root = xd.FirstChild;
                    if (root == null || root.ChildNodes.Count <= 0)
                    {
                        ReachOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                    }
                    else
                    {
                        // There is no "0" sentinel and no top-level msg handling here. Nodes
                        // without a known id are skipped, and msg is only ever set by
                        // SetErrorResponse.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            XmlNode xOrderId = node.SelectSingleNode("id");
                            if (xOrderId != null)
                            {
                                string order_id = xOrderId.InnerText;
                                if (orderResponse.ContainsKey(order_id))
                                {
                                    ReachOrderResponse or = orderResponse[order_id];

                                    XmlNode xReach = node.SelectSingleNode("reach");
                                    if (xReach != null)
                                    {
                                        // A non-numeric reach or status throws into the catch. The
                                        // catch resets status to 0 and sets msg on all entries,
                                        // but leaves any reach values already parsed.
                                        or.reach = int.Parse(xReach.InnerText);
                                    }

                                    XmlNode xStatus = node.SelectSingleNode("status");
                                    if (xStatus != null)
                                    {
                                        or.status = int.Parse(xStatus.InnerText);
                                    }

                                }

                            }
                        }

                    }
                    xd = null;
                }
                catch (System.Exception ex)
                {
                    Utility.WriteLine(ex.ToString());
                    ReachOrderResponse.SetErrorResponse(orderResponse, "Xml数据异常");
                }
            }
            else
            {
                ReachOrderResponse.SetErrorResponse(orderResponse, "无法连接韵达");
            }

            return orderResponse;
        }

        public static bool? CheckTBTradeReach(Top.Api.Domain.Trade trade)
        {
            return null;
        }

        /// <summary>
        /// Sends two sample addresses with ids 1001 and 1002 under GOOD_USER, so the SERVER_URL
        /// branch is taken. The returned dictionary is discarded.
        /// </summary>
        public static void TestRequestReach()
        {
            var orders = new List<ReachOrder>();
            var order = new ReachOrder();
            order.id = "1001";
            order.address = "山西省,多市,无城区 小约街64号无名小区";
            orders.Add(order);

            order = new ReachOrder();
            order.id = "1002";
            order.address = "安徽省,蚌埠市,淮上区 通城国贸淮上区吴小街电信营业厅";
            orders.Add(order);

            RequestReach(orders, GOOD_USER, GOOD_PWD);
        }

        /// <summary>
        /// Builds two sample orders that differ only in their serial numbers, TB00000000016 and
        /// TB00000000017, and posts them under DEV_USER. cus_area3 is never set, so each order's
        /// XML carries cus_area1 and cus_area2. The results are discarded.
        /// </summary>
        public static void TestPostOrders()
        {
            YundaOrder order = new YundaOrder();
            order.order_serial_no = "TB00000000016";
            order.khddh = GOOD_USER;
            order.nbckh = "evmenia520";
            order.weight = 0.5;
            order.size = "20,20,20";
            order.value = 20;
            order.remark = "这个是备注";
            order.cus_area1 = "自定义1";
            order.cus_area2 = "自定义2";
            order.cus_area2 = "自定义3";
            order.callback_id = "TB0000000001";
            order.wave_no = "1000";
            order.sender = new YundaOrderSender();
            order.sender.name = "示例寄件人";
            order.sender.company = "示例公司";
            order.sender.city = "上海市,上海市,青浦区";
            order.sender.address = "上海市,上海市,青浦区示例路1号";
            order.sender.mobile = "13800000001";
            order.receiver = new YundaOrderReceiver();
            order.receiver.name = "示例寄件人";
            order.receiver.company = "示例公司";
            order.receiver.city = "上海市,上海市,青浦区";
            order.receiver.address = "上海市,上海市,青浦区示例路1号";
            order.receiver.mobile = "13800000002";
            order.receiver.phone = "02000000000";
            order.items = new List<YundaOrderItem>();
            YundaOrderItem item = new YundaOrderItem();
            item.name = "拖鞋";
            item.number = 1;
            item.remark = "黑色";
            order.items.Add(item);
            List<YundaOrder> orders = new List<YundaOrder>();
            orders.Add(order);
            order = new YundaOrder();
            order.order_serial_no = "TB00000000017";
            order.khddh = GOOD_USER;
            order.nbckh = "evmenia520";
            order.weight = 0.5;
            order.size = "20,20,20";
            order.value = 20;
            order.remark = "这个是备注";
            order.cus_area1 = "自定义1";
            order.cus_area2 = "自定义2";
            order.cus_area2 = "自定义3";
            order.callback_id = "TB0000000001";
            order.wave_no = "1000";
            order.sender = new YundaOrderSender();
            order.sender.name = "示例寄件人";
            order.sender.company = "示例公司";
            order.sender.city = "上海市,上海市,青浦区";
            order.sender.address = "上海市,上海市,青浦区示例路1号";
            order.sender.mobile = "13800000001";
            order.receiver = new YundaOrderReceiver();
            order.receiver.name = "示例寄件人";
            order.receiver.company = "示例公司";
            order.receiver.city = "上海市,上海市,青浦区";
            order.receiver.address = "上海市,上海市,青浦区示例路1号";
            order.receiver.mobile = "13800000002";
            order.receiver.phone = "02000000000";
            order.items = new List<YundaOrderItem>();
            item = new YundaOrderItem();
            item.name = "拖鞋";
            item.number = 1;
            item.remark = "黑色";
            order.items.Add(item);
            orders.Add(order);

            PostOrders(orders, DEV_USER, DEV_PWD);
        }

        public static string Print(string pdfInfos, int port)
        {
            NameValueCollection param = new NameValueCollection();
            param.Add("value", pdfInfos);
            param.Add("docname", "mailpdfm1");
            HttpProc.WebClient client = new HttpProc.WebClient();
            try
            {
                client.Encoding = Encoding.UTF8;
                string result = client.DoPost("http://127.0.0.1:" + port + "/ydecx/service/mailpx/printDirect.pdf", param);
                if ("success".Equals(result))
                {
                    return null;
                }
                else if (result != null && result.Length <= 20 && result.IndexOf("success") >= 0)
                {
                    return null;
                }
                else
                {
                    return result; 
                }
            }
            catch (Exception e)
            {
                Utility.WriteLine(e.ToString());
                return "无法访问韵达打印服务:" + e.Message;
            }
        }

        /// <summary>
        /// Sends a fixed value payload with docname mailpdfm1 to the local print service on port
        /// 9090 and logs the raw reply. Unlike Print, it applies no success check.
        /// </summary>
        public static void TestPrint()
        {
            string value = "tpr9Rwyil5fCGQdwFiVfrhhaV2R2w+LZMzdZnG7WTHAesbysAY6wgMaVuwaDQtCV2Le53z481oZWFN4Ihv9+WBtQ19K84wz+BfUE4Be4Pe9k94XN0lMqTH+zVwyv7PdXJyiJac3fxJyhntpDC1hmA8Nq2l11q9ycLWWW9q1NneAu3khYCVTZHCbgUY0xCg4DMddibKLbmczhGuB8XU+8SzWgC813M0yp4DHtBPue9TcwFwDstKT4ARKQNybGTVyzg26TOL3c1EM49V/aJJd32Ma/xOUCs+XhkCIkX79rWY5kS560f9ly3cAczOB2jtjFyERoXMmFv3welL7kPhOqpdYmf/YqnNFtvQ8DWUeV6X+HTDKpVmDq/rTn5p/ayI7tUMbtDQ/hfM9Z2/LWUuIay7+a1D9ViUWt/uYWVKC06XKBl1sURRod492Qx3bejWYte/oN+z9bepRwWrvX9n5CYUhwI93nDLCrlkXyWiL1gR3dto9DDOjcqlSH0p0X6XOlzp0qvAh5FdGFYcvzyNBjEZqpqZvEFrU+C56kB2IHrFVovUzkCV60fiLDe2kXmlcuCB7o/UUf5VB0TIveOKhQ581u0lrYmTetg0ct++SmNL24XkIQFGftpO5ic6ZPW/5QdgcvyjEqTJSPwb6tsK8yS8kFH2DAcMZT2xQZpc1Y78A7UA7qzMYVbobpaou92waBl7xSAw7TtBuMFRbQ00CUBRDShp6/3FxbntBYjjrEAihkDcEgE9KnIWQ4QrBdD4zAApsUvnqdeI19QSAJmsRu6maBK2DTewxVwlztLjPLML9yNIuL/uPvg86vMDOeIdsOcYHlJyp9+Prs2mMq/xSyUdFbn5t2U2xMBok2Md/K048iLDXefD+mNEAisxlL+lrCQ4mqdCks0ZwavtaBpRKUZ7Es7SpChXj+3qpe3ltOhqUBH/lDzRMBiS3h5x+0Jb+BFS4r8tqv2Gl8deHG9lmBGFpJitjvrFP4OtSLqG/VgCJUIDRw0cGv07TYkLMTqvdXpHUXNNSIhu0wSAXed1AUBoKfeqv7bnwYURGVNvXSpTgKnBUXMUQqNoMzDO/R8xeiIFX9sy7bcqqoNAAKFc49ycaW2wwwLoDjnhihagaSy4chDIwt7BhTfhcZYz+eS0UpudusGbftFNiXvxSEKnEBpjbr8RpeNoGyh8VMK/dIGG81tAXTIjTObg4iJyA1yOvlUv6+SwP0PtxPrK/aBKrssQ8ZQJcc6JxARMVRMdbD3svmDIZzegieoqJV1HC9MT6bbGwP238x2gSW2wwJ2SoBFt3YTpxFC2II0qN8yneVVd2HO5Ebw5/0S1sMMizuBzwZAHFtsDiFhLTBP4Q3dQbsQtHzb29ARdiEgtm2m+7W3IPi1Qqfv+17Ob+eEo1AhbGVzzVDgF2d6PXdAwUlyYpJqGpmsjbRphcrJ3St5RrOk/71N1f/5QN7vCxSkWUT/635ds4bQiuIXxH8qvTw9yYFlRdlu/5ph0SBa13jRccqRnAV/hWNrzg2c9R/LA36N1pFaw20KWi1yL2er3gTQCkzpmOOasne+JrnRpjC4FYezCitNGL1Ru/gsO1Ynp/6CYOCUFfmmG/kdjAEMaiSUzGXcLc1NF5NxdDHP1Sgxwa3VIIe/+kamrWM0JsLHmPpclwWJexV5sz2V3Rv9d0d8yruqR0bGi5D1ljIOPykKvW+KqjeQnKKgM70oC+7LZYnlw+9cwGzsOP5Qhe1icJ2rNquFW6hqAE8zk1n/BqvD1qsjCU06NnIx6xLCj6bmLShz/0rkzKrRKRFL3oDCS3Nsowxi1T5BxOaXUz7QP/SPQOmaEKCtxDweTw1dYtw1eckWQF9ol5jOPcBr8ggYlwQyKVZh0b9kimCEw0H3DYStABLvpXnL1mEapSI5mKfpHe0FronkdGe2WVPqGiKSJcxPaebAQREWhLIvhgF0rOd1Jft7yGbOgyc8TzKKF/9UD4rSnsDnjsX7cB1iG7S51OjP4ic64o4803nnzzilTtelwgxycBAUypkaRdReSIxfNmqi3F/8ap9pToEDgWgi/Wk8ma3dqiwBCgbpVx2+GxnlLmRjG4WQJ0fsOXnupXG8wmZli+Fv35qM1yYmX0y3KDNNPNn/jJ2S0riGntU0mDVc0mweD5UGHGzeQmVpAZZAO4dZR9rO2gESptckVbGnO0mjN0f651RLc12GAChxap/1PA315NQT2g1/V4inF3aUX7nMgwuVT0fmWUCnJYCELZrlhT1YmqibNraR6UJFkC/aYZ+yJ+5YO+DfjszP4NgQhmA+pyGpzEuc94yBgDR66UbS/Jt+FWdFjTjqUzxN2ZXV09tYajdJycPI21IlzCIseMSzdLh";
            NameValueCollection param = new NameValueCollection();
            param.Add("value", value);
            param.Add("docname", "mailpdfm1");
            HttpProc.WebClient client = new HttpProc.WebClient();
            try
            {
                client.Encoding = Encoding.UTF8;
                string result = client.DoPost("http://127.0.0.1:9090/ydecx/service/mailpx/printDirect.pdf", param);
                Utility.WriteLine(result);
            }
            catch (Exception e)
            {
                Utility.WriteLine(e.ToString());
                return;
            }
        }

        /// <summary>
        /// Looks up one fixed serial number under DEV_USER, so DEV_SERVER_URL is used. The result
        /// is discarded.
        /// </summary>
        public static void TestRequestOrder()
        {
            List<string> orders = new List<string>();
            orders.Add("603182980672932");
            RequestOrders(orders, DEV_USER, DEV_PWD);
        }

        /// <summary>
        /// The signature is Utility.MD5Encode over xmldata, partnerId and password joined in that
        /// order, encoded as UTF-8 and lowercased. For example, xmldata "abc", partner "p1" and
        /// password "k" hash the string "abcp1k". There are no separators, so the other side has to
        /// join the same three strings in the same order.
        /// </summary>
        public static string Sign(string xmldata, string partnerId, string password)
        {
            return Utility.MD5Encode(xmldata + partnerId + password, Encoding.UTF8).ToLower();
        }
    }

    /// <summary>
    /// Order payload for PostOrders, turned into one order element by ToXml. Several fields are
    /// written even when null, as empty elements.
    /// </summary>
    public class YundaOrder
    {
        public string order_serial_no;
        public string khddh;
        public string nbckh;
        public Double weight;
        public string size;
        public double value;
        public string collection_value;
        public string special;
        public string remark;
        public string cus_area1;
        public string cus_area2;
        public string cus_area3;
        public string callback_id;
        public string wave_no;
        public List<YundaOrderItem> items;
        public YundaOrderSender sender;
        public YundaOrderReceiver receiver;

        /// <summary>
        /// Elements are written in this order: serial number, khddh, nbckh, sender, receiver,
        /// weight, size, value, collection_value, special, items, remark, callback_id, wave_no,
        /// then the custom areas. Only the items, the two parties and the custom areas pass through
        /// Utility.FormatXmlCDATA; the other fields are inserted verbatim. A null sender, receiver
        /// or items list leaves out its element.
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<order><order_serial_no>{0}</order_serial_no><khddh>{1}</khddh><nbckh>{2}</nbckh>", this.order_serial_no, this.khddh, this.nbckh);
            if (this.sender != null)
            {
                sb.Append(this.sender.ToXml());
            }
            if (this.receiver != null)
            {
                sb.Append(this.receiver.ToXml());
            }
            // weight and value are doubles formatted with the current culture, so 0.5 becomes
            // "0,5" under a culture that uses a comma decimal separator. A null collection_value
            // or special writes an empty element.
            sb.AppendFormat("<weight>{0}</weight><size>{1}</size><value>{2}</value><collection_value>{3}</collection_value><special>{4}</special>", this.weight, this.size, this.value, this.collection_value, this.special);
            if (this.items != null)
            {
                sb.Append("<items>");
                foreach (YundaOrderItem item in this.items)
                {
                    sb.Append(item.ToXml());
                }
                sb.Append("</items>");
            }

            sb.AppendFormat("<remark>{0}</remark><callback_id>{1}</callback_id><wave_no>{2}</wave_no>", this.remark, this.callback_id, this.wave_no);
            // A non-empty cus_area3 replaces both cus_area1 and cus_area2. Each order carries
            // exactly one of the two forms.
            if (!string.IsNullOrEmpty(cus_area3))
            {
                sb.AppendFormat("<cus_area3>{0}</cus_area3>", Utility.FormatXmlCDATA(this.cus_area3));
            }
            else
            {
                sb.AppendFormat("<cus_area1>{0}</cus_area1><cus_area2>{1}</cus_area2>", Utility.FormatXmlCDATA(this.cus_area1), Utility.FormatXmlCDATA(this.cus_area2));
            }
            sb.Append("</order>");
            return sb.ToString();
        }


        /// <summary>
        /// A null list gives an empty string with no &lt;orders&gt; wrapper, while an empty list
        /// gives "&lt;orders&gt;&lt;/orders&gt;".
        /// </summary>
        public static string ArrayToXml(List<YundaOrder> orders)
        {
            StringBuilder sb = new StringBuilder();
            if (orders != null)
            {
                sb.Append("<orders>");
                foreach (YundaOrder order in orders)
                {
                    sb.Append(order.ToXml());
                }
                sb.Append("</orders>");
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 订单快递明细
    /// </summary>
    public class YundaOrderItem
    {
        public string name;
        public int number;
        public string remark;

        /// <summary>
        /// number is an int written directly, so 1 gives &lt;number&gt;1&lt;/number&gt;. name and
        /// remark are wrapped by FormatXmlCDATA.
        /// </summary>
        public string ToXml()
        {
            return string.Format("<item><name>{0}</name><number>{1}</number><remark>{2}</remark></item>", Utility.FormatXmlCDATA(this.name), this.number, Utility.FormatXmlCDATA(this.remark));
        }
    }

    /// <summary>
    /// 订单寄件人信息
    /// </summary>
    public class YundaOrderSender
    {
        public string name;
        public string company;
        public string city;
        public string address;
        public string postcode;
        public string phone;
        public string mobile;
        public string branch;

        /// <summary>
        /// Wraps the shared body in a sender element. YundaOrderReceiver reuses ToXmlBody with a
        /// receiver element instead.
        /// </summary>
        public string ToXml()
        {
            return string.Format("<sender>{0}</sender>", this.ToXmlBody());
        }

        /// <summary>
        /// All eight fields pass through FormatXmlCDATA, in the fixed order name, company, city,
        /// address, postcode, phone, mobile, branch.
        /// </summary>
        protected string ToXmlBody()
        {
            return string.Format("<name>{0}</name><company>{1}</company><city>{2}</city><address>{3}</address><postcode>{4}</postcode><phone>{5}</phone><mobile>{6}</mobile><branch>{7}</branch>", Utility.FormatXmlCDATA(this.name), Utility.FormatXmlCDATA(this.company), Utility.FormatXmlCDATA(this.city), Utility.FormatXmlCDATA(this.address), Utility.FormatXmlCDATA(this.postcode), Utility.FormatXmlCDATA(this.phone), Utility.FormatXmlCDATA(this.mobile), Utility.FormatXmlCDATA(this.branch));
        }
    }

    /// <summary>
    /// 订单收件人信息
    /// </summary>
    public class YundaOrderReceiver : YundaOrderSender
    {
        /// <summary>
        /// The new modifier hides ToXml rather than overriding it. A receiver element is written
        /// only when the call goes through a YundaOrderReceiver-typed reference such as
        /// YundaOrder.receiver; through a YundaOrderSender reference, the base method writes a
        /// sender element.
        /// </summary>
        public new string ToXml()
        {
            return string.Format("<receiver>{0}</receiver>", this.ToXmlBody());
        }
    }

    /// <summary>
    /// 订单处理响应
    /// </summary>
    public class YundaOrderResponse
    {
        public string OrderSerialNo;
        public string MailNo;
        /// <summary>
        /// Status stays 0 until the reply supplies a number, and the error paths force it back to
        /// 0.
        /// </summary>
        public int Status;
        public string Message;
        /// <summary>
        /// Holds pdf_info from PostOrders or json_data from RequestOrders, depending on which call
        /// filled it.
        /// </summary>
        public string PdfInfo;
        /// <summary>
        /// Starts at 0, and none of the request methods in this class change it.
        /// </summary>
        public int PrintStatus = 0;

        public YundaOrderResponse(string orderSerialNo)
        {
            this.OrderSerialNo = orderSerialNo;
        }

        /// <summary>
        /// Only the fields of the values change, not the dictionary's keys, so assigning while
        /// iterating Keys is allowed. MailNo and PdfInfo keep whatever was already parsed.
        /// </summary>
        public static void SetErrorResponse(Dictionary<string, YundaOrderResponse> result, string error)
        {
            foreach (string os in result.Keys)
            {
                result[os].Status = 0;
                result[os].Message = error;
            }
        }
    }

    /// <summary>
    /// 韵达派件快递触达订单
    /// </summary>
    public class ReachOrder
    {
        public string id;
        public string address;

        /// <summary>
        /// id is inserted verbatim, and address is wrapped by FormatXmlCDATA.
        /// </summary>
        public string ToXml()
        {
            return string.Format("<order><id>{0}</id><address>{1}</address></order>", this.id, Utility.FormatXmlCDATA(this.address));
        }

        /// <summary>
        /// Handles null and empty lists the same way as YundaOrder.ArrayToXml.
        /// </summary>
        public static string ArrayToXml(List<ReachOrder> orders)
        {
            StringBuilder sb = new StringBuilder();
            if (orders != null)
            {
                sb.Append("<orders>");
                foreach (ReachOrder order in orders)
                {
                    sb.Append(order.ToXml());
                }
                sb.Append("</orders>");
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 韵达派件快递触达订单响应
    /// </summary>
    public class ReachOrderResponse
    {
        public string id;
        public int status;
        public int reach;
        /// <summary>
        /// Only SetErrorResponse assigns msg. Successful parses leave it null.
        /// </summary>
        public string msg;

        public ReachOrderResponse(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Sets status to 0 and msg to the error text on every entry. reach keeps any value already
        /// parsed.
        /// </summary>
        public static void SetErrorResponse(Dictionary<string, ReachOrderResponse> result, string error)
        {
            foreach (string id in result.Keys)
            {
                result[id].status = 0;
                result[id].msg = error;
            }
        }
    }
}
