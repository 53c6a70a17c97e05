/*
 * Wraps a data-layer object for composed email bodies, validating objects before insert and update
 * and passing reads and deletes straight through. It also reads HTML template files from disk and
 * merges a message into them: the template file path is built from the template folder, a size
 * folder with spaces removed and the folder's own name, and ApplyTemplate puts the message in
 * place of a placeholder. CloneMessage loads a stored message and inserts it again, then copies
 * its attachments, menus, RSS feeds and polls to the new message ID. Each copy step has its own
 * try block, so an exception inside one copy loop ends only that loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using System.Xml.XPath;
using Common;
using System.Windows.Forms;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ComposeBodyEmailFactory
    {
        /// <summary>
        /// Created once in the constructor; every database call in this factory goes through it.
        /// </summary>
        E9ComposeBodyEmailSql _dataObject = null;

        public E9ComposeBodyEmailFactory()
        {
            _dataObject = new E9ComposeBodyEmailSql();
        }
        /// <summary>
        /// Validation runs before any database work; an invalid object raises
        /// InvalidBusinessObjectException carrying the broken rules text, and nothing is written.
        /// </summary>
        public bool Insert(E9ComposeBodyEmail businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Insert(businessObject);
        }
        public bool Update(E9ComposeBodyEmail businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Update(businessObject);
        }
        public E9ComposeBodyEmail GetByPrimaryKey(E9ComposeBodyEmailKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        public List<E9ComposeBodyEmail> GetAll()
        {
            return _dataObject.SelectAll();
        }
        public List<E9ComposeBodyEmail> GetAllBy(E9ComposeBodyEmail.E9ComposeBodyEmailFields fieldName, Object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }
        public bool Delete(E9ComposeBodyEmailKeys keys)
        {
            return _dataObject.Delete(keys);
        }
        public bool Delete(E9ComposeBodyEmail.E9ComposeBodyEmailFields fieldName, Object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
        /// <summary>
        /// Returns false for the literal "None" and for any template whose Thumbs folder holds
        /// NonEdit.jpg; templateName is concatenated as is, so it needs a trailing separator, e.g.
        /// C:\Tpl\News\Blue\ checks C:\Tpl\News\Blue\Thumbs\NonEdit.jpg.
        /// </summary>
        public bool IsEditableTemplate(string templateName)
        {
            if (templateName != "None")
            {
                if (File.Exists(templateName + "Thumbs" + @"\NonEdit.jpg"))
                    return false;
                else
                    return true;
            }
            else
                return false;


        }
        public string GetTemplateBody(string templateName, string templateSize)
        {
            templateSize = templateSize.Replace(" ", string.Empty);
            string root = Directory.GetParent(templateName).Name;
            // For C:\Tpl\News\Blue\ and size "600 px", root is Blue and the file read is
            // C:\Tpl\News\Blue\600px\Blue.htm.
            string filename = templateName + templateSize + "\\" + root + ".htm";
            return GetTemplateBody(filename);
        }
        /// <summary>
        /// A missing file yields an empty string rather than an exception; FileShare.Read lets
        /// other readers open the file at the same time.
        /// </summary>
        public string GetTemplateBody(string filePath)
        {
            if (File.Exists(filePath))
            {
                string templateHTML = string.Empty;
                using (FileStream tempStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    System.IO.TextReader reader = new StreamReader(tempStream);
                    templateHTML = reader.ReadToEnd();
                    reader.Close();
                    tempStream.Close();
                }
                return templateHTML;
            }
            return string.Empty;
        }
        public string ApplyTemplate(string _message, string templateName, string templateSize, bool embedTemplate)
        {
            templateSize = templateSize.Replace(" ", string.Empty);
            if (templateName != "None")
            {
                string template = GetTemplateBody(templateName, templateSize);
                // When images are not embedded, every "cid:" reference is rewritten to a web
                // folder built from the category folder and size, so mail clients fetch the images
                // remotely instead of from attachments.
                if (!embedTemplate)
                {
                    string imageurl = "http://www.templates.example/NBL/images/MMTemplates/" + this.GetCategoryFolder(templateName) + "/" + templateSize + "/images/";
                    template = template.Replace("cid:", imageurl);
                }
                // The template must contain {_HTMLSource}; if it does not, the message is dropped
                // and only the template is returned.
                template = template.Replace("{_HTMLSource}", _message);
            
                return template;
            }
            return _message;
        }
       /// <summary>
       /// For C:\Tpl\News\Blue\ the root is Blue, removing "Blue\" leaves C:\Tpl\News\, whose
       /// parent name is News, so the result is "News/Blue/".
       /// </summary>
       public string GetCategoryFolder(string templateName)
        {
            string root = Directory.GetParent(templateName).Name;
            templateName = templateName.Replace(root+"\\", string.Empty);
            string Category= Directory.GetParent(templateName).Name;
            return Category + "/" + root + "/";
        }

        public E9ComposeBodyEmail CloneMessage(long messageID)
        {
            // The loaded object is saved again as a new record; composeEmail.ID, read after
            // Insert, becomes the target ID for every copied child row.
            E9ComposeBodyEmail composeEmail = new E9ComposeBodyEmailFactory().GetByPrimaryKey(new E9ComposeBodyEmailKeys(messageID));
            // Save clonned email
            bool _isSave = new E9ComposeBodyEmailFactory().Insert(composeEmail);

            // Child records are copied only when the insert reports success; messageID still holds
            // the source ID because composeEmail now stands for the copy.
            if (_isSave)
            {
                this.CloneAttachments(messageID, composeEmail.ID);
                this.CloneMenu(messageID, composeEmail.ID);
                this.CloneRSS(messageID, composeEmail.ID);
                this.ClonePoll(messageID, composeEmail.ID);
            }
            return composeEmail;
        }
        private void CloneAttachments(long sourceMessageID, long targetMessageID)
        {
            List<E9ComposeBodyAttachments> lstAttachments = new E9ComposeBodyAttachmentsFactory().GetAllBy(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.MessageID, sourceMessageID);

            try
            {
                // Copied attachments go to a folder named after the new message ID under the user
                // data path.
                string path = MMParams.AppUserDataPath + "Messages\\Attachments\\";

                //create empty folder to hold attachments
                if (lstAttachments.Count > 0)
                {
                    // The folder is created only when there is at least one attachment to copy.
                    System.IO.Directory.CreateDirectory(path + targetMessageID);
                }

                string attachName;
                foreach (E9ComposeBodyAttachments att in lstAttachments)
                {
                    att.MessageID = targetMessageID;
                    attachName = path + targetMessageID + @"\" + att.Name;
                    // File.Copy throws if the target file already exists; the catch then ends the
                    // loop, so later attachments are not copied.
                    System.IO.File.Copy(att.Path, attachName);
                    att.Path = attachName;
                    new E9ComposeBodyAttachmentsFactory().Insert(att);
                }
            }
            catch
            {

            }
        }
        private void CloneMenu(long sourceMessageID, long targetMessageID)
        {
            List<E9ComposeBodyEmailMenu> lstMenus = new E9ComposeBodyEmailMenuFactory().GetAllBy(E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.ComposeEmailID, sourceMessageID);
            try
            {
                foreach (E9ComposeBodyEmailMenu menu in lstMenus)
                {
                    // Each menu row is pointed at the new message before being inserted as a new
                    // record.
                    menu.ComposeEmailID = targetMessageID;
                    new E9ComposeBodyEmailMenuFactory().Insert(menu);
                }
            }
            catch
            {
            }
        }
        private void CloneRSS(long sourceMessageID, long targetMessageID)
        {
            List<E9ComposeBodyEmailRSS> lstFeeds = new E9ComposeBodyEmailRSSFactory().GetAllBy(E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.MessageID, sourceMessageID);
            try
            {
                foreach (E9ComposeBodyEmailRSS feed in lstFeeds)
                {
                    // Feeds are reassigned and inserted one by one; an exception stops the
                    // remaining feeds.
                    feed.MessageID = targetMessageID;
                    new E9ComposeBodyEmailRSSFactory().Insert(feed);
                }
            }
            catch
            {
            }
        }
        private void ClonePoll(long sourceMessageID, long targetMessageID)
        {
            List<E9ComposeBodyEmailPoll> lstPolls = new E9ComposeBodyEmailPollFactory().GetAllBy(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.MessageID, sourceMessageID);
            try
            {
                foreach (E9ComposeBodyEmailPoll poll in lstPolls)
                {
                    // Polls follow the same reassign-and-insert pattern as menus and feeds.
                    poll.MessageID = targetMessageID;
                    new E9ComposeBodyEmailPollFactory().Insert(poll);
                }
            }
            catch
            {
            }
        }
    }
}
