namespace TelneLor.Communication.Entity.ObvaLor {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// ParkInfoResult
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParkInfoResult", Namespace="http://schemas.datacontract.org/2004/07/TelneLor.Communication.Entity.ObvaLor")]
    public partial class ParkInfoResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ParkInfo[] ParkInfoListField;
        
        private string RoadNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParkInfo[] ParkInfoList {
            get {
                return this.ParkInfoListField;
            }
            set {
                this.ParkInfoListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoadName {
            get {
                return this.RoadNameField;
            }
            set {
                this.RoadNameField = value;
            }
        }
    }
}
