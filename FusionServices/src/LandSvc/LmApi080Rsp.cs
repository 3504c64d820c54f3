namespace FusionServices.LandSvc {
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LmApi080Rsp", Namespace = "http://www.example.org/NavilineLX/")]
    public class LmApi080Rsp : IExtensibleDataObject, INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
        private string FunctionField;
        
        private string OrderField;
        
        private string ErrorField;
        
        private string MiscCodeField;
        
        private string MiscCodeDescField;
        
        private string MiscCodeApplField;
        
        private string SpecialNoteField;
        
        private string ApplInd1Field;
        
        private string ApplInd2Field;
        
        private string ApplInd3Field;
        
        private string UserDefinedField;
        
        private string UserDefSubCodeField;
        
        private string UserDefSubCodeDescField;
        
        private string RequiredSubCodeField;
        
        private string RequiredSubCodeNoField;
        
        private string RequiredSubCodeTextField;
        
        private string RequiredSubCodeDateField;
        
        private string DisplayPriorityField;
        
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
        public string MiscCode {
            get { return this.MiscCodeField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeField, value)) {
                    this.MiscCodeField = value;
                    this.RaisePropertyChanged("MiscCode");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 4)]
        public string MiscCodeDesc {
            get { return this.MiscCodeDescField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeDescField, value)) {
                    this.MiscCodeDescField = value;
                    this.RaisePropertyChanged("MiscCodeDesc");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 5)]
        public string MiscCodeAppl {
            get { return this.MiscCodeApplField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeApplField, value)) {
                    this.MiscCodeApplField = value;
                    this.RaisePropertyChanged("MiscCodeAppl");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 6)]
        public string SpecialNote {
            get { return this.SpecialNoteField; }
            set {
                if (!object.ReferenceEquals(this.SpecialNoteField, value)) {
                    this.SpecialNoteField = value;
                    this.RaisePropertyChanged("SpecialNote");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 7)]
        public string ApplInd1 {
            get { return this.ApplInd1Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd1Field, value)) {
                    this.ApplInd1Field = value;
                    this.RaisePropertyChanged("ApplInd1");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 8)]
        public string ApplInd2 {
            get { return this.ApplInd2Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd2Field, value)) {
                    this.ApplInd2Field = value;
                    this.RaisePropertyChanged("ApplInd2");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 9)]
        public string ApplInd3 {
            get { return this.ApplInd3Field; }
            set {
                if (!object.ReferenceEquals(this.ApplInd3Field, value)) {
                    this.ApplInd3Field = value;
                    this.RaisePropertyChanged("ApplInd3");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 10)]
        public string UserDefined {
            get { return this.UserDefinedField; }
            set {
                if (!object.ReferenceEquals(this.UserDefinedField, value)) {
                    this.UserDefinedField = value;
                    this.RaisePropertyChanged("UserDefined");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 11)]
        public string UserDefSubCode {
            get { return this.UserDefSubCodeField; }
            set {
                if (!object.ReferenceEquals(this.UserDefSubCodeField, value)) {
                    this.UserDefSubCodeField = value;
                    this.RaisePropertyChanged("UserDefSubCode");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 12)]
        public string UserDefSubCodeDesc {
            get { return this.UserDefSubCodeDescField; }
            set {
                if (!object.ReferenceEquals(this.UserDefSubCodeDescField, value)) {
                    this.UserDefSubCodeDescField = value;
                    this.RaisePropertyChanged("UserDefSubCodeDesc");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 13)]
        public string RequiredSubCode {
            get { return this.RequiredSubCodeField; }
            set {
                if (!object.ReferenceEquals(this.RequiredSubCodeField, value)) {
                    this.RequiredSubCodeField = value;
                    this.RaisePropertyChanged("RequiredSubCode");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 14)]
        public string RequiredSubCodeNo {
            get { return this.RequiredSubCodeNoField; }
            set {
                if (!object.ReferenceEquals(this.RequiredSubCodeNoField, value)) {
                    this.RequiredSubCodeNoField = value;
                    this.RaisePropertyChanged("RequiredSubCodeNo");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 15)]
        public string RequiredSubCodeText {
            get { return this.RequiredSubCodeTextField; }
            set {
                if (!object.ReferenceEquals(this.RequiredSubCodeTextField, value)) {
                    this.RequiredSubCodeTextField = value;
                    this.RaisePropertyChanged("RequiredSubCodeText");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 16)]
        public string RequiredSubCodeDate {
            get { return this.RequiredSubCodeDateField; }
            set {
                if (!object.ReferenceEquals(this.RequiredSubCodeDateField, value)) {
                    this.RequiredSubCodeDateField = value;
                    this.RaisePropertyChanged("RequiredSubCodeDate");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 17)]
        public string DisplayPriority {
            get { return this.DisplayPriorityField; }
            set {
                if (!object.ReferenceEquals(this.DisplayPriorityField, value)) {
                    this.DisplayPriorityField = value;
                    this.RaisePropertyChanged("DisplayPriority");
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
