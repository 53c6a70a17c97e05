/*
 * Holds one set of per-object display and command settings as a validated business object. Each of
 * its fifteen properties wraps a private field and calls the inherited PropertyHasChanged with its
 * own name only when the new value differs from the stored one. The nested enum lists the same
 * fifteen names, and AddValidationRules registers not-null and maximum-length rules with the base
 * class's ValidationRules. E9AppObjectSettingsFactory refuses to insert or update an object whose
 * IsValid is false.
 */
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9AppObjectSettings : BusinessObjectBase
    {

        /// <summary>
        /// Member names match the property names one for one; the factory turns a member into a
        /// column name with ToString, e.g. SortBy becomes "SortBy", so renaming a member changes
        /// the column queried.
        /// </summary>
        public enum E9AppObjectSettingsFields
        {
            ID, ObjectName, MaxRecords, HideFields, ShowFields, SortBy, SortAscending, ShowStatus, HideStatus, ShowContextMenu, EnableCommands, DisableCommands, RecordsLimit, EnableOtherOptions, DisableOtherOptions
        }

        #region Data Members

        /// <summary>
        /// Backing fields start at their type defaults: 0 for the numbers, false for the bools and
        /// null for every string, until a setter assigns them.
        /// </summary>
        long _iD;
        string _objectName;
        int _maxRecords;
        string _hideFields;
        string _showFields;
        string _sortBy;
        bool _sortAscending;
        string _showStatus;
        string _hideStatus;
        bool _showContextMenu;
        string _enableCommands;
        /// <summary>
        /// EnableCommands and DisableCommands are separate fields with no rule linking them, so the
        /// same command text may appear in both.
        /// </summary>
        string _disableCommands;
        int _recordsLimit;
        string _enableOtherOptions;
        string _disableOtherOptions;

        #endregion Data Members

        #region Properties
        //-------------------------------------------------------------------------------
        public long ID
        {
            // A long with no null state, so ID always has a value, 0 until assigned.
            get { return _iD; }
            set
            {
                // The inequality guard means re-assigning the current value, e.g. setting ID to 7
                // when it is already 7, skips PropertyHasChanged, so only real changes are
                // reported.
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string ObjectName
        {
            get { return _objectName; }
            set
            {
                // string != compares contents, so assigning an equal string from another source is
                // not a change, while going from null to an empty string is, since null and ""
                // differ.
                if (_objectName != value)
                {
                    _objectName = value;
                    PropertyHasChanged("ObjectName");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public int MaxRecords
        {
            get { return _maxRecords; }
            set
            {
                // No rule in AddValidationRules bounds this value, so 0 or a negative count passes
                // validation here.
                if (_maxRecords != value)
                {
                    _maxRecords = value;
                    PropertyHasChanged("MaxRecords");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string HideFields
        {
            get { return _hideFields; }
            set
            {
                if (_hideFields != value)
                {
                    _hideFields = value;
                    PropertyHasChanged("HideFields");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string ShowFields
        {
            get { return _showFields; }
            set
            {
                if (_showFields != value)
                {
                    _showFields = value;
                    PropertyHasChanged("ShowFields");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string SortBy
        {
            get { return _sortBy; }
            set
            {
                if (_sortBy != value)
                {
                    _sortBy = value;
                    PropertyHasChanged("SortBy");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public bool SortAscending
        {
            get { return _sortAscending; }
            set
            {
                if (_sortAscending != value)
                {
                    _sortAscending = value;
                    PropertyHasChanged("SortAscending");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string ShowStatus
        {
            get { return _showStatus; }
            set
            {
                if (_showStatus != value)
                {
                    _showStatus = value;
                    PropertyHasChanged("ShowStatus");
                }
            }
        }

        //-------------------------------------------------------------------------------
        public string HideStatus
        {
            get { return _hideStatus; }
            set
            {
                if (_hideStatus != value)
                {
                    _hideStatus = value;
                    PropertyHasChanged("HideStatus");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public bool ShowContextMenu
        {
            get { return _showContextMenu; }
            set
            {
                if (_showContextMenu != value)
                {
                    _showContextMenu = value;
                    PropertyHasChanged("ShowContextMenu");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string EnableCommands
        {
            get { return _enableCommands; }
            set
            {
                // Kept as one string, limited to 1000 characters by the rules below; any splitting
                // into separate commands happens outside this class.
                if (_enableCommands != value)
                {
                    _enableCommands = value;
                    PropertyHasChanged("EnableCommands");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string DisableCommands
        {
            get { return _disableCommands; }
            set
            {
                if (_disableCommands != value)
                {
                    _disableCommands = value;
                    PropertyHasChanged("DisableCommands");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public int RecordsLimit
        {
            get { return _recordsLimit; }
            set
            {
                // Like MaxRecords, covered only by a not-null rule, so no range is enforced by
                // this class.
                if (_recordsLimit != value)
                {
                    _recordsLimit = value;
                    PropertyHasChanged("RecordsLimit");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string EnableOtherOptions
        {
            get { return _enableOtherOptions; }
            set
            {
                if (_enableOtherOptions != value)
                {
                    _enableOtherOptions = value;
                    PropertyHasChanged("EnableOtherOptions");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string DisableOtherOptions
        {
            get { return _disableOtherOptions; }
            set
            {
                if (_disableOtherOptions != value)
                {
                    _disableOtherOptions = value;
                    PropertyHasChanged("DisableOtherOptions");
                }
            }
        }
        //-------------------------------------------------------------------------------

        #endregion Properties

        #region Business Rules
        //----------------------------------------------------------------------------------
        internal override void AddValidationRules()
        {
            // Every string property gets a not-null rule paired with a length cap: 500 for
            // ObjectName, 150 for SortBy, 250 for ShowStatus and HideStatus, and 1000 for the
            // field, command and other-option lists.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ObjectName", "ObjectName"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ObjectName", "ObjectName", 500));
            ValidationRules.AddRules(new ValidateRuleNotNull("MaxRecords", "MaxRecords"));
            ValidationRules.AddRules(new ValidateRuleNotNull("HideFields", "HideFields"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("HideFields", "HideFields", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("ShowFields", "ShowFields"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ShowFields", "ShowFields", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("SortBy", "SortBy"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SortBy", "SortBy", 150));
            // Only not-null rules cover the bool and int properties; none limits their values.
            ValidationRules.AddRules(new ValidateRuleNotNull("SortAscending", "SortAscending"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ShowStatus", "ShowStatus"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ShowStatus", "ShowStatus", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("HideStatus", "HideStatus"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("HideStatus", "HideStatus", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("ShowContextMenu", "ShowContextMenu"));
            ValidationRules.AddRules(new ValidateRuleNotNull("EnableCommands", "EnableCommands"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("EnableCommands", "EnableCommands", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("DisableCommands", "DisableCommands"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("DisableCommands", "DisableCommands", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("RecordsLimit", "RecordsLimit"));
            ValidationRules.AddRules(new ValidateRuleNotNull("EnableOtherOptions", "EnableOtherOptions"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("EnableOtherOptions", "EnableOtherOptions", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("DisableOtherOptions", "DisableOtherOptions"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("DisableOtherOptions", "DisableOtherOptions", 1000));
        }
        //---------------------------------------------------------------------------------------
        #endregion Business Rules

    }
}
