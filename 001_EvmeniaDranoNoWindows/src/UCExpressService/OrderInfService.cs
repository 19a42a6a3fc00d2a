namespace Evmenia.DranoNo.Windows.UCExpressService {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// 优速电子面单服务（OrderInfService）的 SOAP 代理，只含程序调用的四个方法；地址取自设置 UCServerAddress。
    /// 每个方法的参数：客户id、身份识别码、数据、类型（2 为 json）、字符集，应答为 json 文本
    /// </summary>
    [WebServiceBinding(Name = "OrderInfServiceSoapBinding", Namespace = OrderInfService.Namespace)]
    public class OrderInfService : SoapHttpClientProtocol {

        public const string Namespace = "http://ucebill/OrderInfService";

        public OrderInfService() {
            this.Url = Properties.Settings.Default.UCServerAddress;
        }

        [SoapDocumentMethod("", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string OrderInfoPush([XmlElement(Form = XmlSchemaForm.Unqualified)] string customerId, [XmlElement(Form = XmlSchemaForm.Unqualified)] string validateCode, [XmlElement(Form = XmlSchemaForm.Unqualified)] string data, [XmlElement(Form = XmlSchemaForm.Unqualified)] string type, [XmlElement(Form = XmlSchemaForm.Unqualified)] string charset) {
            object[] results = this.Invoke("OrderInfoPush", new object[] { customerId, validateCode, data, type, charset });
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string OrderInfoCancel([XmlElement(Form = XmlSchemaForm.Unqualified)] string customerId, [XmlElement(Form = XmlSchemaForm.Unqualified)] string validateCode, [XmlElement(Form = XmlSchemaForm.Unqualified)] string data, [XmlElement(Form = XmlSchemaForm.Unqualified)] string type, [XmlElement(Form = XmlSchemaForm.Unqualified)] string charset) {
            object[] results = this.Invoke("OrderInfoCancel", new object[] { customerId, validateCode, data, type, charset });
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string OrderInfoSearch([XmlElement(Form = XmlSchemaForm.Unqualified)] string customerId, [XmlElement(Form = XmlSchemaForm.Unqualified)] string validateCode, [XmlElement(Form = XmlSchemaForm.Unqualified)] string data, [XmlElement(Form = XmlSchemaForm.Unqualified)] string type, [XmlElement(Form = XmlSchemaForm.Unqualified)] string charset) {
            object[] results = this.Invoke("OrderInfoSearch", new object[] { customerId, validateCode, data, type, charset });
            return (string)results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string OrderInfoEdit([XmlElement(Form = XmlSchemaForm.Unqualified)] string customerId, [XmlElement(Form = XmlSchemaForm.Unqualified)] string validateCode, [XmlElement(Form = XmlSchemaForm.Unqualified)] string data, [XmlElement(Form = XmlSchemaForm.Unqualified)] string type, [XmlElement(Form = XmlSchemaForm.Unqualified)] string charset) {
            object[] results = this.Invoke("OrderInfoEdit", new object[] { customerId, validateCode, data, type, charset });
            return (string)results[0];
        }
    }

    /// <summary>OrderInfoPushCompletedEventHandler 的参数</summary>
    public class OrderInfoPushCompletedEventArgs : AsyncCompletedEventArgs {

        internal OrderInfoPushCompletedEventArgs(Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <summary>OrderInfoCancelCompletedEventHandler 的参数</summary>
    public class OrderInfoCancelCompletedEventArgs : AsyncCompletedEventArgs {

        internal OrderInfoCancelCompletedEventArgs(Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <summary>OrderInfoSearchCompletedEventHandler 的参数</summary>
    public class OrderInfoSearchCompletedEventArgs : AsyncCompletedEventArgs {

        internal OrderInfoSearchCompletedEventArgs(Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }

    /// <summary>OrderInfoEditCompletedEventHandler 的参数</summary>
    public class OrderInfoEditCompletedEventArgs : AsyncCompletedEventArgs {

        internal OrderInfoEditCompletedEventArgs(Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }
}
