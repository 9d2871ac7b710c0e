namespace SmsTool.SmsService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BCServiceSoap", Namespace="http://tempuri.org/")]
    public partial class BCService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CreateImageOperationCompleted;
        
        /// <remarks/>
        public BCService() {
            this.Url = global::SmsTool.Properties.Settings.Default.SmsTool_SmsService_BCService;
        }
        
        /// <remarks/>
        public event CreateImageCompletedEventHandler CreateImageCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateImage(ImageInfo info) {
            object[] results = this.Invoke("CreateImage", new object[] {
                        info});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateImageAsync(ImageInfo info) {
            this.CreateImageAsync(info, null);
        }
        
        /// <remarks/>
        public void CreateImageAsync(ImageInfo info, object userState) {
            if ((this.CreateImageOperationCompleted == null)) {
                this.CreateImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateImageOperationCompleted);
            }
            this.InvokeAsync("CreateImage", new object[] {
                        info}, this.CreateImageOperationCompleted, userState);
        }
        
        private void OnCreateImageOperationCompleted(object arg) {
            if ((this.CreateImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateImageCompleted(this, new CreateImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ImageInfo {
        
        private string bCValueField;
        
        private BarcodeType bCTypeField;
        
        private string captionField;
        
        private LinkType linkAsField;
        
        /// <remarks/>
        public string BCValue {
            get {
                return this.bCValueField;
            }
            set {
                this.bCValueField = value;
            }
        }
        
        /// <remarks/>
        public BarcodeType BCType {
            get {
                return this.bCTypeField;
            }
            set {
                this.bCTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Caption {
            get {
                return this.captionField;
            }
            set {
                this.captionField = value;
            }
        }
        
        /// <remarks/>
        public LinkType LinkAs {
            get {
                return this.linkAsField;
            }
            set {
                this.linkAsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum LinkType {
        
        /// <remarks/>
        Image,
        
        /// <remarks/>
        Html,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum BarcodeType {
        
        /// <remarks/>
        BC3of9,
        
        /// <remarks/>
        QRCode,
        
        /// <remarks/>
        BCCode128,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void CreateImageCompletedEventHandler(object sender, CreateImageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CreateImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
