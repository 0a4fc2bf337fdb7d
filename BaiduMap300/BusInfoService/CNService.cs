/*
 * Client for a bus information web service: ICNService declares three SOAP operations that each
 * take strings and return one string, and CNService implements them by forwarding each call
 * through ClientBase's Channel. The parameterless constructor builds the binding and endpoint in
 * code, so no configuration entry is needed. The endpoint is Constant.ServiceBaseAddress followed
 * by "CNService.svc". MaxReceivedMessageSize is raised to int.MaxValue so large replies are
 * accepted. Each call is synchronous and blocks until the reply or a fault arrives.
 */
using System;

#pragma warning disable 1591

namespace RALVENEX.Baidumapsdk.demo.BusInfoService {
    
    
    /// <summary>
    /// 公交信息Web服务(CNService.svc)：线路基本信息、实时到站信息、看板图片路径
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="BusInfoService.ICNService")]
    public interface ICNService {
        
        /// <summary>
        /// The Action and ReplyAction strings must match the service's contract for the message to
        /// be dispatched.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNService/ReturnBusEssentialInformation", ReplyAction="http://tempuri.org/ICNService/ReturnBusEssentialInformationResponse")]
        string ReturnBusEssentialInformation(string lineName);
        
        /// <summary>
        /// All four identifiers are sent as strings; the service defines the reply's format.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNService/ReturnBusRealTimeInformation", ReplyAction="http://tempuri.org/ICNService/ReturnBusRealTimeInformationResponse")]
        string ReturnBusRealTimeInformation(string lineName, string lineId, string stopId, string direction);
        
        /// <summary>
        /// Looks up a string result for the given code.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNService/ReturnFilePath", ReplyAction="http://tempuri.org/ICNService/ReturnFilePathResponse")]
        string ReturnFilePath(string code);
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CNService : global::System.ServiceModel.ClientBase<global::RALVENEX.Baidumapsdk.demo.BusInfoService.ICNService>, global::RALVENEX.Baidumapsdk.demo.BusInfoService.ICNService {
        
        /// <remarks/>
        public CNService() : 
                base(new global::System.ServiceModel.BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue }, new global::System.ServiceModel.EndpointAddress(global::RALVENEX.Baidumapsdk.demo.Constant.ServiceBaseAddress + "CNService.svc")) {
        }
        
        /// <remarks/>
        public string ReturnBusEssentialInformation(string lineName) {
            // Channel is created and opened on first use; communication faults propagate to the
            // caller.
            return base.Channel.ReturnBusEssentialInformation(lineName);
        }
        
        /// <remarks/>
        public string ReturnBusRealTimeInformation(string lineName, string lineId, string stopId, string direction) {
            return base.Channel.ReturnBusRealTimeInformation(lineName, lineId, stopId, direction);
        }
        
        /// <remarks/>
        public string ReturnFilePath(string code) {
            return base.Channel.ReturnFilePath(code);
        }
    }
}
#pragma warning restore 1591
