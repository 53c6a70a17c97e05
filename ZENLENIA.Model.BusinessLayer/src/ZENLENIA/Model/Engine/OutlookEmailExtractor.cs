using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
namespace ZENLENIA.Model.Engine
{
    /// <summary>
    /// This class will traverse the active user outlook folders and copy the email addresses into Outlook contact folders.
    /// You need to provide the Outlook profile name and password to use this class. The process works as follows...
    /// 1. This class will look for the exising folder structure, if not found will create the new folder specified in InputFolderName property(optional).
    /// 2. It will check for existing email address, if not found will be added into the specified folder as new contact.
    /// </summary>
    public class OutlookEmailExtractor
    {
        #region Member Variables    

        private string _FilePath;
        private string _ProfileName;
        private string _Password;
        private string _InputFolderName;
        private List<Outlook.MAPIFolder> _EmailFolderList;
        private string _Activity;
        private string _CurrentFolder;
        private long _Processed;
        private long _TotalItems;
        private long _TotalFolderItems;
        private bool _Completed;
        private bool _ExtractAddressesFromAllEmailFolders;
        private bool _CreateContactFoldersAsEmailFolders;
        //string collection: key->Email Address, value->Full Name(if exists)
        private IDictionary<string, string> listRecipients;
        Thread thExtractor;

        Outlook.MAPIFolder objActiveEmailFolder;
        Outlook.MAPIFolder objActiveContactFolder;
        Outlook.Application outlookApp;
        Outlook.NameSpace outlookNamespace;
        #endregion


        /// <summary>
        /// Initializes the new instance of the class.
        /// </summary>
        public OutlookEmailExtractor()
        {
            InitializeParameters();
        }

        #region Private Methods

