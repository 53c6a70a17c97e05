namespace MMBounceManager.MelneZoService {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://adplacement.example/", ConfigurationName="MelneZoService.Email9ServiceSoap")]
    public interface Email9ServiceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetAssignEmailGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetAssignEmailGroups(string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetAssignEmailGroupsCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetAssignEmailGroupsCount(string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetLicenseID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long GetLicenseID(string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetEmailExplorerIP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetEmailExplorerIP(string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetEmailGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetEmailGroup(string clientLicenseKey, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/UpdateEmailGroupDownloadBit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void UpdateEmailGroupDownloadBit(string clientLicenseKey, long groupID, bool downloaded);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/UpdateDataSourceCollection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long UpdateDataSourceCollection(System.Data.DataTable dt, string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/UpdateAccounts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long UpdateAccounts(System.Data.DataTable dt, string clientLicenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/RegisterEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long RegisterEvent(System.Data.DataTable dtEvent, string clientLicenseKey, long custid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetMMEventID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long GetMMEventID(long eventID, long lcsID, long custId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetFormBuilderID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        long GetFormBuilderID(long eventID, long custID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetRegistrantsData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetRegistrantsData(long eventID, string clientLicenseKey, long custid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adplacement.example/GetContentPageByID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable GetContentPageByID(int id);
    }
}
