namespace FusionServices.LandSvc {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class MiscCodeInqRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi080In LmApi080In;
        
        public MiscCodeInqRequestBody() {
        }
        
        public MiscCodeInqRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi080In LmApi080In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi080In = LmApi080In;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MiscCodeInq_PortTypeClient : System.ServiceModel.ClientBase<FusionServices.LandSvc.MiscCodeInq_PortType>, FusionServices.LandSvc.MiscCodeInq_PortType {
        
        public MiscCodeInq_PortTypeClient() {
        }
        
        public MiscCodeInq_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MiscCodeInq_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscCodeInq_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscCodeInq_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FusionServices.LandSvc.MiscCodeInqResponse FusionServices.LandSvc.MiscCodeInq_PortType.MiscCodeInq(FusionServices.LandSvc.MiscCodeInqRequest request) {
            return base.Channel.MiscCodeInq(request);
        }
        
        public FusionServices.LandSvc.LmApi080Rsp MiscCodeInq(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi080In LmApi080In, out FusionServices.LandSvc.MessageInfo MessageInfo) {
            FusionServices.LandSvc.MiscCodeInqRequest inValue = new FusionServices.LandSvc.MiscCodeInqRequest();
            inValue.Body = new FusionServices.LandSvc.MiscCodeInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi080In = LmApi080In;
            FusionServices.LandSvc.MiscCodeInqResponse retVal = ((FusionServices.LandSvc.MiscCodeInq_PortType)(this)).MiscCodeInq(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi080Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscCodeInqResponse> FusionServices.LandSvc.MiscCodeInq_PortType.MiscCodeInqAsync(FusionServices.LandSvc.MiscCodeInqRequest request) {
            return base.Channel.MiscCodeInqAsync(request);
        }
        
        public System.Threading.Tasks.Task<FusionServices.LandSvc.MiscCodeInqResponse> MiscCodeInqAsync(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi080In LmApi080In) {
            FusionServices.LandSvc.MiscCodeInqRequest inValue = new FusionServices.LandSvc.MiscCodeInqRequest();
            inValue.Body = new FusionServices.LandSvc.MiscCodeInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi080In = LmApi080In;
            return ((FusionServices.LandSvc.MiscCodeInq_PortType)(this)).MiscCodeInqAsync(inValue);
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class MiscInfoInqRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi086In LmApi086In;
        
        public MiscInfoInqRequestBody() {
        }
        
        public MiscInfoInqRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi086In LmApi086In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi086In = LmApi086In;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MiscInfoInq_PortTypeClient : System.ServiceModel.ClientBase<FusionServices.LandSvc.MiscInfoInq_PortType>, FusionServices.LandSvc.MiscInfoInq_PortType {
        
        public MiscInfoInq_PortTypeClient() {
        }
        
        public MiscInfoInq_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MiscInfoInq_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscInfoInq_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscInfoInq_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FusionServices.LandSvc.MiscInfoInqResponse FusionServices.LandSvc.MiscInfoInq_PortType.MiscInfoInq(FusionServices.LandSvc.MiscInfoInqRequest request) {
            return base.Channel.MiscInfoInq(request);
        }
        
        public FusionServices.LandSvc.LmApi086Rsp MiscInfoInq(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi086In LmApi086In, out FusionServices.LandSvc.MessageInfo MessageInfo) {
            FusionServices.LandSvc.MiscInfoInqRequest inValue = new FusionServices.LandSvc.MiscInfoInqRequest();
            inValue.Body = new FusionServices.LandSvc.MiscInfoInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi086In = LmApi086In;
            FusionServices.LandSvc.MiscInfoInqResponse retVal = ((FusionServices.LandSvc.MiscInfoInq_PortType)(this)).MiscInfoInq(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi086Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoInqResponse> FusionServices.LandSvc.MiscInfoInq_PortType.MiscInfoInqAsync(FusionServices.LandSvc.MiscInfoInqRequest request) {
            return base.Channel.MiscInfoInqAsync(request);
        }
        
        public System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoInqResponse> MiscInfoInqAsync(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi086In LmApi086In) {
            FusionServices.LandSvc.MiscInfoInqRequest inValue = new FusionServices.LandSvc.MiscInfoInqRequest();
            inValue.Body = new FusionServices.LandSvc.MiscInfoInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi086In = LmApi086In;
            return ((FusionServices.LandSvc.MiscInfoInq_PortType)(this)).MiscInfoInqAsync(inValue);
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class MiscInfoUpdRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi085In LmApi085In;
        
        public MiscInfoUpdRequestBody() {
        }
        
        public MiscInfoUpdRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi085In LmApi085In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi085In = LmApi085In;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MiscInfoUpd_PortTypeClient : System.ServiceModel.ClientBase<FusionServices.LandSvc.MiscInfoUpd_PortType>, FusionServices.LandSvc.MiscInfoUpd_PortType {
        
        public MiscInfoUpd_PortTypeClient() {
        }
        
        public MiscInfoUpd_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MiscInfoUpd_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscInfoUpd_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiscInfoUpd_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FusionServices.LandSvc.MiscInfoUpdResponse FusionServices.LandSvc.MiscInfoUpd_PortType.MiscInfoUpd(FusionServices.LandSvc.MiscInfoUpdRequest request) {
            return base.Channel.MiscInfoUpd(request);
        }
        
        public FusionServices.LandSvc.LmApi085Rsp MiscInfoUpd(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi085In LmApi085In, out FusionServices.LandSvc.MessageInfo MessageInfo) {
            FusionServices.LandSvc.MiscInfoUpdRequest inValue = new FusionServices.LandSvc.MiscInfoUpdRequest();
            inValue.Body = new FusionServices.LandSvc.MiscInfoUpdRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi085In = LmApi085In;
            FusionServices.LandSvc.MiscInfoUpdResponse retVal = ((FusionServices.LandSvc.MiscInfoUpd_PortType)(this)).MiscInfoUpd(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi085Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoUpdResponse> FusionServices.LandSvc.MiscInfoUpd_PortType.MiscInfoUpdAsync(FusionServices.LandSvc.MiscInfoUpdRequest request) {
            return base.Channel.MiscInfoUpdAsync(request);
        }
        
        public System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoUpdResponse> MiscInfoUpdAsync(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi085In LmApi085In) {
            FusionServices.LandSvc.MiscInfoUpdRequest inValue = new FusionServices.LandSvc.MiscInfoUpdRequest();
            inValue.Body = new FusionServices.LandSvc.MiscInfoUpdRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi085In = LmApi085In;
            return ((FusionServices.LandSvc.MiscInfoUpd_PortType)(this)).MiscInfoUpdAsync(inValue);
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class LocationInqRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi135In LmApi135In;
        
        public LocationInqRequestBody() {
        }
        
        public LocationInqRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi135In LmApi135In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi135In = LmApi135In;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LocationInq_PortTypeClient : System.ServiceModel.ClientBase<FusionServices.LandSvc.LocationInq_PortType>, FusionServices.LandSvc.LocationInq_PortType {
        
        public LocationInq_PortTypeClient() {
        }
        
        public LocationInq_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LocationInq_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationInq_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationInq_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FusionServices.LandSvc.LocationInqResponse FusionServices.LandSvc.LocationInq_PortType.LocationInq(FusionServices.LandSvc.LocationInqRequest request) {
            return base.Channel.LocationInq(request);
        }
        
        public FusionServices.LandSvc.LmApi135Rsp LocationInq(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi135In LmApi135In, out FusionServices.LandSvc.MessageInfo MessageInfo) {
            FusionServices.LandSvc.LocationInqRequest inValue = new FusionServices.LandSvc.LocationInqRequest();
            inValue.Body = new FusionServices.LandSvc.LocationInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi135In = LmApi135In;
            FusionServices.LandSvc.LocationInqResponse retVal = ((FusionServices.LandSvc.LocationInq_PortType)(this)).LocationInq(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi135Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FusionServices.LandSvc.LocationInqResponse> FusionServices.LandSvc.LocationInq_PortType.LocationInqAsync(FusionServices.LandSvc.LocationInqRequest request) {
            return base.Channel.LocationInqAsync(request);
        }
        
        public System.Threading.Tasks.Task<FusionServices.LandSvc.LocationInqResponse> LocationInqAsync(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi135In LmApi135In) {
            FusionServices.LandSvc.LocationInqRequest inValue = new FusionServices.LandSvc.LocationInqRequest();
            inValue.Body = new FusionServices.LandSvc.LocationInqRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi135In = LmApi135In;
            return ((FusionServices.LandSvc.LocationInq_PortType)(this)).LocationInqAsync(inValue);
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class LocationUpdRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi110In LmApi110In;
        
        public LocationUpdRequestBody() {
        }
        
        public LocationUpdRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi110In LmApi110In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi110In = LmApi110In;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LocationUpd_PortTypeClient : System.ServiceModel.ClientBase<FusionServices.LandSvc.LocationUpd_PortType>, FusionServices.LandSvc.LocationUpd_PortType {
        
        public LocationUpd_PortTypeClient() {
        }
        
        public LocationUpd_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LocationUpd_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationUpd_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationUpd_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FusionServices.LandSvc.LocationUpdResponse FusionServices.LandSvc.LocationUpd_PortType.LocationUpd(FusionServices.LandSvc.LocationUpdRequest request) {
            return base.Channel.LocationUpd(request);
        }
        
        public FusionServices.LandSvc.LmApi110Rsp LocationUpd(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi110In LmApi110In, out FusionServices.LandSvc.MessageInfo MessageInfo) {
            FusionServices.LandSvc.LocationUpdRequest inValue = new FusionServices.LandSvc.LocationUpdRequest();
            inValue.Body = new FusionServices.LandSvc.LocationUpdRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi110In = LmApi110In;
            FusionServices.LandSvc.LocationUpdResponse retVal = ((FusionServices.LandSvc.LocationUpd_PortType)(this)).LocationUpd(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi110Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FusionServices.LandSvc.LocationUpdResponse> FusionServices.LandSvc.LocationUpd_PortType.LocationUpdAsync(FusionServices.LandSvc.LocationUpdRequest request) {
            return base.Channel.LocationUpdAsync(request);
        }
        
        public System.Threading.Tasks.Task<FusionServices.LandSvc.LocationUpdResponse> LocationUpdAsync(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi110In LmApi110In) {
            FusionServices.LandSvc.LocationUpdRequest inValue = new FusionServices.LandSvc.LocationUpdRequest();
            inValue.Body = new FusionServices.LandSvc.LocationUpdRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi110In = LmApi110In;
            return ((FusionServices.LandSvc.LocationUpd_PortType)(this)).LocationUpdAsync(inValue);
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public class LocationAddRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public FusionServices.LandSvc.SecAttributes SecAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FusionServices.LandSvc.EnvAttributes EnvAttributes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FusionServices.LandSvc.LmApi050In LmApi050In;
        
        public LocationAddRequestBody() {
        }
        
        public LocationAddRequestBody(FusionServices.LandSvc.SecAttributes SecAttributes, FusionServices.LandSvc.EnvAttributes EnvAttributes, FusionServices.LandSvc.LmApi050In LmApi050In) {
            this.SecAttributes = SecAttributes;
            this.EnvAttributes = EnvAttributes;
            this.LmApi050In = LmApi050In;
        }
    }
}
