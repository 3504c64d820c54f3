namespace FusionServices.CRPayment {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CRpaymentBODY", WrapperNamespace="http://www.example.org/crWebPymt/", IsWrapped=true)]
    public class crWebPymtRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=0)]
        public CRpaymentSEC CRpaymentSEC;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=1)]
        public CRpaymentENV CRpaymentENV;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=2)]
        public CRpaymentHDR CRpaymentHDR;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=3)]
        public CRpaymentDTL CRpaymentDTL;
        
        /// <remarks/>
        public crWebPymtRequest() {
        }
        
        public crWebPymtRequest(CRpaymentSEC CRpaymentSEC, CRpaymentENV CRpaymentENV, CRpaymentHDR CRpaymentHDR, CRpaymentDTL CRpaymentDTL) {
            this.CRpaymentSEC = CRpaymentSEC;
            this.CRpaymentENV = CRpaymentENV;
            this.CRpaymentHDR = CRpaymentHDR;
            this.CRpaymentDTL = CRpaymentDTL;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="crWebPymtResponse", WrapperNamespace="http://www.example.org/crWebPymt/", IsWrapped=true)]
    public class crWebPymtResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=0)]
        public string status;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.example.org/crWebPymt/", Order=1)]
        public string message;
        
        /// <remarks/>
        public crWebPymtResponse() {
        }
        
        public crWebPymtResponse(string status, string message) {
            this.status = status;
            this.message = message;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class crWebPymtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public crWebPymtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    
        public string message {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class crWebPymt_PortTypeClient : System.ServiceModel.ClientBase<crWebPymt_PortType>, crWebPymt_PortType {
        
        private System.ServiceModel.ClientBase<crWebPymt_PortType>.BeginOperationDelegate onBegincrWebPymtDelegate;
        
        private System.ServiceModel.ClientBase<crWebPymt_PortType>.EndOperationDelegate onEndcrWebPymtDelegate;
        
        private System.Threading.SendOrPostCallback oncrWebPymtCompletedDelegate;
        
        /// <remarks/>
        public crWebPymt_PortTypeClient() {
        }
        
        /// <remarks/>
        public crWebPymt_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public crWebPymt_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public crWebPymt_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public crWebPymt_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public event System.EventHandler<crWebPymtCompletedEventArgs> crWebPymtCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        crWebPymtResponse crWebPymt_PortType.crWebPymt(crWebPymtRequest request) {
            return base.Channel.crWebPymt(request);
        }
        
        /// <remarks/>
        public string crWebPymt(CRpaymentSEC CRpaymentSEC, CRpaymentENV CRpaymentENV, CRpaymentHDR CRpaymentHDR, CRpaymentDTL CRpaymentDTL, out string message) {
            crWebPymtRequest inValue = new crWebPymtRequest();
            inValue.CRpaymentSEC = CRpaymentSEC;
            inValue.CRpaymentENV = CRpaymentENV;
            inValue.CRpaymentHDR = CRpaymentHDR;
            inValue.CRpaymentDTL = CRpaymentDTL;
            crWebPymtResponse retVal = ((crWebPymt_PortType)(this)).crWebPymt(inValue);
            message = retVal.message;
            return retVal.status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult crWebPymt_PortType.BegincrWebPymt(crWebPymtRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegincrWebPymt(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegincrWebPymt(CRpaymentSEC CRpaymentSEC, CRpaymentENV CRpaymentENV, CRpaymentHDR CRpaymentHDR, CRpaymentDTL CRpaymentDTL, System.AsyncCallback callback, object asyncState) {
            crWebPymtRequest inValue = new crWebPymtRequest();
            inValue.CRpaymentSEC = CRpaymentSEC;
            inValue.CRpaymentENV = CRpaymentENV;
            inValue.CRpaymentHDR = CRpaymentHDR;
            inValue.CRpaymentDTL = CRpaymentDTL;
            return ((crWebPymt_PortType)(this)).BegincrWebPymt(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        crWebPymtResponse crWebPymt_PortType.EndcrWebPymt(System.IAsyncResult result) {
            return base.Channel.EndcrWebPymt(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndcrWebPymt(System.IAsyncResult result, out string message) {
            crWebPymtResponse retVal = ((crWebPymt_PortType)(this)).EndcrWebPymt(result);
            message = retVal.message;
            return retVal.status;
        }
        
        private System.IAsyncResult OnBegincrWebPymt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CRpaymentSEC CRpaymentSEC = ((CRpaymentSEC)(inValues[0]));
            CRpaymentENV CRpaymentENV = ((CRpaymentENV)(inValues[1]));
            CRpaymentHDR CRpaymentHDR = ((CRpaymentHDR)(inValues[2]));
            CRpaymentDTL CRpaymentDTL = ((CRpaymentDTL)(inValues[3]));
            return this.BegincrWebPymt(CRpaymentSEC, CRpaymentENV, CRpaymentHDR, CRpaymentDTL, callback, asyncState);
        }
        
        private object[] OnEndcrWebPymt(System.IAsyncResult result) {
            string message = this.GetDefaultValueForInitialization<string>();
            string retVal = this.EndcrWebPymt(result, out message);
            return new object[] {
                    message,
                    retVal};
        }
        
        private void OncrWebPymtCompleted(object state) {
            if ((this.crWebPymtCompleted != null)) {
                System.ServiceModel.ClientBase<crWebPymt_PortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<crWebPymt_PortType>.InvokeAsyncCompletedEventArgs)(state));
                this.crWebPymtCompleted(this, new crWebPymtCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void crWebPymtAsync(CRpaymentSEC CRpaymentSEC, CRpaymentENV CRpaymentENV, CRpaymentHDR CRpaymentHDR, CRpaymentDTL CRpaymentDTL) {
            this.crWebPymtAsync(CRpaymentSEC, CRpaymentENV, CRpaymentHDR, CRpaymentDTL, null);
        }
        
        /// <remarks/>
        public void crWebPymtAsync(CRpaymentSEC CRpaymentSEC, CRpaymentENV CRpaymentENV, CRpaymentHDR CRpaymentHDR, CRpaymentDTL CRpaymentDTL, object userState) {
            if ((this.onBegincrWebPymtDelegate == null)) {
                this.onBegincrWebPymtDelegate = new System.ServiceModel.ClientBase<crWebPymt_PortType>.BeginOperationDelegate(this.OnBegincrWebPymt);
            }
            if ((this.onEndcrWebPymtDelegate == null)) {
                this.onEndcrWebPymtDelegate = new System.ServiceModel.ClientBase<crWebPymt_PortType>.EndOperationDelegate(this.OnEndcrWebPymt);
            }
            if ((this.oncrWebPymtCompletedDelegate == null)) {
                this.oncrWebPymtCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncrWebPymtCompleted);
            }
            base.InvokeAsync(this.onBegincrWebPymtDelegate, new object[] {
                        CRpaymentSEC,
                        CRpaymentENV,
                        CRpaymentHDR,
                        CRpaymentDTL}, this.onEndcrWebPymtDelegate, this.oncrWebPymtCompletedDelegate, userState);
        }
    }
}
