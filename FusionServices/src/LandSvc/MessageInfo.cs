namespace FusionServices.LandSvc {
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MessageInfo", Namespace = "http://www.example.org/NavilineLX/")]
    public class MessageInfo : IExtensibleDataObject, INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
        private string StatusField;
        
        private string MessageField;
        
        [Browsable(false)]
        public ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Status {
            get { return this.StatusField; }
            set {
                if (!object.ReferenceEquals(this.StatusField, value)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [DataMember(IsRequired = true, EmitDefaultValue = false, Order = 1)]
        public string Message {
            get { return this.MessageField; }
            set {
                if (!object.ReferenceEquals(this.MessageField, value)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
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
