/*
 * Data contract for the JSON that carries a fetched license key. Success decides whether
 * LicenseKeyStatus uses LicenseKey or throws with ErrorMessage, and DeserializeJSON turns stored
 * text into this type.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace TelriNia.Xrm.PowerPack.Registration {
	[DataContract]
	public class UpdateKeyResponse {
		private bool _Success;
		private string _ErrorMessage;
		private string _LicenseKey;

		public UpdateKeyResponse()
		{ }

		[DataMember]
		public bool Success
		{
			get { return _Success; }
			set { _Success = value; }
		}

		[DataMember]
		public string ErrorMessage
		{
			get { return _ErrorMessage; }
			set { _ErrorMessage = value; }
		}

		[DataMember]
		public string LicenseKey
		{
			get { return _LicenseKey; }
			set { _LicenseKey = value; }
		}

		/// <summary>
		/// The string is encoded as UTF-8 bytes for the serializer. Null input makes
		/// Encoding.GetBytes throw, and malformed JSON throws from ReadObject.
		/// </summary>
		public static UpdateKeyResponse DeserializeJSON(string strJSON)
		{
			using (MemoryStream memstr = new MemoryStream(Encoding.UTF8.GetBytes(strJSON)))
				return (UpdateKeyResponse) new DataContractJsonSerializer(typeof(UpdateKeyResponse)).ReadObject(memstr);
		}
	}
}
