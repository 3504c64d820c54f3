namespace FusionServices.LandSvc {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.LocationInq_PortType")]
    public interface LocationInq_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationInq", ReplyAction="*")]
        FusionServices.LandSvc.LocationInqResponse LocationInq(FusionServices.LandSvc.LocationInqRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationInq", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.LocationInqResponse> LocationInqAsync(FusionServices.LandSvc.LocationInqRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationInqRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi135Request", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationInqRequestBody Body;
        
        public LocationInqRequest() {
        }
        
        public LocationInqRequest(FusionServices.LandSvc.LocationInqRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationInqResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi135Response", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationInqResponseBody Body;
        
        public LocationInqResponse() {
        }
        
        public LocationInqResponse(FusionServices.LandSvc.LocationInqResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class LocationInqResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi135Rsp LmApi135Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public LocationInqResponseBody() {
        }
        
        public LocationInqResponseBody(LmApi135Rsp LmApi135Rsp, MessageInfo MessageInfo) {
            this.LmApi135Rsp = LmApi135Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.LocationUpd_PortType")]
    public interface LocationUpd_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationUpd", ReplyAction="*")]
        FusionServices.LandSvc.LocationUpdResponse LocationUpd(FusionServices.LandSvc.LocationUpdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationUpd", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.LocationUpdResponse> LocationUpdAsync(FusionServices.LandSvc.LocationUpdRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationUpdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LocationUpdRequestBody", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationUpdRequestBody Body;
        
        public LocationUpdRequest() {
        }
        
        public LocationUpdRequest(FusionServices.LandSvc.LocationUpdRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationUpdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi110Response", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationUpdResponseBody Body;
        
        public LocationUpdResponse() {
        }
        
        public LocationUpdResponse(FusionServices.LandSvc.LocationUpdResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class LocationUpdResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi110Rsp LmApi110Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public LocationUpdResponseBody() {
        }
        
        public LocationUpdResponseBody(LmApi110Rsp LmApi110Rsp, MessageInfo MessageInfo) {
            this.LmApi110Rsp = LmApi110Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.LocationAdd_PortType")]
    public interface LocationAdd_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationAdd", ReplyAction="*")]
        FusionServices.LandSvc.LocationAddResponse LocationAdd(FusionServices.LandSvc.LocationAddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/LocationAdd", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.LocationAddResponse> LocationAddAsync(FusionServices.LandSvc.LocationAddRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationAddRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi050Request", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationAddRequestBody Body;
        
        public LocationAddRequest() {
        }
        
        public LocationAddRequest(FusionServices.LandSvc.LocationAddRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LocationAddResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi050Response", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.LocationAddResponseBody Body;
        
        public LocationAddResponse() {
        }
        
        public LocationAddResponse(FusionServices.LandSvc.LocationAddResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.MiscCodeInq_PortType")]
    public interface MiscCodeInq_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscCodeInq", ReplyAction="*")]
        FusionServices.LandSvc.MiscCodeInqResponse MiscCodeInq(FusionServices.LandSvc.MiscCodeInqRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscCodeInq", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscCodeInqResponse> MiscCodeInqAsync(FusionServices.LandSvc.MiscCodeInqRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MiscCodeInqResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi080Response", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.MiscCodeInqResponseBody Body;
        
        public MiscCodeInqResponse() {
        }
        
        public MiscCodeInqResponse(FusionServices.LandSvc.MiscCodeInqResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class MiscCodeInqResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi080Rsp LmApi080Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public MiscCodeInqResponseBody() {
        }
        
        public MiscCodeInqResponseBody(LmApi080Rsp LmApi080Rsp, MessageInfo MessageInfo) {
            this.LmApi080Rsp = LmApi080Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.MiscInfoInq_PortType")]
    public interface MiscInfoInq_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscInfoInq", ReplyAction="*")]
        FusionServices.LandSvc.MiscInfoInqResponse MiscInfoInq(FusionServices.LandSvc.MiscInfoInqRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscInfoInq", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoInqResponse> MiscInfoInqAsync(FusionServices.LandSvc.MiscInfoInqRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MiscInfoInqRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi086Request", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.MiscInfoInqRequestBody Body;
        
        public MiscInfoInqRequest() {
        }
        
        public MiscInfoInqRequest(FusionServices.LandSvc.MiscInfoInqRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MiscInfoInqResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi086Response", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.MiscInfoInqResponseBody Body;
        
        public MiscInfoInqResponse() {
        }
        
        public MiscInfoInqResponse(FusionServices.LandSvc.MiscInfoInqResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class MiscInfoInqResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi086Rsp LmApi086Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public MiscInfoInqResponseBody() {
        }
        
        public MiscInfoInqResponseBody(LmApi086Rsp LmApi086Rsp, MessageInfo MessageInfo) {
            this.LmApi086Rsp = LmApi086Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/NavilineLX/", ConfigurationName="LandSvc.MiscInfoUpd_PortType")]
    public interface MiscInfoUpd_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscInfoUpd", ReplyAction="*")]
        FusionServices.LandSvc.MiscInfoUpdResponse MiscInfoUpd(FusionServices.LandSvc.MiscInfoUpdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/NavilineLX/MiscInfoUpd", ReplyAction="*")]
        System.Threading.Tasks.Task<FusionServices.LandSvc.MiscInfoUpdResponse> MiscInfoUpdAsync(FusionServices.LandSvc.MiscInfoUpdRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MiscInfoUpdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LmApi085Request", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.MiscInfoUpdRequestBody Body;
        
        public MiscInfoUpdRequest() {
        }
        
        public MiscInfoUpdRequest(FusionServices.LandSvc.MiscInfoUpdRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MiscInfoUpdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LXApi085Results", Namespace="http://www.example.org/NavilineLX/", Order=0)]
        public FusionServices.LandSvc.MiscInfoUpdResponseBody Body;
        
        public MiscInfoUpdResponse() {
        }
        
        public MiscInfoUpdResponse(FusionServices.LandSvc.MiscInfoUpdResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.example.org/NavilineLX/")]
    public partial class MiscInfoUpdResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LmApi085Rsp LmApi085Rsp;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MessageInfo MessageInfo;
        
        public MiscInfoUpdResponseBody() {
        }
        
        public MiscInfoUpdResponseBody(LmApi085Rsp LmApi085Rsp, MessageInfo MessageInfo) {
            this.LmApi085Rsp = LmApi085Rsp;
            this.MessageInfo = MessageInfo;
        }
    }
}
