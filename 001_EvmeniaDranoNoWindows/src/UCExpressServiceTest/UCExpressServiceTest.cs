namespace Evmenia.DranoNo.Windows.UCExpressServiceTest {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void OrderInfoSearchCompletedEventHandler(object sender, OrderInfoSearchCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void OrderInfoPushCompletedEventHandler(object sender, OrderInfoPushCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void OrderInfoCancelCompletedEventHandler(object sender, OrderInfoCancelCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void OrderInfoEditCompletedEventHandler(object sender, OrderInfoEditCompletedEventArgs e);
}
