/*
 * Handles registration commands for a plugin host. Execute takes a configuration dictionary from
 * the constructor and a parameter string from the caller, picks an action by its "cmd" entry, and
 * returns a JSON string built from a wrapper. The Retrieve, Submit, Unsubscribe and GetLicenseKey
 * actions each open a WCF client, send the organisation, feature and version details, and close
 * the client. Execute must run first, because it sets the context and both organisation services
 * that every helper reads. Submit and GetLicenseKeyCloud store the returned key in a configured
 * entity record through SaveLicenseKey, which uses the system-level service.
 */
using System;
using System.Collections.Generic;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using TelriNia.Xrm.Common;
using TelriNia.Xrm.PowerPack.RegistrationService;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TelriNia.Xrm.PowerPack.Registration
{
	/// <summary>
	/// Each instance keeps the context and services from its latest Execute call in fields, so its
	/// helpers and SaveLicenseKey depend on that call having run.
	/// </summary>
	public class RegistrationExtension : POExtension, IGetLicenseKeyFromCloud
	{
		protected        IPluginExecutionContext m_ctxt;
		protected        IOrganizationService    m_svc;
		protected		 IOrganizationService    m_svcSys;
		/// <summary>
		/// Static, so one lock is shared by every instance in the process, and concurrent
		/// SaveLicenseKey calls cannot interleave their query, update and delete steps.
		/// </summary>
		protected static Object                  s_objSaveLicenseKeyLock = new object();

		/// <summary>
		/// Execute rejects a null dictionary at call time, so the constructor accepts any value.
		/// </summary>
		public RegistrationExtension( Dictionary<string, string> dct )
		{
			ConfigParams = dct;
		}

		public override string Execute( string strParams, IServiceProvider pvdr, IOrganizationService svc )
		{
			if ( ConfigParams == null )
				throw new POExtensionException( "Null Value passed where not expected" );

			if ( strParams == null )
				throw new POExtensionException( "Invalid Arguments - Null values are not allowed" );	

			m_svc              = svc;
			// Supplies the OrganizationId and OrganizationName used by GetOrgFeatureInfo and
			// GetOrgFriendlyName.
			m_ctxt             = (IPluginExecutionContext) pvdr.GetService ( typeof( IPluginExecutionContext ) );
			IOrganizationServiceFactory svcFactory = (IOrganizationServiceFactory) pvdr.GetService ( typeof( IOrganizationServiceFactory ) );
			// In the SDK a null user id gives a service that runs as the system user; it is used
			// for the user count and for saving the license key.
			m_svcSys           = svcFactory.CreateOrganizationService ( null );

			m_dctParams        = ParseInput( strParams );

			// m_dctParams is a Dictionary, so a missing "cmd" key throws KeyNotFoundException
			// before any case is chosen.
			switch ( m_dctParams["cmd"] )
			{
				case "Retrieve":			RetrieveResults rslts			= CloudCallRetrieve();		return new RetrieveResponseWrapper( rslts ).ToJSONString();

				case "Submit":				SubmitResults rsltsSubmit		= CloudCallSubmit();
											// The key is saved before the status is wrapped, so a
											// failed save surfaces as an exception rather than a
											// status.
											SaveLicenseKey( rsltsSubmit.LicenseKey );				return new StatusWrapper  ( rsltsSubmit.Status ).ToJSONString();

				case "Unsubscribe":			Status rsltsUnsubscribe			= CloudCallUnsubscribe();	return new StatusWrapper ( rsltsUnsubscribe ).ToJSONString();

				// Makes no cloud call here; it passes the license record description, the feature
				// code, the provider and this instance to LicenseKeyStatus.
				case "GetLicenseStatus":    LicenseKeyStatus lkStat         = new LicenseKeyStatus( GetLicenseEntityInfo(), ConfigParams["featurecode"], pvdr, this );
																			return lkStat.ToJSONString();

				case "GetLicenseKeyCloud":  string strKey                   = CloudCallGetLicenseKey();
											SaveLicenseKey(strKey);                                 return new LicenseKeyWrapper( strKey ).ToJSONString();

				// Any cmd value not matched above ends in this exception.
				default:	                throw new POExtensionException( "Unsupported cmd entry in input string - Only RetrieveRequest is supported" );
			}
		}

		protected Dictionary<string, string> ConfigParams
		{
			get;
			set;
		}

		protected Dictionary<string, string> m_dctParams
		{
			get;
			set;
		}

		/// <summary>
		/// Each cloud call follows this pattern: in finally, a faulted WCF channel is aborted,
		/// because Close on a faulted channel throws. Otherwise it is closed. The out error code is
		/// checked only after the client is released, so a service-side error becomes a
		/// POExtensionException.
		/// </summary>
		protected RetrieveResults CloudCallRetrieve()
		{
			RetrieveResults           results = null;
			ErrorCode                 errCode = null;
			RegisterClient            client  = null;

			try
			{
				client  = CreateRegisterClient( null );
				results = client.Retrieve( out errCode, GetOrgFeatureInfo(), GetVersionInfo() );
			}
			finally
			{
				if ( client.State != CommunicationState.Faulted )
					client.Close();
				else
					client.Abort();
			}

			if ( errCode != null )
				throw new POExtensionException( "Retrieve call to register cloud failed with error: " + errCode.Code );

			if ( results == null )
				throw new POExtensionException( "Call to CloudCallRetrieve returned a null result." );

			return results;
		}

		protected SubmitResults CloudCallSubmit()
		{
			SubmitResults               results = null;
			ErrorCode                   errCode = null;

			OrgFeatureInfo              ofinfo  = GetOrgFeatureInfo();
			RegisterClient              client  = null;

			try
			{
				client  = CreateRegisterClient( null );
				// Requires the "formValues" and "subInputType" parameters; "fridgeId" is optional
				// and is sent as null when absent. The user count is read and encrypted through
				// the system service.
				results = client.Submit( out errCode, ofinfo, GetVersionInfo(), RegFormValuesWrapper.GetRegFormValues( m_dctParams["formValues"] ), m_dctParams.ContainsKey("fridgeId") ? m_dctParams["fridgeId"] : null, m_dctParams["subInputType"], UserCount.GetEncryptedCount( ofinfo,m_svcSys ), GetOrgFriendlyName() );
			}
			finally
			{
				if ( client.State != CommunicationState.Faulted )
					client.Close();
				else
					client.Abort();
			}

			if ( errCode != null )
				throw new POExtensionException( "Submit cloud call failed with error: " + errCode.Code );

			if ( results == null )
				throw new POExtensionException( "Call to CloudCallSubmit returned a null result." );

			return results;
		}

		/// <summary>
		/// Unlike Retrieve and Submit, this passes a null result through without throwing.
		/// </summary>
		protected Status CloudCallUnsubscribe()
		{
			Status            results = null;
			ErrorCode         errCode = null;
			RegisterClient    client  = null;

			try
			{
				client  = CreateRegisterClient( null );
				results = client.Unsubscribe( out errCode, GetOrgFeatureInfo(), GetVersionInfo() );
			}
			finally
			{
				if ( client.State != CommunicationState.Faulted )
					client.Close();
				else
					client.Abort();
			}

			if ( errCode != null )
				throw new POExtensionException( "Unsubscribe call failed with error: " + errCode.Code );

			return results;
		}

		/// <summary>
		/// Uses the same client pattern and sends the encrypted user count. It returns the key
		/// string without a null check, and Execute saves whatever comes back.
		/// </summary>
		public String CloudCallGetLicenseKey()
		{
			string                      results = null;
			ErrorCode                   errCode = null;

			OrgFeatureInfo              ofinfo  = GetOrgFeatureInfo();
			RegisterClient              client  = null;

			try
			{
				client  = CreateRegisterClient( null );
				results = client.GetLicenseKey( out errCode, ofinfo, GetVersionInfo(), UserCount.GetEncryptedCount( ofinfo, m_svcSys ) );
			}
			finally
			{
				if ( client.State != CommunicationState.Faulted )
					client.Close();
				else
					client.Abort();
			}

			if ( errCode != null )
				throw new POExtensionException( "GetLicenseKey call to register cloud failed with error: " + errCode.Code );

			return results;
		}

		/// <summary>
		/// All four keys must be present, or it throws before building anything.
		/// </summary>
		protected ConfigEntityInfo GetConfigEntityInfo()
		{
			if ( ConfigParams.ContainsKey ( "EntityName" )  == false ||
				 ConfigParams.ContainsKey ( "NameField" )   == false ||
				 ConfigParams.ContainsKey ( "ValueField" )  == false ||
				 ConfigParams.ContainsKey ( "NameFieldValue" ) == false )
				throw new POExtensionException( "Not enough parameters passed in to Registration - EntityName, NameField, ValueField, NameFieldValue required" );

			ConfigEntityInfo cinf  = new ConfigEntityInfo();
			cinf.EntityName      = ConfigParams["EntityName"];
			cinf.NameField       = ConfigParams["NameField"];
			cinf.ValueField      = ConfigParams["ValueField"];
			cinf.NameFieldValue  = ConfigParams["NameFieldValue"];
			return cinf;
		}

		/// <summary>
		/// Replaces the configured NameFieldValue with "licensekey", so the license record is found
		/// by that fixed name whatever the configuration says.
		/// </summary>
		protected ConfigEntityInfo GetLicenseEntityInfo()
		{
			ConfigEntityInfo cinf  = GetConfigEntityInfo();
			cinf.NameFieldValue    = "licensekey";
			return cinf;
		}

		/// <summary>
		/// A null or whitespace endpoint falls back to the built-in address. Transport mode
		/// requires HTTPS, the size limits are raised to Int32.MaxValue so large replies are not
		/// rejected, and sends time out after two minutes.
		/// </summary>
		protected static RegisterClient CreateRegisterClient( string strUriEndpoint )
		{
			if ( String.IsNullOrWhiteSpace( strUriEndpoint ) )
				strUriEndpoint = "https://register.example/RegisterService.svc/basic";
            
			var basicBinding                = new BasicHttpBinding( BasicHttpSecurityMode.Transport );
			basicBinding.MaxReceivedMessageSize = Int32.MaxValue;
			basicBinding.MaxBufferPoolSize      = Int32.MaxValue;
			basicBinding.SendTimeout			= TimeSpan.FromMinutes(2);

			return new RegisterClient( basicBinding, new EndpointAddress ( strUriEndpoint ) );
		}

		/// <summary>
		/// Throws when "featurecode" is missing, so every cloud call needs it in the configuration.
		/// </summary>
		protected OrgFeatureInfo GetOrgFeatureInfo()
		{
			if ( !ConfigParams.ContainsKey( "featurecode" ) )
				throw new POExtensionException( "Invalid Arguments - No featurecode entry in configuration" );

			OrgFeatureInfo ofinfo     = new OrgFeatureInfo();
			ofinfo.FeatureCode        = ConfigParams["featurecode"];
			ofinfo.OrgId              = m_ctxt.OrganizationId;
			ofinfo.UniqueOrgName      = m_ctxt.OrganizationName;
			return ofinfo;
		}

		protected VersionInfo GetVersionInfo()
		{
			VersionInfo vinfo = new VersionInfo();
			vinfo.ComponentVersion = GetPowerPackVersion();
			vinfo.CRMVersion = GetCrmVersion();
			return vinfo;
		}

		/// <summary>
		/// Looks up the version record by the configured id through the caller's service, and
		/// returns its "reportablestring" from the first match, or null when nothing matches.
		/// </summary>
		protected String GetPowerPackVersion()
		{
			if ( !ConfigParams.ContainsKey( "VersionEntityId" ) )
				throw new POExtensionException( "No VersionEntityId entry in configuration" );

			QueryExpression  qe  = new QueryExpression( "version" );
			qe.ColumnSet         = new ColumnSet( new string[] { "reportablestring" } );
			qe.Criteria.AddCondition ( new ConditionExpression ( "versionid", ConditionOperator.Equal, ConfigParams["VersionEntityId"] ) );

			EntityCollection ec  = m_svc.RetrieveMultiple ( qe );
			if ( ec.Entities.Count > 0 )
				return ec.Entities[0].GetAttributeValue<string>( "reportablestring" );

			return null;
		}

		/// <summary>
		/// If the response is null, a fixed message is sent in place of a version number.
		/// </summary>
		protected string GetCrmVersion()
		{
            var request = new RetrieveVersionRequest();
            var response = (RetrieveVersionResponse)m_svc.Execute(request);

            if (response == null)
                return "Error getting dynamics version";

			return response.Version;
		}

		/// <summary>
		/// Falls back to the unique OrganizationName when the record has no friendlyname value.
		/// </summary>
		protected string GetOrgFriendlyName()
		{
			Entity outputEntity = m_svc.Retrieve( "organization", m_ctxt.OrganizationId, new ColumnSet("friendlyname") );

			if ( outputEntity != null )
				if ( outputEntity.Contains( "friendlyname" ) )
					return outputEntity.GetAttributeValue<string>("friendlyname");

			return m_ctxt.OrganizationName;
		}

		/// <summary>
		/// Keeps exactly one license record. Every record whose name field equals "licensekey" is
		/// fetched with the system service; the oldest keeps the key and the rest are deleted. When
		/// there are none, one is created. Example: with three matches, index 0 is updated if its
		/// value differs, and indexes 1 and 2 are deleted.
		/// </summary>
		public void SaveLicenseKey( string strKey )
		{
            lock (s_objSaveLicenseKeyLock)
            {
                ConfigEntityInfo cinf = GetLicenseEntityInfo();

                QueryExpression qe = new QueryExpression(cinf.EntityName);
                qe.ColumnSet = new ColumnSet(new String[] { cinf.ValueField });
                qe.Criteria.AddCondition(new ConditionExpression(cinf.NameField, ConditionOperator.Equal, cinf.NameFieldValue));
                // Ascending createdon makes index 0 the earliest record, so repeated saves keep
                // writing to the same record.
                qe.AddOrder("createdon", OrderType.Ascending);

                EntityCollection myCol = m_svcSys.RetrieveMultiple(qe);

                // We use the first record.  Cleanup and delete the rest
                if (myCol.Entities.Count > 0)
                {
                    // We use the first record Created
                    Entity oldest = myCol.Entities[0];

                    // Save a license key into the crm instance
                    if (strKey != oldest.GetAttributeValue<string>(cinf.ValueField))
                    {
                        // Updating only when the value differs avoids a write when the same key is
                        // saved again.
                        oldest[cinf.ValueField] = strKey;
                        m_svcSys.Update(oldest);
                    }

                    // Starts at 1 so the record just kept is not deleted.
                    for (int i = 1; i < myCol.Entities.Count; i++)
                    {
                        // Try to delete the rest of them
                        try
                        {
                            m_svcSys.Delete(cinf.EntityName, myCol.Entities[i].Id);
                        }
                        catch (Exception)
                        {
                            // Ignore if these deletes fail - we're just trying to clean them up
                        }
                    }
                }
                else
                {
                    // We must create one - just create one
                    Entity newRec = new Entity(cinf.EntityName);
                    // Setting the name field to "licensekey" lets later SaveLicenseKey and
                    // GetLicenseEntityInfo lookups find this record.
                    newRec[cinf.NameField] = cinf.NameFieldValue;
                    newRec[cinf.ValueField] = strKey;
                    Guid newGuid = m_svcSys.Create(newRec);
                }
            }
		}
	}
}
