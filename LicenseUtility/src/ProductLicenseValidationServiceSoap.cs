#pragma warning disable 1591

namespace LicenseUtility.LicenseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://licensing.example/", ConfigurationName="LicenseService.ProductLicenseValidationServiceSoap")]
    public interface ProductLicenseValidationServiceSoap {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetActivationDate", ReplyAction="*")]
        string GetActivationDate(string licenseKey);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetDuration", ReplyAction="*")]
        int GetDuration(string licenseKey);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetLicenseType", ReplyAction="*")]
        int GetLicenseType(string licenseKey);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/ActivateLicense", ReplyAction="*")]
        bool ActivateLicense(string licenseKey, string processorNo, string OSNo, string HDDNo, string MacAddress, string _OSName, int _OSBitSize, int _HDDSizeGB, int _RamSizeMB, string _InstallationLocation, string _DataFileLocation, string _ScreenSize);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/CheckLicenseKey", ReplyAction="*")]
        bool CheckLicenseKey(string licenseKey, string processorNo, string OSNo);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/GetCustomerInfo", ReplyAction="*")]
        System.Data.DataTable GetCustomerInfo(string licenseKey);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="http://licensing.example/ReportError", ReplyAction="*")]
        bool ReportError(string licenseKey, string errorMessage, string stackTrace, string source, string innerException, string workLog, string errorLog);
    }
}
