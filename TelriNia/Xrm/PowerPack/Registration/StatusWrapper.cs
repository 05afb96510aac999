/*
 * Wraps a Status value for JSON output alongside a Success flag that always reads true.
 */
using System.Runtime.Serialization;
using TelriNia.Xrm.PowerPack.RegistrationService;

namespace TelriNia.Xrm.PowerPack.Registration
{
	[DataContract]
	public class StatusWrapper : JSONserializable
	{
		public StatusWrapper(Status status)
		{
			Status = status;
		}

		[DataMember]
		public bool Success
		{
			get { return true; }
			set { }
		}

		[DataMember]
		public Status Status { get; set; }
	}
}
