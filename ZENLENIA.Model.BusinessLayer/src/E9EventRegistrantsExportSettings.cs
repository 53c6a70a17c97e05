using System;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
	//main class starts
	/// <summary>
	/// Business object for E9EventRegistrantsExportSettings
	/// </summary>
	public class E9EventRegistrantsExportSettings : BusinessObjectBase
	{
		#region Private variables
		/// <summary>
		/// ID and the other numbers are value types, so their not-null rules cannot fail; only the
		/// string fields can be rejected.
		/// </summary>
		private long _iD;
		private long _eventID;
		private string _dSN;
		private string _database;
		private string _userID;
		private string _password;
		private string _dataTable;
		private int _roundupTimeHr;
		private string _fields;
		private long _lastExportedRowID;
		private DateTime _lastExportDate;
		private string _failedRecordID;
		private string _successRecordID;
		#endregion

		#region Properties
		/// <summary>
        /// Gets or sets the value for ID
		/// </summary>
		public long ID
		{
			set
			{
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged("ID");
				}
			}
			get { return _iD; }
		}
		
		/// <summary>
        /// Gets or sets the value for EventID
		/// </summary>
		public long EventID
		{
			set
			{
				if (_eventID != value)
				{
					_eventID = value;
					PropertyHasChanged("EventID");
				}
			}
			get { return _eventID; }
		}
		/// <summary>
        /// Gets or sets the value for DSN
		/// </summary>
		public string DSN
		{
			set
			{
				if (_dSN != value)
				{
					_dSN = value;
					PropertyHasChanged("DSN");
				}
			}
			get { return _dSN; }
		}
		/// <summary>
        /// Gets or sets the value for Database
		/// </summary>
		public string Database
		{
			set
			{
				if (_database != value)
				{
					_database = value;
					PropertyHasChanged("Database");
				}
			}
			get { return _database; }
		}
		/// <summary>
        /// Gets or sets the value for UserID
		/// </summary>
		public string UserID
		{
			set
			{
				if (_userID != value)
				{
					_userID = value;
					PropertyHasChanged("UserID");
				}
			}
			get { return _userID; }
		}
		/// <summary>
        /// Gets or sets the value for Password
		/// </summary>
		public string Password
		{
			set
			{
				if (_password != value)
				{
					_password = value;
					PropertyHasChanged("Password");
				}
			}
			get { return _password; }
		}
		/// <summary>
        /// Gets or sets the value for DataTable
		/// </summary>
		public string DataTable
		{
			set
			{
				if (_dataTable != value)
				{
					_dataTable = value;
					PropertyHasChanged("DataTable");
				}
			}
			get { return _dataTable; }
		}
		/// <summary>
        /// Gets or sets the value for RoundupTimeHr
		/// </summary>
		public int RoundupTimeHr
		{
			set
			{
				if (_roundupTimeHr != value)
				{
					_roundupTimeHr = value;
					PropertyHasChanged("RoundupTimeHr");
				}
			}
			get { return _roundupTimeHr; }
		}
		/// <summary>
        /// Gets or sets the value for Fields
		/// </summary>
		public string Fields
		{
			set
			{
				if (_fields != value)
				{
					_fields = value;
					PropertyHasChanged("Fields");
				}
			}
			get { return _fields; }
		}
		/// <summary>
        /// Gets or sets the value for LastExportedRowID
		/// </summary>
		public long LastExportedRowID
		{
			set
			{
				if (_lastExportedRowID != value)
				{
					_lastExportedRowID = value;
					PropertyHasChanged("LastExportedRowID");
				}
			}
			get { return _lastExportedRowID; }
		}
		/// <summary>
        /// Gets or sets the value for LastExportDate
		/// </summary>
		public DateTime LastExportDate
		{
			set
			{
				if (_lastExportDate != value)
				{
					_lastExportDate = value;
					PropertyHasChanged("LastExportDate");
				}
			}
			get { return _lastExportDate; }
		}
		/// <summary>
        /// Gets or sets the value for FailedRecordID
		/// </summary>
		public string FailedRecordID
		{
			set
			{
				if (_failedRecordID != value)
				{
					_failedRecordID = value;
					PropertyHasChanged("FailedRecordID");
				}
			}
			get { return _failedRecordID; }
		}
		/// <summary>
        /// Gets or sets the value for SuccessRecordID
		/// </summary>
		public string SuccessRecordID
		{
			set
			{
				if (_successRecordID != value)
				{
					_successRecordID = value;
					PropertyHasChanged("SuccessRecordID");
				}
			}
			get { return _successRecordID; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overriden. Adds object level validation rules.
		/// </summary>
		internal override void AddValidationRules()
		{
			// Each string column needs both a not-null rule and a maximum length. An empty string
			// passes the not-null rule.
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
			ValidationRules.AddRules(new ValidateRuleNotNull("EventID", "EventID"));
			ValidationRules.AddRules(new ValidateRuleNotNull("DSN", "DSN"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("DSN", "DSN", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("Database", "Database"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("Database", "Database", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("UserID", "UserID"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("UserID", "UserID", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("Password", "Password"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("Password", "Password", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("DataTable", "DataTable"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("DataTable", "DataTable", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("RoundupTimeHr", "RoundupTimeHr"));
			ValidationRules.AddRules(new ValidateRuleNotNull("Fields", "Fields"));
			// Fields, FailedRecordID and SuccessRecordID may hold up to 8000 characters; the other
			// text settings allow 250.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("Fields", "Fields", 8000));
			ValidationRules.AddRules(new ValidateRuleNotNull("LastExportedRowID", "LastExportedRowID"));
			ValidationRules.AddRules(new ValidateRuleNotNull("LastExportDate", "LastExportDate"));
			// FailedRecordID and SuccessRecordID must be set, to an empty string if there is
			// nothing to store, or the object fails validation and the factory refuses to save it.
			ValidationRules.AddRules(new ValidateRuleNotNull("FailedRecordID", "FailedRecordID"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("FailedRecordID", "FailedRecordID", 8000));
			ValidationRules.AddRules(new ValidateRuleNotNull("SuccessRecordID", "SuccessRecordID"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("SuccessRecordID", "SuccessRecordID", 8000));
		}
		#endregion

		#region Supporting class
		/// <summary>
		/// Supporting enum having collection for database and dataview field names
		/// </summary>
		public enum E9EventRegistrantsExportSettingsFields
		{
			/// <summary>
            /// ID
			/// </summary>
			ID,
			/// <summary>
            /// EventID
			/// </summary>
			EventID,
			/// <summary>
            /// DSN
			/// </summary>
			DSN,
			/// <summary>
            /// Database
			/// </summary>
			Database,
			/// <summary>
            /// UserID
			/// </summary>
			UserID,
			/// <summary>
            /// Password
			/// </summary>
			Password,
			/// <summary>
            /// DataTable
			/// </summary>
			DataTable,
			/// <summary>
            /// RoundupTimeHr
			/// </summary>
			RoundupTimeHr,
			/// <summary>
            /// Fields
			/// </summary>
			Fields,
			/// <summary>
            /// LastExportedRowID
			/// </summary>
			LastExportedRowID,
			/// <summary>
            /// LastExportDate
			/// </summary>
			LastExportDate,
			/// <summary>
            /// FailedRecordID
			/// </summary>
			FailedRecordID,
			/// <summary>
            /// SuccessRecordID
			/// </summary>
			SuccessRecordID
		}
		#endregion
	}
	//main class ends
}
