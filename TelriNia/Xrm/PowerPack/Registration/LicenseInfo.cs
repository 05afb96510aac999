/*
 * Builds the exact byte message that a license signature covers. The organization id, the
 * expiration date, the feature code and the organization unique name are packed in a fixed order
 * so that LicenseKeyStatus can hash it and compare the hash with the signed digest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TelriNia.Xrm.PowerPack.Registration
{
	public class LicenseInfo
	{
		private Guid _OrgId;
		private string _OrgUniqueName;
		private string _FeatureCode;
		private DateTime _ExpirationDate;

		public LicenseInfo()
		{ }

		public Guid OrgId
		{
			get { return _OrgId; }
			set { _OrgId = value; }
		}

		public string OrgUniqueName
		{
			get { return _OrgUniqueName; }
			set { _OrgUniqueName = value; }
		}

		public string FeatureCode
		{
			get { return _FeatureCode; }
			set { _FeatureCode = value; }
		}

		public DateTime ExpirationDate
		{
			get { return _ExpirationDate; }
			set { _ExpirationDate = value; }
		}

		/// <summary>
		/// The layout is the 16-byte Guid, then the 8 bytes of ExpirationDate.ToBinary(), then the
		/// UTF-16 little-endian text of the feature code, a string-table separator and the org
		/// name. Any change in order or encoding changes the SHA-512 hash, and every issued key
		/// then fails to validate.
		/// </summary>
		public byte[] ToByteArray()
		{
			List<byte> allBytes = new List<byte>();
			allBytes.AddRange(this.OrgId.ToByteArray());
			allBytes.AddRange(BitConverter.GetBytes(this.ExpirationDate.ToBinary()));
			UnicodeEncoding ue = new UnicodeEncoding();
			allBytes.AddRange(ue.GetBytes(this.FeatureCode + StringTable.Get(13932) + this.OrgUniqueName));
			return allBytes.ToArray();
		}
	}
}
