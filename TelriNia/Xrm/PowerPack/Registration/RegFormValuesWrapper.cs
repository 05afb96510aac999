/*
 * Deserializes RegFormValues from a JSON string, read as UTF-8 bytes, using a data-contract
 * serializer; input that does not parse makes ReadObject throw.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using TelriNia.Xrm.PowerPack.RegistrationService;

namespace TelriNia.Xrm.PowerPack.Registration
{
	public class RegFormValuesWrapper
	{
		public static RegFormValues GetRegFormValues(string strJSON)
		{
			using (MemoryStream message = new MemoryStream(Encoding.UTF8.GetBytes(strJSON)))
			{
				DataContractJsonSerializer dstj = new DataContractJsonSerializer(typeof(RegFormValues));
				return (RegFormValues)dstj.ReadObject(message);
			}
		}
	}
}
