/*
 * Decides whether a feature is licensed for a CRM organization. The constructors store the
 * organization, the service and the key-storage settings, then call GetStatus, which runs
 * DetermineStatus under a static lock. DetermineStatus accepts a positive result from the last ten
 * minutes. Otherwise it checks the newest stored key, and if that key is not current it fetches
 * one through an IGetLicenseKeyFromCloud caller or a special config record and checks that key. A
 * key is valid when the SHA-512 of the org id, expiration, feature code and org name matches the
 * digest recovered from the key's RSA signature.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using TelriNia.Xrm.Common;

namespace TelriNia.Xrm.PowerPack.Registration {
	[DataContract]
	public class LicenseKeyStatus {
		protected bool m_bSuccess;
		/// <summary>
		/// Status compares these values with ==, and string == compares by content, so equal text
		/// from any source matches.
		/// </summary>
		public static readonly string REGISTERED = StringTable.Get(13078);
		public static readonly string NOTREGISTERED = StringTable.Get(13535);
		public static readonly string EXPIRED = StringTable.Get(13562);
		protected string m_strStatus;
		protected string m_strErrorMessage;
		protected string m_strLicenseKey;
		protected ConfigEntityInfo m_ceinfoLicenseKey;
		protected string m_strFeatureCode;
		protected IPluginExecutionContext zm_ctxt;
		protected string m_strUniqueOrgName;
		protected Guid m_idOrg = Guid.Empty;
		protected IOrganizationService m_svc;
		private IGetLicenseKeyFromCloud m_lkcCaller;
		/// <summary>
		/// Serializes status checks across all instances, and s_lksLastResult holds the instance
		/// that finished the latest check, so threads that waited can copy its outcome.
		/// </summary>
		protected static object s_objDetermineStatusLock = new object();
		protected static LicenseKeyStatus s_lksLastResult = null;

		/// <summary>
		/// Public RSA key, built from unsigned big-endian modulus and exponent bytes, that is used
		/// to recover the signed digest.
		/// </summary>
		private static readonly RsaKeyParameters s_rsakpPublic = new RsaKeyParameters(false, new BigInteger(1, Convert.FromBase64String(StringTable.Get(13577))), new BigInteger(1, Convert.FromBase64String(StringTable.Get(13923))));

		/// <summary>
		/// The positive-result timestamp is static, so one success within ten minutes lets every
		/// instance in the process skip validation.
		/// </summary>
		protected static readonly TimeSpan s_tsTrustLastPositiveResult = new TimeSpan(0, 10, 0);
		protected static DateTime s_dtLastPositiveResult = DateTime.MinValue;
		protected static object s_objLockLastPosResult = new object();

		/// <summary>
		/// SetInternalVariables must run before GetStatus, because the check reads the fields it
		/// fills.
		/// </summary>
		public LicenseKeyStatus(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, IServiceProvider pvdr)
		{
			this.SetInternalVariables(ceinfoLicenseKey, strFeatureCode, pvdr, null);
			this.GetStatus();
		}

		public LicenseKeyStatus(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, Guid idOrg, string strUniqueOrgName, IOrganizationService svc)
		{
			this.SetInternalVariables(ceinfoLicenseKey, strFeatureCode, idOrg, strUniqueOrgName, svc);
			this.GetStatus();
		}

		public LicenseKeyStatus(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, IServiceProvider pvdr, IGetLicenseKeyFromCloud caller)
		{
			this.SetInternalVariables(ceinfoLicenseKey, strFeatureCode, pvdr, caller);
			this.GetStatus();
		}

		/// <summary>
		/// Throws NoCurrentRegistrationException, carrying StatusMessage, unless the check ends
		/// with Success and Status REGISTERED.
		/// </summary>
		public static void ConfirmRegistration(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, IServiceProvider pvdr)
		{
			LicenseKeyStatus lksStatus = new LicenseKeyStatus(ceinfoLicenseKey, strFeatureCode, pvdr);
			if (!lksStatus.CurrentRegistrationConfirmed)
				throw new NoCurrentRegistrationException(lksStatus.StatusMessage);
		}

		public static void ConfirmRegistration(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, Guid idOrg, string strUniqueOrgName, IOrganizationService svc)
		{
			LicenseKeyStatus lksStatus = new LicenseKeyStatus(ceinfoLicenseKey, strFeatureCode, idOrg, strUniqueOrgName, svc);
			if (!lksStatus.CurrentRegistrationConfirmed)
				throw new NoCurrentRegistrationException(lksStatus.StatusMessage);
		}

		public static DateTime ValidateKeyGetExpirationDate(string strLicenseKey, Guid idOrg, string strUniqueOrgName, string strFeatureCode)
		{
			return ValidateKeyGetExpirationDateBouncyCastle(strLicenseKey, idOrg, strUniqueOrgName, strFeatureCode);
		}

		/// <summary>
		/// The empty setter lets the data contract serializer accept the property, and any value
		/// read back is discarded. The same holds for Status and ErrorMessage.
		/// </summary>
		[DataMember]
		public bool Success
		{
			get { return m_bSuccess; }
			set { }
		}

		[DataMember]
		public string Status
		{
			get { return m_strStatus; }
			set { }
		}

		[DataMember]
		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
			set { }
		}

		public bool CurrentRegistrationConfirmed
		{
			get {
				if (!this.m_bSuccess)
					return false;

				return (this.m_strStatus == REGISTERED);
			}
		}

		/// <summary>
		/// Returns null when registered. It also returns null when Success is true but Status is
		/// null, which CheckLicenseKey never leaves together.
		/// </summary>
		public string StatusMessage
		{
			get {
				if (!this.Success)
					return this.ErrorMessage;

				if (this.Status == NOTREGISTERED)
					return StringTable.Get(12825);

				if (this.Status == EXPIRED)
					return StringTable.Get(12924);

				return null;
			}
		}

		/// <summary>
		/// Only the three DataMember properties are written. The stream is rewound before reading,
		/// otherwise ReadToEnd would return an empty string.
		/// </summary>
		public string ToJSONString()
		{
			using (MemoryStream memstr = new MemoryStream()) {
				new DataContractJsonSerializer(this.GetType()).WriteObject(memstr, this);
				memstr.Position = 0;
				using (StreamReader sr = new StreamReader(memstr))
					return sr.ReadToEnd();
			}
		}

		/// <summary>
		/// This sets a default NameFieldValue on the caller's ConfigEntityInfo object itself. The
		/// organization comes from the plugin context, and the service is created with a null user
		/// id.
		/// </summary>
		protected void SetInternalVariables(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, IServiceProvider pvdr, IGetLicenseKeyFromCloud caller)
		{
			this.m_ceinfoLicenseKey = ceinfoLicenseKey;
			if (this.m_ceinfoLicenseKey.NameFieldValue == null)
				this.m_ceinfoLicenseKey.NameFieldValue = StringTable.Get(5985);
			this.m_strFeatureCode = strFeatureCode;

			IOrganizationServiceFactory ofs = (IOrganizationServiceFactory)pvdr.GetService(typeof(IOrganizationServiceFactory));
			IPluginExecutionContext ctxt = (IPluginExecutionContext)pvdr.GetService(typeof(IPluginExecutionContext));
			this.m_idOrg = ctxt.OrganizationId;
			this.m_strUniqueOrgName = ctxt.OrganizationName;
			this.m_svc = ofs.CreateOrganizationService(null);

			this.LicenseKeyCaller = caller;
		}

		/// <summary>
		/// This overload keeps NameFieldValue as given and sets no cloud caller, so a failed stored
		/// check falls back to UpdateKeyFromPOExtension.
		/// </summary>
		protected void SetInternalVariables(ConfigEntityInfo ceinfoLicenseKey, string strFeatureCode, Guid idOrg, string strUniqueOrgName, IOrganizationService svc)
		{
			this.m_ceinfoLicenseKey = ceinfoLicenseKey;
			this.m_strFeatureCode = strFeatureCode;
			this.m_idOrg = idOrg;
			this.m_strUniqueOrgName = strUniqueOrgName;
			this.m_svc = svc;

			this.LicenseKeyCaller = null;
		}

		protected void GetStatus()
		{
			bool bLocked = false;
			try {
				// TryEnter without a timeout returns at once, so the first thread in performs the
				// full check and publishes itself as the last result.
				Monitor.TryEnter(LicenseKeyStatus.s_objDetermineStatusLock, ref bLocked);
				if (bLocked) {
					this.DetermineStatus();
					LicenseKeyStatus.s_lksLastResult = this;
				} else {
					// Another thread is checking, so wait for it and copy its outcome instead of
					// repeating queries and RSA work. This thread computes its own result only if
					// nothing was published.
					Monitor.Enter(LicenseKeyStatus.s_objDetermineStatusLock, ref bLocked);
					if (bLocked) {
						if (LicenseKeyStatus.s_lksLastResult != null) {
							this.m_bSuccess = LicenseKeyStatus.s_lksLastResult.Success;
							this.m_strStatus = LicenseKeyStatus.s_lksLastResult.Status;
							this.m_strErrorMessage = LicenseKeyStatus.s_lksLastResult.ErrorMessage;
						} else {
							this.DetermineStatus();
							LicenseKeyStatus.s_lksLastResult = this;
						}
					} else {
						this.m_bSuccess = false;
						this.m_strErrorMessage = StringTable.Get(13023);
					}
				}
			} finally {
				// The lock is released only when it was taken, including when DetermineStatus
				// throws.
				if (bLocked)
					Monitor.Exit(LicenseKeyStatus.s_objDetermineStatusLock);
			}
		}

		/// <summary>
		/// The cache shortcut reports REGISTERED without touching the stored key. Exceptions from
		/// the cloud or extension fetch are not caught here and leave the constructor.
		/// </summary>
		protected void DetermineStatus()
		{
			if (HadRecentPositiveResult()) {
				this.m_bSuccess = true;
				this.m_strStatus = REGISTERED;
				return;
			}

			this.CheckLicenseKey(null);
			if (this.Status == REGISTERED)
				SetLastPositiveResult();
			else
			{
				string strLicenseKey = this.UpdateLicenseKeyFromCloud();
				if (null != strLicenseKey) {
					// A fetched key identical to the key just checked would give the same result,
					// so it is only checked again when it differs.
					if (strLicenseKey != this.m_strLicenseKey)
						this.CheckLicenseKey(strLicenseKey);
				}

				if (this.m_strStatus == REGISTERED)
					SetLastPositiveResult();
			}
		}

		/// <summary>
		/// A null argument means the stored key is read from CRM. A non-null argument is validated
		/// directly. Every outcome is written to the status fields rather than thrown.
		/// </summary>
		protected void CheckLicenseKey(string strLicenseKey)
		{
			try {
				if (strLicenseKey != null)
					this.m_strLicenseKey = strLicenseKey;
				else {
					QueryExpression qexp = new QueryExpression(m_ceinfoLicenseKey.EntityName);
					qexp.ColumnSet = new ColumnSet(m_ceinfoLicenseKey.ValueField);
					qexp.Criteria.AddCondition(new ConditionExpression(m_ceinfoLicenseKey.NameField, ConditionOperator.Equal, m_ceinfoLicenseKey.NameFieldValue));
					// Sorting descending puts the record to keep first. A missing record or value
					// means NOTREGISTERED, which is a successful check.
					qexp.AddOrder(StringTable.Get(13099), OrderType.Descending);
					EntityCollection ents = m_svc.RetrieveMultiple(qexp);
					if ((ents.Entities.Count == 0) || (!ents.Entities[0].Contains(m_ceinfoLicenseKey.ValueField))) {
						this.m_bSuccess = true;
						this.m_strStatus = NOTREGISTERED;
						return;
					}

					this.m_strLicenseKey = ents.Entities[0].GetAttributeValue<string>(m_ceinfoLicenseKey.ValueField);
					if (m_strLicenseKey == null) {
						this.m_bSuccess = true;
						this.m_strStatus = NOTREGISTERED;
						return;
					}

					// Extra matching records are deleted so that only the first remains. A failed
					// delete is ignored and does not affect the result.
					for (int i = 1; i < ents.Entities.Count; i++) {
						try {
							this.m_svc.Delete(m_ceinfoLicenseKey.EntityName, ents.Entities[i].Id);
						} catch {
						}
					}
				}

				{
					DateTime date = this.ValidateKeyGetExpirationDateBouncyCastle();
					this.m_bSuccess = true;
					// The comparison uses >=, so a key expiring at exactly the current UTC tick is
					// still REGISTERED. A bad key or a bad signature lands in the catch.
					this.m_strStatus = (date.CompareTo(DateTime.UtcNow) >= 0) ? REGISTERED : EXPIRED;
				}
			} catch (Exception e) {
				// Status is cleared so that a failed check never reads as REGISTERED or EXPIRED.
				this.m_bSuccess = false;
				this.m_strErrorMessage = e.Message;
				this.m_strStatus = null;
			}
		}

		protected DateTime ValidateKeyGetExpirationDateBouncyCastle()
		{
			return ValidateKeyGetExpirationDateBouncyCastle(this.m_strLicenseKey, this.m_idOrg, this.m_strUniqueOrgName, this.m_strFeatureCode);
		}

		/// <summary>
		/// The message is rebuilt with the key's own expiration date, so changing the date inside
		/// the key breaks the signature match. Bad Base64, a short key or a decoding error throws.
		/// </summary>
		protected static DateTime ValidateKeyGetExpirationDateBouncyCastle(string strLicenseKey, Guid idOrg, string strUniqueOrgName, string strFeatureCode)
		{
			// Parse license key
			LicenseKey key = new LicenseKey(strLicenseKey);

			// Compute the hash
			byte[] message = new LicenseInfo {
				OrgId = idOrg,
				OrgUniqueName = strUniqueOrgName,
				FeatureCode = strFeatureCode,
				ExpirationDate = key.ExpirationDate
			}.ToByteArray();

			Sha512Digest sha512 = new Sha512Digest();
			sha512.BlockUpdate(message, 0, message.Length);
			byte[] stageOneOutput = new byte[sha512.GetDigestSize()];
			int out1 = sha512.DoFinal(stageOneOutput, 0);

			// Decrypt the signature

			Pkcs1Encoding pkcs1 = new Pkcs1Encoding(new RsaEngine());
			// Init(false, public key) runs RSA with the public key and strips PKCS#1 padding,
			// which recovers the digest the key's signer encrypted.
			pkcs1.Init(false, LicenseKeyStatus.s_rsakpPublic);
			byte[] rsa_out = pkcs1.ProcessBlock(key.Signature, 0, key.Signature.Length);

			// Compare the two
			if (!DigestsAreEqual(stageOneOutput, rsa_out))
				throw new Exception(StringTable.Get(13120));

			return key.ExpirationDate;
		}

		/// <summary>
		/// The recovered digest may lose leading zero bytes. For example, with a 64-byte hash and a
		/// 63-byte decrypted value the offset is 1, so hash[0] must be 0 and hash[1..63] must equal
		/// decrypted[0..62].
		/// </summary>
		protected static bool DigestsAreEqual(byte[] abytDigest, byte[] abytDecryptedSignature)
		{
			int iOffset = abytDigest.Length - abytDecryptedSignature.Length;
			for (int i = 0; i < abytDigest.Length; i++)
			{
				if (i < iOffset)
				{
					if (abytDigest[i] != 0)
						return false;
				}
				else if (abytDigest[i] != abytDecryptedSignature[i - iOffset])
					return false;
			}
			return true;
		}

		public IGetLicenseKeyFromCloud LicenseKeyCaller
		{
			get { return m_lkcCaller; }
			set { m_lkcCaller = value; }
		}

		/// <summary>
		/// With a caller, the fetched key, even null, is passed to SaveLicenseKey before it is
		/// returned. Without one, the key comes from the extension record.
		/// </summary>
		protected string UpdateLicenseKeyFromCloud()
		{
			if (this.LicenseKeyCaller != null)
			{
				string s = this.LicenseKeyCaller.CloudCallGetLicenseKey();
				this.LicenseKeyCaller.SaveLicenseKey(s);
				return s;
			}

			return this.UpdateKeyFromPOExtension();
		}

		/// <summary>
		/// Reads the single config record whose name and value fields equal fixed string-table
		/// values and parses its value as an UpdateKeyResponse in JSON. Zero or several matches, a
		/// missing value or an unsuccessful response throws.
		/// </summary>
		protected string UpdateKeyFromPOExtension()
		{
			// Load the extention license key record in CRM
			QueryExpression qexp = new QueryExpression(m_ceinfoLicenseKey.EntityName);
			qexp.ColumnSet = new ColumnSet(m_ceinfoLicenseKey.ValueField);
			qexp.Criteria.AddCondition(new ConditionExpression(m_ceinfoLicenseKey.NameField, ConditionOperator.Equal, StringTable.Get(13161)));
			qexp.Criteria.AddCondition(new ConditionExpression(m_ceinfoLicenseKey.ValueField, ConditionOperator.Equal, StringTable.Get(13204)));

			EntityCollection lstKeyRecs = this.m_svc.RetrieveMultiple(qexp);
			if (lstKeyRecs.Entities.Count != 1)
				throw new Exception(StringTable.Get(13233) + lstKeyRecs.Entities.Count + StringTable.Get(13338));

			Entity entLicenseKeyRecord = lstKeyRecs.Entities[0];
			if (!entLicenseKeyRecord.Contains(m_ceinfoLicenseKey.ValueField))
				throw new Exception(StringTable.Get(13357));

			// Parse the JSON and extract the key
			UpdateKeyResponse resp = UpdateKeyResponse.DeserializeJSON(entLicenseKeyRecord.GetAttributeValue<string>(m_ceinfoLicenseKey.ValueField));
			if (!resp.Success)
				throw new Exception(StringTable.Get(13472) + resp.ErrorMessage);

			return resp.LicenseKey;
		}

		#region Cached Results

		/// <summary>
		/// The lock keeps the 64-bit DateTime read consistent with writers. While the timestamp is
		/// still MinValue, the elapsed span is far beyond ten minutes, so the result is false.
		/// </summary>
		protected static bool HadRecentPositiveResult()
		{
			DateTime dtNow;
			TimeSpan tsSinceLast;
			lock (LicenseKeyStatus.s_objLockLastPosResult) {
				dtNow = DateTime.Now;
				tsSinceLast = dtNow.Subtract(LicenseKeyStatus.s_dtLastPositiveResult);
			}

			return (tsSinceLast < LicenseKeyStatus.s_tsTrustLastPositiveResult);
		}

		/// <summary>
		/// Uses local time, matching the DateTime.Now read in HadRecentPositiveResult.
		/// </summary>
		protected static void SetLastPositiveResult()
		{
			lock (LicenseKeyStatus.s_objLockLastPosResult) {
				LicenseKeyStatus.s_dtLastPositiveResult = DateTime.Now;
			}
		}

		#endregion
	}
}
