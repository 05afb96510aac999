/*
 * Plain settings holder naming the config entity, the field holding a license key value, and the
 * field used to select the record by name.
 */
namespace TelriNia.Xrm.Common
{
	public class ConfigEntityInfo
	{
		private string _EntityName;
		private string _ValueField;
		private string _NameField;

		public ConfigEntityInfo()
		{ }

		public string EntityName
		{
			get { return _EntityName; }
			set { _EntityName = value; }
		}

		public string ValueField
		{
			get { return _ValueField; }
			set { _ValueField = value; }
		}

		public string NameField
		{
			get { return _NameField; }
			set { _NameField = value; }
		}
	}
}
