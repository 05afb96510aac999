namespace TelriNia.Xrm.Common
{
    /// <summary>
    /// Holds the entity and field names used to read a stored config value and to write log
    /// entries. The constructor assigns nothing, so every name stays null until set. Callers must
    /// set the ones they rely on before use.
    /// </summary>
    public class PluginLoggerConfig
    {
        //config entity name
        private string _configEntityName;
        //primary field used for config value
        private string _configPrimaryAttributeName;
        //config field used for config saved value
        private string _configValueAttributeName;

        //prefix appended to front of all log entries (optional)
        private string _logPluginName;
        //entity used for logging
        private string _logEntityName;
        //primary field used for title of log entries
        private string _logPrimaryAttributeName;
        //field used for level of log entries
        private string _logLevelAttributeName;
        //field used for message of log entries
        private string _logMessageAttributeName;

        public PluginLoggerConfig()
        {
        }

        public string ConfigEntityName
        {
            get { return _configEntityName; }
            set { _configEntityName = value; }
        }

        public string ConfigPrimaryAttributeName
        {
            get { return _configPrimaryAttributeName; }
            set { _configPrimaryAttributeName = value; }
        }

        public string ConfigValueAttributeName
        {
            get { return _configValueAttributeName; }
            set { _configValueAttributeName = value; }
        }

        public string LogPluginName
        {
            get { return _logPluginName; }
            set { _logPluginName = value; }
        }

        public string LogEntityName
        {
            get { return _logEntityName; }
            set { _logEntityName = value; }
        }

        public string LogPrimaryAttributeName
        {
            get { return _logPrimaryAttributeName; }
            set { _logPrimaryAttributeName = value; }
        }

        public string LogLevelAttributeName
        {
            get { return _logLevelAttributeName; }
            set { _logLevelAttributeName = value; }
        }

        public string LogMessageAttributeName
        {
            get { return _logMessageAttributeName; }
            set { _logMessageAttributeName = value; }
        }
    }
}
