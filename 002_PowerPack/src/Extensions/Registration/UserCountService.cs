using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Math;

using TelriNia.Xrm.PowerPack.RegistrationService;

namespace TelriNia.Xrm.PowerPack.Registration
{
	public class UserCount
	{
		public UserCount()
		{
		}

		private static readonly RsaKeyParameters s_rsaKey = new RsaKeyParameters(
					false,
					new BigInteger(1, Convert.FromBase64String("qpJvxReCoHq2AbJYWQ9F1MHt+HDPVH/Zh69HOpa8kCIYtx6AytsP7K8e8Lxmsz0MJwsj4LV6L4ozIEdiYQSKFUCnzWoDBqHkWuuu1e3Rm7xb3Dox2ohuONeSmfexdXw21xqKfX0op9eXjknCh9RvKXgmPEBuigQF474dyv2Fe8k=")),
					new BigInteger(1, Convert.FromBase64String("AQAB")));

		public static String GetEncryptedCount(OrgFeatureInfo ofinfo, IOrganizationService svcAdmin)
		{
			String strOrgName = ofinfo.UniqueOrgName.Replace("-", "");
			String strMessage = DateTime.UtcNow.ToBinary().ToString() + "-" + ofinfo.FeatureCode + "-" + ofinfo.OrgId.ToString() + "-" + strOrgName + "-" + GetCount(svcAdmin).ToString();

			var		   inputCoder = new UnicodeEncoding ();
			byte[]     dataToEncrypt = inputCoder.GetBytes ( strMessage );

			var        decryptEngine = new Pkcs1Encoding ( new RsaEngine () );
			decryptEngine.Init       ( true, s_rsaKey     );

			var        blockSize     = decryptEngine.GetInputBlockSize  ();
			var        outputSize    = decryptEngine.GetOutputBlockSize ();
			var        encrypted     = new List<byte>                   ();

			for (int chunkPosition = 0; chunkPosition < dataToEncrypt.Length; chunkPosition += blockSize)
			{
				int    chunkSize      = System.Math.Min(blockSize, dataToEncrypt.Length - chunkPosition);
				byte[] block          = decryptEngine.ProcessBlock(dataToEncrypt, chunkPosition, chunkSize);

				if (block.Length != outputSize)
					throw new Exception("Output chuck size is not equal to the expected output size.");

				encrypted.AddRange( block );
			}

			return Convert.ToBase64String(encrypted.ToArray());
		}

		public static int GetCount(IOrganizationService svcAdmin)
		{
			String               xmlFetch = "<fetch aggregate='true' mapping='logical'><entity name='systemuser'><attribute name='systemuserid' alias='usercount' aggregate='count' /></entity></fetch>";
			EntityCollection     results  = svcAdmin.RetrieveMultiple ( new FetchExpression ( xmlFetch ) );
			return               (int) results.Entities[0].GetAttributeValue<AliasedValue>("usercount").Value;
		}
	}
}
