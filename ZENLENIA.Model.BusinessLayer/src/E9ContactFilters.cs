using ZENLENIA.Model.BusinessLayer.Validation;
using Common.Enums;


namespace ZENLENIA.Model.BusinessLayer
{
	//main class starts
	/// <summary>
	/// Business object for E9ContactFilters
	/// </summary>
	public class E9ContactFilters : BusinessObjectBase
	{
		#region Private variables
		/// <summary>
		/// Filter settings for one data source, attempt or event; the string operators and names
		/// are stored as text.
		/// </summary>
		private long _iD;
		private long _dataSourceID;
		private long _attemptID;
		private long _eventID;
		private Common.Enums.FilterContentType _contentType;
		private Common.Enums.FilterClauseType _clauseType;
		private string _logicalOperator;
		private string _targetTableName;
		private string _targetFieldName;
		private string _targetFieldType;
		private string _comparisonOperator;
		private string _comparisonOperatorName;
		private string _preValueText;
		private string _filterValue;
		private string _postValueText;
		private string _orderDirection;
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
        /// Gets or sets the value for DataSourceID
		/// </summary>
		public long DataSourceID
		{
			set
			{
				if (_dataSourceID != value)
				{
					_dataSourceID = value;
					PropertyHasChanged("DataSourceID");
				}
			}
			get { return _dataSourceID; }
		}
		/// <summary>
        /// Gets or sets the value for AttemptID
		/// </summary>
		public long AttemptID
		{
			set
			{
				if (_attemptID != value)
				{
					_attemptID = value;
					PropertyHasChanged("AttemptID");
				}
			}
			get { return _attemptID; }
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
        /// Gets or sets the value for ContentType
		/// </summary>
		public Common.Enums.FilterContentType ContentType
		{
			set
			{
				if (_contentType != value)
				{
					_contentType = value;
					PropertyHasChanged("ContentType");
				}
			}
			get { return _contentType; }
		}
		/// <summary>
        /// Gets or sets the value for ClauseType
		/// </summary>
		public Common.Enums.FilterClauseType ClauseType
		{
			set
			{
				if (_clauseType != value)
				{
					_clauseType = value;
					PropertyHasChanged("ClauseType");
				}
			}
			get { return _clauseType; }
		}
		/// <summary>
        /// Gets or sets the value for LogicalOperator
		/// </summary>
		public string LogicalOperator
		{
			set
			{
				if (_logicalOperator != value)
				{
					_logicalOperator = value;
					PropertyHasChanged("LogicalOperator");
				}
			}
			get { return _logicalOperator; }
		}
		/// <summary>
        /// Gets or sets the value for TargetTableName
		/// </summary>
		public string TargetTableName
		{
			set
			{
				if (_targetTableName != value)
				{
					_targetTableName = value;
					PropertyHasChanged("TargetTableName");
				}
			}
			get { return _targetTableName; }
		}
		/// <summary>
        /// Gets or sets the value for TargetFieldName
		/// </summary>
		public string TargetFieldName
		{
			set
			{
				if (_targetFieldName != value)
				{
					_targetFieldName = value;
					PropertyHasChanged("TargetFieldName");
				}
			}
			get { return _targetFieldName; }
		}
		/// <summary>
        /// Gets or sets the value for TargetFieldType
		/// </summary>
		public string TargetFieldType
		{
			set
			{
				if (_targetFieldType != value)
				{
					_targetFieldType = value;
					PropertyHasChanged("TargetFieldType");
				}
			}
			get { return _targetFieldType; }
		}
		/// <summary>
        /// Gets or sets the value for ComparisonOperator
		/// </summary>
		public string ComparisonOperator
		{
			set
			{
				if (_comparisonOperator != value)
				{
					_comparisonOperator = value;
					PropertyHasChanged("ComparisonOperator");
				}
			}
			get { return _comparisonOperator; }
		}
		/// <summary>
        /// Gets or sets the value for ComparisonOperatorName
		/// </summary>
		public string ComparisonOperatorName
		{
			set
			{
				if (_comparisonOperatorName != value)
				{
					_comparisonOperatorName = value;
					PropertyHasChanged("ComparisonOperatorName");
				}
			}
			get { return _comparisonOperatorName; }
		}
		/// <summary>
        /// Gets or sets the value for PreValueText
		/// </summary>
		public string PreValueText
		{
			set
			{
				if (_preValueText != value)
				{
					_preValueText = value;
					PropertyHasChanged("PreValueText");
				}
			}
			get { return _preValueText; }
		}
		/// <summary>
        /// Gets or sets the value for FilterValue
		/// </summary>
		public string FilterValue
		{
			set
			{
				if (_filterValue != value)
				{
					_filterValue = value;
					PropertyHasChanged("FilterValue");
				}
			}
			get { return _filterValue; }
		}
		/// <summary>
        /// Gets or sets the value for PostValueText
		/// </summary>
		public string PostValueText
		{
			set
			{
				if (_postValueText != value)
				{
					_postValueText = value;
					PropertyHasChanged("PostValueText");
				}
			}
			get { return _postValueText; }
		}
		/// <summary>
        /// Gets or sets the value for OrderDirection
		/// </summary>
		public string OrderDirection
		{
			set
			{
				if (_orderDirection != value)
				{
					_orderDirection = value;
					PropertyHasChanged("OrderDirection");
				}
			}
			get { return _orderDirection; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overriden. Adds object level validation rules.
		/// </summary>
		internal override void AddValidationRules()
		{
			// ComparisonOperatorName and OrderDirection have only a length rule, so they may be
			// null; every other string must be set.
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("EventID", "EventID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ContentType", "ContentType"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ClauseType", "ClauseType"));
            ValidationRules.AddRules(new ValidateRuleNotNull("LogicalOperator", "LogicalOperator"));
			// LogicalOperator and ComparisonOperator allow at most 20 characters.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("LogicalOperator", "LogicalOperator", 20));
			ValidationRules.AddRules(new ValidateRuleNotNull("TargetTableName", "TargetTableName"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("TargetTableName", "TargetTableName", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("TargetFieldName", "TargetFieldName"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("TargetFieldName", "TargetFieldName", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("TargetFieldType", "TargetFieldType"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("TargetFieldType", "TargetFieldType", 50));
            ValidationRules.AddRules(new ValidateRuleNotNull("ComparisonOperator", "ComparisonOperator"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("ComparisonOperator", "ComparisonOperator", 20));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("ComparisonOperatorName", "ComparisonOperatorName", 50));
            ValidationRules.AddRules(new ValidateRuleNotNull("PreValueText", "PreValueText"));
			// PreValueText and PostValueText allow only 10 characters, while FilterValue allows
			// 250.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("PreValueText", "PreValueText", 10));
            ValidationRules.AddRules(new ValidateRuleNotNull("FilterValue", "FilterValue"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("FilterValue", "FilterValue", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("PostValueText", "PostValueText"));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("PostValueText", "PostValueText", 10));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("OrderDirection", "OrderDirection", 50));
		}
		#endregion

		#region Supporting class
		/// <summary>
		/// Supporting enum having collection for database and dataview field names
		/// </summary>
		public enum E9ContactFiltersFields
		{
			/// <summary>
            /// ID
			/// </summary>
			ID,
			/// <summary>
            /// DataSourceID
			/// </summary>
			DataSourceID,
			/// <summary>
            /// AttemptID
			/// </summary>
			AttemptID,
			/// <summary>
            /// EventID
			/// </summary>
			EventID,
			/// <summary>
            /// ContentType
			/// </summary>
			ContentType,
			/// <summary>
            /// ClauseType
			/// </summary>
			ClauseType,
			/// <summary>
            /// LogicalOperator
			/// </summary>
			LogicalOperator,
			/// <summary>
            /// TargetTableName
			/// </summary>
			TargetTableName,
			/// <summary>
            /// TargetFieldName
			/// </summary>
			TargetFieldName,
			/// <summary>
            /// TargetFieldType
			/// </summary>
			TargetFieldType,
			/// <summary>
            /// ComparisonOperator
			/// </summary>
			ComparisonOperator,
			/// <summary>
            /// ComparisonOperatorName
			/// </summary>
			ComparisonOperatorName,
			/// <summary>
            /// PreValueText
			/// </summary>
			PreValueText,
			/// <summary>
            /// FilterValue
			/// </summary>
			FilterValue,
			/// <summary>
            /// PostValueText
			/// </summary>
			PostValueText,
			/// <summary>
            /// OrderDirection
			/// </summary>
			OrderDirection
		}
		#endregion
	}
	//main class ends
}
