using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Static factory class for select, insert, update and delete <see cref="E9ComposeBodyEmailMenu"/>.
    /// </summary>
    public class E9ComposeBodyEmailMenuFactory
    {

        #region Fields
        //the data access object that contains method for access data from the database.
        private E9ComposeBodyEmailMenuSql _dataObject = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="E9ComposeBodyEmailMenuFactory"/> class.
        /// </summary>
        public E9ComposeBodyEmailMenuFactory()
        {
             // The factory owns one data access object for its whole lifetime; every call below
             // goes through it.
             _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9ComposeBodyEmailMenuSql();
         }

        #endregion Constructors

        #region Insert
        /// <summary>
        /// Insert specified <see cref="E9ComposeBodyEmailMenu"/> in the database.
        /// </summary>
        /// <param name="businessObject"><see cref="E9ComposeBodyEmailMenu"/> to insert.</param>
        /// <returns>true if object is inserted; otherwise false.</returns>
        public bool Insert(E9ComposeBodyEmailMenu businessObject)
        {
            //validate businessobject.
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());

            //call insert method defined in the data access layer.
             return _dataObject.Insert(businessObject);
         }
        #endregion Insert

        #region Update
        /// <summary>
        /// Update specified <see cref="E9ComposeBodyEmailMenu"/> in the database.
        /// </summary>
        /// <param name="businessObject"><see cref="E9ComposeBodyEmailMenu"/> to update.</param>
        /// <returns>true if object is updated; otherwise false.</returns>
        public bool Update(E9ComposeBodyEmailMenu businessObject)
        {
            //validate businessobject.
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());

            //call update method defined in the data access layer.
             return _dataObject.Update(businessObject);
         }
        #endregion Update

        #region GetByPrimaryKey
        /// <summary>
        /// Retrieve a  <see cref="E9ComposeBodyEmailMenu"/> object specified by the primary key.
        /// </summary>
        /// <param name="keys"><see cref="E9ComposeBodyEmailMenuKeys"/> primary keys of one row in the database.</param>
        /// <returns>A <see cref="E9ComposeBodyEmailMenu"/> object.</returns>
        public E9ComposeBodyEmailMenu GetByPrimaryKey(E9ComposeBodyEmailMenuKeys keys)
        {
            // Whatever the data layer returns for a missing row is passed through unchanged.
            return _dataObject.SelectByPrimaryKey(keys);
        }       
        #endregion GetByPrimaryKey

        #region GetAll
        /// <summary>
        /// Retrieve all <see cref="E9ComposeBodyEmailMenu"/> objects from the database.
        /// </summary>
        /// <returns>A List of <see cref="E9ComposeBodyEmailMenu"/> objects.</returns>
        public List<E9ComposeBodyEmailMenu> GetAll()
        {
            return _dataObject.SelectAll();
        }
        #endregion GetAll       
        #region GetAllBy
        /// <summary>
        /// Retrieve all <see cref="E9ComposeBodyEmailMenu"/> objects from the database where field equals to given value.
        /// </summary>
        /// <param name="fieldName"><see cref="E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields"/> field to search.</param>
        /// <param name="value">The value of the field to search.</param>
        /// <returns>A List of <see cref="E9ComposeBodyEmailMenu"/> objects.</returns>
        public List<E9ComposeBodyEmailMenu> GetAllBy(E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields fieldName, object value)
        {
            // The enum member name is passed as the column name, so each
            // E9ComposeBodyEmailMenuFields member must match a column spelled the same way.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }       
        #endregion GetAllBy


        #region Delete

        /// <summary>
        /// Delete a specified <see cref="E9ComposeBodyEmailMenu"/> from the database.
        /// </summary>
        /// <param name="keys"><see cref="E9ComposeBodyEmailMenuKeys"/> Primary keys of <see cref="E9ComposeBodyEmailMenu"/> to delete.</param>
        /// <returns>true if business object is deleted; otherwise false</returns>
        public bool Delete(E9ComposeBodyEmailMenuKeys keys)
        {
             return _dataObject.Delete(keys);
         }

        /// <summary>
        /// Delete all <see cref="E9ComposeBodyEmailMenu"/> from the database where specified field equals to given field.
        /// </summary>
        /// <param name="fieldName"><see cref="E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields"/> field to search.</param>
        /// <param name="value">The value of the field to search.</param>
        /// <returns>true if business object is deleted; otherwise false</returns>
        public bool Delete(E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields fieldName, object value)
        {
             // Like GetAllBy, the column name comes from the enum member name, so renaming a
             // member changes which column is matched.
             return _dataObject.DeleteByField(fieldName.ToString(), value);
         }
        #endregion Delete

        #region Other Methods
        /// <summary>
        /// Builds the menu HTML from the style template and the active menu items of
        /// objMessageMenu.MenuID, in the order the data layer returns them.
        /// </summary>
        public string GetMenuHTML(E9ComposeBodyEmailMenu objMessageMenu)
        {

            // The template must contain both item markers, or the Substring in GetMenuItemHTML
            // throws; an empty template from a missing file fails there too.
            string strStyleHTML = GetStyleHTML(ref objMessageMenu);
            // The item block is taken before the replacement below, because the replacement
            // removes the markers that locate it.
            string strMenuItemHTML = GetMenuItemHTML(ref strStyleHTML);

            // Swapping the item block for the {Menu} placeholder leaves one slot where all
            // rendered items are joined back in.
            strStyleHTML = strStyleHTML.Replace(strMenuItemHTML, "{Menu}");

            List<E9MenuItems> lstMenuItems = new E9MenuItemsFactory().GetAllBy(E9MenuItems.E9MenuItemsFields.MenuID, objMessageMenu.MenuID);
            // Inactive items are dropped here, so they never appear in the menu.
            lstMenuItems = lstMenuItems.Where(obj => obj.Active == true).ToList();
            string strMenu = string.Empty;
            for (int i = 0; i < lstMenuItems.Count; i++)
            {
                string strUrlLower = lstMenuItems[i].URL.ToLower();
                if (!strUrlLower.StartsWith("http://") && !strUrlLower.StartsWith("https://"))
                    lstMenuItems[i].URL = "http://" + lstMenuItems[i].URL;

                // Each item is a fresh copy of the block; the caption is wrapped in nobr so it
                // stays on one line, and the URL goes in unescaped.
                strMenu += strMenuItemHTML.Replace("{Caption}", ("<nobr>" + lstMenuItems[i].Caption + "</nobr>")). // Remove wrapping
                                                    Replace("{URL}", lstMenuItems[i].URL);
            }

            // Every "images/" in the template, including inside item text, is rewritten to the
            // remote image folder for this style and alignment.
            return strStyleHTML.Replace("{Menu}", strMenu).Replace("images/", @"http://www.newsletter.example/NBL/Images/Menus/" + objMessageMenu.StyleName + @"/" + (objMessageMenu.Alignment).ToString() + @"/images/");
        }

        /// <summary>
        /// Returns the first item block including both marker comments; the ref parameter is read
        /// but never reassigned.
        /// </summary>
        private string GetMenuItemHTML(ref string styleHTML)
        {
            int iItemMenuStart = styleHTML.IndexOf("<!--ItemStart-->");
            int iItemMenuEnd = styleHTML.IndexOf("<!--ItemEnd-->");

            // The end marker length is added so the returned block ends after "<!--ItemEnd-->"; if
            // the end marker comes before the start marker, the length is negative and Substring
            // throws.
            return styleHTML.Substring(iItemMenuStart, (iItemMenuEnd - iItemMenuStart) + "<!--ItemEnd-->".Length);
        }

        private string GetStyleHTML(ref E9ComposeBodyEmailMenu objMessageMenu)
        {
            // Template path layout: Menus\StyleName\Alignment\StyleName.htm under the user data
            // folder; AppUserDataPath must end with a separator.
            string strStyleHTMLFile = Common.MMParams.AppUserDataPath + "Menus\\" + objMessageMenu.StyleName + "\\" + objMessageMenu.Alignment.ToString() + "\\" + objMessageMenu.StyleName + ".htm";

            string strStyleHTML = string.Empty;
            // A missing file yields an empty string rather than an exception.
            if (File.Exists(strStyleHTMLFile))
            {
                // The file is opened for reading while other readers are allowed, so another
                // process that holds it for writing makes this open fail.
                using (FileStream objFileStream = new FileStream(strStyleHTMLFile, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    TextReader reader = new StreamReader(objFileStream);
                    strStyleHTML = reader.ReadToEnd();

                    reader.Close();
                    objFileStream.Close();
                }
                return strStyleHTML;
            }
            return string.Empty;
        }
        #endregion Other Methods
    }
}
