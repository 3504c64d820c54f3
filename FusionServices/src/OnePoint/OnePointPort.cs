namespace FusionServices.OnePoint {
    
    
    // The message bodies name their namespace twice: Mono's XmlSerializer formatter reads it from XmlElement only.
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.hteinc.com/OnePoint/types", ConfigurationName="OnePoint.OnePointPort")]
    public interface OnePointPort {
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        manualEntryCCAuthResp authorizeManualEntryCC(manualEntryCCAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        manualEntryCCAuthResp authorizeBasicManualEntryCC(basicManualEntryCCAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        thirdPartyCCResp recordThirdPartyCC(thirdPartyCCRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        cashResp recordCash(cashRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        manualEntryCCAuthResp authorizeSwipedCC(swipedCCAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        swipedBalanceInquiryResp sendSwipedBalanceRequest(swipedBalanceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        swipedBalanceInquiryResp sendManualBalanceRequest(manualBalanceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        manualEntryCCAuthResp authorizeBasicSwipedCC(basicSwipedCCAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        voiceEntryAuthResp authorizeVoiceEntry(voiceEntryAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        manualEntryCCAuthResp authorizeACH(achAuthReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        merchantDataResp merchantData(merchantDataReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        captureResp capture(captureReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        creditResp credit(creditReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        voidResp voiD(voidReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        pingResp ping(pingReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        inquiryResp inquiry(inquiryReq request);
        
        [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        inquiriesResp inquiries(inquiriesReq request);
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class manualEntryCCAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public ManualEntryCCAuthRequest ManualEntryCCAuthRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class manualEntryCCAuthResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public AuthResponse AuthResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class basicManualEntryCCAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public BasicManualEntryCCAuthRequest BasicManualEntryCCAuthRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class thirdPartyCCRequest1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public ThirdPartyCCRequest ThirdPartyCCRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class thirdPartyCCResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public ThirdPartyCCResponse ThirdPartyCCResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cashRequest1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CashRequest CashRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cashResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CashResponse CashResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class swipedCCAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public SwipedCCAuthRequest SwipedCCAuthRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class swipedBalanceRequest1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public SwipedBalanceRequest SwipedBalanceRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class swipedBalanceInquiryResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public BalanceInquiryResponse BalanceInquiryResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class manualBalanceRequest1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public ManualBalanceRequest ManualBalanceRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class basicSwipedCCAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public BasicSwipedCCAuthRequest BasicSwipedCCAuthRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class voiceEntryAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public VoiceEntryRequest VoiceEntryRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class voiceEntryAuthResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public VoiceEntryResponse VoiceEntryResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class achAuthReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public ACHAuthRequest ACHAuthRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class merchantDataReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public MerchantDataRequest MerchantDataRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class merchantDataResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public MerchantDataResponse MerchantDataResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class captureReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CaptureRequest CaptureRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class captureResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CaptureResponse CaptureResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class creditReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CreditRequest CreditRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class creditResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public CreditResponse CreditResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class voidReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public VoidRequest VoidRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class voidResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public VoidResponse VoidResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pingReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public PingRequest PingRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pingResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public PingResponse PingResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inquiryReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public InquiryRequest InquiryRequest;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inquiryResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public InquiryResponse InquiryResponse;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inquiriesReq {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public InquiryRequestList InquiryRequestList;
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inquiriesResp {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.hteinc.com/OnePoint/types", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
        public InquiryResponseList InquiryResponseList;
    }
}
