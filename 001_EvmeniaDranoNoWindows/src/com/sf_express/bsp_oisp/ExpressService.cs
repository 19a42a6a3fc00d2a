namespace Evmenia.DranoNo.Windows.com.sf_express.bsp_oisp {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// 顺丰 BSP 电子面单服务（expressService）的 SOAP 代理，只含程序调用的 sfexpressService；地址取自设置 SFServerAddress
    /// </summary>
    [WebServiceBinding(Name = "ExpressServicePortBinding", Namespace = "http://service.expressservice.integration.sf.com/")]
    public class ExpressService : SoapHttpClientProtocol {

        public ExpressService() {
            this.Url = Properties.Settings.Default.SFServerAddress;
        }

        /// <summary>交换一份 XML 报文：请求 &lt;Request service="..."&gt;，应答 &lt;Response service="..."&gt;</summary>
        [SoapDocumentMethod("", RequestNamespace = "http://service.expressservice.integration.sf.com/", ResponseNamespace = "http://service.expressservice.integration.sf.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = XmlSchemaForm.Unqualified)]
        public string sfexpressService([XmlElement(Form = XmlSchemaForm.Unqualified)] string arg0) {
            object[] results = this.Invoke("sfexpressService", new object[] { arg0 });
            return (string)results[0];
        }
    }

    /// <summary>sfexpressServiceCompletedEventHandler 的参数</summary>
    public class sfexpressServiceCompletedEventArgs : AsyncCompletedEventArgs {

        private object[] results;

        internal sfexpressServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }
}