        private void InitializeParameters()
        {
            _FilePath = string.Empty;
            _ProfileName = string.Empty;
            _Password = string.Empty;
            _InputFolderName = string.Empty;
            _EmailFolderList = new List<Outlook.MAPIFolder>();
            _Activity = string.Empty;
            _CurrentFolder = string.Empty;
            _Processed = 0;
            _TotalItems = 0;
            _TotalFolderItems = 0;
            _Completed = false;
            _ExtractAddressesFromAllEmailFolders = false;
            _CreateContactFoldersAsEmailFolders = false;

            listRecipients = new Dictionary<string, string>();

            objActiveEmailFolder = null;
            objActiveContactFolder = null;

            // Starts or attaches to Outlook when the object is built, before any profile is
            // chosen.
            outlookApp = new Outlook.ApplicationClass();
            outlookNamespace = null;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// Gets or sets the Outlook profile name.
        /// </summary>
        public string ProfileName
        {
            get { return _ProfileName; }
            set { _ProfileName = value; }
        }

        /// <summary>
        /// Gets or sets the Outlook profile password.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// Gets or sets the Outlook contact folder name into which the extracted addresses are copied.
        /// </summary>
        public string InputFolderName
        {
            get { return _InputFolderName; }
            set { _InputFolderName = value; }
        }

        /// <summary>
        /// Gets or sets the list of valid email folders to be processed.
        /// </summary>
        public List<Outlook.MAPIFolder> EmailFolderList
        {
            get { return _EmailFolderList; }
            set { _EmailFolderList = value; }
        }

        /// <summary>
        /// Gets or sets the description of the current task.
        /// </summary>
        public string Activity
        {
            get { return _Activity; }
            set { _Activity = value; }
        }

        /// <summary>
        /// Gets or sets the name of the folder being processed.
        /// </summary>
        public string CurrentFolder
        {
            get { return _CurrentFolder; }
            set { _CurrentFolder = value; }
        }

        /// <summary>
        /// Gets or sets the count of processed items.
        /// </summary>
        public long Processed
        {
            get { return _Processed; }
            set { _Processed = value; }
        }

        /// <summary>
        /// Gets or sets the total items to be processed.
        /// </summary>
        public long TotalItems
        {
            get { return _TotalItems; }
            set { _TotalItems = value; }
        }

        /// <summary>
        /// Gets or sets the total items to be processed in the current folder.
        /// </summary>
        public long TotalFolderItems
        {
            get { return _TotalFolderItems; }
            set { _TotalFolderItems = value; }
        }

        /// <summary>
        /// Gets or sets the true value if email extraction process has been completed.
        /// </summary>
        public bool Completed
        {
            get { return _Completed; }
            set { _Completed = value; }
        }

        /// <summary>
        /// Creates new contact folders in the current parent Contact folders, with the same named as existing email folders
        /// and saves the extracted emails in separate contact folders. By default is is false, all emails will be extracted into
        /// a single contact folder specified by the InputFolderName property.
        /// </summary>
        public bool CreateContactFoldersAsEmailFolders
        {
            get { return _CreateContactFoldersAsEmailFolders; }
            set { _CreateContactFoldersAsEmailFolders = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Extracts email addresses in a background thread.
        /// </summary>
        public void ExtractEmails()
        {
            // With no target folder name, contacts are saved per mail folder.
            if (_InputFolderName == string.Empty && !_CreateContactFoldersAsEmailFolders)
            {
                _CreateContactFoldersAsEmailFolders = true;
            }

            // An empty folder list means every mail folder is scanned.
            if (_EmailFolderList.Count == 0)
            {
                _ExtractAddressesFromAllEmailFolders = true;
            }

            _Activity = "Extracting emails!";
            // Progress is exposed through Activity, Processed, TotalItems and Completed, which the
            // caller polls; Completed is set only at the end of the thread.
            thExtractor = new Thread(new ThreadStart(TraverseFolders));
            thExtractor.IsBackground = true;
            thExtractor.Priority = ThreadPriority.Normal;
            thExtractor.Start();
        }

        
        #endregion

        #region Outlook Email Proccessing
        /// <summary>
        /// Runs in a separate thread in back ground.
        /// </summary>
        private void TraverseFolders()
        {
            try
            {
                outlookNamespace = outlookApp.GetNamespace("mapi");
                outlookNamespace.Logon(_ProfileName, _Password, System.Type.Missing, System.Type.Missing);

                // In per-folder mode this first call creates the top contact folder named by
                // InputFolderName and clears the list before the scan; with no name the mail
                // folders' contact folders go straight into the default Contacts folder.
                if (_CreateContactFoldersAsEmailFolders && _InputFolderName != string.Empty)
                {
                    CopyExtractedContacts();
                }

                TraverseFoldersNExtractEmails(outlookNamespace.Folders);

                // In single-folder mode all collected addresses are written once after the whole tree
                // is scanned.
                if (!_CreateContactFoldersAsEmailFolders)
                    CopyExtractedContacts();
            }
            catch (Exception ex)
            {
                // A failed logon or folder walk ends the run; the error is left in Activity for the
                // caller, which still sees Completed.
                _Activity = ex.Message;
            }

            _Completed = true;
            
        }


        private void TraverseFoldersNExtractEmails(Outlook.Folders objFolders)
        {
            // Walks the tree depth first; after leaving a subtree the active contact folder moves
            // back to the one active before the subtree so the contact tree mirrors the mail tree.
            foreach (Outlook.MAPIFolder objFolder in objFolders)
            {
                Outlook.MAPIFolder objParentContactFolder = objActiveContactFolder;
                if (objFolder.DefaultItemType == Outlook.OlItemType.olMailItem)
                {
                    //Extract addreses from all the email folders
                    if (_ExtractAddressesFromAllEmailFolders)
                    {
                        _CurrentFolder = objFolder.FullFolderPath;
                        ExtractAddresses(objFolder);
                    }
                    else
                    {
                        for (int ctr = 0; ctr < this._EmailFolderList.Count; ctr++)
                        {
                            // Selected folders are matched by full path, not by object identity.
                            if (objFolder.FullFolderPath == this._EmailFolderList[ctr].FullFolderPath)
                            {
                                _CurrentFolder = objFolder.FullFolderPath;
                                ExtractAddresses(objFolder);
                                break;
                            }
                        }
                    }
                }

                if (objFolder.Folders.Count > 0)
                {
                    TraverseFoldersNExtractEmails(objFolder.Folders);
                    try
                    {
                        objActiveContactFolder = objParentContactFolder;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Items that are not mail items fail the cast and are skipped, but still count as
        /// processed.
        /// </summary>
        private void ExtractAddresses(Outlook.MAPIFolder objFolder)
        {
            try
            {
                _Activity = "Extracting emails!";
                if (_CreateContactFoldersAsEmailFolders)
                    objActiveEmailFolder = objFolder;

                _TotalFolderItems = objFolder.Items.Count;
                _Processed = 0;

                // Outlook item collections are 1-based.
                for (int ctr = 1; ctr <= objFolder.Items.Count; ctr++)
                {
                    try
                    {
                        Outlook.MailItem objEmail = (Outlook.MailItem)objFolder.Items[ctr];

                        foreach (Outlook.Recipient objRecipient in objEmail.Recipients)
                        {
                            if (objRecipient.Address != null && !listRecipients.ContainsKey(objRecipient.Address))
                            {
                                listRecipients.Add(objRecipient.Address, objRecipient.Name);
                                _TotalItems = listRecipients.Count;
                            }
                        }

                        foreach (Outlook.Recipient objRecipient in objEmail.ReplyRecipients)
                        {
                            if (objRecipient.Address != null && !listRecipients.ContainsKey(objRecipient.Address))
                            {
                                listRecipients.Add(objRecipient.Address, objRecipient.Name);
                                _TotalItems = listRecipients.Count;
                            }
                        }

                        if (objEmail.SenderEmailAddress != null && !listRecipients.ContainsKey(objEmail.SenderEmailAddress))
                        {
                            listRecipients.Add(objEmail.SenderEmailAddress, objEmail.SenderName);
                            _TotalItems = listRecipients.Count;
                        }

                        if (objEmail.HTMLBody != string.Empty)
                            GetEmailAddressesFromBody(objEmail.HTMLBody);
                        else
                            GetEmailAddressesFromBody(objEmail.Body);
                    }
                    catch
                    {

                    }
                    _Processed++;
                }

                // The store root named "Personal Folders" gets no contact folder of its own.
                if (_CreateContactFoldersAsEmailFolders && objActiveEmailFolder.Name != "Personal Folders")
                    CopyExtractedContacts();
            }
            catch { } // As of now ignore this exception.
        }
        #endregion

        #region New methods

        private void GetEmailAddressesFromBody(string bodyText)
        {
            // Addresses found in the body are added with an empty name.
            MatchCollection matches = Regex.Matches(bodyText, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

            for (int Count = 0; Count < matches.Count; Count++)
            {
                try
                {
                    // The pair lookup needs both key and value to match, so an address already
                    // stored with a name raises on Add, which the catch swallows.
                    if (!listRecipients.Contains(new KeyValuePair<string, string>(matches[Count].Value,string.Empty)))
                        listRecipients.Add(matches[Count].Value, string.Empty);
                }
                catch { }
            }
        }
 
        /// <summary>
        /// Writes the collected addresses into a contact folder, then clears the list so the next
        /// folder starts empty.
        /// </summary>
        private void CopyExtractedContacts()
        {
            try
            {
                _Activity = "Creating new folder";
                Outlook.MAPIFolder defaultFolder = outlookNamespace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                _CurrentFolder = defaultFolder.FullFolderPath;

                Outlook.MAPIFolder contactFolder;
                IDictionary<string, string> existingContactList = new Dictionary<string, string>();

                string folderName = _InputFolderName;
                if (_CreateContactFoldersAsEmailFolders && objActiveEmailFolder != null)
                {
                    //Create similar folder structure
                    folderName = objActiveEmailFolder.Name;
                }

                // The first call roots the contact tree at the default Contacts folder.
                if (objActiveContactFolder == null)
                    objActiveContactFolder = defaultFolder;

                if (IsFolderExists(objActiveContactFolder,folderName))
                {
                    contactFolder = GetMapiFolder(objActiveContactFolder, folderName);
                    existingContactList = GetExistingContactList(contactFolder);
                }
                else
                {
                    contactFolder = objActiveContactFolder.Folders.Add(folderName, System.Type.Missing);
                }

                _CurrentFolder = contactFolder.FullFolderPath;

                // TotalItems is moved to TotalFolderItems and restarts at zero to count the
                // contacts written.
                _Activity = "Copying contacts(" + listRecipients.Count.ToString() + ")";
                _TotalFolderItems = this._TotalItems;
                _TotalItems = 0;
                _Processed = 0;

                foreach (KeyValuePair<string, string> ContactInfo in listRecipients)
                {
                    Outlook.ContactItem objContact = (Outlook.ContactItem)outlookApp.CreateItem(Outlook.OlItemType.olContactItem);
                    // A name that itself looks like an address is not used as the full name.
                    if (!IsValidEmailAddress(ContactInfo.Value))
                        objContact.FullName = ContactInfo.Value;

                    objContact.Email1Address = ContactInfo.Key;

                    // A contact is skipped only when the same address and full name pair already
                    // exists in the target folder.
                    if (!existingContactList.Contains(new KeyValuePair<string, string>(objContact.Email1Address, objContact.FullName)))
                    {
                        if (contactFolder.DefaultItemType == Outlook.OlItemType.olContactItem)
                            objContact.Move(contactFolder);
                    }

                    _TotalItems++;
                    _Processed++;
                }

                // The active contact folder descends into the new folder only when the mail folder
                // has subfolders; the walk restores the one before it after the recursion.
                if (objActiveEmailFolder != null)
                {
                    if (objActiveEmailFolder.Folders.Count > 0)
                        objActiveContactFolder = contactFolder;
                }
                else
                    objActiveContactFolder = contactFolder;

                listRecipients.Clear();
            }
            catch (Exception ex)
            {
                ShowExceptionError(ex);
            }
        }

        private void ShowExceptionError(Exception ex)
        {
            MessageBox.Show(" " + ex.Message + " \r\n Error Detail: \r\n " + ex.StackTrace, "Outlook",MessageBoxButtons.OK,MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Items that are not contacts, or whose address repeats, are skipped by the catch.
        /// </summary>
        private IDictionary<string,string> GetExistingContactList(Outlook.MAPIFolder objFolder)
        {
            IDictionary<string, string> existingContactList = new Dictionary<string, string>(); ;

            for (int ctr = 1; ctr <= objFolder.Items.Count; ctr++)
            {
                try
                {
                    Outlook.ContactItem objContact = (Outlook.ContactItem)objFolder.Items[ctr];
                    existingContactList.Add(objContact.Email1Address, objContact.FullName);
                }
                catch { }
            }
            return existingContactList;
        }

        /// <summary>
        /// Accepts a domain name or bracketed IPv4 host with a 2 to 4 letter or 1 to 3 digit
        /// ending; null gives false.
        /// </summary>
        public bool IsValidEmailAddress(string _EmailAddress)
        {
            if (_EmailAddress != null)
            {
                _EmailAddress = _EmailAddress.ToLower();
                String expression = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|" +
                                    "(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";
                Regex reg = new Regex(expression);
                if (reg.IsMatch(_EmailAddress))
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Folder names are compared without regard to case.
        /// </summary>
        private bool IsFolderExists(Outlook.MAPIFolder objFolder, string _FolderName)
        {
            foreach (Outlook.MAPIFolder objInnerFolder in objFolder.Folders)
                if (objInnerFolder.Name.ToLower() == _FolderName.ToLower())
                    return true;
            return false;
        }

        private Outlook.MAPIFolder GetMapiFolder(Outlook.MAPIFolder objFolder, string _FolderName)
        {
            foreach (Outlook.MAPIFolder objInnerFolder in objFolder.Folders)
                if (objInnerFolder.Name.ToLower() == _FolderName.ToLower())
                    return objInnerFolder;
            return null;
        }
        #endregion
    }
}
