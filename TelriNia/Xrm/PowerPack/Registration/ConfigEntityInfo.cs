/*
 * Holds an entity name with its value field, name field and name-field value.
 */
namespace TelriNia.Xrm.PowerPack.Registration
{
	public class ConfigEntityInfo
	{
		public string EntityName { get; set; }
		public string ValueField { get; set; }
		public string NameField { get; set; }
		public string NameFieldValue { get; set; }
	}
}
