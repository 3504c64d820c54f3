namespace FusionServices.LandSvc {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LmApi110Rsp", Namespace="http://www.example.org/NavilineLX/")]
    [System.SerializableAttribute()]
    public class LmApi110Rsp : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ErrorField;
        
        private string LocationIdField;
        
        private string StreetNoField;
        
        private string StreetDirField;
        
        private string StreetNameField;
        
        private string ApartmentField;
        
        private string StreetQualifierField;
        
        private string ZipCodeField;
        
        private string CarrierRouteField;
        
        private string OwnerNameField;
        
        private string OwnerTypeField;
        
        private string OwnerAddressField;
        
        private string OwnerAddress2Field;
        
        private string OwnerZipCodeField;
        
        private string OwnerCarrierRouteField;
        
        private string OwnerAreaCodeField;
        
        private string OwnerPhoneNoField;
        
        private string ParcelNo1Field;
        
        private string ParcelNo2Field;
        
        private string ParcelNo3Field;
        
        private string ParcelNo4Field;
        
        private string ParcelNo5Field;
        
        private string ParcelNo6Field;
        
        private string ParcelNo7Field;
        
        private string ParcelNo8Field;
        
        private string ParcelNo9Field;
        
        private string ParcelNo10Field;
        
        private string ParcelTypeField;
        
        private string AlternateIdField;
        
        private string AcreageField;
        
        private string PropertyCodeField;
        
        private string UndividedInterestField;
        
        private string TownshipCodeField;
        
        private string InsideOutsideCodeField;
        
        private string CommissionerCodeField;
        
        private string GeneralLocationCodeField;
        
        private string StreetPostQualField;
        
        private string StreetSuffixField;
        
        private string StreetPostDirField;
        
        private string StreetPreQualField;
        
        private string ParcelDeliveryPointField;
        
        private string OwnerDeliveryPointField;
        
        private string ParcelStatusField;
        
        private string UseZoneField;
        
        private string OwnerEffectiveDateField;
        
        private string AddressHistoryField;
        
        private string OwnerHistoryField;
        
        private string AddressStatusField;
        
        private string AddressEffectiveDateField;
        
        private string IntersectionStreetField;
        
        private string IntersectionDirField;
        
        private string IntersectionSuffixField;
        
        private string Subdivision1Field;
        
        private string Subdivision2Field;
        
        private string CensusTract7Field;
        
        private string PlatBookPageField;
        
        private string Longitude11Field;
        
        private string Latitude11Field;
        
        private string OwnerDOBField;
        
        private string ExtendedAddressField;
        
        private string FreeFormAddressField;
        
        private string FireZoneField;
        
        private string VarianceCodeField;
        
        private string InspectionAreaField;
        
        private string ParcelSplitCodeField;
        
        private string Longitude15Field;
        
        private string Latitude15Field;
        
        private string MapXField;
        
        private string MapYField;
        
        private string OwnerAddress3Field;
        
        private string CensusTract11Field;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=6)]
        public string StreetQualifier {
            get {
                return this.StreetQualifierField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetQualifierField, value) != true)) {
                    this.StreetQualifierField = value;
                    this.RaisePropertyChanged("StreetQualifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=8)]
        public string CarrierRoute {
            get {
                return this.CarrierRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.CarrierRouteField, value) != true)) {
                    this.CarrierRouteField = value;
                    this.RaisePropertyChanged("CarrierRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=10)]
        public string OwnerType {
            get {
                return this.OwnerTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerTypeField, value) != true)) {
                    this.OwnerTypeField = value;
                    this.RaisePropertyChanged("OwnerType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=11)]
        public string OwnerAddress {
            get {
                return this.OwnerAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerAddressField, value) != true)) {
                    this.OwnerAddressField = value;
                    this.RaisePropertyChanged("OwnerAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=12)]
        public string OwnerAddress2 {
            get {
                return this.OwnerAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerAddress2Field, value) != true)) {
                    this.OwnerAddress2Field = value;
                    this.RaisePropertyChanged("OwnerAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=13)]
        public string OwnerZipCode {
            get {
                return this.OwnerZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerZipCodeField, value) != true)) {
                    this.OwnerZipCodeField = value;
                    this.RaisePropertyChanged("OwnerZipCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=14)]
        public string OwnerCarrierRoute {
            get {
                return this.OwnerCarrierRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerCarrierRouteField, value) != true)) {
                    this.OwnerCarrierRouteField = value;
                    this.RaisePropertyChanged("OwnerCarrierRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=15)]
        public string OwnerAreaCode {
            get {
                return this.OwnerAreaCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerAreaCodeField, value) != true)) {
                    this.OwnerAreaCodeField = value;
                    this.RaisePropertyChanged("OwnerAreaCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=16)]
        public string OwnerPhoneNo {
            get {
                return this.OwnerPhoneNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerPhoneNoField, value) != true)) {
                    this.OwnerPhoneNoField = value;
                    this.RaisePropertyChanged("OwnerPhoneNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=22)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=23)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=27)]
        public string ParcelType {
            get {
                return this.ParcelTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelTypeField, value) != true)) {
                    this.ParcelTypeField = value;
                    this.RaisePropertyChanged("ParcelType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=29)]
        public string Acreage {
            get {
                return this.AcreageField;
            }
            set {
                if ((object.ReferenceEquals(this.AcreageField, value) != true)) {
                    this.AcreageField = value;
                    this.RaisePropertyChanged("Acreage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=30)]
        public string PropertyCode {
            get {
                return this.PropertyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertyCodeField, value) != true)) {
                    this.PropertyCodeField = value;
                    this.RaisePropertyChanged("PropertyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=31)]
        public string UndividedInterest {
            get {
                return this.UndividedInterestField;
            }
            set {
                if ((object.ReferenceEquals(this.UndividedInterestField, value) != true)) {
                    this.UndividedInterestField = value;
                    this.RaisePropertyChanged("UndividedInterest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=32)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=33)]
        public string InsideOutsideCode {
            get {
                return this.InsideOutsideCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.InsideOutsideCodeField, value) != true)) {
                    this.InsideOutsideCodeField = value;
                    this.RaisePropertyChanged("InsideOutsideCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=34)]
        public string CommissionerCode {
            get {
                return this.CommissionerCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CommissionerCodeField, value) != true)) {
                    this.CommissionerCodeField = value;
                    this.RaisePropertyChanged("CommissionerCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=35)]
        public string GeneralLocationCode {
            get {
                return this.GeneralLocationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.GeneralLocationCodeField, value) != true)) {
                    this.GeneralLocationCodeField = value;
                    this.RaisePropertyChanged("GeneralLocationCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=36)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=37)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=38)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=39)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=40)]
        public string ParcelDeliveryPoint {
            get {
                return this.ParcelDeliveryPointField;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelDeliveryPointField, value) != true)) {
                    this.ParcelDeliveryPointField = value;
                    this.RaisePropertyChanged("ParcelDeliveryPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=41)]
        public string OwnerDeliveryPoint {
            get {
                return this.OwnerDeliveryPointField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerDeliveryPointField, value) != true)) {
                    this.OwnerDeliveryPointField = value;
                    this.RaisePropertyChanged("OwnerDeliveryPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=42)]
        public string ParcelStatus {
            get {
                return this.ParcelStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelStatusField, value) != true)) {
                    this.ParcelStatusField = value;
                    this.RaisePropertyChanged("ParcelStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=43)]
        public string UseZone {
            get {
                return this.UseZoneField;
            }
            set {
                if ((object.ReferenceEquals(this.UseZoneField, value) != true)) {
                    this.UseZoneField = value;
                    this.RaisePropertyChanged("UseZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=44)]
        public string OwnerEffectiveDate {
            get {
                return this.OwnerEffectiveDateField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerEffectiveDateField, value) != true)) {
                    this.OwnerEffectiveDateField = value;
                    this.RaisePropertyChanged("OwnerEffectiveDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=45)]
        public string AddressHistory {
            get {
                return this.AddressHistoryField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressHistoryField, value) != true)) {
                    this.AddressHistoryField = value;
                    this.RaisePropertyChanged("AddressHistory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=46)]
        public string OwnerHistory {
            get {
                return this.OwnerHistoryField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerHistoryField, value) != true)) {
                    this.OwnerHistoryField = value;
                    this.RaisePropertyChanged("OwnerHistory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=47)]
        public string AddressStatus {
            get {
                return this.AddressStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressStatusField, value) != true)) {
                    this.AddressStatusField = value;
                    this.RaisePropertyChanged("AddressStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=48)]
        public string AddressEffectiveDate {
            get {
                return this.AddressEffectiveDateField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressEffectiveDateField, value) != true)) {
                    this.AddressEffectiveDateField = value;
                    this.RaisePropertyChanged("AddressEffectiveDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=49)]
        public string IntersectionStreet {
            get {
                return this.IntersectionStreetField;
            }
            set {
                if ((object.ReferenceEquals(this.IntersectionStreetField, value) != true)) {
                    this.IntersectionStreetField = value;
                    this.RaisePropertyChanged("IntersectionStreet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=50)]
        public string IntersectionDir {
            get {
                return this.IntersectionDirField;
            }
            set {
                if ((object.ReferenceEquals(this.IntersectionDirField, value) != true)) {
                    this.IntersectionDirField = value;
                    this.RaisePropertyChanged("IntersectionDir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=51)]
        public string IntersectionSuffix {
            get {
                return this.IntersectionSuffixField;
            }
            set {
                if ((object.ReferenceEquals(this.IntersectionSuffixField, value) != true)) {
                    this.IntersectionSuffixField = value;
                    this.RaisePropertyChanged("IntersectionSuffix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=52)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=53)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=54)]
        public string CensusTract7 {
            get {
                return this.CensusTract7Field;
            }
            set {
                if ((object.ReferenceEquals(this.CensusTract7Field, value) != true)) {
                    this.CensusTract7Field = value;
                    this.RaisePropertyChanged("CensusTract7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=55)]
        public string PlatBookPage {
            get {
                return this.PlatBookPageField;
            }
            set {
                if ((object.ReferenceEquals(this.PlatBookPageField, value) != true)) {
                    this.PlatBookPageField = value;
                    this.RaisePropertyChanged("PlatBookPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=56)]
        public string Longitude11 {
            get {
                return this.Longitude11Field;
            }
            set {
                if ((object.ReferenceEquals(this.Longitude11Field, value) != true)) {
                    this.Longitude11Field = value;
                    this.RaisePropertyChanged("Longitude11");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=57)]
        public string Latitude11 {
            get {
                return this.Latitude11Field;
            }
            set {
                if ((object.ReferenceEquals(this.Latitude11Field, value) != true)) {
                    this.Latitude11Field = value;
                    this.RaisePropertyChanged("Latitude11");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=58)]
        public string OwnerDOB {
            get {
                return this.OwnerDOBField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerDOBField, value) != true)) {
                    this.OwnerDOBField = value;
                    this.RaisePropertyChanged("OwnerDOB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=59)]
        public string ExtendedAddress {
            get {
                return this.ExtendedAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtendedAddressField, value) != true)) {
                    this.ExtendedAddressField = value;
                    this.RaisePropertyChanged("ExtendedAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=60)]
        public string FreeFormAddress {
            get {
                return this.FreeFormAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.FreeFormAddressField, value) != true)) {
                    this.FreeFormAddressField = value;
                    this.RaisePropertyChanged("FreeFormAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=61)]
        public string FireZone {
            get {
                return this.FireZoneField;
            }
            set {
                if ((object.ReferenceEquals(this.FireZoneField, value) != true)) {
                    this.FireZoneField = value;
                    this.RaisePropertyChanged("FireZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=62)]
        public string VarianceCode {
            get {
                return this.VarianceCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.VarianceCodeField, value) != true)) {
                    this.VarianceCodeField = value;
                    this.RaisePropertyChanged("VarianceCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=63)]
        public string InspectionArea {
            get {
                return this.InspectionAreaField;
            }
            set {
                if ((object.ReferenceEquals(this.InspectionAreaField, value) != true)) {
                    this.InspectionAreaField = value;
                    this.RaisePropertyChanged("InspectionArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=64)]
        public string ParcelSplitCode {
            get {
                return this.ParcelSplitCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ParcelSplitCodeField, value) != true)) {
                    this.ParcelSplitCodeField = value;
                    this.RaisePropertyChanged("ParcelSplitCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=65)]
        public string Longitude15 {
            get {
                return this.Longitude15Field;
            }
            set {
                if ((object.ReferenceEquals(this.Longitude15Field, value) != true)) {
                    this.Longitude15Field = value;
                    this.RaisePropertyChanged("Longitude15");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=66)]
        public string Latitude15 {
            get {
                return this.Latitude15Field;
            }
            set {
                if ((object.ReferenceEquals(this.Latitude15Field, value) != true)) {
                    this.Latitude15Field = value;
                    this.RaisePropertyChanged("Latitude15");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=67)]
        public string MapX {
            get {
                return this.MapXField;
            }
            set {
                if ((object.ReferenceEquals(this.MapXField, value) != true)) {
                    this.MapXField = value;
                    this.RaisePropertyChanged("MapX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=68)]
        public string MapY {
            get {
                return this.MapYField;
            }
            set {
                if ((object.ReferenceEquals(this.MapYField, value) != true)) {
                    this.MapYField = value;
                    this.RaisePropertyChanged("MapY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=69)]
        public string OwnerAddress3 {
            get {
                return this.OwnerAddress3Field;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerAddress3Field, value) != true)) {
                    this.OwnerAddress3Field = value;
                    this.RaisePropertyChanged("OwnerAddress3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=70)]
        public string CensusTract11 {
            get {
                return this.CensusTract11Field;
            }
            set {
                if ((object.ReferenceEquals(this.CensusTract11Field, value) != true)) {
                    this.CensusTract11Field = value;
                    this.RaisePropertyChanged("CensusTract11");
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
