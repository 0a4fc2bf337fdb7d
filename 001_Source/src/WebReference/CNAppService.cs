using System;

#pragma warning disable 1591

namespace RALVENEX.Baidumapsdk.demo.WebReference {
    
    
    /// <summary>
    /// 长宁交通Web服务(CNAppService.svc)客户端，服务地址取自Constant.ServiceBaseAddress
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CNAppService : global::CNAppServiceClient {
        
        /// <remarks/>
        public CNAppService() : 
                base(CNAppService.GetDefaultBinding(), CNAppService.GetDefaultEndpointAddress()) {
        }
        
        /// <remarks/>
        public CNAppService(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        private static global::System.ServiceModel.Channels.Binding GetDefaultBinding() {
            global::System.ServiceModel.BasicHttpBinding result = new global::System.ServiceModel.BasicHttpBinding();
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = global::System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            result.AllowCookies = true;
            if (global::RALVENEX.Baidumapsdk.demo.Constant.ServiceBaseAddress.StartsWith("https:", global::System.StringComparison.OrdinalIgnoreCase)) {
                result.Security.Mode = global::System.ServiceModel.BasicHttpSecurityMode.Transport;
            }
            return result;
        }
        
        private static global::System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return new global::System.ServiceModel.EndpointAddress(global::RALVENEX.Baidumapsdk.demo.Constant.ServiceBaseAddress + "CNAppService.svc");
        }
    }
}
#pragma warning restore 1591
