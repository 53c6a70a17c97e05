/*
 * Holds one data source entry as a change-tracked business object: fourteen strings from Data1 to
 * Field3, nine delivery and reading counters, two IP strings, three flags and an update date.
 * Every setter stores the value and calls PropertyHasChanged with the matching enum member name
 * only when it differs from the current value. AddValidationRules registers rules under those same
 * names: Data1 alone gets ValidateRuleStringRequired, while the ids, counters, flags, date and
 * both IP strings get not-null rules, and the IP strings also get a length rule. The thirteen
 * strings from Data2 through Field3 get no rule.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9DataSourceCollection : BusinessObjectBase
	{
		#region Attributes
		/// <summary>
		/// ID and DataSourceID are long, while every counter below is an int.
		/// </summary>
		private long _iD;
		private long _dataSourceID;
		private string _data1;
		private string _data2;
		private string _title;
		private string _firstName;
		private string _lastName;
		private string _address1;
		private string _address2;
		private string _city;
		private string _state;
		private string _zipCode;
		private string _country;
		private string _field1;
		private string _field2;
		private string _field3;
		/// <summary>
		/// The nine int counters from _sent through _deletedNotRead start at 0 and are set
		/// independently. Nothing in this class keeps them consistent, so for example Success is
		/// never computed from Sent and the failure counts.
		/// </summary>
		private int _sent;
		private int _rejections;
		private int _notExist;
		private int _inboxFull;
		private int _connectionError;
		private int _success;
		private int _browsed;
		private int _read;
		private int _deletedNotRead;
		private string _iPAddress;
		private string _iPAddressList;
		/// <summary>
		/// The three flags default to false and _updateDate to DateTime.MinValue until a setter
		/// assigns them.
		/// </summary>
		private bool _verified;
		private bool _status;
		private DateTime _updateDate;
		private bool _unsubscribe;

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
					PropertyHasChanged(E9DataSourceCollectionFields.ID.ToString());

				}
			}
		}
		public long DataSourceID
		{
			get { return _dataSourceID; }
			set
			{
				if (_dataSourceID != value)
				{
					_dataSourceID = value;
					PropertyHasChanged(E9DataSourceCollectionFields.DataSourceID.ToString());

				}
			}
		}
		/// <summary>
		/// Data1 is the only string checked with ValidateRuleStringRequired rather than a not-null
		/// rule, and the only one before IPAddress with any rule at all.
		/// </summary>
		public string Data1
		{
			get { return _data1; }
			set
			{
				if (_data1 != value)
				{
					_data1 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Data1.ToString());

				}
			}
		}
		/// <summary>
		/// Like the other strings through Field3, Data2 has no rule in AddValidationRules, so no
		/// registered rule rejects null or any length here.
		/// </summary>
		public string Data2
		{
			get { return _data2; }
			set
			{
				if (_data2 != value)
				{
					_data2 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Data2.ToString());

				}
			}
		}
		public string Title
		{
			get { return _title; }
			set
			{
				if (_title != value)
				{
					_title = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Title.ToString());

				}
			}
		}
		public string FirstName
		{
			get { return _firstName; }
			set
			{
				if (_firstName != value)
				{
					_firstName = value;
					PropertyHasChanged(E9DataSourceCollectionFields.FirstName.ToString());

				}
			}
		}
		public string LastName
		{
			get { return _lastName; }
			set
			{
				if (_lastName != value)
				{
					_lastName = value;
					PropertyHasChanged(E9DataSourceCollectionFields.LastName.ToString());

				}
			}
		}
		public string Address1
		{
			get { return _address1; }
			set
			{
				if (_address1 != value)
				{
					_address1 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Address1.ToString());

				}
			}
		}
		public string Address2
		{
			get { return _address2; }
			set
			{
				if (_address2 != value)
				{
					_address2 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Address2.ToString());

				}
			}
		}
		public string City
		{
			get { return _city; }
			set
			{
				if (_city != value)
				{
					_city = value;
					PropertyHasChanged(E9DataSourceCollectionFields.City.ToString());

				}
			}
		}
		public string State
		{
			get { return _state; }
			set
			{
				if (_state != value)
				{
					_state = value;
					PropertyHasChanged(E9DataSourceCollectionFields.State.ToString());

				}
			}
		}
		/// <summary>
		/// ZipCode is a string like the other address parts, so leading zeros or letters are kept
		/// as entered; no rule checks its form.
		/// </summary>
		public string ZipCode
		{
			get { return _zipCode; }
			set
			{
				if (_zipCode != value)
				{
					_zipCode = value;
					PropertyHasChanged(E9DataSourceCollectionFields.ZipCode.ToString());

				}
			}
		}
		public string Country
		{
			get { return _country; }
			set
			{
				if (_country != value)
				{
					_country = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Country.ToString());

				}
			}
		}
		public string Field1
		{
			get { return _field1; }
			set
			{
				if (_field1 != value)
				{
					_field1 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Field1.ToString());

				}
			}
		}
		public string Field2
		{
			get { return _field2; }
			set
			{
				if (_field2 != value)
				{
					_field2 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Field2.ToString());

				}
			}
		}
		public string Field3
		{
			get { return _field3; }
			set
			{
				if (_field3 != value)
				{
					_field3 = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Field3.ToString());

				}
			}
		}
		/// <summary>
		/// Re-assigning the current count, e.g. Sent from 3 to 3, skips PropertyHasChanged; going
		/// from 3 to 4 stores 4 and reports the field name "Sent".
		/// </summary>
		public int Sent
		{
			get { return _sent; }
			set
			{
				if (_sent != value)
				{
					_sent = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Sent.ToString());

				}
			}
		}
		public int Rejections
		{
			get { return _rejections; }
			set
			{
				if (_rejections != value)
				{
					_rejections = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Rejections.ToString());

				}
			}
		}
		public int NotExist
		{
			get { return _notExist; }
			set
			{
				if (_notExist != value)
				{
					_notExist = value;
					PropertyHasChanged(E9DataSourceCollectionFields.NotExist.ToString());

				}
			}
		}
		public int InboxFull
		{
			get { return _inboxFull; }
			set
			{
				if (_inboxFull != value)
				{
					_inboxFull = value;
					PropertyHasChanged(E9DataSourceCollectionFields.InboxFull.ToString());

				}
			}
		}
		public int ConnectionError
		{
			get { return _connectionError; }
			set
			{
				if (_connectionError != value)
				{
					_connectionError = value;
					PropertyHasChanged(E9DataSourceCollectionFields.ConnectionError.ToString());

				}
			}
		}
		public int Success
		{
			get { return _success; }
			set
			{
				if (_success != value)
				{
					_success = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Success.ToString());

				}
			}
		}
		public int Browsed
		{
			get { return _browsed; }
			set
			{
				if (_browsed != value)
				{
					_browsed = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Browsed.ToString());

				}
			}
		}
		public int Read
		{
			get { return _read; }
			set
			{
				if (_read != value)
				{
					_read = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Read.ToString());

				}
			}
		}
		public int DeletedNotRead
		{
			get { return _deletedNotRead; }
			set
			{
				if (_deletedNotRead != value)
				{
					_deletedNotRead = value;
					PropertyHasChanged(E9DataSourceCollectionFields.DeletedNotRead.ToString());

				}
			}
		}
		/// <summary>
		/// String setters compare with the string != operator, which compares content, so assigning
		/// an equal but separate string instance reports no change.
		/// </summary>
		public string IPAddress
		{
			get { return _iPAddress; }
			set
			{
				if (_iPAddress != value)
				{
					_iPAddress = value;
					PropertyHasChanged(E9DataSourceCollectionFields.IPAddress.ToString());

				}
			}
		}
		/// <summary>
		/// IPAddressList is validated like IPAddress, except that its length argument is
		/// int.MaxValue instead of 40.
		/// </summary>
		public string IPAddressList
		{
			get { return _iPAddressList; }
			set
			{
				if (_iPAddressList != value)
				{
					_iPAddressList = value;
					PropertyHasChanged(E9DataSourceCollectionFields.IPAddressList.ToString());

				}
			}
		}
		public bool Verified
		{
			get { return _verified; }
			set
			{
				if (_verified != value)
				{
					_verified = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Verified.ToString());

				}
			}
		}
		public bool Status
		{
			get { return _status; }
			set
			{
				if (_status != value)
				{
					_status = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Status.ToString());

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
					PropertyHasChanged(E9DataSourceCollectionFields.UpdateDate.ToString());

				}
			}
		}
		/// <summary>
		/// Unsubscribe is declared after UpdateDate, and its enum member and rule follow the same
		/// order.
		/// </summary>
		public bool Unsubscribe
		{
			get { return _unsubscribe; }
			set
			{
				if (_unsubscribe != value)
				{
					_unsubscribe = value;
					PropertyHasChanged(E9DataSourceCollectionFields.Unsubscribe.ToString());

				}
			}
		}
		#endregion

		/// <summary>
		/// Each rule gets the enum member name as both property and friendly name, so a null
		/// IPAddress would fail its not-null rule with the description "IPAddress cannot be null."
		/// </summary>
		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9DataSourceCollectionFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", E9DataSourceCollectionFields.DataSourceID.ToString()));
			// Data1's rule type differs from its neighbours, so its RuleName ends in
			// ValidateRuleStringRequired instead of ValidateRuleNotNull.
			ValidationRules.AddRules(new ValidateRuleStringRequired("Data1", E9DataSourceCollectionFields.Data1.ToString()));
			// Counters get only not-null rules, so no rule registered here rejects a negative
			// count.
			ValidationRules.AddRules(new ValidateRuleNotNull("Sent", E9DataSourceCollectionFields.Sent.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Rejections", E9DataSourceCollectionFields.Rejections.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("NotExist", E9DataSourceCollectionFields.NotExist.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("InboxFull", E9DataSourceCollectionFields.InboxFull.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("ConnectionError", E9DataSourceCollectionFields.ConnectionError.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Success", E9DataSourceCollectionFields.Success.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Browsed", E9DataSourceCollectionFields.Browsed.ToString()));
			// Read and DeletedNotRead close the run of nine counter rules, one not-null rule per
			// counter.
			ValidationRules.AddRules(new ValidateRuleNotNull("Read", E9DataSourceCollectionFields.Read.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("DeletedNotRead", E9DataSourceCollectionFields.DeletedNotRead.ToString()));
			// IPAddress gets two rules: not-null, and a length rule with argument 40. Because
			// RuleName includes the rule type, the two do not share a name.
			ValidationRules.AddRules(new ValidateRuleNotNull("IPAddress", E9DataSourceCollectionFields.IPAddress.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("IPAddress", E9DataSourceCollectionFields.IPAddress.ToString(), 40));
			ValidationRules.AddRules(new ValidateRuleNotNull("IPAddressList", E9DataSourceCollectionFields.IPAddressList.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("IPAddressList", E9DataSourceCollectionFields.IPAddressList.ToString(), int.MaxValue));
			ValidationRules.AddRules(new ValidateRuleNotNull("Verified", E9DataSourceCollectionFields.Verified.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Status", E9DataSourceCollectionFields.Status.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("UpdateDate", E9DataSourceCollectionFields.UpdateDate.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Unsubscribe", E9DataSourceCollectionFields.Unsubscribe.ToString()));
		}
		
	#region Fields
	/// <summary>
	/// Members follow the field order, and only their names matter to this class, since every use
	/// goes through ToString(). Renaming one changes the string passed to PropertyHasChanged and to
	/// its rules.
	/// </summary>
	public enum E9DataSourceCollectionFields
	{
		ID, 
		DataSourceID, 
		Data1, 
		Data2, 
		Title, 
		FirstName, 
		LastName, 
		Address1, 
		Address2, 
		City, 
		State, 
		ZipCode, 
		Country, 
		Field1, 
		Field2, 
		Field3, 
		Sent, 
		Rejections, 
		NotExist, 
		InboxFull, 
		ConnectionError, 
		Success, 
		Browsed, 
		Read, 
		DeletedNotRead, 
		IPAddress, 
		IPAddressList, 
		Verified, 
		Status, 
		UpdateDate, 
		Unsubscribe, 
	}
	#endregion

	}
}
