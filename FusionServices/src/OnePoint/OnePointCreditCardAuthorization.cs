namespace FusionServices.OnePoint {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.hteinc.com/OnePoint/types")]
    public partial class InquiryRequestList : Request {
        
        private InquiryRequest[] inquiryRequestField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InquiryRequest", Order=0)]
        public InquiryRequest[] InquiryRequest {
            get {
                return this.inquiryRequestField;
            }
            set {
                this.inquiryRequestField = value;
                this.RaisePropertyChanged("InquiryRequest");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.hteinc.com/OnePoint/types")]
    public partial class InquiryResponseList : Response {
        
        private InquiryResponse[] inquiryResponseField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InquiryResponse", Order=0)]
        public InquiryResponse[] InquiryResponse {
            get {
                return this.inquiryResponseField;
            }
            set {
                this.inquiryResponseField = value;
                this.RaisePropertyChanged("InquiryResponse");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class OnePointPortClient : System.ServiceModel.ClientBase<OnePointPort>, OnePointPort {
        
        /// <remarks/>
        public OnePointPortClient() {
        }
        
        /// <remarks/>
        public OnePointPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public OnePointPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public OnePointPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public OnePointPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        manualEntryCCAuthResp OnePointPort.authorizeManualEntryCC(manualEntryCCAuthReq request) {
            return base.Channel.authorizeManualEntryCC(request);
        }
        
        public AuthResponse authorizeManualEntryCC(ManualEntryCCAuthRequest ManualEntryCCAuthRequest) {
            manualEntryCCAuthReq inValue = new manualEntryCCAuthReq();
            inValue.ManualEntryCCAuthRequest = ManualEntryCCAuthRequest;
            return ((OnePointPort)(this)).authorizeManualEntryCC(inValue).AuthResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        manualEntryCCAuthResp OnePointPort.authorizeBasicManualEntryCC(basicManualEntryCCAuthReq request) {
            return base.Channel.authorizeBasicManualEntryCC(request);
        }
        
        public AuthResponse authorizeBasicManualEntryCC(BasicManualEntryCCAuthRequest BasicManualEntryCCAuthRequest) {
            basicManualEntryCCAuthReq inValue = new basicManualEntryCCAuthReq();
            inValue.BasicManualEntryCCAuthRequest = BasicManualEntryCCAuthRequest;
            return ((OnePointPort)(this)).authorizeBasicManualEntryCC(inValue).AuthResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        thirdPartyCCResp OnePointPort.recordThirdPartyCC(thirdPartyCCRequest1 request) {
            return base.Channel.recordThirdPartyCC(request);
        }
        
        public ThirdPartyCCResponse recordThirdPartyCC(ThirdPartyCCRequest ThirdPartyCCRequest) {
            thirdPartyCCRequest1 inValue = new thirdPartyCCRequest1();
            inValue.ThirdPartyCCRequest = ThirdPartyCCRequest;
            return ((OnePointPort)(this)).recordThirdPartyCC(inValue).ThirdPartyCCResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cashResp OnePointPort.recordCash(cashRequest1 request) {
            return base.Channel.recordCash(request);
        }
        
        public CashResponse recordCash(CashRequest CashRequest) {
            cashRequest1 inValue = new cashRequest1();
            inValue.CashRequest = CashRequest;
            return ((OnePointPort)(this)).recordCash(inValue).CashResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        manualEntryCCAuthResp OnePointPort.authorizeSwipedCC(swipedCCAuthReq request) {
            return base.Channel.authorizeSwipedCC(request);
        }
        
        public AuthResponse authorizeSwipedCC(SwipedCCAuthRequest SwipedCCAuthRequest) {
            swipedCCAuthReq inValue = new swipedCCAuthReq();
            inValue.SwipedCCAuthRequest = SwipedCCAuthRequest;
            return ((OnePointPort)(this)).authorizeSwipedCC(inValue).AuthResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        swipedBalanceInquiryResp OnePointPort.sendSwipedBalanceRequest(swipedBalanceRequest1 request) {
            return base.Channel.sendSwipedBalanceRequest(request);
        }
        
        public BalanceInquiryResponse sendSwipedBalanceRequest(SwipedBalanceRequest SwipedBalanceRequest) {
            swipedBalanceRequest1 inValue = new swipedBalanceRequest1();
            inValue.SwipedBalanceRequest = SwipedBalanceRequest;
            return ((OnePointPort)(this)).sendSwipedBalanceRequest(inValue).BalanceInquiryResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        swipedBalanceInquiryResp OnePointPort.sendManualBalanceRequest(manualBalanceRequest1 request) {
            return base.Channel.sendManualBalanceRequest(request);
        }
        
        public BalanceInquiryResponse sendManualBalanceRequest(ManualBalanceRequest ManualBalanceRequest) {
            manualBalanceRequest1 inValue = new manualBalanceRequest1();
            inValue.ManualBalanceRequest = ManualBalanceRequest;
            return ((OnePointPort)(this)).sendManualBalanceRequest(inValue).BalanceInquiryResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        manualEntryCCAuthResp OnePointPort.authorizeBasicSwipedCC(basicSwipedCCAuthReq request) {
            return base.Channel.authorizeBasicSwipedCC(request);
        }
        
        public AuthResponse authorizeBasicSwipedCC(BasicSwipedCCAuthRequest BasicSwipedCCAuthRequest) {
            basicSwipedCCAuthReq inValue = new basicSwipedCCAuthReq();
            inValue.BasicSwipedCCAuthRequest = BasicSwipedCCAuthRequest;
            return ((OnePointPort)(this)).authorizeBasicSwipedCC(inValue).AuthResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        voiceEntryAuthResp OnePointPort.authorizeVoiceEntry(voiceEntryAuthReq request) {
            return base.Channel.authorizeVoiceEntry(request);
        }
        
        public VoiceEntryResponse authorizeVoiceEntry(VoiceEntryRequest VoiceEntryRequest) {
            voiceEntryAuthReq inValue = new voiceEntryAuthReq();
            inValue.VoiceEntryRequest = VoiceEntryRequest;
            return ((OnePointPort)(this)).authorizeVoiceEntry(inValue).VoiceEntryResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        manualEntryCCAuthResp OnePointPort.authorizeACH(achAuthReq request) {
            return base.Channel.authorizeACH(request);
        }
        
        public AuthResponse authorizeACH(ACHAuthRequest ACHAuthRequest) {
            achAuthReq inValue = new achAuthReq();
            inValue.ACHAuthRequest = ACHAuthRequest;
            return ((OnePointPort)(this)).authorizeACH(inValue).AuthResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        merchantDataResp OnePointPort.merchantData(merchantDataReq request) {
            return base.Channel.merchantData(request);
        }
        
        public MerchantDataResponse merchantData(MerchantDataRequest MerchantDataRequest) {
            merchantDataReq inValue = new merchantDataReq();
            inValue.MerchantDataRequest = MerchantDataRequest;
            return ((OnePointPort)(this)).merchantData(inValue).MerchantDataResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        captureResp OnePointPort.capture(captureReq request) {
            return base.Channel.capture(request);
        }
        
        public CaptureResponse capture(CaptureRequest CaptureRequest) {
            captureReq inValue = new captureReq();
            inValue.CaptureRequest = CaptureRequest;
            return ((OnePointPort)(this)).capture(inValue).CaptureResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        creditResp OnePointPort.credit(creditReq request) {
            return base.Channel.credit(request);
        }
        
        public CreditResponse credit(CreditRequest CreditRequest) {
            creditReq inValue = new creditReq();
            inValue.CreditRequest = CreditRequest;
            return ((OnePointPort)(this)).credit(inValue).CreditResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        voidResp OnePointPort.voiD(voidReq request) {
            return base.Channel.voiD(request);
        }
        
        public VoidResponse voiD(VoidRequest VoidRequest) {
            voidReq inValue = new voidReq();
            inValue.VoidRequest = VoidRequest;
            return ((OnePointPort)(this)).voiD(inValue).VoidResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pingResp OnePointPort.ping(pingReq request) {
            return base.Channel.ping(request);
        }
        
        public PingResponse ping(PingRequest PingRequest) {
            pingReq inValue = new pingReq();
            inValue.PingRequest = PingRequest;
            return ((OnePointPort)(this)).ping(inValue).PingResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        inquiryResp OnePointPort.inquiry(inquiryReq request) {
            return base.Channel.inquiry(request);
        }
        
        public InquiryResponse inquiry(InquiryRequest InquiryRequest) {
            inquiryReq inValue = new inquiryReq();
            inValue.InquiryRequest = InquiryRequest;
            return ((OnePointPort)(this)).inquiry(inValue).InquiryResponse;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        inquiriesResp OnePointPort.inquiries(inquiriesReq request) {
            return base.Channel.inquiries(request);
        }
        
        public InquiryResponseList inquiries(InquiryRequestList InquiryRequestList) {
            inquiriesReq inValue = new inquiriesReq();
            inValue.InquiryRequestList = InquiryRequestList;
            return ((OnePointPort)(this)).inquiries(inValue).InquiryResponseList;
        }
    }
}
