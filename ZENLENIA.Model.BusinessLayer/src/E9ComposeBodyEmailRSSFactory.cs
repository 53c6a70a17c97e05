/*
 * Stores the RSS feed settings of a composed email and renders them into an HTML fragment for the
 * message body. CreateRSSHTML first sorts the feed list by OrderID and downloads each feed into
 * its Data property. It then builds an outer table laid out by the message's RSSDisplayStyle, with
 * one inner table per feed from ComposeRSSFeed, each laid out by a format template from
 * GetFeedTemplate. Failures are caught at every level: an unfetchable feed keeps its previous
 * Data, a bad item is skipped, and an outer failure yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Text;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Summary description for E9ComposeBodyEmailRSSFactory
    /// </summary>
    public class E9ComposeBodyEmailRSSFactory
    {
        private E9ComposeBodyEmailRSSSql _dataObject = null;

        public E9ComposeBodyEmailRSSFactory()
        {
            _dataObject = new E9ComposeBodyEmailRSSSql();
        }

        #region public methods to be exposed

        public bool Insert(E9ComposeBodyEmailRSS businessObject)
        {
            // Insert and Update reject an invalid object with InvalidBusinessObjectException
            // before the data layer is called.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9ComposeBodyEmailRSS businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        public E9ComposeBodyEmailRSS GetByPrimaryKey(E9ComposeBodyEmailRSSKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9ComposeBodyEmailRSS> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9ComposeBodyEmailRSS> GetAllBy(E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9ComposeBodyEmailRSSKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        public bool Delete(E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
        #endregion

        /// <summary>
        /// Returns an empty string instead of throwing if loading or composing fails; the caller's
        /// list is sorted and its items' Data and UpdateDate are changed as a side effect.
        /// </summary>
        public string CreateRSSHTML(List<E9ComposeBodyEmailRSS> objRSSList, E9ComposeBodyEmail objMessage)
        {
            try
            {
                LoadRSSFeed(objRSSList);
                return ComposeRSSTable(objRSSList, objMessage);
            }
            catch { return string.Empty; }
        }

        private void LoadRSSFeed(List<E9ComposeBodyEmailRSS> objRSSList)
        {
            // Sorts the caller's list in place by ascending OrderID, which sets the order in which
            // feeds appear in the email.
            objRSSList.Sort(delegate(E9ComposeBodyEmailRSS obj1, E9ComposeBodyEmailRSS obj2)
            {
                return Comparer<int>.Default.Compare(obj1.OrderID, obj2.OrderID);
            });

            XmlDocument objXmlDoc;
            foreach (E9ComposeBodyEmailRSS objRSS in objRSSList)
            {
                try
                {
                    objXmlDoc = new XmlDocument();
                    objXmlDoc.XmlResolver = null;
                    // Load fetches and parses the feed from its URL; if it fails, the empty catch
                    // leaves that item's Data and UpdateDate unchanged and moves on to the next
                    // feed.
                    objXmlDoc.Load(objRSS.RSSURL);
                    objRSS.Data = objXmlDoc.InnerXml;
                    objRSS.UpdateDate = DateTime.Now;
                }
                catch { }
            }
        }

        private string ComposeRSSFeed(E9ComposeBodyEmailRSS obj, E9ComposeBodyEmail objMessage)
        {

            StringBuilder result = new StringBuilder();
            try
            {
                XmlDocument objXmlDoc = new XmlDocument();
                // With XmlResolver null, no external resources are resolved while the stored Data
                // is parsed again.
                objXmlDoc.XmlResolver = null;
                objXmlDoc.InnerXml = obj.Data;
                // Items are looked up only at rss/channel/item, so a document with another root
                // yields no item rows.
                XmlNodeList objRows = objXmlDoc.SelectNodes("rss/channel/item");

                XmlNode objNode = null;
                try
                {
                    // The channel title, or a Subject element when there is no title, is kept as a
                    // fallback caption.
                    objNode = objXmlDoc.SelectSingleNode("rss/channel/title");
                    if (objNode == null) objNode = objXmlDoc.SelectSingleNode("rss/channel/Subject");
                }
                catch { }


                // columnIndex counts the items actually written, not the items read, and drives
                // the TotalItems limit.
                int columnIndex = 0;
                string sLinkTemplate = GetFeedTemplate(obj);

                result.Append("<table style=\"width:100%\" border=\"0\">");

                // A non-blank RSSCaption is used as written, without HTML encoding; otherwise the
                // encoded channel title is used, and with neither the caption reads Untitled.
                string rssFeedCaption = obj.RSSCaption;
                if (rssFeedCaption.Trim() == String.Empty)
                {
                    if (objNode != null) rssFeedCaption = WebUtility.HtmlEncode(objNode.InnerText);
                    else rssFeedCaption = string.Empty;
                }
                if (rssFeedCaption != string.Empty)
                    result.Append("<tr><td bgcolor=\"#FFFFCC\"><span style=\"font-family: Arial, Helvetica, sans-serif;" +
                        "font-weight: bold;\tfont-size: 16px;color: #003366;\">" + rssFeedCaption + "</span></td></tr>");
                else
                    result.Append("<tr><td bgcolor=\"#FFFFCC\"><span style=\"font-family: Arial, Helvetica, sans-serif;" +
                        "font-weight: bold;\tfont-size: 16px;color: #003366;\">Untitled</span></td></tr>");


                // Starts at today's UTC date. An item whose pubDate cannot be parsed keeps the
                // date of the last item that did parse, or today for the first item, and its age
                // is measured from that date.
                DateTime dtPublishDate = DateTime.UtcNow.Date;

                foreach (XmlNode objRow in objRows)
                {
                    try
                    {
                        objNode = objRow.SelectSingleNode("title");
                        if (objNode == null) objNode = objRow.SelectSingleNode("Subject");
                        string strTitle = WebUtility.HtmlEncode(objNode != null ? objNode.InnerText : "");

                        objNode = objRow.SelectSingleNode("link");
                        string strLink = WebUtility.HtmlEncode(objNode != null ? objNode.InnerText.Trim() : "");

                        objNode = objRow.SelectSingleNode("description");
                        // The description is inserted without encoding, so any HTML markup in it
                        // reaches the email as markup; title, link and date are HTML-encoded.
                        string strDescription = objNode != null ? objNode.InnerText : "";

                        objNode = objRow.SelectSingleNode("pubDate");
                        string strPublishDate = objNode != null ? objNode.InnerText : "";

                        try
                        {
                            dtPublishDate = Convert.ToDateTime(strPublishDate);
                        }
                        catch {/* Error not handled intentionaly*/}

                        strPublishDate = WebUtility.HtmlEncode(strPublishDate);

                        // Age in whole days, rounded by Convert.ToInt32: an item published 2.6
                        // days ago counts as 3 and is kept only if Duration is 3 or more.
                        int days = Convert.ToInt32(DateTime.UtcNow.Subtract(dtPublishDate).TotalDays);

                        // A TotalItems of 0 means no item limit; otherwise at most TotalItems
                        // items are written, e.g. 5 keeps the first five recent-enough items in
                        // feed order.
                        if ((obj.TotalItems == 0 || obj.TotalItems > columnIndex) && days <= obj.Duration)
                        {
                            string sRowString = sLinkTemplate;
                            // The argument list must match the placeholders GetFeedTemplate
                            // produced for the same ShowDate and ShowDescription values; exactly
                            // one of these four branches applies.
                            if (obj.ShowDate && obj.ShowDescription)
                            {
                                sRowString = string.Format(sRowString, strLink, strTitle,strPublishDate, strDescription);
                            }
                            if (obj.ShowDate && !obj.ShowDescription)
                            {
                                sRowString = string.Format(sRowString, strLink, strTitle, strPublishDate);
                            }

                            if (!obj.ShowDate && obj.ShowDescription)
                            {
                                sRowString = string.Format(sRowString, strLink, strTitle, strDescription);
                            }
                            if (!obj.ShowDate && !obj.ShowDescription)
                            {
                                sRowString = string.Format(sRowString, strLink, strTitle);
                            }

                            result.Append(sRowString);
                            columnIndex++;
                        }
                    }
                    catch (Exception ex) { /* exception handled intentionally */ }

                }

                result.Append("</table>");
            }
            catch (Exception ex) { /* exception handled intentionally */ }
            return result.ToString();
        }

        /// <summary>
        /// Builds the per-item format string: {0} is the link and {1} the title, then the date and
        /// the description take the next free indexes in that order. With ShowDate off and
        /// ShowDescription on, the description becomes {2}; with both on, the date is {2} and the
        /// description {3}.
        /// </summary>
        private static string GetFeedTemplate(E9ComposeBodyEmailRSS obj)
        {
            string sLinkTemplate = (@"<tr><td style=""border-bottom:1px solid #003399""><a href=""{0}"" style=""font-size: 14px;" + "\t" + @"font-weight: bold;font-family: Arial, Helvetica, sans-serif; text-decoration:none""><span style=""color: #003399"">{1}</span></a></td></tr>");
            int index = 2;

            if (obj.ShowDate)
            {
                sLinkTemplate += (@"<tr><td><span style=""font-family: Arial, Helvetica, sans-serif;font-size: 10px;color: #666666;"">{" + index + "}</span></td></tr>");
                index = index + 1;
            }
            if (obj.ShowDescription)
            {
                sLinkTemplate += (@"<tr><td style=""padding-top:5px; padding-bottom:2px""><span style=""font-family: Arial, Helvetica, sans-serif;" + "\t" + @"font-size: 12px;color: #111111;"">{" + index + "}</span></td></tr>");
            }
            return sLinkTemplate;
        }


        /// <summary>
        /// Builds the outer table, with each feed rendered by ComposeRSSFeed in list order; a style
        /// other than ColumnWise or RowWise yields an empty bordered table.
        /// </summary>
        private string ComposeRSSTable(List<E9ComposeBodyEmailRSS> objRSSList, E9ComposeBodyEmail objMessage)
        {
            string result;
            try
            {
                result = "<table style='width:100%;border:solid 1px black'>";
                if (objMessage.RSSDisplayStyle == Application.MessageOptions.RSSDisplayStyle.ColumnWise)
                {
                    result += "<tr>";
                    // Each column gets an equal share of 100 percent rounded to an integer, e.g. 3
                    // feeds give 100 / 3.0 = 33.3, so 33 percent. An empty list makes the division
                    // infinite, Convert.ToInt32 throws, and the catch returns an empty string.
                    int Width = Convert.ToInt32(100 / Convert.ToDouble(objRSSList.Count));
                    foreach (E9ComposeBodyEmailRSS obj in objRSSList)
                    {
                        result += "<td style='width:" + Width + "%;vertical-align:top;border:1px dotted #CCCCCC; border-collapse:collapse; padding:3px'>";
                        result += ComposeRSSFeed(obj, objMessage);
                        result += "</td>";
                    }
                    result += "</tr>";
                }
                else if (objMessage.RSSDisplayStyle == Application.MessageOptions.RSSDisplayStyle.RowWise)
                {
                    // RowWise stacks the feeds vertically, one row and one cell per feed.
                    foreach (E9ComposeBodyEmailRSS obj in objRSSList)
                    {
                        result += "<tr>";
                        result += "<td style='vertical-align:top;border:1px dotted #CCCCCC; border-collapse:collapse; padding-bottom:10px'>";
                        result += ComposeRSSFeed(obj, objMessage);
                        result += "</td>";
                        result += "</tr>";
                    }
                }
                result += "</table>";
                return result;
            }
            catch { return string.Empty; }
        }
    }
}
