namespace MMBounceManager.MelneZoService {
    using System.Data;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Email9ServiceSoapClient : System.ServiceModel.ClientBase<Email9ServiceSoap>, Email9ServiceSoap {
        
        public Email9ServiceSoapClient() {
        }
        
        public Email9ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Email9ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Email9ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Email9ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataTable GetAssignEmailGroups(string clientLicenseKey) {
            return base.Channel.GetAssignEmailGroups(clientLicenseKey);
        }
        
        public int GetAssignEmailGroupsCount(string clientLicenseKey) {
            return base.Channel.GetAssignEmailGroupsCount(clientLicenseKey);
        }
        
        public long GetLicenseID(string clientLicenseKey) {
            return base.Channel.GetLicenseID(clientLicenseKey);
        }
        
        public string GetEmailExplorerIP(string clientLicenseKey) {
            return base.Channel.GetEmailExplorerIP(clientLicenseKey);
        }
        
        public System.Data.DataTable GetEmailGroup(string clientLicenseKey, long id) {
            return base.Channel.GetEmailGroup(clientLicenseKey, id);
        }
        
        public void UpdateEmailGroupDownloadBit(string clientLicenseKey, long groupID, bool downloaded) {
            base.Channel.UpdateEmailGroupDownloadBit(clientLicenseKey, groupID, downloaded);
        }
        
        public long UpdateDataSourceCollection(System.Data.DataTable dt, string clientLicenseKey) {
            return base.Channel.UpdateDataSourceCollection(dt, clientLicenseKey);
        }
        
        public long UpdateAccounts(System.Data.DataTable dt, string clientLicenseKey) {
            return base.Channel.UpdateAccounts(dt, clientLicenseKey);
        }
        
        public long RegisterEvent(System.Data.DataTable dtEvent, string clientLicenseKey, long custid) {
            return base.Channel.RegisterEvent(dtEvent, clientLicenseKey, custid);
        }
        
        public long GetMMEventID(long eventID, long lcsID, long custId) {
            return base.Channel.GetMMEventID(eventID, lcsID, custId);
        }
        
        public long GetFormBuilderID(long eventID, long custID) {
            return base.Channel.GetFormBuilderID(eventID, custID);
        }
        
        public System.Data.DataTable GetRegistrantsData(long eventID, string clientLicenseKey, long custid) {
            return base.Channel.GetRegistrantsData(eventID, clientLicenseKey, custid);
        }
        
        public System.Data.DataTable GetContentPageByID(int id) {
            return base.Channel.GetContentPageByID(id);
        }
    }
}
