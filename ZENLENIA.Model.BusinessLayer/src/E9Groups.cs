/*
 * Represents one group record as a BusinessObjectBase whose properties report changes by name.
 * Every setter compares the new value with the stored one. Only when they differ does it store the
 * value and call PropertyHasChanged with the property's name, so assigning the same value again
 * reports nothing. AddValidationRules registers not-null checks and the length limits for Name and
 * Description in ValidationRules.
 */
using System;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9Groups : BusinessObjectBase
    {
        private Int64 _iD;
        private string _name;
        private string _description;
        /// <summary>
        /// Typed as the shared GroupType enum, so it holds the enum's zero value until set.
        /// </summary>
        private Common.Enums.GroupType _type;
        private bool _active;
        private DateTime _submitDate;
        /// <summary>
        /// UpdateDate and DeleteDate are nullable, so a group never updated or deleted can carry no
        /// date. SubmitDate always holds a value, which is DateTime.MinValue until set.
        /// </summary>
        private DateTime? _updateDate;
        private DateTime? _deleteDate;
        /// <summary>
        /// Kept beside DeleteDate as a separate flag; neither setter changes the other.
        /// </summary>
        private bool _deleted;


        /// <summary>
        /// Member names are spelled exactly as the properties, so a member's ToString gives the
        /// name used in PropertyHasChanged and in the validation rules.
        /// </summary>
        public enum E9GroupsFields
        {
           ID,
           Name,
           Description,
           Type,
           Active,
           SubmitDate,
           UpdateDate,
           DeleteDate,
           Deleted
        }
        public Int64 ID
        {
            get
            {
              return _iD;
            }
            set
            {
               // The inequality check keeps PropertyHasChanged from firing when a value is
               // reassigned unchanged; the other setters follow the same pattern.
               if (_iD != value)
               {
                _iD = value;
                PropertyHasChanged("ID");
                    }
            }
        }
        public string Name
        {
            get
            {
              return _name;
            }
            set
            {
               // String comparison with != is by value and case-sensitive, so changing only the
               // letter case counts as a change.
               if (_name != value)
               {
                _name = value;
                PropertyHasChanged("Name");
                    }
            }
        }
        public string Description
        {
            get
            {
              return _description;
            }
            set
            {
               if (_description != value)
               {
                _description = value;
                PropertyHasChanged("Description");
                    }
            }
        }
        public Common.Enums.GroupType Type
        {
            get
            {
              return _type;
            }
            set
            {
               if (_type != value)
               {
                _type = value;
                PropertyHasChanged("Type");
                    }
            }
        }
        public bool Active
        {
            get
            {
              return _active;
            }
            set
            {
               if (_active != value)
               {
                _active = value;
                PropertyHasChanged("Active");
                    }
            }
        }
        public DateTime SubmitDate
        {
            get
            {
              return _submitDate;
            }
            set
            {
               if (_submitDate != value)
               {
                _submitDate = value;
                PropertyHasChanged("SubmitDate");
                    }
            }
        }
        public DateTime? UpdateDate
        {
            get
            {
              return _updateDate;
            }
            set
            {
               // For a nullable date, two nulls compare equal, so clearing an already empty
               // UpdateDate raises no change, while null against any date counts as a change.
               if (_updateDate != value)
               {
                _updateDate = value;
                PropertyHasChanged("UpdateDate");
                    }
            }
        }
        public DateTime? DeleteDate
        {
            get
            {
              return _deleteDate;
            }
            set
            {
               if (_deleteDate != value)
               {
                _deleteDate = value;
                PropertyHasChanged("DeleteDate");
                    }
            }
        }
        public bool Deleted
        {
            get
            {
              return _deleted;
            }
            set
            {
               if (_deleted != value)
               {
                _deleted = value;
                PropertyHasChanged("Deleted");
                    }
            }
        }

        
        /// <summary>
        /// Each rule is given the property name twice. Name may hold at most 250 characters and
        /// Description at most 1000, and both must also be non-null.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Name", "Name"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Name", "Name", 250));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Description", "Description"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Description", "Description", 1000));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Type", "Type"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Active", "Active"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SubmitDate", "SubmitDate"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Deleted", "Deleted"));
        }
    }
}
