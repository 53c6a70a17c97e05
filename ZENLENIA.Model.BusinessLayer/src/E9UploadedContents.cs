using System;
using ZENLENIA.Model.BusinessLayer.Validation;
using Common.Enums;


namespace ZENLENIA.Model.BusinessLayer
{
	//main class starts
	/// <summary>
	/// Business object for E9UploadedContents
	/// </summary>
	public class E9UploadedContents : BusinessObjectBase
	{
		#region Private variables
		/// <summary>
		/// Enum and value-type fields can never be null, so their not-null rules always pass.
		/// </summary>
		private long _iD;
		private Common.Enums.TableType _tableType;
		private string _tableName;
		private long _recordID;
		private long _totalRecords;
		private Common.Enums.UploadStatus _status;
		private DateTime _date;
		#endregion

		#region Properties
		/// <summary>
        /// Gets or sets the value for ID
		/// </summary>
		public long ID
		{
			set
			{
				// The setter reports a change only when the value really differs, so setting the
				// same value again leaves the object's changed state alone.
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged("ID");
				}
			}
			get { return _iD; }
		}
		/// <summary>
        /// Gets or sets the value for TableType
		/// </summary>
		public Common.Enums.TableType TableType
		{
			set
			{
				if (_tableType != value)
				{
					_tableType = value;
					PropertyHasChanged("TableType");
				}
			}
			get { return _tableType; }
		}
		/// <summary>
        /// Gets or sets the value for TableName
		/// </summary>
		public string TableName
		{
			set
			{
				if (_tableName != value)
				{
					_tableName = value;
					PropertyHasChanged("TableName");
				}
			}
			get { return _tableName; }
		}
		/// <summary>
        /// Gets or sets the value for RecordID
		/// </summary>
		public long RecordID
		{
			set
			{
				if (_recordID != value)
				{
					_recordID = value;
					PropertyHasChanged("RecordID");
				}
			}
			get { return _recordID; }
		}
		/// <summary>
        /// Gets or sets the value for TotalRecords
		/// </summary>
		public long TotalRecords
		{
			set
			{
				if (_totalRecords != value)
				{
					_totalRecords = value;
					PropertyHasChanged("TotalRecords");
				}
			}
			get { return _totalRecords; }
		}
		/// <summary>
        /// Gets or sets the value for Status
		/// </summary>
		public Common.Enums.UploadStatus Status
		{
			set
			{
				if (_status != value)
				{
					_status = value;
					PropertyHasChanged("Status");
				}
			}
			get { return _status; }
		}
		/// <summary>
        /// Gets or sets the value for Date
		/// </summary>
		public DateTime Date
		{
			set
			{
				if (_date != value)
				{
					_date = value;
					PropertyHasChanged("Date");
				}
			}
			get { return _date; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overriden. Adds object level validation rules.
		/// </summary>
		internal override void AddValidationRules()
		{
			// Rules run when IsValid is read; the factories refuse to save an object that breaks
			// any of them.
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
			ValidationRules.AddRules(new ValidateRuleNotNull("TableType", "TableType"));
			ValidationRules.AddRules(new ValidateRuleNotNull("TableName", "TableName"));
			// Null passes this length rule only if the not-null rule above catches it, so keep
			// both rules.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("TableName", "TableName", 250));
			ValidationRules.AddRules(new ValidateRuleNotNull("RecordID", "RecordID"));
			ValidationRules.AddRules(new ValidateRuleNotNull("TotalRecords", "TotalRecords"));
			ValidationRules.AddRules(new ValidateRuleNotNull("Status", "Status"));
			ValidationRules.AddRules(new ValidateRuleNotNull("Date", "Date"));
		}
		#endregion

		#region Supporting class
		/// <summary>
		/// Supporting enum having collection for database and dataview field names
		/// </summary>
		public enum E9UploadedContentsFields
		{
			/// <summary>
            /// ID
			/// </summary>
			ID,
			/// <summary>
            /// TableType
			/// </summary>
			TableType,
			/// <summary>
            /// TableName
			/// </summary>
			TableName,
			/// <summary>
            /// RecordID
			/// </summary>
			RecordID,
			/// <summary>
            /// TotalRecords
			/// </summary>
			TotalRecords,
			/// <summary>
            /// Status
			/// </summary>
			Status,
			/// <summary>
            /// Date
			/// </summary>
			Date
		}
		#endregion
	}
	//main class ends
}
