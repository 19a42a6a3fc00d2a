using System;
using System.Xml;
using System.Xml.Linq;
using Evmenia.DranoNo.Windows.com.sf_express.bsp_oisp;

namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 顺丰电子面单接口（BSP）：下单、取消、查询，每次经 SOAP 方法 sfexpressService 交换一份 XML 报文，
    /// 报文头是"顾客编码,校验码"
    /// </summary>
    public class SFApi
    {
        private string partnerId;
        private string checkword;

        public SFApi(string partnerId, string checkword)
        {
            this.partnerId = partnerId;
            this.checkword = checkword;
        }

        /// <summary>
        /// 下单，取得运单号和原寄地、目的地代码
        /// </summary>
        public SfOrderResponse OrderCreate(SfOrderRequest order)
        {
            SfOrderResponse response = new SfOrderResponse();
            ReadOrder(Send("OrderService", order.ToXml(), response), response);
            return response;
        }

        /// <summary>
        /// 取消订单（订单确认 dealtype=2）
        /// </summary>
        public SfOrderCancelResponse OrderCancel(string orderId, string mailNo)
        {
            SfOrderCancelResponse response = new SfOrderCancelResponse();
            XElement confirm = new XElement("OrderConfirm", new XAttribute("orderid", orderId), new XAttribute("mailno", mailNo), new XAttribute("dealtype", "2"));
            XmlElement node = Send("OrderConfirmService", confirm, response);
            if (node != null)
            {
                response.OrderId = node.GetAttribute("orderid");
                response.Mailno = node.GetAttribute("mailno");
            }
            return response;
        }

        /// <summary>
        /// 按订单号查询已下的单
        /// </summary>
        public SfOrderResponse OrderSearch(string orderId)
        {
            SfOrderResponse response = new SfOrderResponse();
            ReadOrder(Send("OrderSearchService", new XElement("OrderSearch", new XAttribute("orderid", orderId)), response), response);
            return response;
        }

        /// <summary>
        /// 顺丰没有单独的派送范围查询，返回 null 表示未检查
        /// </summary>
        public static bool? CheckTBTradeReach(Top.Api.Domain.Trade trade)
        {
            return null;
        }

        private static void ReadOrder(XmlElement node, SfOrderResponse response)
        {
            if (node != null)
            {
                response.OrderId = node.GetAttribute("orderid");
                response.Mailno = node.GetAttribute("mailno");
                response.OriginCode = node.GetAttribute("origincode");
                response.DestCode = node.GetAttribute("destcode");
            }
        }

        /// <summary>
        /// 发送报文；成功（Head 为 OK）返回 Body 下的第一个元素，否则把错误写入 response 并返回 null
        /// </summary>
        private XmlElement Send(string service, XElement body, SfResponse response)
        {
            XElement request = new XElement("Request", new XAttribute("service", service), new XAttribute("lang", "zh-CN"),
                new XElement("Head", partnerId + "," + checkword), new XElement("Body", body));
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(new ExpressService().sfexpressService(request.ToString(SaveOptions.DisableFormatting)));
                XmlNode head = doc.SelectSingleNode("/Response/Head");
                if (head != null && "OK".Equals(head.InnerText))
                {
                    return doc.SelectSingleNode("/Response/Body/*") as XmlElement;
                }
                XmlElement error = doc.SelectSingleNode("/Response/ERROR") as XmlElement;
                response.IsError = true;
                response.ErrorMessage = error == null ? "顺丰返回数据异常" : error.InnerText + "(" + error.GetAttribute("code") + ")";
            }
            catch (Exception ex)
            {
                Utility.WriteLine(ex.ToString());
                response.IsError = true;
                response.ErrorMessage = "无法访问顺丰服务:" + ex.Message;
            }
            return null;
        }
    }

    /// <summary>
    /// 顺丰下单请求，字段即报文 Order 元素的属性
    /// </summary>
    public class SfOrderRequest
    {
        public string orderid;
        public string j_contact;
        public string j_company;
        public string j_province;
        public string j_city;
        public string j_address;
        public string j_tel;
        public string d_contact;
        public string d_province;
        public string d_city;
        public string d_address;
        public string d_tel;
        /// <summary>快件产品类别：1 标准快递，2 顺丰特惠，3 电商特惠，7 电商速配</summary>
        public string express_type;
        /// <summary>付款方式：1 寄方付，2 收方付，3 第三方付</summary>
        public int pay_method;
        public SfOrderOption option = new SfOrderOption();

        /// <summary>
        /// 报文的 Order 元素，空字段不写
        /// </summary>
        public XElement ToXml()
        {
            XElement order = new XElement("Order");
            order.SetAttributeValue("orderid", orderid);
            order.SetAttributeValue("j_company", j_company);
            order.SetAttributeValue("j_contact", j_contact);
            order.SetAttributeValue("j_tel", j_tel);
            order.SetAttributeValue("j_mobile", option.j_mobile);
            order.SetAttributeValue("j_province", j_province);
            order.SetAttributeValue("j_city", j_city);
            order.SetAttributeValue("j_address", j_address);
            order.SetAttributeValue("d_contact", d_contact);
            order.SetAttributeValue("d_tel", d_tel);
            order.SetAttributeValue("d_mobile", option.d_mobile);
            order.SetAttributeValue("d_province", d_province);
            order.SetAttributeValue("d_city", d_city);
            order.SetAttributeValue("d_address", d_address);
            order.SetAttributeValue("express_type", express_type);
            order.SetAttributeValue("pay_method", pay_method);
            order.SetAttributeValue("custid", option.custid);
            if (!string.IsNullOrEmpty(option.cargo))
            {
                order.Add(new XElement("Cargo", new XAttribute("name", option.cargo)));
            }
            return order;
        }
    }

    /// <summary>
    /// 下单的可选项
    /// </summary>
    public class SfOrderOption
    {
        /// <summary>月结卡号</summary>
        public string custid;
        /// <summary>货物名称</summary>
        public string cargo;
        public string j_mobile;
        public string d_mobile;
    }

    public abstract class SfResponse
    {
        public string OrderId;
        public string Mailno;
        public bool IsError = false;
        public string ErrorMessage;
    }

    public class SfOrderResponse : SfResponse
    {
        /// <summary>原寄地代码</summary>
        public string OriginCode;
        /// <summary>目的地代码</summary>
        public string DestCode;
    }

    public class SfOrderCancelResponse : SfResponse
    {
    }

    /// <summary>
    /// 顺丰增值服务（如 INSURE 保价、COD 代收货款），面单上打印
    /// </summary>
    public class SFAddedService
    {
        public string name;
        public string value;
        public string value1;
    }
}
