namespace TelriNia.Xrm.Common
{
    /// <summary>
    /// Config entity info used for configuration related data.
    /// </summary>
    public class ConfigEntityInfo
    {
        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Gets or sets the value field.
        /// </summary>
        public string ValueField { get; set; }

        /// <summary>
        /// Gets or sets the name field.
        /// </summary>
        public string NameField { get; set; }
    }
}
