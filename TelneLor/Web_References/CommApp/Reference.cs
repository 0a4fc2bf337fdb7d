using System;

#pragma warning disable 1591

/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="ICNAppService")]
public interface ICNAppService {
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryBikeSpotInfo", ReplyAction="http://tempuri.org/ICNAppService/QueryBikeSpotInfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryBikeSpotInfo(out TelneLor.Communication.Entity.ObvaLor.BikeInfo[] statusResult);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/queryTest", ReplyAction="http://tempuri.org/ICNAppService/queryTestResponse")]
    string queryTest();
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryParkingInfo", ReplyAction="http://tempuri.org/ICNAppService/QueryParkingInfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryParkingRateInfo", ReplyAction="http://tempuri.org/ICNAppService/QueryParkingRateInfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryParkingRateInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryShopParkingInfo", ReplyAction="http://tempuri.org/ICNAppService/QueryShopParkingInfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryShopParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryRoadParkingInfo", ReplyAction="http://tempuri.org/ICNAppService/QueryRoadParkingInfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryRoadParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICNAppService/QueryBoradinfo", ReplyAction="http://tempuri.org/ICNAppService/QueryBoradinfoResponse")]
    TelneLor.Communication.Entity.ResponseEntity QueryBoradinfo(out TelneLor.Communication.Entity.ObvaLor.BoardInfo[] statusResult);
}

/// <remarks/>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class CNAppServiceClient : global::System.ServiceModel.ClientBase<ICNAppService>, ICNAppService {
    
    /// <remarks/>
    public CNAppServiceClient() {
    }
    
#if NETFRAMEWORK
    /// <remarks/>
    public CNAppServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <remarks/>
    public CNAppServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public CNAppServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
#endif
    
    /// <remarks/>
    public CNAppServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryBikeSpotInfo(out TelneLor.Communication.Entity.ObvaLor.BikeInfo[] statusResult) {
        return base.Channel.QueryBikeSpotInfo(out statusResult);
    }
    
    /// <remarks/>
    public string queryTest() {
        return base.Channel.queryTest();
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult) {
        return base.Channel.QueryParkingInfo(keyword, out statusResult);
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryParkingRateInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult) {
        return base.Channel.QueryParkingRateInfo(keyword, out statusResult);
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryShopParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult) {
        return base.Channel.QueryShopParkingInfo(keyword, out statusResult);
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryRoadParkingInfo(string keyword, out TelneLor.Communication.Entity.ObvaLor.ParkInfoResult statusResult) {
        return base.Channel.QueryRoadParkingInfo(keyword, out statusResult);
    }
    
    /// <remarks/>
    public TelneLor.Communication.Entity.ResponseEntity QueryBoradinfo(out TelneLor.Communication.Entity.ObvaLor.BoardInfo[] statusResult) {
        return base.Channel.QueryBoradinfo(out statusResult);
    }
}
#pragma warning restore 1591
