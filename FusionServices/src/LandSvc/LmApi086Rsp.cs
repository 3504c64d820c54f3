namespace FusionServices.LandSvc {
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LmApi086Rsp", Namespace = "http://www.example.org/NavilineLX/")]
    public class LmApi086Rsp : IExtensibleDataObject, INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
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
        
        private string Subdivision1Field;
        
        private string Subdivision2Field;
        
        [Browsable(false)]
        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Function {
            get { return this.FunctionField; }
            set {
                if (!object.ReferenceEquals(this.FunctionField, value)) {
                    this.FunctionField = value;
                    this.RaisePropertyChanged("Function");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Order {
            get { return this.OrderField; }
            set {
                if (!object.ReferenceEquals(this.OrderField, value)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 2)]
        public string Error {
            get { return this.ErrorField; }
            set {
                if (!object.ReferenceEquals(this.ErrorField, value)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 3)]
        public string LocationId {
            get { return this.LocationIdField; }
            set {
                if (!object.ReferenceEquals(this.LocationIdField, value)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 4)]
        public string MiscSeqNo {
            get { return this.MiscSeqNoField; }
            set {
                if (!object.ReferenceEquals(this.MiscSeqNoField, value)) {
                    this.MiscSeqNoField = value;
                    this.RaisePropertyChanged("MiscSeqNo");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 5)]
        public string MiscCode {
            get { return this.MiscCodeField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeField, value)) {
                    this.MiscCodeField = value;
                    this.RaisePropertyChanged("MiscCode");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 6)]
        public string MiscInfoText {
            get { return this.MiscInfoTextField; }
            set {
                if (!object.ReferenceEquals(this.MiscInfoTextField, value)) {
                    this.MiscInfoTextField = value;
                    this.RaisePropertyChanged("MiscInfoText");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 7)]
        public string MiscInfoDateMM {
            get { return this.MiscInfoDateMMField; }
            set {
                if (!object.ReferenceEquals(this.MiscInfoDateMMField, value)) {
                    this.MiscInfoDateMMField = value;
                    this.RaisePropertyChanged("MiscInfoDateMM");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 8)]
        public string MiscInfoDateDD {
            get { return this.MiscInfoDateDDField; }
            set {
                if (!object.ReferenceEquals(this.MiscInfoDateDDField, value)) {
                    this.MiscInfoDateDDField = value;
                    this.RaisePropertyChanged("MiscInfoDateDD");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 9)]
        public string MiscInfoDateYY {
            get { return this.MiscInfoDateYYField; }
            set {
                if (!object.ReferenceEquals(this.MiscInfoDateYYField, value)) {
                    this.MiscInfoDateYYField = value;
                    this.RaisePropertyChanged("MiscInfoDateYY");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 10)]
        public string MiscCodeAppl {
            get { return this.MiscCodeApplField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeApplField, value)) {
                    this.MiscCodeApplField = value;
                    this.RaisePropertyChanged("MiscCodeAppl");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 11)]
        public string SpecialNote {
            get { return this.SpecialNoteField; }
            set {
                if (!object.ReferenceEquals(this.SpecialNoteField, value)) {
                    this.SpecialNoteField = value;
                    this.RaisePropertyChanged("SpecialNote");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 12)]
        public string ApplInd1 {
            get { return this.ApplInd1Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd1Field, value)) {
                    this.ApplInd1Field = value;
                    this.RaisePropertyChanged("ApplInd1");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 13)]
        public string ApplInd2 {
            get { return this.ApplInd2Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd2Field, value)) {
                    this.ApplInd2Field = value;
                    this.RaisePropertyChanged("ApplInd2");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 14)]
        public string ApplInd3 {
            get { return this.ApplInd3Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd3Field, value)) {
                    this.ApplInd3Field = value;
                    this.RaisePropertyChanged("ApplInd3");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 15)]
        public string UserDefSubCode {
            get { return this.UserDefSubCodeField; }
            set {
                if (!object.ReferenceEquals(this.UserDefSubCodeField, value)) {
                    this.UserDefSubCodeField = value;
                    this.RaisePropertyChanged("UserDefSubCode");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 16)]
        public string DocumentSearch {
            get { return this.DocumentSearchField; }
            set {
                if (!object.ReferenceEquals(this.DocumentSearchField, value)) {
                    this.DocumentSearchField = value;
                    this.RaisePropertyChanged("DocumentSearch");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 17)]
        public string Subdivision1 {
            get { return this.Subdivision1Field; }
            set {
                if (!object.ReferenceEquals(this.Subdivision1Field, value)) {
                    this.Subdivision1Field = value;
                    this.RaisePropertyChanged("Subdivision1");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 18)]
        public string Subdivision2 {
            get { return this.Subdivision2Field; }
            set {
                if (!object.ReferenceEquals(this.Subdivision2Field, value)) {
                    this.Subdivision2Field = value;
                    this.RaisePropertyChanged("Subdivision2");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
