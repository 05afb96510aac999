/*
 * Wraps a Base64 license key whose bytes are an 8-byte binary expiration date followed by the
 * signature. KeyString and the string constructor decode the key through ParseByteArray, and
 * ToByteArray re-encodes it in the same layout.
 */
using System;
using System.Collections.Generic;

namespace TelriNia.Xrm.PowerPack.Registration {
	public class LicenseKey {
		private DateTime _ExpirationDate;
		private byte[] _Signature;

		public LicenseKey()
		{ }

		public LicenseKey(string strKey)
		{
			this.ParseByteArray(Convert.FromBase64String(strKey));
		}

		public DateTime ExpirationDate {
			get { return _ExpirationDate; }
			set { _ExpirationDate = value; }
		}

		public byte[] Signature {
			get { return _Signature; }
			set { _Signature = value; }
		}

		public string KeyString {
			get { return Convert.ToBase64String(this.ToByteArray()); }
			set { this.ParseByteArray(Convert.FromBase64String(value)); }
		}

		/// <summary>
		/// Signature must be set, because List.AddRange throws ArgumentNullException on null.
		/// </summary>
		public byte[] ToByteArray()
		{
			List<byte> allBytes = new List<byte>();
			allBytes.AddRange(BitConverter.GetBytes(this.ExpirationDate.ToBinary()));
			allBytes.AddRange(this.Signature);
			return allBytes.ToArray();
		}

		/// <summary>
		/// For example, a 136-byte input gives an expiration from bytes 0–7 and a 128-byte
		/// signature. Input shorter than 8 bytes makes BitConverter.ToInt64 throw.
		/// </summary>
		public void ParseByteArray(byte[] bytes)
		{
			this.ExpirationDate = DateTime.FromBinary(BitConverter.ToInt64(bytes, 0));
			this.Signature = new byte[bytes.Length - 8];
			Array.Copy(bytes, 8, this.Signature, 0, bytes.Length-8);
		}
	}
}
