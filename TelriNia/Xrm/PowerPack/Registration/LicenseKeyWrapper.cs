/*
 * JSON reply carrying a license key. Success always serializes as true and its setter discards
 * input; a null key throws.
 */
using System;
using System.Runtime.Serialization;

namespace TelriNia.Xrm.PowerPack.Registration
{
	[DataContract]
	public class LicenseKeyWrapper : JSONserializable
	{
		public LicenseKeyWrapper(string strLicenseKey)
		{
			if (strLicenseKey == null)
				throw new Exception("Must specify a license key!");

			LicenseKey = strLicenseKey;
		}

		[DataMember]
		public bool Success
		{
			get { return true; }
			set { }
		}

		[DataMember]
		public string LicenseKey { get; set; }
	}
}
