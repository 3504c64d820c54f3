namespace FusionServices.LandSvc {
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LmApi086In", Namespace = "http://www.example.org/NavilineLX/")]
    public class LmApi086In : IExtensibleDataObject, INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
        private string FunctionField;
        
        private string OrderField;
        
        private string LocationIdField;
        
        [OptionalField]
        private string MiscSeqNoField;
        
        [OptionalField]
        private string MiscCodeField;
        
        [OptionalField]
        private string MiscCodeApplField;
        
        [OptionalField]
        private string SpecialNoteField;
        
        [OptionalField]
        private string DocumentSearchField;
        
        [OptionalField]
        private string Subdivision1Field;
        
        [OptionalField]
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
        public string LocationId {
            get { return this.LocationIdField; }
            set {
                if (!object.ReferenceEquals(this.LocationIdField, value)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string MiscSeqNo {
            get { return this.MiscSeqNoField; }
            set {
                if (!object.ReferenceEquals(this.MiscSeqNoField, value)) {
                    this.MiscSeqNoField = value;
                    this.RaisePropertyChanged("MiscSeqNo");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string MiscCode {
            get { return this.MiscCodeField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeField, value)) {
                    this.MiscCodeField = value;
                    this.RaisePropertyChanged("MiscCode");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string MiscCodeAppl {
            get { return this.MiscCodeApplField; }
            set {
                if (!object.ReferenceEquals(this.MiscCodeApplField, value)) {
                    this.MiscCodeApplField = value;
                    this.RaisePropertyChanged("MiscCodeAppl");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 6)]
        public string SpecialNote {
            get { return this.SpecialNoteField; }
            set {
                if (!object.ReferenceEquals(this.SpecialNoteField, value)) {
                    this.SpecialNoteField = value;
                    this.RaisePropertyChanged("SpecialNote");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 7)]
        public string DocumentSearch {
            get { return this.DocumentSearchField; }
            set {
                if (!object.ReferenceEquals(this.DocumentSearchField, value)) {
                    this.DocumentSearchField = value;
                    this.RaisePropertyChanged("DocumentSearch");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 8)]
        public string Subdivision1 {
            get { return this.Subdivision1Field; }
            set {
                if (!object.ReferenceEquals(this.Subdivision1Field, value)) {
                    this.Subdivision1Field = value;
                    this.RaisePropertyChanged("Subdivision1");
                }
            }
        }
        
        [DataMember(EmitDefaultValue = false, Order = 9)]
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
