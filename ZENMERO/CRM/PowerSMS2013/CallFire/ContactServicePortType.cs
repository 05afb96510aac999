#pragma warning disable 1591

namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.callfire.com/service/wsdl", ConfigurationName="CallFire.ContactServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ContactServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/QueryContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/QueryContacts", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactQueryResult1 QueryContacts(ZENMERO.CRM.PowerSMS2013.CallFire.QueryContacts1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/UpdateContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/UpdateContacts", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse UpdateContacts(ZENMERO.CRM.PowerSMS2013.CallFire.UpdateContacts request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/RemoveContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/RemoveContacts", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse RemoveContacts(ZENMERO.CRM.PowerSMS2013.CallFire.RemoveContacts1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContact", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.Contact1 GetContact(ZENMERO.CRM.PowerSMS2013.CallFire.GetContact request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContactHistory", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContactHistory", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactHistory GetContactHistory(ZENMERO.CRM.PowerSMS2013.CallFire.GetContactHistory1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/CreateContactList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/CreateContactList", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId CreateContactList(ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactList1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/QueryContactLists", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/QueryContactLists", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactListQueryResult1 QueryContactLists(ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactLists request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/DeleteContactList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/DeleteContactList", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse DeleteContactList(ZENMERO.CRM.PowerSMS2013.CallFire.DeleteContactList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/AddContactsToList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/AddContactsToList", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse AddContactsToList(ZENMERO.CRM.PowerSMS2013.CallFire.AddContactsToList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContactList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/GetContactList", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactList1 GetContactList(ZENMERO.CRM.PowerSMS2013.CallFire.GetContactList request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/ContactServicePortType/RemoveContactsFromList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.ServiceFaultInfo), Action="http://api.callfire.com/service/wsdl/ContactServicePortType/RemoveContactsFromList", Name="ServiceFaultInfo", Namespace="http://api.callfire.com/service/xsd")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastConfig))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse RemoveContactsFromList(ZENMERO.CRM.PowerSMS2013.CallFire.RemoveContactsFromList1 request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public enum FaultCode {
        BAD_REQUEST,
        FORBIDDEN,
        NOT_FOUND,
        UNAVAILABLE,
        TIMEOUT,
        NOT_IMPLEMENTED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/data")]
    public enum InboundType {
        TRACKING,
        IVR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        CallId,
        
        /// <remarks/>
        Name,
        
        /// <remarks/>
        RecordingId,
    }
}
#pragma warning restore 1591
