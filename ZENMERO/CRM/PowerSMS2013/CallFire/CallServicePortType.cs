#pragma warning disable 1591

namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.callfire.com/service/wsdl", ConfigurationName="CallFire.CallServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface CallServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/SendCall", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/SendCall", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId SendCall(ZENMERO.CRM.PowerSMS2013.CallFire.SendCall1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/QueryCalls", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/QueryCalls", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.CallQueryResult1 QueryCalls(ZENMERO.CRM.PowerSMS2013.CallFire.QueryCalls request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetCall", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetCall", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.Call1 GetCall(ZENMERO.CRM.PowerSMS2013.CallFire.GetCall request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/CreateSound", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/CreateSound", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId CreateSound(ZENMERO.CRM.PowerSMS2013.CallFire.CreateSound1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/QuerySoundMeta", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/QuerySoundMeta", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.SoundMetaQueryResult1 QuerySoundMeta(ZENMERO.CRM.PowerSMS2013.CallFire.QuerySoundMeta request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetSoundMeta", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetSoundMeta", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.SoundMeta1 GetSoundMeta(ZENMERO.CRM.PowerSMS2013.CallFire.GetSoundMeta request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetSoundData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetSoundData", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.SoundData GetSoundData(ZENMERO.CRM.PowerSMS2013.CallFire.GetSoundData1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetRecordingData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/CallServicePortType/GetRecordingData", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.RecordingData GetRecordingData(ZENMERO.CRM.PowerSMS2013.CallFire.GetRecordingData1 request);
    }
}
#pragma warning restore 1591
