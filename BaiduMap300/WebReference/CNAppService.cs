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
                base(new global::System.ServiceModel.BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue }, new global::System.ServiceModel.EndpointAddress(global::RALVENEX.Baidumapsdk.demo.Constant.ServiceBaseAddress + "CNAppService.svc")) {
        }
    }
}
#pragma warning restore 1591
