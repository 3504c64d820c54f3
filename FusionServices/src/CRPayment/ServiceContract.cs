namespace FusionServices.CRPayment {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/crWebPymt/", ConfigurationName="CRPayment.crWebPymt_PortType")]
    public interface crWebPymt_PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/crWebPymt/crWebPymt", ReplyAction="*")]
        FusionServices.CRPayment.crWebPymtResponse crWebPymt(FusionServices.CRPayment.crWebPymtRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.example.org/crWebPymt/crWebPymt", ReplyAction="*")]
        System.IAsyncResult BegincrWebPymt(FusionServices.CRPayment.crWebPymtRequest request, System.AsyncCallback callback, object asyncState);
        
        FusionServices.CRPayment.crWebPymtResponse EndcrWebPymt(System.IAsyncResult result);
    }
}
