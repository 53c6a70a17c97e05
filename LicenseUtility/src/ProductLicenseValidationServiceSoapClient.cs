#pragma warning disable 1591

using System;

namespace LicenseUtility.LicenseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ProductLicenseValidationServiceSoapClient : System.ServiceModel.ClientBase<LicenseUtility.LicenseService.ProductLicenseValidationServiceSoap>, LicenseUtility.LicenseService.ProductLicenseValidationServiceSoap {
        
        public ProductLicenseValidationServiceSoapClient() {
        }
        
        public ProductLicenseValidationServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProductLicenseValidationServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductLicenseValidationServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductLicenseValidationServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetActivationDate(string licenseKey) {
            return base.Channel.GetActivationDate(licenseKey);
        }
        
        public int GetDuration(string licenseKey) {
            return base.Channel.GetDuration(licenseKey);
        }
        
        public int GetLicenseType(string licenseKey) {
            return base.Channel.GetLicenseType(licenseKey);
        }
        
        public bool ActivateLicense(string licenseKey, string processorNo, string OSNo, string HDDNo, string MacAddress, string _OSName, int _OSBitSize, int _HDDSizeGB, int _RamSizeMB, string _InstallationLocation, string _DataFileLocation, string _ScreenSize) {
            return base.Channel.ActivateLicense(licenseKey, processorNo, OSNo, HDDNo, MacAddress, _OSName, _OSBitSize, _HDDSizeGB, _RamSizeMB, _InstallationLocation, _DataFileLocation, _ScreenSize);
        }
        
        public bool CheckLicenseKey(string licenseKey, string processorNo, string OSNo) {
            return base.Channel.CheckLicenseKey(licenseKey, processorNo, OSNo);
        }
        
        public System.Data.DataTable GetCustomerInfo(string licenseKey) {
            return base.Channel.GetCustomerInfo(licenseKey);
        }
        
        public bool ReportError(string licenseKey, string errorMessage, string stackTrace, string source, string innerException, string workLog, string errorLog) {
            return base.Channel.ReportError(licenseKey, errorMessage, stackTrace, source, innerException, workLog, errorLog);
        }
    }
}
namespace LicenseUtility {
    
    /// <summary>
    /// Class provides registry access methods which is used to protect softwer access
    /// on unauthorised/older license key.
    /// </summary>
    public class Registry {
        /// <summary>
        /// Parameterless Constructor
        /// </summary>		
        public Registry() {}
        
