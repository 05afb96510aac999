namespace ZENMERO.CRM.PowerSMS2013.CallFire {
    using System.Diagnostics;
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public partial class ActionQuery : Query {
        
        private long broadcastIdField;
        
        private bool broadcastIdFieldSpecified;
        
        private long batchIdField;
        
        private bool batchIdFieldSpecified;
        
        private string stateField;
        
        private string resultField;
        
        private bool inboundField;
        
        private bool inboundFieldSpecified;
        
        private System.DateTime intervalBeginField;
        
        private bool intervalBeginFieldSpecified;
        
        private System.DateTime intervalEndField;
        
        private bool intervalEndFieldSpecified;
        
        private string fromNumberField;
        
        private string toNumberField;
        
        private string labelNameField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public long BroadcastId {
            get {
                return this.broadcastIdField;
            }
            set {
                this.broadcastIdField = value;
                this.RaisePropertyChanged("BroadcastId");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool BroadcastIdSpecified {
            get {
                return this.broadcastIdFieldSpecified;
            }
            set {
                this.broadcastIdFieldSpecified = value;
                this.RaisePropertyChanged("BroadcastIdSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public long BatchId {
            get {
                return this.batchIdField;
            }
            set {
                this.batchIdField = value;
                this.RaisePropertyChanged("BatchId");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool BatchIdSpecified {
            get {
                return this.batchIdFieldSpecified;
            }
            set {
                this.batchIdFieldSpecified = value;
                this.RaisePropertyChanged("BatchIdSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=4)]
        public bool Inbound {
            get {
                return this.inboundField;
            }
            set {
                this.inboundField = value;
                this.RaisePropertyChanged("Inbound");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool InboundSpecified {
            get {
                return this.inboundFieldSpecified;
            }
            set {
                this.inboundFieldSpecified = value;
                this.RaisePropertyChanged("InboundSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=5)]
        public System.DateTime IntervalBegin {
            get {
                return this.intervalBeginField;
            }
            set {
                this.intervalBeginField = value;
                this.RaisePropertyChanged("IntervalBegin");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IntervalBeginSpecified {
            get {
                return this.intervalBeginFieldSpecified;
            }
            set {
                this.intervalBeginFieldSpecified = value;
                this.RaisePropertyChanged("IntervalBeginSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=6)]
        public System.DateTime IntervalEnd {
            get {
                return this.intervalEndField;
            }
            set {
                this.intervalEndField = value;
                this.RaisePropertyChanged("IntervalEnd");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IntervalEndSpecified {
            get {
                return this.intervalEndFieldSpecified;
            }
            set {
                this.intervalEndFieldSpecified = value;
                this.RaisePropertyChanged("IntervalEndSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=7)]
        public string FromNumber {
            get {
                return this.fromNumberField;
            }
            set {
                this.fromNumberField = value;
                this.RaisePropertyChanged("FromNumber");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=8)]
        public string ToNumber {
            get {
                return this.toNumberField;
            }
            set {
                this.toNumberField = value;
                this.RaisePropertyChanged("ToNumber");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=9)]
        public string LabelName {
            get {
                return this.labelNameField;
            }
            set {
                this.labelNameField = value;
                this.RaisePropertyChanged("LabelName");
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd", AnonymousType=true)]
    public partial class BroadcastQueryResult : QueryResult {
        
        private Broadcast[] broadcastField;
        
        /// <remarks/>
        [XmlElementAttribute("Broadcast", Namespace="http://api.callfire.com/data", Order=0)]
        public Broadcast[] Broadcast {
            get {
                return this.broadcastField;
            }
            set {
                this.broadcastField = value;
                this.RaisePropertyChanged("Broadcast");
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public abstract partial class QueryResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long totalResultsField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public long TotalResults {
            get {
                return this.totalResultsField;
            }
            set {
                this.totalResultsField = value;
                this.RaisePropertyChanged("TotalResults");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class QueryBroadcasts1 {
        
        /// <remarks/>
        [MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public QueryBroadcasts QueryBroadcasts;
        
        public QueryBroadcasts1() {
        }
        
        public QueryBroadcasts1(QueryBroadcasts QueryBroadcasts) {
            this.QueryBroadcasts = QueryBroadcasts;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class BroadcastQueryResult1 {
        
        /// <remarks/>
        [MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Order=0)]
        public BroadcastQueryResult BroadcastQueryResult;
        
        public BroadcastQueryResult1() {
        }
        
        public BroadcastQueryResult1(BroadcastQueryResult BroadcastQueryResult) {
            this.BroadcastQueryResult = BroadcastQueryResult;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    [XmlIncludeAttribute(typeof(IdLabelRequest))]
    public partial class IdRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long idField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd")]
    public partial class IdLabelRequest : IdRequest {
        
        private string labelNameField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string LabelName {
            get {
                return this.labelNameField;
            }
            set {
                this.labelNameField = value;
                this.RaisePropertyChanged("LabelName");
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class GetBroadcast {
        
        /// <remarks/>
        [MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Name="GetBroadcast", Order=0)]
        public IdRequest GetBroadcast1;
        
        public GetBroadcast() {
        }
        
        public GetBroadcast(IdRequest GetBroadcast1) {
            this.GetBroadcast1 = GetBroadcast1;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class Broadcast1 {
        
        /// <remarks/>
        [MessageBodyMemberAttribute(Namespace="http://api.callfire.com/data", Order=0)]
        public Broadcast Broadcast;
        
        public Broadcast1() {
        }
        
        public Broadcast1(Broadcast Broadcast) {
            this.Broadcast = Broadcast;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateBroadcast {
        
        /// <remarks/>
        [MessageBodyMemberAttribute(Namespace="http://api.callfire.com/service/xsd", Name="UpdateBroadcast", Order=0)]
        public BroadcastRequest UpdateBroadcast1;
        
        public UpdateBroadcast() {
        }
        
        public UpdateBroadcast(BroadcastRequest UpdateBroadcast1) {
            this.UpdateBroadcast1 = UpdateBroadcast1;
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateBroadcastResponse {
        
        public UpdateBroadcastResponse() {
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/service/xsd", AnonymousType=true)]
    public partial class GetBroadcastStats : IdRequest {
        
        private System.DateTime intervalBeginField;
        
        private bool intervalBeginFieldSpecified;
        
        private System.DateTime intervalEndField;
        
        private bool intervalEndFieldSpecified;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public System.DateTime IntervalBegin {
            get {
                return this.intervalBeginField;
            }
            set {
                this.intervalBeginField = value;
                this.RaisePropertyChanged("IntervalBegin");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IntervalBeginSpecified {
            get {
                return this.intervalBeginFieldSpecified;
            }
            set {
                this.intervalBeginFieldSpecified = value;
                this.RaisePropertyChanged("IntervalBeginSpecified");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public System.DateTime IntervalEnd {
            get {
                return this.intervalEndField;
            }
            set {
                this.intervalEndField = value;
                this.RaisePropertyChanged("IntervalEnd");
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool IntervalEndSpecified {
            get {
                return this.intervalEndFieldSpecified;
            }
            set {
                this.intervalEndFieldSpecified = value;
                this.RaisePropertyChanged("IntervalEndSpecified");
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/data", AnonymousType=true)]
    public partial class BroadcastStats : object, System.ComponentModel.INotifyPropertyChanged {
        
        private BroadcastStatsUsageStats usageStatsField;
        
        private BroadcastStatsResultStat[] resultStatField;
        
        private BroadcastStatsActionStatistics actionStatisticsField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public BroadcastStatsUsageStats UsageStats {
            get {
                return this.usageStatsField;
            }
            set {
                this.usageStatsField = value;
                this.RaisePropertyChanged("UsageStats");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("ResultStat", Order=1)]
        public BroadcastStatsResultStat[] ResultStat {
            get {
                return this.resultStatField;
            }
            set {
                this.resultStatField = value;
                this.RaisePropertyChanged("ResultStat");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public BroadcastStatsActionStatistics ActionStatistics {
            get {
                return this.actionStatisticsField;
            }
            set {
                this.actionStatisticsField = value;
                this.RaisePropertyChanged("ActionStatistics");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/data", AnonymousType=true)]
    public partial class BroadcastStatsUsageStats : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int durationField;
        
        private int billedDurationField;
        
        private float billedAmountField;
        
        private int attemptsField;
        
        private int actionsField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public int Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("Duration");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public int BilledDuration {
            get {
                return this.billedDurationField;
            }
            set {
                this.billedDurationField = value;
                this.RaisePropertyChanged("BilledDuration");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public float BilledAmount {
            get {
                return this.billedAmountField;
            }
            set {
                this.billedAmountField = value;
                this.RaisePropertyChanged("BilledAmount");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public int Attempts {
            get {
                return this.attemptsField;
            }
            set {
                this.attemptsField = value;
                this.RaisePropertyChanged("Attempts");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=4)]
        public int Actions {
            get {
                return this.actionsField;
            }
            set {
                this.actionsField = value;
                this.RaisePropertyChanged("Actions");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://api.callfire.com/data", AnonymousType=true)]
    public partial class BroadcastStatsResultStat : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string resultField;
        
        private int attemptsField;
        
        private int actionsField;
        
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public int Attempts {
            get {
                return this.attemptsField;
            }
            set {
                this.attemptsField = value;
                this.RaisePropertyChanged("Attempts");
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public int Actions {
            get {
                return this.actionsField;
            }
            set {
                this.actionsField = value;
                this.RaisePropertyChanged("Actions");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
