#pragma warning disable 1591

namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.callfire.com/service/wsdl", ConfigurationName="CallFire.LabelServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface LabelServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/DeleteLabel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/DeleteLabel", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse DeleteLabel(ZENMERO.CRM.PowerSMS2013.CallFire.Delete request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/QueryLabels", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/QueryLabels", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.QueryResult1 QueryLabels(ZENMERO.CRM.PowerSMS2013.CallFire.Query1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/LabelBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/LabelBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse LabelBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.LabelBroadcast request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/UnlabelBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/UnlabelBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse UnlabelBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.UnlabelBroadcast request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/LabelNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/LabelNumber", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse LabelNumber(ZENMERO.CRM.PowerSMS2013.CallFire.LabelNumber request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/LabelServicePortType/UnlabelNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/LabelServicePortType/UnlabelNumber", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse UnlabelNumber(ZENMERO.CRM.PowerSMS2013.CallFire.UnlabelNumber request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/data")]
    public enum NotificationFormat {
        XML,
        JSON,
        SOAP,
        EMAIL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/data")]
    public enum NumberFeature {
        UNSUPPORTED,
        PENDING,
        DISABLED,
        ENABLED,
    }
}
#pragma warning restore 1591
