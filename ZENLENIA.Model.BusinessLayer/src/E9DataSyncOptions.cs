using ZENLENIA.Model.BusinessLayer.Validation;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using System;
using System.Data.SQLite;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Represents a <see cref="E9DataSyncOptions" /> object.
	/// </summary>
	public class E9DataSyncOptions : BusinessObjectBase
	{

		#region Private members for mapped database fields...
		private long _iD;
		private long _dataSourceID;
		private long _lastProcessedRecordID;
		private int _cycleTime;
		private bool _insertRecord;
		private bool _updateRecord;
		private bool _deleteRecord;
		private bool _unsubscribeRecord;
		private DateTime _updateDate;
		#endregion

		#region Public properties...
		/// <summary>
		/// Gets or sets the value for the ID field in the database.
		/// </summary>
		public long ID
		{
			get
			{
				return this._iD;
			}
			set				
			{
				
				// Change is reported only when the value differs, so setting the same value leaves
				// the object unchanged.
				if (this._iD != value)
				{
					this._iD = value;
					this.PropertyHasChanged("ID");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the DataSourceID field in the database.
		/// </summary>
		public long DataSourceID
		{
			get
			{
				return this._dataSourceID;
			}
			set				
			{
				
				if (this._dataSourceID != value)
				{
					this._dataSourceID = value;
					this.PropertyHasChanged("DataSourceID");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the LastProcessedRecordID field in the database.
		/// </summary>
		public long LastProcessedRecordID
		{
			get
			{
				return this._lastProcessedRecordID;
			}
			set				
			{
				
				// Holds the ID of the last source record handled, which the next pass resumes
				// from.
				if (this._lastProcessedRecordID != value)
				{
					this._lastProcessedRecordID = value;
					this.PropertyHasChanged("LastProcessedRecordID");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the CycleTime field in the database.
		/// </summary>
		public int CycleTime
		{
			get
			{
				return this._cycleTime;
			}
			set				
			{
				
				if (this._cycleTime != value)
				{
					this._cycleTime = value;
					this.PropertyHasChanged("CycleTime");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the InsertRecord field in the database.
		/// </summary>
		public bool InsertRecord
		{
			get
			{
				return this._insertRecord;
			}
			set				
			{
				
				if (this._insertRecord != value)
				{
					this._insertRecord = value;
					this.PropertyHasChanged("InsertRecord");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the UpdateRecord field in the database.
		/// </summary>
		public bool UpdateRecord
		{
			get
			{
				return this._updateRecord;
			}
			set				
			{
				
				if (this._updateRecord != value)
				{
					this._updateRecord = value;
					this.PropertyHasChanged("UpdateRecord");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the DeleteRecord field in the database.
		/// </summary>
		public bool DeleteRecord
		{
			get
			{
				return this._deleteRecord;
			}
			set				
			{
				
				if (this._deleteRecord != value)
				{
					this._deleteRecord = value;
					this.PropertyHasChanged("DeleteRecord");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the UnsubscribeRecord field in the database.
		/// </summary>
		public bool UnsubscribeRecord
		{
			get
			{
				return this._unsubscribeRecord;
			}
			set				
			{
				
				if (this._unsubscribeRecord != value)
				{
					this._unsubscribeRecord = value;
					this.PropertyHasChanged("UnsubscribeRecord");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the UpdateDate field in the database.
		/// </summary>
		public DateTime UpdateDate
		{
			get
			{
				return this._updateDate;
			}
			set				
			{
				// DateTime compares ticks, so a change below one second still counts as a change.
				if (this._updateDate != value)
				{
					this._updateDate = value;
					this.PropertyHasChanged("UpdateDate");
				}
			}
		}
		#endregion
 
		#region Add Internal Validation Rules
		
		/// <summary>
		/// Adds internal validation rules.
		/// </summary>
		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", "DataSourceID"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("LastProcessedRecordID", "LastProcessedRecordID"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("CycleTime", "CycleTime"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("InsertRecord", "InsertRecord"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("UpdateRecord", "UpdateRecord"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("DeleteRecord", "DeleteRecord"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("UnsubscribeRecord", "UnsubscribeRecord"));
			
			ValidationRules.AddRules(new ValidateRuleNotNull("UpdateDate", "UpdateDate"));
			
		}
		#endregion

		#region Public methods

		/// <summary>
		/// An enum of all of the data fields for <see cref="E9DataSyncOptions" />.
		/// </summary>
		public enum E9DataSyncOptionsFields
		{
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.ID" />.
			/// </summary>
			ID,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.DataSourceID" />.
			/// </summary>
			DataSourceID,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.LastProcessedRecordID" />.
			/// </summary>
			LastProcessedRecordID,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.CycleTime" />.
			/// </summary>
			CycleTime,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.InsertRecord" />.
			/// </summary>
			InsertRecord,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.UpdateRecord" />.
			/// </summary>
			UpdateRecord,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.DeleteRecord" />.
			/// </summary>
			DeleteRecord,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.UnsubscribeRecord" />.
			/// </summary>
			UnsubscribeRecord,
			/// <summary>
			/// An enum representation of <see cref="E9DataSyncOptions.UpdateDate" />.
			/// </summary>
			UpdateDate,
		}

		#endregion
	}
}
