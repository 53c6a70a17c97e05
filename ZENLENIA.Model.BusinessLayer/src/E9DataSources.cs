/*
 * Holds one data-source record as a validated business object: identity, group, name and
 * description, the enum-typed kind, data type and status from Common.Enums, file and credential
 * strings, parsing options, record counts, and submit, update and delete dates with a Deleted
 * flag. Every setter stores the value and calls PropertyHasChanged with its own name only when the
 * value really changes. The nullable char and bool use an explicit value-plus-HasValue test, while
 * the nullable dates use a plain != comparison. AddValidationRules registers not-null, required
 * and maximum-length rules for part of the properties.
 */
using System;
using System.Collections.Generic;
using Common.Enums;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9DataSources : BusinessObjectBase
    {

        /// <summary>
        /// Member names match the nineteen properties one for one, including the spelling
        /// Delimeter, so a name passed on with ToString reads "Delimeter".
        /// </summary>
        public enum E9DataSourcesFields
        {
            ID, GroupID, Name, Description, Type, DataType, DataFile, UserName, Password, Delimeter, DataFields, IsFirstRowHeader, RecordsFound, ValidRecords, Status, SubmitDate, UpdateDate, DeleteDate, Deleted
        }

        #region Data Members

        long _iD;
        long _groupID;
        string _name;
        string _description;
        DataSourceType _type;
        DataSourceDataType _dataType;
        string _dataFile;
        string _UserName;
        string _Password;
        /// <summary>
        /// Null means no delimiter has been set and is distinct from every char value, including
        /// '\0'.
        /// </summary>
        char? _Delimeter;
        string _DataFields;
        bool? _isFirstRowHeader;
        long _recordsFound;
        long _validRecords;
        DataSourceStatus _status;
        /// <summary>
        /// A non-nullable DateTime, so until assigned it holds DateTime.MinValue rather than null.
        /// </summary>
        DateTime _submitDate;
        DateTime? _updateDate;
        DateTime? _deleteDate;
        /// <summary>
        /// Initialised to false, the same as the bool default.
        /// </summary>
        bool _deleted = false;

        #endregion Data Members

        #region Properties
        //-------------------------------------------------------------------------------
        public long ID
        {
            get { return _iD; }
            set
            {
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long GroupID
        {
            get { return _groupID; }
            set
            {
                if (_groupID != value)
                {
                    _groupID = value;
                    PropertyHasChanged("GroupID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DataSourceType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    PropertyHasChanged("Type");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DataSourceDataType DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType != value)
                {
                    _dataType = value;
                    PropertyHasChanged("DataType");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string DataFile
        {
            get { return _dataFile; }
            set
            {
                if (_dataFile != value)
                {
                    _dataFile = value;
                    PropertyHasChanged("DataFile");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string UserName
        {
            get { return _UserName; }
            set
            {
                if (_UserName != value)
                {
                    _UserName = value;
                    PropertyHasChanged("UserName");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string Password
        {
            get { return _Password; }
            set
            {
                if (_Password != value)
                {
                    _Password = value;
                    PropertyHasChanged("Password");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public char? Delimeter
        {
            get { return _Delimeter; }
            set
            {
                // Needs both tests because GetValueOrDefault turns null into '\0': null to '\0'
                // differs only in HasValue, ',' to ';' only in value; either difference counts as
                // a change.
                if (_Delimeter.GetValueOrDefault() != value.GetValueOrDefault() || (_Delimeter.HasValue != value.HasValue))
                {
                    _Delimeter = value;
                    PropertyHasChanged("Delimeter");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string DataFields
        {
            get { return _DataFields; }
            set
            {
                if (_DataFields != value)
                {
                    _DataFields = value;
                    PropertyHasChanged("DataFields");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public bool? IsFirstRowHeader
        {
            get { return _isFirstRowHeader; }
            set
            {
                // Same two-part test as Delimeter: null to false is a change because HasValue
                // differs, even though both read as false.
                if (_isFirstRowHeader.GetValueOrDefault() != value.GetValueOrDefault() || (_isFirstRowHeader.HasValue != value.HasValue))
                {
                    _isFirstRowHeader = value;
                    PropertyHasChanged("IsFirstRowHeader");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long RecordsFound
        {
            get { return _recordsFound; }
            set
            {
                if (_recordsFound != value)
                {
                    // RecordsFound and ValidRecords are plain counts assigned by callers; nothing
                    // in this class computes them.
                    _recordsFound = value;
                    PropertyHasChanged("RecordsFound");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long ValidRecords
        {
            get { return _validRecords; }
            set
            {
                if (_validRecords != value)
                {
                    _validRecords = value;
                    PropertyHasChanged("ValidRecords");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DataSourceStatus Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DateTime SubmitDate
        {
            get { return _submitDate; }
            set
            {
                if (_submitDate != value)
                {
                    _submitDate = value;
                    PropertyHasChanged("SubmitDate");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DateTime? UpdateDate
        {
            get { return _updateDate; }
            set
            {
                // The lifted != on DateTime? already treats null and a value as different and two
                // nulls as equal, so no HasValue test is needed here.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    PropertyHasChanged("UpdateDate");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public DateTime? DeleteDate
        {
            get { return _deleteDate; }
            set
            {
                if (_deleteDate != value)
                {
                    _deleteDate = value;
                    PropertyHasChanged("DeleteDate");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public bool Deleted
        {
            get { return _deleted; }
            set
            {
                // Toggling Deleted reports a change but leaves DeleteDate as it was; a caller that
                // wants both updated must set both.
                if (_deleted != value)
                {
                    _deleted = value;
                    PropertyHasChanged("Deleted");
                }
            }
        }
        //-------------------------------------------------------------------------------

        #endregion Properties

        #region Business Rules
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("GroupID", "GroupID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Name", "Name"));
            // Name gets three rules: not null, required, and at most 250 characters.
            ValidationRules.AddRules(new ValidateRuleStringRequired("Name", "Name"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Name", "Name", 250));
            // No .NET string is longer than int.MaxValue characters, so this cap never rejects a
            // Description; Description also has no not-null rule.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Description", "Description", int.MaxValue));
            ValidationRules.AddRules(new ValidateRuleNotNull("Type", "Type"));
            ValidationRules.AddRules(new ValidateRuleNotNull("DataType", "DataType"));
            // DataFile, UserName, Password and DataFields have length caps only, with no not-null
            // rule, and Delimeter, IsFirstRowHeader, UpdateDate and DeleteDate have no rule at
            // all.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("DataFile", "DataFile", 2000));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("UserName", "UserName", 250));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Password", "Password", 350));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("DataFields", "DataFields", 2000));
            // Only not-null rules cover the counts; no rule relates ValidRecords to RecordsFound.
            ValidationRules.AddRules(new ValidateRuleNotNull("RecordsFound", "RecordsFound"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ValidRecords", "ValidRecords"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Status", "Status"));
            ValidationRules.AddRules(new ValidateRuleNotNull("SubmitDate", "SubmitDate"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Deleted", "Deleted"));
        }
        #endregion Business Rules
    }
}
