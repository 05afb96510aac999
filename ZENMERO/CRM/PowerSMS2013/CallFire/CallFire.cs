namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://api.callfire.com/data")]
    public class BroadcastSchedule : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime startTimeOfDayField;
        
        private System.DateTime stopTimeOfDayField;
        
        private string timeZoneField;
        
        private System.DateTime beginDateField;
        
        private bool beginDateFieldSpecified;
        
        private System.DateTime endDateField;
        
        private bool endDateFieldSpecified;
        
        private string daysOfWeekField;
        
        private long idField;
        
        private bool idFieldSpecified;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="time")]
        public System.DateTime StartTimeOfDay {
            get {
                return this.startTimeOfDayField;
            }
            set {
                this.startTimeOfDayField = value;
                this.RaisePropertyChanged("StartTimeOfDay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1, DataType="time")]
        public System.DateTime StopTimeOfDay {
            get {
                return this.stopTimeOfDayField;
            }
            set {
                this.stopTimeOfDayField = value;
                this.RaisePropertyChanged("StopTimeOfDay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
                this.RaisePropertyChanged("TimeZone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="date")]
        public System.DateTime BeginDate {
            get {
                return this.beginDateField;
            }
            set {
                this.beginDateField = value;
                this.RaisePropertyChanged("BeginDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeginDateSpecified {
            get {
                return this.beginDateFieldSpecified;
            }
            set {
                this.beginDateFieldSpecified = value;
                this.RaisePropertyChanged("BeginDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4, DataType="date")]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
                this.RaisePropertyChanged("EndDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                this.endDateFieldSpecified = value;
                this.RaisePropertyChanged("EndDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DaysOfWeek {
            get {
                return this.daysOfWeekField;
            }
            set {
                this.daysOfWeekField = value;
                this.RaisePropertyChanged("DaysOfWeek");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateBroadcastSchedule1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule CreateBroadcastSchedule;
        
        public CreateBroadcastSchedule1() {
        }
        
        public CreateBroadcastSchedule1(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule CreateBroadcastSchedule) {
            this.CreateBroadcastSchedule = CreateBroadcastSchedule;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://api.callfire.com/service/xsd")]
    public class QueryBroadcastSchedules : Query {
        
        private long broadcastIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long BroadcastId {
            get {
                return this.broadcastIdField;
            }
            set {
                this.broadcastIdField = value;
                this.RaisePropertyChanged("BroadcastId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://api.callfire.com/service/xsd")]
    public class BroadcastScheduleQueryResult : QueryResult {
        
        private BroadcastSchedule[] broadcastScheduleField;
        
        [System.Xml.Serialization.XmlElementAttribute("BroadcastSchedule", Namespace="http://api.callfire.com/data", Order=0)]
        public BroadcastSchedule[] BroadcastSchedule {
            get {
                return this.broadcastScheduleField;
            }
            set {
                this.broadcastScheduleField = value;
                this.RaisePropertyChanged("BroadcastSchedule");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class QueryBroadcastSchedule {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedules QueryBroadcastSchedules;
        
        public QueryBroadcastSchedule() {
        }
        
        public QueryBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedules QueryBroadcastSchedules) {
            this.QueryBroadcastSchedules = QueryBroadcastSchedules;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BroadcastSchedules {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleQueryResult BroadcastScheduleQueryResult;
        
        public BroadcastSchedules() {
        }
        
        public BroadcastSchedules(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleQueryResult BroadcastScheduleQueryResult) {
            this.BroadcastScheduleQueryResult = BroadcastScheduleQueryResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetBroadcastSchedule {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Name="GetBroadcastSchedule", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest GetBroadcastSchedule1;
        
        public GetBroadcastSchedule() {
        }
        
        public GetBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest GetBroadcastSchedule1) {
            this.GetBroadcastSchedule1 = GetBroadcastSchedule1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BroadcastScheduleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/data", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedule BroadcastSchedule;
        
        public BroadcastScheduleResponse() {
        }
        
        public BroadcastScheduleResponse(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedule BroadcastSchedule) {
            this.BroadcastSchedule = BroadcastSchedule;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteBroadcastSchedule {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Name="DeleteBroadcastSchedule", Order=0)]
        public ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest DeleteBroadcastSchedule1;
        
        public DeleteBroadcastSchedule() {
        }
        
        public DeleteBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest DeleteBroadcastSchedule1) {
            this.DeleteBroadcastSchedule1 = DeleteBroadcastSchedule1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BroadcastServicePortTypeClient : System.ServiceModel.ClientBase<ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType>, ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType {
        
        public BroadcastServicePortTypeClient() {
        }
        
        public BroadcastServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BroadcastServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BroadcastServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BroadcastServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.CreateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcast request) {
            return base.Channel.CreateBroadcast(request);
        }
        
        public long CreateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastRequest CreateBroadcast1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcast inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcast();
            inValue.CreateBroadcast1 = CreateBroadcast1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).CreateBroadcast(inValue);
            return retVal.CreatedId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastQueryResult1 ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.QueryBroadcasts(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcasts1 request) {
            return base.Channel.QueryBroadcasts(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastQueryResult QueryBroadcasts(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcasts QueryBroadcasts1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcasts1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcasts1();
            inValue.QueryBroadcasts = QueryBroadcasts1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastQueryResult1 retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).QueryBroadcasts(inValue);
            return retVal.BroadcastQueryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.Broadcast1 ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.GetBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcast request) {
            return base.Channel.GetBroadcast(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.Broadcast GetBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest GetBroadcast1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcast inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcast();
            inValue.GetBroadcast1 = GetBroadcast1;
            ZENMERO.CRM.PowerSMS2013.CallFire.Broadcast1 retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).GetBroadcast(inValue);
            return retVal.Broadcast;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.UpdateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcast request) {
            return base.Channel.UpdateBroadcast(request);
        }
        
        public void UpdateBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastRequest UpdateBroadcast1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcast inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcast();
            inValue.UpdateBroadcast1 = UpdateBroadcast1;
            ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).UpdateBroadcast(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastStats1 ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.GetBroadcastStats(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastStats1 request) {
            return base.Channel.GetBroadcastStats(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastStats GetBroadcastStats(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastStats GetBroadcastStats1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastStats1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastStats1();
            inValue.GetBroadcastStats = GetBroadcastStats1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastStats1 retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).GetBroadcastStats(inValue);
            return retVal.BroadcastStats;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.ControlBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.ControlBroadcast1 request) {
            return base.Channel.ControlBroadcast(request);
        }
        
        public void ControlBroadcast(ZENMERO.CRM.PowerSMS2013.CallFire.ControlBroadcast ControlBroadcast1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.ControlBroadcast1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.ControlBroadcast1();
            inValue.ControlBroadcast = ControlBroadcast1;
            ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).ControlBroadcast(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.CreateContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactBatch1 request) {
            return base.Channel.CreateContactBatch(request);
        }
        
        public long CreateContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactBatch CreateContactBatch1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactBatch1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.CreateContactBatch1();
            inValue.CreateContactBatch = CreateContactBatch1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).CreateContactBatch(inValue);
            return retVal.CreatedId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatches ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.QueryContactBatches(ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactBatches1 request) {
            return base.Channel.QueryContactBatches(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatchQueryResult QueryContactBatches(ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactBatches QueryContactBatches1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactBatches1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.QueryContactBatches1();
            inValue.QueryContactBatches = QueryContactBatches1;
            ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatches retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).QueryContactBatches(inValue);
            return retVal.ContactBatchQueryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatchResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.GetContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.GetContactBatch request) {
            return base.Channel.GetContactBatch(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatch GetContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest GetContactBatch1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.GetContactBatch inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.GetContactBatch();
            inValue.GetContactBatch1 = GetContactBatch1;
            ZENMERO.CRM.PowerSMS2013.CallFire.ContactBatchResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).GetContactBatch(inValue);
            return retVal.ContactBatch;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.ControlContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.ControlContactBatch1 request) {
            return base.Channel.ControlContactBatch(request);
        }
        
        public void ControlContactBatch(ZENMERO.CRM.PowerSMS2013.CallFire.ControlContactBatch ControlContactBatch1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.ControlContactBatch1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.ControlContactBatch1();
            inValue.ControlContactBatch = ControlContactBatch1;
            ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).ControlContactBatch(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.CreateBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule1 request) {
            return base.Channel.CreateBroadcastSchedule(request);
        }
        
        public long CreateBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule CreateBroadcastSchedule1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule1 inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.CreateBroadcastSchedule1();
            inValue.CreateBroadcastSchedule = CreateBroadcastSchedule1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastId retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).CreateBroadcastSchedule(inValue);
            return retVal.CreatedId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedules ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.QueryBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedule request) {
            return base.Channel.QueryBroadcastSchedule(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleQueryResult QueryBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedules QueryBroadcastSchedules) {
            ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedule inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.QueryBroadcastSchedule();
            inValue.QueryBroadcastSchedules = QueryBroadcastSchedules;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedules retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).QueryBroadcastSchedule(inValue);
            return retVal.BroadcastScheduleQueryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.GetBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastSchedule request) {
            return base.Channel.GetBroadcastSchedule(request);
        }
        
        public ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastSchedule GetBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest GetBroadcastSchedule1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastSchedule inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.GetBroadcastSchedule();
            inValue.GetBroadcastSchedule1 = GetBroadcastSchedule1;
            ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastScheduleResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).GetBroadcastSchedule(inValue);
            return retVal.BroadcastSchedule;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType.DeleteBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.DeleteBroadcastSchedule request) {
            return base.Channel.DeleteBroadcastSchedule(request);
        }
        
        public void DeleteBroadcastSchedule(ZENMERO.CRM.PowerSMS2013.CallFire.IdRequest DeleteBroadcastSchedule1) {
            ZENMERO.CRM.PowerSMS2013.CallFire.DeleteBroadcastSchedule inValue = new ZENMERO.CRM.PowerSMS2013.CallFire.DeleteBroadcastSchedule();
            inValue.DeleteBroadcastSchedule1 = DeleteBroadcastSchedule1;
            ZENMERO.CRM.PowerSMS2013.CallFire.UpdateBroadcastResponse retVal = ((ZENMERO.CRM.PowerSMS2013.CallFire.BroadcastServicePortType)(this)).DeleteBroadcastSchedule(inValue);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public class SubscriptionRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string requestIdField;
        
        private Subscription subscriptionField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="anyURI")]
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
                this.RaisePropertyChanged("RequestId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.callfire.com/data", Order=1)]
        public Subscription Subscription {
            get {
                return this.subscriptionField;
            }
            set {
                this.subscriptionField = value;
                this.RaisePropertyChanged("Subscription");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://api.callfire.com/data")]
    public class Subscription : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string endpointField;
        
        private NotificationFormat notificationFormatField;
        
        private SubscriptionSubscriptionFilter subscriptionFilterField;
        
        private long idField;
        
        private bool idFieldSpecified;
        
        public Subscription() {
            this.notificationFormatField = NotificationFormat.XML;
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
                this.RaisePropertyChanged("EnabledSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
        public string Endpoint {
            get {
                return this.endpointField;
            }
            set {
                this.endpointField = value;
                this.RaisePropertyChanged("Endpoint");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(NotificationFormat.XML)]
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public NotificationFormat NotificationFormat {
            get {
                return this.notificationFormatField;
            }
            set {
                this.notificationFormatField = value;
                this.RaisePropertyChanged("NotificationFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SubscriptionSubscriptionFilter SubscriptionFilter {
            get {
                return this.subscriptionFilterField;
            }
            set {
                this.subscriptionFilterField = value;
                this.RaisePropertyChanged("SubscriptionFilter");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
