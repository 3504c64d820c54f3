namespace FusionServices.LandSvc {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LmApi085In", Namespace="http://www.example.org/NavilineLX/")]
    public class LmApi085In : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FunctionField;
        
        private string OrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscSeqNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscInfoTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscInfoDateMMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscInfoDateDDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscInfoDateYYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiscCodeApplField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecialNoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplInd1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplInd2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplInd3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserDefSubCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentSearchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RecordNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Subdivision1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Subdivision2Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Function {
            get {
                return this.FunctionField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionField, value) != true)) {
                    this.FunctionField = value;
                    this.RaisePropertyChanged("Function");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Order {
            get {
                return this.OrderField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderField, value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string LocationId {
            get {
                return this.LocationIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationIdField, value) != true)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string MiscSeqNo {
            get {
                return this.MiscSeqNoField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscSeqNoField, value) != true)) {
                    this.MiscSeqNoField = value;
                    this.RaisePropertyChanged("MiscSeqNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string MiscCode {
            get {
                return this.MiscCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscCodeField, value) != true)) {
                    this.MiscCodeField = value;
                    this.RaisePropertyChanged("MiscCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string MiscInfoText {
            get {
                return this.MiscInfoTextField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoTextField, value) != true)) {
                    this.MiscInfoTextField = value;
                    this.RaisePropertyChanged("MiscInfoText");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string MiscInfoDateMM {
            get {
                return this.MiscInfoDateMMField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateMMField, value) != true)) {
                    this.MiscInfoDateMMField = value;
                    this.RaisePropertyChanged("MiscInfoDateMM");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string MiscInfoDateDD {
            get {
                return this.MiscInfoDateDDField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateDDField, value) != true)) {
                    this.MiscInfoDateDDField = value;
                    this.RaisePropertyChanged("MiscInfoDateDD");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string MiscInfoDateYY {
            get {
                return this.MiscInfoDateYYField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateYYField, value) != true)) {
                    this.MiscInfoDateYYField = value;
                    this.RaisePropertyChanged("MiscInfoDateYY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string MiscCodeAppl {
            get {
                return this.MiscCodeApplField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscCodeApplField, value) != true)) {
                    this.MiscCodeApplField = value;
                    this.RaisePropertyChanged("MiscCodeAppl");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string SpecialNote {
            get {
                return this.SpecialNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialNoteField, value) != true)) {
                    this.SpecialNoteField = value;
                    this.RaisePropertyChanged("SpecialNote");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ApplInd1 {
            get {
                return this.ApplInd1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd1Field, value) != true)) {
                    this.ApplInd1Field = value;
                    this.RaisePropertyChanged("ApplInd1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ApplInd2 {
            get {
                return this.ApplInd2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd2Field, value) != true)) {
                    this.ApplInd2Field = value;
                    this.RaisePropertyChanged("ApplInd2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string ApplInd3 {
            get {
                return this.ApplInd3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd3Field, value) != true)) {
                    this.ApplInd3Field = value;
                    this.RaisePropertyChanged("ApplInd3");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string UserDefSubCode {
            get {
                return this.UserDefSubCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.UserDefSubCodeField, value) != true)) {
                    this.UserDefSubCodeField = value;
                    this.RaisePropertyChanged("UserDefSubCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string DocumentSearch {
            get {
                return this.DocumentSearchField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentSearchField, value) != true)) {
                    this.DocumentSearchField = value;
                    this.RaisePropertyChanged("DocumentSearch");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string RecordNo {
            get {
                return this.RecordNoField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordNoField, value) != true)) {
                    this.RecordNoField = value;
                    this.RaisePropertyChanged("RecordNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string Subdivision1 {
            get {
                return this.Subdivision1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Subdivision1Field, value) != true)) {
                    this.Subdivision1Field = value;
                    this.RaisePropertyChanged("Subdivision1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string Subdivision2 {
            get {
                return this.Subdivision2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Subdivision2Field, value) != true)) {
                    this.Subdivision2Field = value;
                    this.RaisePropertyChanged("Subdivision2");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LmApi085Rsp", Namespace="http://www.example.org/NavilineLX/")]
    public class LmApi085Rsp : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FunctionField;
        
        private string OrderField;
        
        private string ErrorField;
        
        private string LocationIdField;
        
        private string MiscSeqNoField;
        
        private string MiscCodeField;
        
        private string MiscInfoTextField;
        
        private string MiscInfoDateMMField;
        
        private string MiscInfoDateDDField;
        
        private string MiscInfoDateYYField;
        
        private string MiscCodeApplField;
        
        private string SpecialNoteField;
        
        private string ApplInd1Field;
        
        private string ApplInd2Field;
        
        private string ApplInd3Field;
        
        private string UserDefSubCodeField;
        
        private string DocumentSearchField;
        
        private string RecordNoField;
        
        private string Subdivision1Field;
        
        private string Subdivision2Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Function {
            get {
                return this.FunctionField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionField, value) != true)) {
                    this.FunctionField = value;
                    this.RaisePropertyChanged("Function");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Order {
            get {
                return this.OrderField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderField, value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string Error {
            get {
                return this.ErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorField, value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string LocationId {
            get {
                return this.LocationIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationIdField, value) != true)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
        public string MiscSeqNo {
            get {
                return this.MiscSeqNoField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscSeqNoField, value) != true)) {
                    this.MiscSeqNoField = value;
                    this.RaisePropertyChanged("MiscSeqNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public string MiscCode {
            get {
                return this.MiscCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscCodeField, value) != true)) {
                    this.MiscCodeField = value;
                    this.RaisePropertyChanged("MiscCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=6)]
        public string MiscInfoText {
            get {
                return this.MiscInfoTextField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoTextField, value) != true)) {
                    this.MiscInfoTextField = value;
                    this.RaisePropertyChanged("MiscInfoText");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=7)]
        public string MiscInfoDateMM {
            get {
                return this.MiscInfoDateMMField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateMMField, value) != true)) {
                    this.MiscInfoDateMMField = value;
                    this.RaisePropertyChanged("MiscInfoDateMM");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=8)]
        public string MiscInfoDateDD {
            get {
                return this.MiscInfoDateDDField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateDDField, value) != true)) {
                    this.MiscInfoDateDDField = value;
                    this.RaisePropertyChanged("MiscInfoDateDD");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=9)]
        public string MiscInfoDateYY {
            get {
                return this.MiscInfoDateYYField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscInfoDateYYField, value) != true)) {
                    this.MiscInfoDateYYField = value;
                    this.RaisePropertyChanged("MiscInfoDateYY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=10)]
        public string MiscCodeAppl {
            get {
                return this.MiscCodeApplField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscCodeApplField, value) != true)) {
                    this.MiscCodeApplField = value;
                    this.RaisePropertyChanged("MiscCodeAppl");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=11)]
        public string SpecialNote {
            get {
                return this.SpecialNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialNoteField, value) != true)) {
                    this.SpecialNoteField = value;
                    this.RaisePropertyChanged("SpecialNote");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=12)]
        public string ApplInd1 {
            get {
                return this.ApplInd1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd1Field, value) != true)) {
                    this.ApplInd1Field = value;
                    this.RaisePropertyChanged("ApplInd1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=13)]
        public string ApplInd2 {
            get {
                return this.ApplInd2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd2Field, value) != true)) {
                    this.ApplInd2Field = value;
                    this.RaisePropertyChanged("ApplInd2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=14)]
        public string ApplInd3 {
            get {
                return this.ApplInd3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ApplInd3Field, value) != true)) {
                    this.ApplInd3Field = value;
                    this.RaisePropertyChanged("ApplInd3");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=15)]
        public string UserDefSubCode {
            get {
                return this.UserDefSubCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.UserDefSubCodeField, value) != true)) {
                    this.UserDefSubCodeField = value;
                    this.RaisePropertyChanged("UserDefSubCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=16)]
        public string DocumentSearch {
            get {
                return this.DocumentSearchField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentSearchField, value) != true)) {
                    this.DocumentSearchField = value;
                    this.RaisePropertyChanged("DocumentSearch");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=17)]
        public string RecordNo {
            get {
                return this.RecordNoField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordNoField, value) != true)) {
                    this.RecordNoField = value;
                    this.RaisePropertyChanged("RecordNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=18)]
        public string Subdivision1 {
            get {
                return this.Subdivision1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Subdivision1Field, value) != true)) {
                    this.Subdivision1Field = value;
                    this.RaisePropertyChanged("Subdivision1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=19)]
        public string Subdivision2 {
            get {
                return this.Subdivision2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Subdivision2Field, value) != true)) {
                    this.Subdivision2Field = value;
                    this.RaisePropertyChanged("Subdivision2");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LmApi135In", Namespace="http://www.example.org/NavilineLX/")]
    public class LmApi135In : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FunctionField;
        
        private string OrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetDirField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApartmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParcelNo10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlternateIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TownshipCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetPostQualField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetSuffixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetPostDirField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetPreQualField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Function {
            get {
                return this.FunctionField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionField, value) != true)) {
                    this.FunctionField = value;
                    this.RaisePropertyChanged("Function");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Order {
            get {
                return this.OrderField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderField, value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string LocationId {
            get {
                return this.LocationIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationIdField, value) != true)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string StreetNo {
            get {
                return this.StreetNoField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetNoField, value) != true)) {
                    this.StreetNoField = value;
                    this.RaisePropertyChanged("StreetNo");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string StreetDir {
            get {
                return this.StreetDirField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetDirField, value) != true)) {
                    this.StreetDirField = value;
                    this.RaisePropertyChanged("StreetDir");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string StreetName {
            get {
                return this.StreetNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetNameField, value) != true)) {
                    this.StreetNameField = value;
                    this.RaisePropertyChanged("StreetName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Apartment {
            get {
                return this.ApartmentField;
            }
            set {
                if ((object.ReferenceEquals(this.ApartmentField, value) != true)) {
                    this.ApartmentField = value;
                    this.RaisePropertyChanged("Apartment");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ZipCode {
            get {
                return this.ZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipCodeField, value) != true)) {
                    this.ZipCodeField = value;
                    this.RaisePropertyChanged("ZipCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string OwnerName {
            get {
                return this.OwnerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerNameField, value) != true)) {
                    this.OwnerNameField = value;
                    this.RaisePropertyChanged("OwnerName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ParcelNo1 {
            get {
                return this.ParcelNo1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo1Field, value) != true)) {
                    this.ParcelNo1Field = value;
                    this.RaisePropertyChanged("ParcelNo1");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ParcelNo2 {
            get {
                return this.ParcelNo2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo2Field, value) != true)) {
                    this.ParcelNo2Field = value;
                    this.RaisePropertyChanged("ParcelNo2");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ParcelNo3 {
            get {
                return this.ParcelNo3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo3Field, value) != true)) {
                    this.ParcelNo3Field = value;
                    this.RaisePropertyChanged("ParcelNo3");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string ParcelNo4 {
            get {
                return this.ParcelNo4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo4Field, value) != true)) {
                    this.ParcelNo4Field = value;
                    this.RaisePropertyChanged("ParcelNo4");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string ParcelNo5 {
            get {
                return this.ParcelNo5Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo5Field, value) != true)) {
                    this.ParcelNo5Field = value;
                    this.RaisePropertyChanged("ParcelNo5");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string ParcelNo6 {
            get {
                return this.ParcelNo6Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo6Field, value) != true)) {
                    this.ParcelNo6Field = value;
                    this.RaisePropertyChanged("ParcelNo6");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string ParcelNo7 {
            get {
                return this.ParcelNo7Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo7Field, value) != true)) {
                    this.ParcelNo7Field = value;
                    this.RaisePropertyChanged("ParcelNo7");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string ParcelNo8 {
            get {
                return this.ParcelNo8Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo8Field, value) != true)) {
                    this.ParcelNo8Field = value;
                    this.RaisePropertyChanged("ParcelNo8");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string ParcelNo9 {
            get {
                return this.ParcelNo9Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo9Field, value) != true)) {
                    this.ParcelNo9Field = value;
                    this.RaisePropertyChanged("ParcelNo9");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string ParcelNo10 {
            get {
                return this.ParcelNo10Field;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelNo10Field, value) != true)) {
                    this.ParcelNo10Field = value;
                    this.RaisePropertyChanged("ParcelNo10");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string AlternateId {
            get {
                return this.AlternateIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateIdField, value) != true)) {
                    this.AlternateIdField = value;
                    this.RaisePropertyChanged("AlternateId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string TownshipCode {
            get {
                return this.TownshipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TownshipCodeField, value) != true)) {
                    this.TownshipCodeField = value;
                    this.RaisePropertyChanged("TownshipCode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string StreetPostQual {
            get {
                return this.StreetPostQualField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetPostQualField, value) != true)) {
                    this.StreetPostQualField = value;
                    this.RaisePropertyChanged("StreetPostQual");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string StreetSuffix {
            get {
                return this.StreetSuffixField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetSuffixField, value) != true)) {
                    this.StreetSuffixField = value;
                    this.RaisePropertyChanged("StreetSuffix");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string StreetPostDir {
            get {
                return this.StreetPostDirField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetPostDirField, value) != true)) {
                    this.StreetPostDirField = value;
                    this.RaisePropertyChanged("StreetPostDir");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string StreetPreQual {
            get {
                return this.StreetPreQualField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetPreQualField, value) != true)) {
                    this.StreetPreQualField = value;
                    this.RaisePropertyChanged("StreetPreQual");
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