        /// <summary>
        /// Stores an encrypted value under the application's registry key
        /// </summary>
        /// <param name="key">Name of the value to be stored</param>
        /// <param name="value">Value which is to be stored</param>
        /// <returns>bool value indicating success /failure of the action</returns>		
        public bool Set(string key, string value) {
            try {
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey software = Key.CreateSubKey("Software", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, this.RegSecurity());
                Microsoft.Win32.RegistryKey lordatra = software.CreateSubKey("LORDATRA", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, this.RegSecurity());
                Microsoft.Win32.RegistryKey eMgr = lordatra.CreateSubKey("MM10", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, this.RegSecurity());
                eMgr.SetValue(key, Common.Cryptography.Encrypt(value));
                return true;
            }
            catch (Exception e) {
                throw e;
            }
        }
        /// <summary>
        /// Sets registry security settings
        /// </summary>
        /// <returns>RegistrySecurity value</returns>
        private System.Security.AccessControl.RegistrySecurity RegSecurity() {
            if (Environment.OSVersion.Platform == PlatformID.Unix) return null; // Mono's registry keeps no ACLs and maps no user account to a SID
            String userName = Environment.UserDomainName + "\\" + Environment.UserName;
            System.Security.AccessControl.RegistrySecurity pRegHKCU = new System.Security.AccessControl.RegistrySecurity();
            System.Security.AccessControl.RegistryAccessRule rule = new System.Security.AccessControl.RegistryAccessRule(userName,
                System.Security.AccessControl.RegistryRights.FullControl,
                System.Security.AccessControl.InheritanceFlags.ContainerInherit,
                System.Security.AccessControl.PropagationFlags.None,
                System.Security.AccessControl.AccessControlType.Allow);
            pRegHKCU.AddAccessRule(rule);
            return pRegHKCU;
        }
        /// <summary>
        /// Gets the decrypted value stored under the given key
        /// </summary>
        /// <returns>the stored value, or an empty string if it cannot be read</returns>		
        public string Get(string key) {
            try {
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey software = Key.OpenSubKey("Software", false);
                try {
                    Microsoft.Win32.RegistryKey lordatra = software.OpenSubKey("LORDATRA", false);
                    try {
                        Microsoft.Win32.RegistryKey eMgr = lordatra.OpenSubKey("MM10", false);
                        return Common.Cryptography.Decrypt(eMgr.GetValue(key).ToString());
                    }
                    catch {
                        return String.Empty;
                    }
                }
                catch {
                    return String.Empty;
                }
            }
            catch (Exception e) {
                Common.Logs.ErrorLog(e);
                return String.Empty;
            }
        }
        public bool SetRegisteryParameters(string LCSKey, bool LCSStatus, string LCSActDate, int LCSDuration, int licenseType, string InstallDate, System.Data.DataTable dtCustomerInfo) {
            this.Set("LCSKey", LCSKey);
            this.Set("LCSStatus", LCSStatus.ToString());
            this.Set("LCSActDate", LCSActDate);
            this.Set("LCSDUR", LCSDuration.ToString());
            this.Set("InstlDate", InstallDate);
            if (dtCustomerInfo.Rows.Count == 1) {
                this.Set("LCSType", licenseType.ToString());
                this.Set("CustTitle", dtCustomerInfo.Rows[0]["Title"].ToString());
                this.Set("CustFName", dtCustomerInfo.Rows[0]["FirstName"].ToString());
                this.Set("CustLName", dtCustomerInfo.Rows[0]["LastName"].ToString());
                this.Set("CustCity", dtCustomerInfo.Rows[0]["City"].ToString());
                this.Set("CustState", dtCustomerInfo.Rows[0]["State"].ToString());
                this.Set("CustCountry", dtCustomerInfo.Rows[0]["Country"].ToString());
                this.Set("CustCompany", dtCustomerInfo.Rows[0]["CompanyName"].ToString());
                this.Set("CustID", dtCustomerInfo.Rows[0]["CustomerID"].ToString());
                this.Set("CustEmail", dtCustomerInfo.Rows[0]["LoginID"].ToString());
            }
            return true;
        }
    }
}
namespace LicenseUtility {
    /// <summary>
    /// LicenseEngine Provides LCS Interaction with Email Manager.
    /// </summary>
    /// <remarks>Link with Microsoft Registry Engine</remarks>
    public class LicenseEngine {
        private bool registerLater;         // Buttoon to validate Licnse Later
        private bool renewKey;              // Button to redirect to web page for Renewing License
        private bool dontRenew;
        private string webRedirectURL;      // URL of the renewal web page
        private string licenseInfo;         // Info to be displayed to the client	
        private bool closeApplication;      // Closes application if Connection/DB Server not found 
        private bool startLicenseValidator; // Starts LCSExpiryValidator service if all Licensing requirement found
        private System.Version version;
        Registry objRegistry;

