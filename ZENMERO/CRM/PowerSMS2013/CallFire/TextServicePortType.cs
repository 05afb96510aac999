#pragma warning disable 1591

namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://api.callfire.com/service/wsdl", ConfigurationName="CallFire.TextServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface TextServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://api.callfire.com/service/wsdl/TextServicePortType/SendText", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ZENMERO.CRM.PowerSMS2013.CallFire.SendTextResponse SendText(ZENMERO.CRM.PowerSMS2013.CallFire.SendText1 request);
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public partial class SendText {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BroadcastName { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ToNumber", Order=1)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.ToNumber[] ToNumber { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.TextBroadcastConfig TextBroadcastConfig { get; set; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public partial class ToNumber {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public partial class TextBroadcastConfig {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Message { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendText1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.SendText SendText;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="BroadcastId", WrapperNamespace="http://api.callfire.com/service/xsd", IsWrapped=true)]
    public partial class SendTextResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public long CreatedId;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TextServicePortTypeClient : System.ServiceModel.ClientBase<ZENMERO.CRM.PowerSMS2013.CallFire.TextServicePortType>, ZENMERO.CRM.PowerSMS2013.CallFire.TextServicePortType {
        
        public TextServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        ZENMERO.CRM.PowerSMS2013.CallFire.SendTextResponse ZENMERO.CRM.PowerSMS2013.CallFire.TextServicePortType.SendText(ZENMERO.CRM.PowerSMS2013.CallFire.SendText1 request) {
            return base.Channel.SendText(request);
        }
        
        public long SendText(ZENMERO.CRM.PowerSMS2013.CallFire.SendText SendText1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.SendText1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.SendText1();
            inValue.SendText = SendText1;
            ZENMERO.CRM.PowerSMS2013.CallFire.SendTextResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.TextServicePortType)(this)).SendText(inValue);
            return retVal.CreatedId;
        }
    }
}
#pragma warning restore 1591
