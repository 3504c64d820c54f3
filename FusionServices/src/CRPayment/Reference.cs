namespace FusionServices.CRPayment {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CRpaymentSEC", Namespace="http://www.example.org/crWebPymt/")]
    public partial class CRpaymentSEC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string userIDField;
        
        private string userNameField;
        
        private string userPWField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userID {
            get {
                return this.userIDField;
            }
            set {
                if ((object.ReferenceEquals(this.userIDField, value) != true)) {
                    this.userIDField = value;
                    this.RaisePropertyChanged("userID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                if ((object.ReferenceEquals(this.userNameField, value) != true)) {
                    this.userNameField = value;
                    this.RaisePropertyChanged("userName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string userPW {
            get {
                return this.userPWField;
            }
            set {
                if ((object.ReferenceEquals(this.userPWField, value) != true)) {
                    this.userPWField = value;
                    this.RaisePropertyChanged("userPW");
                }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CRpaymentENV", Namespace="http://www.example.org/crWebPymt/")]
    public partial class CRpaymentENV : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string programLibField;
        
        private string dataLibField;
        
        private string applicationField;
        
        private string additionalLibField;
        
        private string suffixField;
        
        private string environmentField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string programLib {
            get {
                return this.programLibField;
            }
            set {
                if ((object.ReferenceEquals(this.programLibField, value) != true)) {
                    this.programLibField = value;
                    this.RaisePropertyChanged("programLib");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=1)]
        public string dataLib {
            get {
                return this.dataLibField;
            }
            set {
                if ((object.ReferenceEquals(this.dataLibField, value) != true)) {
                    this.dataLibField = value;
                    this.RaisePropertyChanged("dataLib");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string application {
            get {
                return this.applicationField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationField, value) != true)) {
                    this.applicationField = value;
                    this.RaisePropertyChanged("application");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string additionalLib {
            get {
                return this.additionalLibField;
            }
            set {
                if ((object.ReferenceEquals(this.additionalLibField, value) != true)) {
                    this.additionalLibField = value;
                    this.RaisePropertyChanged("additionalLib");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                if ((object.ReferenceEquals(this.suffixField, value) != true)) {
                    this.suffixField = value;
                    this.RaisePropertyChanged("suffix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public string environment {
            get {
                return this.environmentField;
            }
            set {
                if ((object.ReferenceEquals(this.environmentField, value) != true)) {
                    this.environmentField = value;
                    this.RaisePropertyChanged("environment");
                }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CRpaymentHDR", Namespace="http://www.example.org/crWebPymt/")]
    public partial class CRpaymentHDR : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string appCodeField;
        
        private string origCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifierField;
        
        private string foreignKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string linkedForeignKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string specialNoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tenderProcessFlagField;
        
        private string paymentDateField;
        
        private string paymentTimeField;
        
        private string paymentStatusField;
        
        private decimal totalPaidAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string overrideTenderMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comment1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comment2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comment3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string comment4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string authCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cardTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cardNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string operatorIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batchDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batchNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string receiptNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tenderSeqNbrField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string appCode {
            get {
                return this.appCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.appCodeField, value) != true)) {
                    this.appCodeField = value;
                    this.RaisePropertyChanged("appCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string origCode {
            get {
                return this.origCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.origCodeField, value) != true)) {
                    this.origCodeField = value;
                    this.RaisePropertyChanged("origCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string modifier {
            get {
                return this.modifierField;
            }
            set {
                if ((object.ReferenceEquals(this.modifierField, value) != true)) {
                    this.modifierField = value;
                    this.RaisePropertyChanged("modifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string foreignKey {
            get {
                return this.foreignKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.foreignKeyField, value) != true)) {
                    this.foreignKeyField = value;
                    this.RaisePropertyChanged("foreignKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string linkedForeignKey {
            get {
                return this.linkedForeignKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.linkedForeignKeyField, value) != true)) {
                    this.linkedForeignKeyField = value;
                    this.RaisePropertyChanged("linkedForeignKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string specialNote {
            get {
                return this.specialNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.specialNoteField, value) != true)) {
                    this.specialNoteField = value;
                    this.RaisePropertyChanged("specialNote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string tenderProcessFlag {
            get {
                return this.tenderProcessFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.tenderProcessFlagField, value) != true)) {
                    this.tenderProcessFlagField = value;
                    this.RaisePropertyChanged("tenderProcessFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=7)]
        public string paymentDate {
            get {
                return this.paymentDateField;
            }
            set {
                if ((object.ReferenceEquals(this.paymentDateField, value) != true)) {
                    this.paymentDateField = value;
                    this.RaisePropertyChanged("paymentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=8)]
        public string paymentTime {
            get {
                return this.paymentTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.paymentTimeField, value) != true)) {
                    this.paymentTimeField = value;
                    this.RaisePropertyChanged("paymentTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=9)]
        public string paymentStatus {
            get {
                return this.paymentStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.paymentStatusField, value) != true)) {
                    this.paymentStatusField = value;
                    this.RaisePropertyChanged("paymentStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public decimal totalPaidAmount {
            get {
                return this.totalPaidAmountField;
            }
            set {
                if ((this.totalPaidAmountField.Equals(value) != true)) {
                    this.totalPaidAmountField = value;
                    this.RaisePropertyChanged("totalPaidAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string overrideTenderMethod {
            get {
                return this.overrideTenderMethodField;
            }
            set {
                if ((object.ReferenceEquals(this.overrideTenderMethodField, value) != true)) {
                    this.overrideTenderMethodField = value;
                    this.RaisePropertyChanged("overrideTenderMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string comment1 {
            get {
                return this.comment1Field;
            }
            set {
                if ((object.ReferenceEquals(this.comment1Field, value) != true)) {
                    this.comment1Field = value;
                    this.RaisePropertyChanged("comment1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string comment2 {
            get {
                return this.comment2Field;
            }
            set {
                if ((object.ReferenceEquals(this.comment2Field, value) != true)) {
                    this.comment2Field = value;
                    this.RaisePropertyChanged("comment2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string comment3 {
            get {
                return this.comment3Field;
            }
            set {
                if ((object.ReferenceEquals(this.comment3Field, value) != true)) {
                    this.comment3Field = value;
                    this.RaisePropertyChanged("comment3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string comment4 {
            get {
                return this.comment4Field;
            }
            set {
                if ((object.ReferenceEquals(this.comment4Field, value) != true)) {
                    this.comment4Field = value;
                    this.RaisePropertyChanged("comment4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string authCode {
            get {
                return this.authCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.authCodeField, value) != true)) {
                    this.authCodeField = value;
                    this.RaisePropertyChanged("authCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string cardType {
            get {
                return this.cardTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.cardTypeField, value) != true)) {
                    this.cardTypeField = value;
                    this.RaisePropertyChanged("cardType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string cardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.cardNumberField, value) != true)) {
                    this.cardNumberField = value;
                    this.RaisePropertyChanged("cardNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string operatorID {
            get {
                return this.operatorIDField;
            }
            set {
                if ((object.ReferenceEquals(this.operatorIDField, value) != true)) {
                    this.operatorIDField = value;
                    this.RaisePropertyChanged("operatorID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string batchDate {
            get {
                return this.batchDateField;
            }
            set {
                if ((object.ReferenceEquals(this.batchDateField, value) != true)) {
                    this.batchDateField = value;
                    this.RaisePropertyChanged("batchDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string batchNbr {
            get {
                return this.batchNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.batchNbrField, value) != true)) {
                    this.batchNbrField = value;
                    this.RaisePropertyChanged("batchNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string receiptNbr {
            get {
                return this.receiptNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.receiptNbrField, value) != true)) {
                    this.receiptNbrField = value;
                    this.RaisePropertyChanged("receiptNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string tenderSeqNbr {
            get {
                return this.tenderSeqNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.tenderSeqNbrField, value) != true)) {
                    this.tenderSeqNbrField = value;
                    this.RaisePropertyChanged("tenderSeqNbr");
                }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CRpaymentDTL", Namespace="http://www.example.org/crWebPymt/")]
    public partial class CRpaymentDTL : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string addtlFeeCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string afcMiscRevFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string otherKeyFldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string commentSpclInstrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal quantityField;
        
        private decimal paymentAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paymentDescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal customerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal locationIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serviceCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lienableNonlienableCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal lienNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string citationNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string caseNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string stockNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal bankCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string projectNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string creditAcctField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string debitAcctField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paymentCommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string operatorIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batchDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batchNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string receiptNbrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string generatedNbrField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string addtlFeeCode {
            get {
                return this.addtlFeeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.addtlFeeCodeField, value) != true)) {
                    this.addtlFeeCodeField = value;
                    this.RaisePropertyChanged("addtlFeeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string afcMiscRevFlag {
            get {
                return this.afcMiscRevFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.afcMiscRevFlagField, value) != true)) {
                    this.afcMiscRevFlagField = value;
                    this.RaisePropertyChanged("afcMiscRevFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string otherKeyFld {
            get {
                return this.otherKeyFldField;
            }
            set {
                if ((object.ReferenceEquals(this.otherKeyFldField, value) != true)) {
                    this.otherKeyFldField = value;
                    this.RaisePropertyChanged("otherKeyFld");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string commentSpclInstr {
            get {
                return this.commentSpclInstrField;
            }
            set {
                if ((object.ReferenceEquals(this.commentSpclInstrField, value) != true)) {
                    this.commentSpclInstrField = value;
                    this.RaisePropertyChanged("commentSpclInstr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public decimal quantity {
            get {
                return this.quantityField;
            }
            set {
                if ((this.quantityField.Equals(value) != true)) {
                    this.quantityField = value;
                    this.RaisePropertyChanged("quantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public decimal paymentAmount {
            get {
                return this.paymentAmountField;
            }
            set {
                if ((this.paymentAmountField.Equals(value) != true)) {
                    this.paymentAmountField = value;
                    this.RaisePropertyChanged("paymentAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string paymentDesc {
            get {
                return this.paymentDescField;
            }
            set {
                if ((object.ReferenceEquals(this.paymentDescField, value) != true)) {
                    this.paymentDescField = value;
                    this.RaisePropertyChanged("paymentDesc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public decimal customerID {
            get {
                return this.customerIDField;
            }
            set {
                if ((this.customerIDField.Equals(value) != true)) {
                    this.customerIDField = value;
                    this.RaisePropertyChanged("customerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public decimal locationID {
            get {
                return this.locationIDField;
            }
            set {
                if ((this.locationIDField.Equals(value) != true)) {
                    this.locationIDField = value;
                    this.RaisePropertyChanged("locationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string serviceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.serviceCodeField, value) != true)) {
                    this.serviceCodeField = value;
                    this.RaisePropertyChanged("serviceCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string lienableNonlienableCode {
            get {
                return this.lienableNonlienableCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.lienableNonlienableCodeField, value) != true)) {
                    this.lienableNonlienableCodeField = value;
                    this.RaisePropertyChanged("lienableNonlienableCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal lienNbr {
            get {
                return this.lienNbrField;
            }
            set {
                if ((this.lienNbrField.Equals(value) != true)) {
                    this.lienNbrField = value;
                    this.RaisePropertyChanged("lienNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string citationNbr {
            get {
                return this.citationNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.citationNbrField, value) != true)) {
                    this.citationNbrField = value;
                    this.RaisePropertyChanged("citationNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string caseNbr {
            get {
                return this.caseNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.caseNbrField, value) != true)) {
                    this.caseNbrField = value;
                    this.RaisePropertyChanged("caseNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string stockNbr {
            get {
                return this.stockNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.stockNbrField, value) != true)) {
                    this.stockNbrField = value;
                    this.RaisePropertyChanged("stockNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public decimal bankCode {
            get {
                return this.bankCodeField;
            }
            set {
                if ((this.bankCodeField.Equals(value) != true)) {
                    this.bankCodeField = value;
                    this.RaisePropertyChanged("bankCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string projectNbr {
            get {
                return this.projectNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.projectNbrField, value) != true)) {
                    this.projectNbrField = value;
                    this.RaisePropertyChanged("projectNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string creditAcct {
            get {
                return this.creditAcctField;
            }
            set {
                if ((object.ReferenceEquals(this.creditAcctField, value) != true)) {
                    this.creditAcctField = value;
                    this.RaisePropertyChanged("creditAcct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string debitAcct {
            get {
                return this.debitAcctField;
            }
            set {
                if ((object.ReferenceEquals(this.debitAcctField, value) != true)) {
                    this.debitAcctField = value;
                    this.RaisePropertyChanged("debitAcct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string paymentComment {
            get {
                return this.paymentCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.paymentCommentField, value) != true)) {
                    this.paymentCommentField = value;
                    this.RaisePropertyChanged("paymentComment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string operatorID {
            get {
                return this.operatorIDField;
            }
            set {
                if ((object.ReferenceEquals(this.operatorIDField, value) != true)) {
                    this.operatorIDField = value;
                    this.RaisePropertyChanged("operatorID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string batchDate {
            get {
                return this.batchDateField;
            }
            set {
                if ((object.ReferenceEquals(this.batchDateField, value) != true)) {
                    this.batchDateField = value;
                    this.RaisePropertyChanged("batchDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string batchNbr {
            get {
                return this.batchNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.batchNbrField, value) != true)) {
                    this.batchNbrField = value;
                    this.RaisePropertyChanged("batchNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string receiptNbr {
            get {
                return this.receiptNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.receiptNbrField, value) != true)) {
                    this.receiptNbrField = value;
                    this.RaisePropertyChanged("receiptNbr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string generatedNbr {
            get {
                return this.generatedNbrField;
            }
            set {
                if ((object.ReferenceEquals(this.generatedNbrField, value) != true)) {
                    this.generatedNbrField = value;
                    this.RaisePropertyChanged("generatedNbr");
                }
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
