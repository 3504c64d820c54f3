namespace FusionServices.OnePoint {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.hteinc.com/OnePoint/types")]
    public class ManualEntryCCAuthRequest : AuthRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class AuthRequest : Request {
        
        private Industry industryField;
        
        private Occurrence occurrenceField;
        
        private Origination originationField;
        
        private string merchantField;
        
        private Bill billField;
        
        private Tender tenderField;
        
        private string linkedToField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Industry Industry {
            get {
                return this.industryField;
            }
            set {
                this.industryField = value;
                RaisePropertyChanged("Industry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Occurrence Occurrence {
            get {
                return this.occurrenceField;
            }
            set {
                this.occurrenceField = value;
                RaisePropertyChanged("Occurrence");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Origination Origination {
            get {
                return this.originationField;
            }
            set {
                this.originationField = value;
                RaisePropertyChanged("Origination");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Merchant {
            get {
                return this.merchantField;
            }
            set {
                this.merchantField = value;
                RaisePropertyChanged("Merchant");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Bill Bill {
            get {
                return this.billField;
            }
            set {
                this.billField = value;
                RaisePropertyChanged("Bill");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Tender Tender {
            get {
                return this.tenderField;
            }
            set {
                this.tenderField = value;
                RaisePropertyChanged("Tender");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
        public string LinkedTo {
            get {
                return this.linkedToField;
            }
            set {
                this.linkedToField = value;
                RaisePropertyChanged("LinkedTo");
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OccLicBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BuildingPermitsBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaxBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CodeEnforcementBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MiscRecvBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CRPOSBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdditionalChargesBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UtilityBill))]
    public class Bill : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Money totalAmtField;
        
        private AdditionalChargeLineItem[] additionalChargeLineItemsField;
        
        private string descriptionField;
        
        private bool isBillPayField;
        
        private string appCodeField;

        public Bill() {
            this.isBillPayField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Money TotalAmt {
            get {
                return this.totalAmtField;
            }
            set {
                this.totalAmtField = value;
                this.RaisePropertyChanged("TotalAmt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalChargeLineItems", Order=1)]
        public AdditionalChargeLineItem[] AdditionalChargeLineItems {
            get {
                return this.additionalChargeLineItemsField;
            }
            set {
                this.additionalChargeLineItemsField = value;
                this.RaisePropertyChanged("AdditionalChargeLineItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isBillPay {
            get {
                return this.isBillPayField;
            }
            set {
                this.isBillPayField = value;
                this.RaisePropertyChanged("isBillPay");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appCode {
            get {
                return this.appCodeField;
            }
            set {
                this.appCodeField = value;
                this.RaisePropertyChanged("appCode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class Money : object, System.ComponentModel.INotifyPropertyChanged {
        
        private decimal amountField;

        private ISO3CurrencyCodes currencyField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
                this.RaisePropertyChanged("amount");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ISO3CurrencyCodes currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class ReportEntry : System.ComponentModel.INotifyPropertyChanged {
        
        private Money amountField;
        
        private string trackingIdField;
        
        private bool isSuccessfulField;
        
        private bool isDebitField;
        
        private Industry industryField;
        
        private string reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Money Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
                this.RaisePropertyChanged("Amount");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string trackingId {
            get {
                return this.trackingIdField;
            }
            set {
                this.trackingIdField = value;
                this.RaisePropertyChanged("trackingId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isSuccessful {
            get {
                return this.isSuccessfulField;
            }
            set {
                this.isSuccessfulField = value;
                this.RaisePropertyChanged("isSuccessful");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isDebit {
            get {
                return this.isDebitField;
            }
            set {
                this.isDebitField = value;
                this.RaisePropertyChanged("isDebit");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Industry industry {
            get {
                return this.industryField;
            }
            set {
                this.industryField = value;
                this.RaisePropertyChanged("industry");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("reason");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class CaptureReport : System.ComponentModel.INotifyPropertyChanged {
        
        private ReportEntry[] captureSuccessfulListField;
        
        private ReportEntry[] captureFailedListField;
        
        private string resultCodeField;
        
        private string merchantIdField;
        
        private string uniqueBatchIdField;
        
        private string processorBatchIdField;
        
        private System.DateTime captureDateField;
        
        private Money totalAmtField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ReportEntry[] CaptureSuccessfulList {
            get {
                return this.captureSuccessfulListField;
            }
            set {
                this.captureSuccessfulListField = value;
                this.RaisePropertyChanged("CaptureSuccessfulList");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ReportEntry[] CaptureFailedList {
            get {
                return this.captureFailedListField;
            }
            set {
                this.captureFailedListField = value;
                this.RaisePropertyChanged("CaptureFailedList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ResultCode {
            get {
                return this.resultCodeField;
            }
            set {
                this.resultCodeField = value;
                this.RaisePropertyChanged("ResultCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MerchantId {
            get {
                return this.merchantIdField;
            }
            set {
                this.merchantIdField = value;
                this.RaisePropertyChanged("MerchantId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string UniqueBatchId {
            get {
                return this.uniqueBatchIdField;
            }
            set {
                this.uniqueBatchIdField = value;
                this.RaisePropertyChanged("UniqueBatchId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=5)]
        public string ProcessorBatchId {
            get {
                return this.processorBatchIdField;
            }
            set {
                this.processorBatchIdField = value;
                this.RaisePropertyChanged("ProcessorBatchId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime CaptureDate {
            get {
                return this.captureDateField;
            }
            set {
                this.captureDateField = value;
                this.RaisePropertyChanged("CaptureDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Money TotalAmt {
            get {
                return this.totalAmtField;
            }
            set {
                this.totalAmtField = value;
                this.RaisePropertyChanged("TotalAmt");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class CaptureRecord : object, System.ComponentModel.INotifyPropertyChanged {

        private string trackingIdField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string trackingId {
            get {
                return this.trackingIdField;
            }
            set {
                this.trackingIdField = value;
                this.RaisePropertyChanged("trackingId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class ThirdPartyAuthData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string originatorDescriptorField;
        
        private string zoneField;
        
        private string undefinedTwoField;
        
        private string undefinedThreeField;
        
        private string undefinedFourField;
        
        private string undefinedFiveField;
        
        private string undefinedSixField;
        
        private string undefinedSevenField;
        
        private string undefinedEightField;
        
        private string undefinedNineField;
        
        private string undefinedTenField;
        
        private string transactionCodeField;
        
        private string cardHolderIDCodeField;
        
        private string accountDataSourceCodeField;
        
        private string requestedACIField;
        
        private string returnedACIField;
        
        private string authorizationSourceCodeField;
        
        private string transSeqNumberField;
        
        private string responseCodeField;
        
        private string approvalCodeField;
        
        private string  transactionDateField;
        
        private string transactionTimeField;
        
        private string avsResultCodeField;
        
        private string transactionIdentifierField;
        
        private string validationCodeField;
        
        private string reimbursementAttributeField;
        
        private string transactionAmountField;
        
        private string purchaseIdentifierField;
        
        private string tokenField;
        
        private string responseTextField;
        
        private string cardLevelResultCodeField;
        
        private string retRefNumField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string originatorDescriptor {
            get {
                return this.originatorDescriptorField;
            }
            set {
                this.originatorDescriptorField = value;
                this.RaisePropertyChanged("originatorDescriptor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string zone {
            get {
                return this.zoneField;
            }
            set {
                this.zoneField = value;
                this.RaisePropertyChanged("zone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string undefinedTwo {
            get {
                return this.undefinedTwoField;
            }
            set {
                this.undefinedTwoField = value;
                this.RaisePropertyChanged("undefinedTwo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string undefinedThree {
            get {
                return this.undefinedThreeField;
            }
            set {
                this.undefinedThreeField = value;
                this.RaisePropertyChanged("undefinedThree");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string undefinedFour {
            get {
                return this.undefinedFourField;
            }
            set {
                this.undefinedFourField = value;
                this.RaisePropertyChanged("undefinedFour");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string undefinedFive {
            get {
                return this.undefinedFiveField;
            }
            set {
                this.undefinedFiveField = value;
                this.RaisePropertyChanged("undefinedFive");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string undefinedSix {
            get {
                return this.undefinedSixField;
            }
            set {
                this.undefinedSixField = value;
                this.RaisePropertyChanged("undefinedSix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string undefinedSeven {
            get {
                return this.undefinedSevenField;
            }
            set {
                this.undefinedSevenField = value;
                this.RaisePropertyChanged("undefinedSeven");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string undefinedEight {
            get {
                return this.undefinedEightField;
            }
            set {
                this.undefinedEightField = value;
                this.RaisePropertyChanged("undefinedEight");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string undefinedNine {
            get {
                return this.undefinedNineField;
            }
            set {
                this.undefinedNineField = value;
                this.RaisePropertyChanged("undefinedNine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string undefinedTen {
            get {
                return this.undefinedTenField;
            }
            set {
                this.undefinedTenField = value;
                this.RaisePropertyChanged("undefinedTen");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string transactionCode {
            get {
                return this.transactionCodeField;
            }
            set {
                this.transactionCodeField = value;
                this.RaisePropertyChanged("transactionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string cardHolderIDCode {
            get {
                return this.cardHolderIDCodeField;
            }
            set {
                this.cardHolderIDCodeField = value;
                this.RaisePropertyChanged("cardHolderIDCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string accountDataSourceCode {
            get {
                return this.accountDataSourceCodeField;
            }
            set {
                this.accountDataSourceCodeField = value;
                this.RaisePropertyChanged("accountDataSourceCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string requestedACI {
            get {
                return this.requestedACIField;
            }
            set {
                this.requestedACIField = value;
                this.RaisePropertyChanged("requestedACI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string returnedACI {
            get {
                return this.returnedACIField;
            }
            set {
                this.returnedACIField = value;
                this.RaisePropertyChanged("returnedACI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string authorizationSourceCode {
            get {
                return this.authorizationSourceCodeField;
            }
            set {
                this.authorizationSourceCodeField = value;
                this.RaisePropertyChanged("authorizationSourceCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string transSeqNumber {
            get {
                return this.transSeqNumberField;
            }
            set {
                this.transSeqNumberField = value;
                this.RaisePropertyChanged("transSeqNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string responseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
                this.RaisePropertyChanged("responseCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string approvalCode {
            get {
                return this.approvalCodeField;
            }
            set {
                this.approvalCodeField = value;
                this.RaisePropertyChanged("approvalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string transactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
                this.RaisePropertyChanged("transactionDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string transactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
                this.RaisePropertyChanged("transactionTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string avsResultCode {
            get {
                return this.avsResultCodeField;
            }
            set {
                this.avsResultCodeField = value;
                this.RaisePropertyChanged("avsResultCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string transactionIdentifier {
            get {
                return this.transactionIdentifierField;
            }
            set {
                this.transactionIdentifierField = value;
                this.RaisePropertyChanged("transactionIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string validationCode {
            get {
                return this.validationCodeField;
            }
            set {
                this.validationCodeField = value;
                this.RaisePropertyChanged("validationCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string reimbursementAttribute {
            get {
                return this.reimbursementAttributeField;
            }
            set {
                this.reimbursementAttributeField = value;
                this.RaisePropertyChanged("reimbursementAttribute");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string transactionAmount {
            get {
                return this.transactionAmountField;
            }
            set {
                this.transactionAmountField = value;
                this.RaisePropertyChanged("transactionAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string purchaseIdentifier {
            get {
                return this.purchaseIdentifierField;
            }
            set {
                this.purchaseIdentifierField = value;
                this.RaisePropertyChanged("purchaseIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
                this.RaisePropertyChanged("token");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string responseText {
            get {
                return this.responseTextField;
            }
            set {
                this.responseTextField = value;
                this.RaisePropertyChanged("responseText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string cardLevelResultCode {
            get {
                return this.cardLevelResultCodeField;
            }
            set {
                this.cardLevelResultCodeField = value;
                this.RaisePropertyChanged("cardLevelResultCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string retRefNum {
            get {
                return this.retRefNumField;
            }
            set {
                this.retRefNumField = value;
                this.RaisePropertyChanged("retRefNum");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class Response : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string responseCodeField;
        
        private string responseDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
                this.RaisePropertyChanged("ResponseCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ResponseDesc {
            get {
                return this.responseDescField;
            }
            set {
                this.responseDescField = value;
                this.RaisePropertyChanged("ResponseDesc");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    public class MagStripe : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string track1Field;
        
        private string track2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Track1 {
            get {
                return this.track1Field;
            }
            set {
                this.track1Field = value;
                this.RaisePropertyChanged("Track1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Track2 {
            get {
                return this.track2Field;
            }
            set {
                this.track2Field = value;
                this.RaisePropertyChanged("Track2");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hteinc.com/OnePoint/types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EmptyAddress))]
    public class Address : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string street1Field;
        
        private string street2Field;
        
        private string cityField;
        
        private string postalCodeField;
        
        private string stateField;
        
        private string countryField;

        public Address() {
            this.countryField = "US";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Street1 {
            get {
                return this.street1Field;
            }
            set {
                this.street1Field = value;
                this.RaisePropertyChanged("Street1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Street2 {
            get {
                return this.street2Field;
            }
            set {
                this.street2Field = value;
                this.RaisePropertyChanged("Street2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("City");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
                this.RaisePropertyChanged("PostalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        [System.ComponentModel.DefaultValueAttribute("US")]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("Country");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
