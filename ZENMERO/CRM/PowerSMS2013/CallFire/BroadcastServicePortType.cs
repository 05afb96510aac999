#pragma warning disable 1591

namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/data")]
    public enum BroadcastStatus {
        START_PENDING,
        RUNNING,
        STOPPED,
        FINISHED,
        ARCHIVED,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/data")]
    public enum BroadcastType {
        VOICE,
        IVR,
        TEXT,
    }

    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.callfire.com/service/wsdl", ConfigurationName="CallFire.BroadcastServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface BroadcastServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId CreateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcast request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryBroadcasts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryBroadcasts" +
            "", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastQueryResult1 QueryBroadcasts(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcasts1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.Broadcast1 GetBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcast request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/UpdateBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/UpdateBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse UpdateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcast request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcastStats", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcastStats", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastStats1 GetBroadcastStats(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastStats1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/ControlBroadcast", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/ControlBroadcast", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ControlBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.ControlBroadcast1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateContactBatch", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateContactBatch", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId CreateContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactBatch1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryContactBatches", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryContactBatches", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatches QueryContactBatches(ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactBatches1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetContactBatch", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetContactBatch", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatchResponse GetContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.GetContactBatch request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/ControlContactBatch", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/ControlContactBatch" +
            "", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ControlContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.ControlContactBatch1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateBroadcastSchedule", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/CreateBroadcastSchedule" +
            "", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId CreateBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule1 request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryBroadcastSchedule", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/QueryBroadcastSchedule", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedules QueryBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedule request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcastSchedule", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/GetBroadcastSchedule", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleResponse GetBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastSchedule request);

        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/DeleteBroadcastSchedule", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/BroadcastServicePortType/DeleteBroadcastSchedule" +
            "", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse DeleteBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.DeleteBroadcastSchedule request);
    }
}
#pragma warning restore 1591
