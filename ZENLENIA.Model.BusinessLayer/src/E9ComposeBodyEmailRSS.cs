/*
 * Holds eleven values (ids, an order number, caption and URL strings, two counts, two flags, a
 * data string and a date) as a change-tracked business object. Each setter writes its field and
 * calls PropertyHasChanged with the enum member's name only when the new value differs.
 * AddValidationRules then registers rules keyed by the same names, and every property except Data
 * gets a not-null rule.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9ComposeBodyEmailRSS : BusinessObjectBase
	{
		#region Attributes
		private long _iD;
		private long _messageID;
		private int _orderID;
		private string _rSSCaption;
		private string _rSSURL;
		private int _totalItems;
		private int _duration;
		private bool _showDate;
		private bool _showDescription;
		private string _data;
		/// <summary>
		/// UpdateDate is a value type, so until it is set it holds DateTime.MinValue rather than
		/// null.
		/// </summary>
		private DateTime _updateDate;

		#endregion
		
		#region Properties	
		public long ID
		{
			get { return _iD; }
			set
			{
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.ID.ToString());

				}
			}
		}
		public long MessageID
		{
			get { return _messageID; }
			set
			{
				if (_messageID != value)
				{
					_messageID = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.MessageID.ToString());

				}
			}
		}
		public int OrderID
		{
			get { return _orderID; }
			set
			{
				if (_orderID != value)
				{
					_orderID = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.OrderID.ToString());

				}
			}
		}
		public string RSSURL
		{
			get { return _rSSURL; }
			set
			{
				// String setters use the string != operator, which compares content; assigning
				// null to a field already null, or an equal string, reports no change.
				if (_rSSURL != value)
				{
					_rSSURL = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.RSSURL.ToString());

				}
			}
		}
		public string RSSCaption
		{
			get { return _rSSCaption; }
			set
			{
				if (_rSSCaption != value)
				{
					_rSSCaption = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.RSSCaption.ToString());

				}
			}
		}
		public int TotalItems
		{
			get { return _totalItems; }
			set
			{
				if (_totalItems != value)
				{
					_totalItems = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.TotalItems.ToString());

				}
			}
		}
		public int Duration
		{
			get { return _duration; }
			set
			{
				if (_duration != value)
				{
					_duration = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.Duration.ToString());

				}
			}
		}
		public bool ShowDate
		{
			get { return _showDate; }
			set
			{
				if (_showDate != value)
				{
					_showDate = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.ShowDate.ToString());

				}
			}
		}
		public bool ShowDescription
		{
			get { return _showDescription; }
			set
			{
				if (_showDescription != value)
				{
					_showDescription = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.ShowDescription.ToString());

				}
			}
		}
		/// <summary>
		/// Data is the only property that no rule in AddValidationRules checks, so it may stay
		/// null.
		/// </summary>
		public string Data
		{
			get { return _data; }
			set
			{
				if (_data != value)
				{
					_data = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.Data.ToString());

				}
			}
		}
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
					PropertyHasChanged(E9ComposeBodyEmailRSSFields.UpdateDate.ToString());

				}
			}
		}
		#endregion

		/// <summary>
		/// Each AddRules call passes the enum member name as both property name and friendly name.
		/// Because a rule's RuleName joins the property name with the rule's full type name, the
		/// two rules on RSSCaption get distinct names, e.g.
		/// RSSCaption_ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull versus one ending
		/// in ValidateRuleStringMaxLength.
		/// </summary>
		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9ComposeBodyEmailRSSFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("MessageID", E9ComposeBodyEmailRSSFields.MessageID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("OrderID", E9ComposeBodyEmailRSSFields.OrderID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("RSSCaption", E9ComposeBodyEmailRSSFields.RSSCaption.ToString()));
			// The third argument is int.MaxValue for both RSS strings, unlike the fixed numbers
			// other classes use, such as 500 for menu names.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("RSSCaption", E9ComposeBodyEmailRSSFields.RSSCaption.ToString(), int.MaxValue));
			ValidationRules.AddRules(new ValidateRuleNotNull("RSSURL", E9ComposeBodyEmailRSSFields.RSSURL.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("RSSURL", E9ComposeBodyEmailRSSFields.RSSURL.ToString(), int.MaxValue));
			ValidationRules.AddRules(new ValidateRuleNotNull("TotalItems", E9ComposeBodyEmailRSSFields.TotalItems.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Duration", E9ComposeBodyEmailRSSFields.Duration.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("ShowDate", E9ComposeBodyEmailRSSFields.ShowDate.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("ShowDescription", E9ComposeBodyEmailRSSFields.ShowDescription.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("UpdateDate", E9ComposeBodyEmailRSSFields.UpdateDate.ToString()));
		}
		
	#region Fields
	/// <summary>
	/// Member names become strings through ToString() for change notifications and rule
	/// registration, so renaming a member changes those strings; the enum is nested inside the
	/// class.
	/// </summary>
	public enum E9ComposeBodyEmailRSSFields
	{
		ID, 
		MessageID, 
		OrderID, 
		RSSCaption, 
		RSSURL, 
		TotalItems, 
		Duration, 
		ShowDate, 
		ShowDescription, 
		Data, 
		UpdateDate, 
	}
	#endregion

	}
}
