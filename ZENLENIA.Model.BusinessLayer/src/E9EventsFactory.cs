using System;
using System.Data;
using System.Collections.Generic;
using System.Net;
using ZENLENIA.Model.BusinessLayer.Validation;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using Common;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This is a factory class for E9Events.
    /// </summary>
    public class E9EventsFactory
    {
        private E9EventsSql _dataObject = null;

        public E9EventsFactory()
        {
            _dataObject = new E9EventsSql();
        }

        /// <summary>
        /// Inserts a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9Events instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Insert(E9Events businessObject)
        {
            // Validation runs before the data layer is reached, so an invalid object never reaches
            // the database; the exception message carries the broken rules as text.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9Events instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Update(E9Events businessObject)
        {
            // Same guard as Insert: an invalid object is rejected with an exception rather than a
            // false return.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Selects a business object instance by its primary key(s).
        /// </summary>
        /// <param name="keys">An instance of E9EventsKeys.</param>
        /// <returns>An instance of E9Events, corresponding to the supplied key or null.</returns>
        public E9Events GetByPrimaryKey(E9EventsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Selects a business object instance by its primary key(s).
        /// </summary>
        /// <param name="keys">An instance of E9EventsKeys.</param>
        /// <returns>An instance of DataTable, corresponding to the supplied key or null.</returns>
        public DataTable GetDataTableByPrimaryKey(E9EventsKeys keys)
        {
            return _dataObject.SelectDataTableByPrimaryKey(keys);
        }

        /// <summary>
        /// Selects all business object instance.
        /// </summary>
        /// <returns>A List of E9Events instances.</returns>
        public List<E9Events> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Selects all business object instance based on specified field and value.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to get records for.</param>
        /// <param name="value">An object, containing field value to get records for.</param>
        /// <returns>A List of E9Events instances.</returns>
        public List<E9Events> GetAllBy(E9Events.E9EventsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its primary key.
        /// </summary>
        /// <param name="keys">An instance of E9EventsKeys.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9EventsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its field.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to delete records for.</param>
        /// <param name="value">An object, containing field value to delete records for.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9Events.E9EventsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Shorthand for a preview body: all message, campaign, attempt and data source IDs are
        /// zero and the sender and recipient objects are empty.
        /// </summary>
        public string ComposeEventBody(string body, long eventID)
        {
            return ComposeEventBody(body, eventID, 0, 0, 0, 0, new E9SenderAccountsEmail(), new E9DataSourceCollection());
        }

        public string ComposeEventBody(string body, long eventID, long messageID, long campaignID, long attemptID, long dataSourceID, E9SenderAccountsEmail objSenderEmail, E9DataSourceCollection objToEmail)
        {
            // The template is read from a fixed path under the user data folder, so every event
            // body uses the same Event.htm layout.
            string template = new E9ComposeBodyEmailFactory().GetTemplateBody(Common.MMParams.AppUserDataPath + "Templates\\New\\MMAPP\\Event\\Event.htm");
            //Retrieve Event content
            E9Events objE9Events = new E9EventsFactory().GetByPrimaryKey(new E9EventsKeys(eventID));
            if (objE9Events == null)
                return body;
            // The title is HTML-encoded so characters such as < or & in it cannot break the
            // markup.
            template = template.Replace("{EventTitle}", WebUtility.HtmlEncode(objE9Events.Title));

            #region Format and display event timmings string

            // Each optional block in the template is wrapped in an HTML comment; removing both the
            // start and end markers uncomments it, while leaving them keeps the block hidden. The
            // placeholders inside a hidden block are never replaced.
            if (objE9Events.ShowDateInfo)
            {
                template = template.Replace("<!--ShowTimmingsStart", string.Empty);
                template = template.Replace("ShowTimmingsEnd-->", string.Empty);
                // Dates use a 12-hour clock with AM/PM, e.g. "March 05, 2014 02:30 PM"; the month
                // name follows the current culture.
                template = template.Replace("{StartDate}", objE9Events.StartDate.ToString("MMMM dd, yyyy hh:mm tt"));
                template = template.Replace("{EndDate}", objE9Events.EndDate.ToString("MMMM dd, yyyy hh:mm tt"));
            }

            #endregion

            #region Format and display event location string

            if (objE9Events.ShowLocationInfo)
            {
                template = template.Replace("<!--ShowLocationStart", string.Empty);
                template = template.Replace("ShowLocationEnd-->", string.Empty);
                template = template.Replace("{EventLocation}", FormatLocationString(ref objE9Events));
            }
            #endregion

            #region Format and display event contact information

            // Contact details are always substituted, even when every contact field is empty,
            // which yields an empty string.
            template = template.Replace("{ContactPerson}", FormatContactPersonString(ref objE9Events));

            #endregion

            #region Show or Hide the register Now URL

            // Only an empty RegistrationPageUrl hides the link; the event page URL takes
            // precedence over it when EventPageExists is true.
            if (objE9Events.RegistrationPageUrl != string.Empty)
            {
                template = template.Replace("<!--ShowRegisterNowStart", string.Empty);
                template = template.Replace("ShowRegisterNowEnd-->", string.Empty);
                if (objE9Events.EventPageExists)
                    template = template.Replace("{RegisterNowURL}", WebUtility.HtmlEncode(objE9Events.EventPageUrl));
                else
                    template = template.Replace("{RegisterNowURL}", WebUtility.HtmlEncode(objE9Events.RegistrationPageUrl));
            }
            #endregion

            // A second title replacement covers any {EventTitle} placeholders that were inside
            // blocks uncommented after the first pass.
            template = template.Replace("{EventTitle}", WebUtility.HtmlEncode(objE9Events.Title));
            // The body is inserted last and without encoding, so it is taken as HTML, and
            // placeholders inside it are left as they are.
            template = template.Replace("{Body}", body);

            return template;
        }

        /// <summary>
        /// Builds two forms of the address at once: HTML lines for display and a comma-joined
        /// string for the maps link. Empty parts are skipped in both.
        /// </summary>
        public string FormatLocationString(ref E9Events objEvent)
        {
            string strLocation = string.Empty;
            string strAddress = string.Empty;
            string strLocationURL = "http://maps.google.com/maps?daddr=";

            //format the location
            if (objEvent.Location != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.Location) + "<br/>";
                strAddress += objEvent.Location + ",";
            }

            if (objEvent.LocationAddress1 != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.LocationAddress1) + "<br/>";
                strAddress += objEvent.LocationAddress1 + ",";
            }

            if (objEvent.LocationAddress2 != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.LocationAddress2) + "<br/>";
                strAddress += objEvent.LocationAddress2 + ",";
            }

            if (objEvent.LocationCity != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.LocationCity) + "<br/>";
                strAddress += objEvent.LocationCity + ",";
            }

            if (objEvent.LocationState != string.Empty)
            {
                // State and post code share one line: "State, PostCode<br/>".
                strLocation += WebUtility.HtmlEncode(objEvent.LocationState) + ", ";
                strAddress += objEvent.LocationState + ", ";
            }

            if (objEvent.LocationPostCode != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.LocationPostCode) + "<br/>";
                strAddress += objEvent.LocationPostCode + ",";
            }
            else
            {
                strLocation += "<br/>";
                strAddress += ",";
            }

            if (objEvent.LocationCountry != string.Empty)
            {
                strLocation += WebUtility.HtmlEncode(objEvent.LocationCountry) + "<br/>";
                strAddress += objEvent.LocationCountry + ",";
            }

            // Example: Location "Hall" and City "Leeds" give the address "Hall,Leeds,," which is
            // escaped to "Hall%2CLeeds%2C%2C" before being appended to daddr.
            strLocationURL += Uri.EscapeDataString(strAddress);

            // The URL is HTML-encoded as well because it is placed inside an attribute value.
            strLocation += "<br/> <a href=\"" + WebUtility.HtmlEncode(strLocationURL) + "\" >Get Driving Directions</a>";

            return strLocation;

        }

        /// <summary>
        /// Each non-empty field adds its own labelled line; the phone line is last and has no
        /// trailing break.
        /// </summary>
        public string FormatContactPersonString(ref E9Events objEvent)
        {

            string strContactPerson = string.Empty;

            if (objEvent.ContactName != string.Empty)
                strContactPerson += WebUtility.HtmlEncode(objEvent.ContactName) + "<br/>";

            if (objEvent.ContactOrganization != string.Empty)
                strContactPerson += "Organization: " + WebUtility.HtmlEncode(objEvent.ContactOrganization) + "<br/>";

            if (objEvent.ContactEmail != string.Empty)
                strContactPerson += "Email: " + WebUtility.HtmlEncode(objEvent.ContactEmail) + "<br/>";

            if (objEvent.ContactPhone != string.Empty)
                strContactPerson += "Phone: " + WebUtility.HtmlEncode(objEvent.ContactPhone);

            return strContactPerson;
        }
    }
}