        /// <summary>
        /// Constrructor
        /// </summary>
        public LicenseEngine() {
            try {
                objRegistry = new Registry();
                if (objRegistry.Get("InstlDate") == String.Empty) {
                    objRegistry.SetRegisteryParameters(string.Empty, false, string.Empty, 30, 1, DateTime.UtcNow.ToString("r"), new System.Data.DataTable());
                }
                Initialization();
            }
            catch (Exception e) {
                Common.Logs.ErrorLog(e);
            }
        }
        /// <summary>
        /// Property RegisterLater
        /// </summary>
        public bool RegisterLater {
            get {
                return this.registerLater;
            }
            set {
                this.registerLater = value;
            }
        }
        /// <summary>
        /// Property RenewLicenseKey
        /// </summary>
        public bool RenewLicenseKey {
            get {
                return this.renewKey;
            }
            set {
                this.renewKey = value;
            }
        }
        /// <summary>
        /// Property DontRenewLicenseKey
        /// </summary>
        public bool DontRenewLicenseKey {
            get {
                return this.dontRenew;
            }
            set {
                this.dontRenew = value;
            }
        }
        /// <summary>
        /// Property CloseApplicatuib
        /// </summary>
        public bool CloseApplication {
            get {
                return this.closeApplication;
            }
            set {
                this.closeApplication = value;
            }
        }
        /// <summary>
        /// Property StartLicenseValidator
        /// </summary>
        public bool StartLicenseValidator {
            get {
                return this.startLicenseValidator;
            }
            set {
                this.startLicenseValidator = value;
            }
        }
        /// <summary>
        /// Property RedirectURL
        /// </summary>
        public string RedirectURL {
            get {
                return this.webRedirectURL;
            }
            set {
                this.webRedirectURL = value;
            }
        }
        /// <summary>
        /// Property licenseInfo
        /// </summary>
        public string LicenseInfo {
            get {
                return this.licenseInfo;
            }
            set {
                this.licenseInfo = value;
            }
        }
        /// <summary>
        /// Property Current Version
        /// </summary>
        public System.Version CurrentVersion {
            get {
                return this.version;
            }
            set {
                this.version = value;
            }
        }
        /// <summary>
        /// Initializes basic variables to their default values
        /// </summary>
        private void Initialization() {
            this.registerLater = false;
            this.webRedirectURL = string.Empty;
            this.closeApplication = false;
            this.renewKey = false;
            this.dontRenew = false;
            this.startLicenseValidator = false;
            this.licenseInfo = string.Empty;
            this.version = new System.Version("10.5.6.5");
        }
        /// <summary>
        /// Method that validates license key/file in normal offline mode
        /// </summary>
        /// <remarks> Set appropriate values for registerLater, webRedirectURL, closeApplication, startLicenseValidator, DontRenew etc.</remarks>
        public bool ValidateLicense() {
            int days = 0;
            objRegistry.Set("Ver", this.version.ToString());
            System.Threading.Thread licenseServerThread = new System.Threading.Thread(ValidateLicenseFromServer);
            licenseServerThread.IsBackground = true;
            licenseServerThread.Start();

            if ((GetLicenseStatus() == Common.Enums.LicenseStatus.Invalid) && (GetLicenseType() == Common.Enums.LicenseType.Trial)) {
                days = TrialRemainingDays();
                if (days <= 0) {
                    licenseInfo = "Trial Version - Expired";
                    registerLater = false;
                }
                else {
                    licenseInfo = ("Trial Version - " + days.ToString()) + " days left";
                    registerLater = true;
                }
                return false;
            }
            else if (GetLicenseStatus() == Common.Enums.LicenseStatus.CloseApplication) {
                return false;
            }
            else {
                days = LicenseRemainingDays();
                SetLicenseInfo();
                if (days <= 0) {
                    renewKey = true;
                    if (System.Windows.Forms.MessageBox.Show(" Your license key found expired, Do you want to renew it? " + Environment.NewLine + " Press \"Yes\" if you want to renew license key " + Environment.NewLine + " Press \"No\" if you already renewed it and want to activate now", "MelneZo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        this.webRedirectURL = "http://www.vendor-portal.example/LORDATRA/Client/CorePage/Page.aspx?ID=272&CustFName=" + objRegistry.Get("CustFName") + "&CustLName=" + objRegistry.Get("CustLName") + "&CustEmail=" + objRegistry.Get("CustEmail") + "&CustID=" + objRegistry.Get("CustID") + "&LCSKey=" + objRegistry.Get("LCSKey") + "&From=MMLicense";
                    }
                    else {
                    }
                    return false;
                }
                else if (days < 7) {
                    if (System.Windows.Forms.MessageBox.Show("Your license key is going to expire in " + days.ToString() + ", Do you want to renew it? " + Environment.NewLine + " Press \"Yes\" if you want to renew license key " + Environment.NewLine + " Press \"No\" if you dont want to renew license key ", "MelneZo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        this.dontRenew = true;
                        this.renewKey = true;
                        this.webRedirectURL = "http://www.vendor-portal.example/LORDATRA/Client/CorePage/Page.aspx?ID=272&CustFName=" + objRegistry.Get("CustFName") + "&CustLName=" + objRegistry.Get("CustLName") + "&CustEmail=" + objRegistry.Get("CustEmail") + "&CustID=" + objRegistry.Get("CustID") + "&LCSKey=" + objRegistry.Get("LCSKey") + "&From=MMLicense";
                    }
                    else {
                        this.dontRenew = true;
                        this.renewKey = true;
                    }
                    startLicenseValidator = true;
                    return true;
                }
                else {
                    startLicenseValidator = true;
                    return true;
                }
            }
        }
        /// <summary>
        /// Sets the LicenseInfo property
        /// </summary>		
        public void SetLicenseInfo() {
            string licenseTo = string.Empty;
            if (objRegistry.Get("CustCompany") != string.Empty)
                licenseTo = objRegistry.Get("CustCompany") + ", " + objRegistry.Get("CustCountry");
            else
                licenseTo = objRegistry.Get("CustTitle") + " " + objRegistry.Get("CustFName") + " " + objRegistry.Get("CustLName");
            licenseInfo = "Licensed To: " + licenseTo;
        }
        /// <summary>
        /// Gets the status of the license key
        /// </summary>
        public Common.Enums.LicenseStatus GetLicenseStatus() {
            if (objRegistry.Get("LCSKey") != string.Empty && Convert.ToBoolean(objRegistry.Get("LCSStatus")) == false) {
                return Common.Enums.LicenseStatus.Invalid;
            }
            else if (objRegistry.Get("LCSKey") != string.Empty && Convert.ToBoolean(objRegistry.Get("LCSStatus")) == true) {
                return Common.Enums.LicenseStatus.Valid;
            }
            else {
                return Common.Enums.LicenseStatus.CloseApplication;
            }
        }
        /// <summary>
        /// Gets the type of the license key
        /// </summary>		
        public Common.Enums.LicenseType GetLicenseType() {
            try {
                return (Common.Enums.LicenseType)Convert.ToInt16(objRegistry.Get("LCSType"));
            }
            catch {
                return Common.Enums.LicenseType.Trial;
            }
        }
        /// <summary>
        /// Gives trial period of mail manager
        /// </summary>
        /// <returns>returns remaining days as int</returns>
        public int TrialRemainingDays() {
            TimeSpan ts;
            int trialDays;
            if (objRegistry.Get("InstlDate") != String.Empty) {
                ts = System.DateTime.Now.Subtract(Convert.ToDateTime(objRegistry.Get("InstlDate")));
                if (objRegistry.Get("LCSDUR") == string.Empty)
                    objRegistry.Set("LCSDUR", "180");
                trialDays = Convert.ToInt32(objRegistry.Get("LCSDUR"));
                return trialDays - Convert.ToInt32(ts.TotalDays);
            }
            else {
                objRegistry.Set("InstlDate", DateTime.UtcNow.ToString());
                ts = System.DateTime.Now.Subtract(Convert.ToDateTime(objRegistry.Get("InstlDate")));
                if (objRegistry.Get("LCSDUR") == string.Empty)
                    objRegistry.Set("LCSDUR", "180");
                trialDays = Convert.ToInt32(objRegistry.Get("LCSDUR"));
                return trialDays - Convert.ToInt32(ts.TotalDays);
            }
        }
        /// <summary>
        /// Gives remaining license duration of mail manager
        /// </summary>
        /// <returns>returns remaining days as int</returns>
        public int LicenseRemainingDays() {
            if (this.GetLicenseStatus() == Common.Enums.LicenseStatus.Valid) {
                TimeSpan ts;
                int days = 0;
                try {
                    ts = System.DateTime.Now.Subtract(Convert.ToDateTime(objRegistry.Get("LCSActDate")));
                    days = Convert.ToInt32(objRegistry.Get("LCSDUR"));
                    return days - Convert.ToInt32(ts.TotalDays);
                }
                catch {
                    ts = System.DateTime.Now.Subtract(Convert.ToDateTime(String.Format("{0:MM/dd/yyyy}", objRegistry.Get("LCSActDate"))));
                    days = Convert.ToInt32(objRegistry.Get("LCSDUR"));
                    return days - Convert.ToInt32(ts.TotalDays);
                }
            }
            else
                return 0;
        }
        /// <summary>
        /// Validates License Key which normal offline mode (at server)
        /// </summary>
        public void ValidateLicenseFromServer() {
            try {
                Common.MachineInformation objMachineInfo = new Common.MachineInformation();
                LicenseService.ProductLicenseValidationServiceSoapClient objLicenseService = new LicenseService.ProductLicenseValidationServiceSoapClient();
                string strLicenseKey = objRegistry.Get("LCSKey");
                try {
                    objRegistry.Set("LCSDUR", objLicenseService.GetDuration(strLicenseKey).ToString());
                    objRegistry.Set("LCSActDate", objLicenseService.GetActivationDate(strLicenseKey).ToString());
                    objRegistry.Set("LCSType", objLicenseService.GetLicenseType(strLicenseKey).ToString());
                }
                catch { }
                if (objLicenseService.CheckLicenseKey(strLicenseKey, objMachineInfo.GetProcessorId(), objMachineInfo.GetOSID())) {
                    objRegistry.Set("LCSStatus", true.ToString());
                }
                else {
                    objRegistry.Set("LCSStatus", false.ToString());
                    objRegistry.Set("LCSDUR", "0");
                }
            }
            catch (Exception ex) {
                Common.Logs.WorkLog("LicenseEngine", "Error Occured in LicenseEngine.ValidateLicenseFromServer \r\n " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Sends Error Report in LicenseServer database
        /// </summary>
        /// <param name="ex">Exception</param>
        public void SendErrorReport(Exception ex) {
            try {
                LicenseService.ProductLicenseValidationServiceSoapClient objLicenseService = new LicenseService.ProductLicenseValidationServiceSoapClient();
                string licenseKey = objRegistry.Get("LCSKey");
                string errorMessage = ex.Message;
                string stackTrace = ex.StackTrace;
                string source = ex.Source + "<br/><br><b>Method:</b><br/>" + ex.TargetSite.Name;
                string innerExceptInfo = string.Empty;
                string workLog = Common.Logs.GetWorkLog().Replace("\r\n", "<br/>");
                string errorLog = Common.Logs.GetErrorLog().Replace("\r\n", "<br/>");
                objLicenseService.ReportError(licenseKey, errorMessage.Replace("\r\n", "<br/>"), stackTrace.Replace("\r\n", "<br/>"), source, innerExceptInfo, workLog, errorLog);
            }
            catch(Exception e) {
                Common.Logs.WorkLog("LicenseEngine", "Error Occured in LicenseEngine.SendErrorReport \r\n " + e.StackTrace);
            }
        }
        public string GetLicenseKey() {
            try {
                return objRegistry.Get("LCSKey");
            }
            catch (Exception e) {
                Common.Logs.WorkLog("LicenseEngine", "Error Occured in LicenseEngine.SendErrorReport \r\n " + e.StackTrace);
            }
            return string.Empty;
        }
    }
}
namespace LicenseUtility {
    
    
    /// <summary>
    /// Activates license keys through the LicenseValidationService web service
    /// and stores the returned license and customer details in the registry.
    /// </summary>
    public class LicenseServer {
        
        private LicenseService.ProductLicenseValidationServiceSoapClient licenseService;
        
        /// <summary>
        /// Default Consructor that initialzes the LicenseValidationSoap WebService 
        /// object
        /// </summary>
        public LicenseServer() {
            try {
                licenseService = new LicenseService.ProductLicenseValidationServiceSoapClient();
            }
            catch (Exception e) {
                Common.Logs.ErrorLog(e);
                throw e;
            }
        }
        
        /// <summary>
        /// Calls ActivateLicense on the LicenseValidationSoap WebService 
        /// and stores the resulting license details in the local registry.
        /// Returns 0 when activated, 1 when refused and 2 on error.
        /// </summary>
        public int ValidateLicense(string licenseKey, string processorNo, string OSNo, string HDDNo, string MacAddress, string _OSName, int _OSBitSize, int _HDDSizeGB, int _RamSizeMB, string _InstallationLocation, string _DataFileLocation, string _ScreenSize) {
            Registry registry = new Registry();
            try {
                if (licenseService.ActivateLicense(licenseKey, processorNo, OSNo, HDDNo, MacAddress, _OSName, _OSBitSize, _HDDSizeGB, _RamSizeMB, _InstallationLocation, _DataFileLocation, _ScreenSize))
                {
                    registry.SetRegisteryParameters(licenseKey, true, licenseService.GetActivationDate(licenseKey), licenseService.GetDuration(licenseKey), licenseService.GetLicenseType(licenseKey), registry.Get("InstlDate"), licenseService.GetCustomerInfo(licenseKey));
                    return 0;
                }
                else {
                    registry.SetRegisteryParameters(registry.Get("LCSKey"), false, registry.Get("LCSActDate"), 30, licenseService.GetLicenseType(licenseKey), registry.Get("InstlDate"), new System.Data.DataTable());
                    return 1;
                }
            }
            catch (Exception e) {
                registry.SetRegisteryParameters(registry.Get("LCSKey"), false, registry.Get("LCSActDate"), 30, (int)Common.Enums.LicenseType.Trial, registry.Get("InstlDate"), new System.Data.DataTable());
                Common.Logs.ErrorLog(e);
                return 2;
            }
        }
    }
}
