using System;
using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IRegister")]
public interface IRegister {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegister/Retrieve", ReplyAction="http://tempuri.org/IRegister/RetrieveResponse")]
    TelriNia.Xrm.PowerPack.RegistrationService.RetrieveResults Retrieve(out TelriNia.Xrm.PowerPack.RegistrationService.ErrorCode err, TelriNia.Xrm.PowerPack.RegistrationService.OrgFeatureInfo ofinfo, TelriNia.Xrm.PowerPack.RegistrationService.VersionInfo verinfo);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegister/Submit", ReplyAction="http://tempuri.org/IRegister/SubmitResponse")]
    TelriNia.Xrm.PowerPack.RegistrationService.SubmitResults Submit(out TelriNia.Xrm.PowerPack.RegistrationService.ErrorCode err, TelriNia.Xrm.PowerPack.RegistrationService.OrgFeatureInfo ofinfo, TelriNia.Xrm.PowerPack.RegistrationService.VersionInfo verinfo, TelriNia.Xrm.PowerPack.RegistrationService.RegFormValues regdata, string strEula, string strServerUrl, string strUserCountEncrypted, string strOrgFriendlyName);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegister/Unsubscribe", ReplyAction="http://tempuri.org/IRegister/UnsubscribeResponse")]
    TelriNia.Xrm.PowerPack.RegistrationService.Status Unsubscribe(out TelriNia.Xrm.PowerPack.RegistrationService.ErrorCode err, TelriNia.Xrm.PowerPack.RegistrationService.OrgFeatureInfo ofinfo, TelriNia.Xrm.PowerPack.RegistrationService.VersionInfo verinfo);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegister/GetLicenseKey", ReplyAction="http://tempuri.org/IRegister/GetLicenseKeyResponse")]
    string GetLicenseKey(out TelriNia.Xrm.PowerPack.RegistrationService.ErrorCode err, TelriNia.Xrm.PowerPack.RegistrationService.OrgFeatureInfo ofinfo, TelriNia.Xrm.PowerPack.RegistrationService.VersionInfo verinfo, string strUserCount);
}
