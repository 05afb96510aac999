/*
 * Wraps a RetrieveResults for JSON output with Success always true; a null result is rejected with
 * ArgumentNullException.
 */
using System;
using System.Runtime.Serialization;
using TelriNia.Xrm.PowerPack.RegistrationService;

namespace TelriNia.Xrm.PowerPack.Registration
{
	[DataContract]
	public class RetrieveResponseWrapper : JSONserializable
	{
		public RetrieveResponseWrapper(RetrieveResults resp)
		{
			if (resp == null)
				throw new ArgumentNullException("resp");

			Response = resp;
		}

		[DataMember]
		public bool Success
		{
			get { return true; }
			set { }
		}

		[DataMember]
		public RetrieveResults Response { get; set; }
	}
}
