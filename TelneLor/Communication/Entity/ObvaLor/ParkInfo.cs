namespace TelneLor.Communication.Entity.ObvaLor {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// ParkInfo
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParkInfo", Namespace="http://schemas.datacontract.org/2004/07/TelneLor.Communication.Entity.ObvaLor")]
    public partial class ParkInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CurNumField;
        
        private string DistrictField;
        
        private string FeeField;
        
        private string IdField;
        
        private string LXPhoneField;
        
        private string LatField;
        
        private string LngField;
        
        private string OpenNTimeField;
        
        private string OpenTimeField;
        
        private string ParkAddrField;
        
        private string ParkNameField;
        
        private string ParkNoField;
        
        private string ParkTypeField;
        
        private string RemarkField;
        
        private int SignNumField;
        
        private int TotalNumField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurNum {
            get {
                return this.CurNumField;
            }
            set {
                this.CurNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District {
            get {
                return this.DistrictField;
            }
            set {
                this.DistrictField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fee {
            get {
                return this.FeeField;
            }
            set {
                this.FeeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LXPhone {
            get {
                return this.LXPhoneField;
            }
            set {
                this.LXPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Lat {
            get {
                return this.LatField;
            }
            set {
                this.LatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Lng {
            get {
                return this.LngField;
            }
            set {
                this.LngField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenNTime {
            get {
                return this.OpenNTimeField;
            }
            set {
                this.OpenNTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenTime {
            get {
                return this.OpenTimeField;
            }
            set {
                this.OpenTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkAddr {
            get {
                return this.ParkAddrField;
            }
            set {
                this.ParkAddrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkName {
            get {
                return this.ParkNameField;
            }
            set {
                this.ParkNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkNo {
            get {
                return this.ParkNoField;
            }
            set {
                this.ParkNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParkType {
            get {
                return this.ParkTypeField;
            }
            set {
                this.ParkTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                this.RemarkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SignNum {
            get {
                return this.SignNumField;
            }
            set {
                this.SignNumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalNum {
            get {
                return this.TotalNumField;
            }
            set {
                this.TotalNumField = value;
            }
        }
    }
}
