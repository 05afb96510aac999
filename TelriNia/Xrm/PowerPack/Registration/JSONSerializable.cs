/*
 * Base for result wrappers. ToJSONString serializes the runtime type's data contract to JSON text,
 * so members marked DataMember in derived classes are included.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace TelriNia.Xrm.PowerPack.Registration
{
	[DataContract]
	public abstract class JSONserializable
	{
		protected JSONserializable() { }

		public string ToJSONString()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				DataContractJsonSerializer json = new DataContractJsonSerializer(this.GetType());

				json.WriteObject(ms, this);

				ms.Position = 0;
				using (StreamReader reader = new StreamReader(ms))
				{
					return reader.ReadToEnd();
				}
			}
		}
	}
}
