/*
 * Contract for fetching a license key remotely and saving a given key string.
 */
using TelriNia.Xrm.PowerPack.PowerSMS.Extensions.Config;
using System.Runtime.Serialization.Json;

namespace TelriNia.Xrm.PowerPack.Registration
{
    public interface IGetLicenseKeyFromCloud
    {
        string CloudCallGetLicenseKey( );

        void SaveLicenseKey( string strKey );
    }
}
