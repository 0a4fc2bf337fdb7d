namespace TelneLor.Communication.Entity.ObvaLor {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// BikeInfo
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BikeInfo", Namespace="http://schemas.datacontract.org/2004/07/TelneLor.Communication.Entity.ObvaLor")]
    public partial class BikeInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string addressField;
        
        private string baseAttach1Field;
        
        private string bicycleCapacityField;
        
        private string bicycleNumField;
        
        private string cityField;
        
        private string districtField;
        
        private string gpsxField;
        
        private string gpsyField;
        
        private string netGuidField;
        
        private string netNameField;
        
        private string netNoField;
        
        private string netStatusField;
        
        private string netTypeField;
        
        private string openDateField;
        
        private string provinceField;
        
        private string townStreetField;
        
        private string trafficInfoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string baseAttach1 {
            get {
                return this.baseAttach1Field;
            }
            set {
                this.baseAttach1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bicycleCapacity {
            get {
                return this.bicycleCapacityField;
            }
            set {
                this.bicycleCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bicycleNum {
            get {
                return this.bicycleNumField;
            }
            set {
                this.bicycleNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string district {
            get {
                return this.districtField;
            }
            set {
                this.districtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string gpsx {
            get {
                return this.gpsxField;
            }
            set {
                this.gpsxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string gpsy {
            get {
                return this.gpsyField;
            }
            set {
                this.gpsyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string netGuid {
            get {
                return this.netGuidField;
            }
            set {
                this.netGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string netName {
            get {
                return this.netNameField;
            }
            set {
                this.netNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string netNo {
            get {
                return this.netNoField;
            }
            set {
                this.netNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string netStatus {
            get {
                return this.netStatusField;
            }
            set {
                this.netStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string netType {
            get {
                return this.netTypeField;
            }
            set {
                this.netTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string openDate {
            get {
                return this.openDateField;
            }
            set {
                this.openDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string townStreet {
            get {
                return this.townStreetField;
            }
            set {
                this.townStreetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string trafficInfo {
            get {
                return this.trafficInfoField;
            }
            set {
                this.trafficInfoField = value;
            }
        }
    }
}
