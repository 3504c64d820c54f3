namespace FusionServices.LandSvc {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class LocationAddResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi050Rsp LmApi050Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public LocationAddResponseBody() {
        }
        
        public LocationAddResponseBody(LmApi050Rsp LmApi050Rsp, MessageInfo MessageInfo) {
            this.LmApi050Rsp = LmApi050Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LocationAdd_PortTypeClient : System.ServiceModel.ClientBase<LocationAdd_PortType>, LocationAdd_PortType {
        
        public LocationAdd_PortTypeClient() {
        }
        
        public LocationAdd_PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LocationAdd_PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationAdd_PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LocationAdd_PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LocationAddResponse LocationAdd_PortType.LocationAdd(LocationAddRequest request) {
            return base.Channel.LocationAdd(request);
        }
        
        public LmApi050Rsp LocationAdd(SecAttributes SecAttributes, EnvAttributes EnvAttributes, LmApi050In LmApi050In, out MessageInfo MessageInfo) {
            LocationAddRequest inValue = new LocationAddRequest();
            inValue.Body = new LocationAddRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi050In = LmApi050In;
            LocationAddResponse retVal = ((LocationAdd_PortType)(this)).LocationAdd(inValue);
            MessageInfo = retVal.Body.MessageInfo;
            return retVal.Body.LmApi050Rsp;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LocationAddResponse> LocationAdd_PortType.LocationAddAsync(LocationAddRequest request) {
            return base.Channel.LocationAddAsync(request);
        }
        
        public System.Threading.Tasks.Task<LocationAddResponse> LocationAddAsync(SecAttributes SecAttributes, EnvAttributes EnvAttributes, LmApi050In LmApi050In) {
            LocationAddRequest inValue = new LocationAddRequest();
            inValue.Body = new LocationAddRequestBody();
            inValue.Body.SecAttributes = SecAttributes;
            inValue.Body.EnvAttributes = EnvAttributes;
            inValue.Body.LmApi050In = LmApi050In;
            return ((LocationAdd_PortType)(this)).LocationAddAsync(inValue);
        }
    }
}
