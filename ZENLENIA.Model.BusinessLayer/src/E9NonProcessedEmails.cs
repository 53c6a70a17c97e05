/*
 * Holds one row of unprocessed-email data as a record object built on BusinessObjectBase, with one
 * private field behind each public property. Each setter writes its field and calls
 * PropertyHasChanged with the property's own name only when the new value differs from the current
 * one. AddValidationRules then registers required-value and maximum-length rules that refer to the
 * same properties by name strings. The enum members, the fields, the properties and the rule
 * strings all use the same names, so renaming one of them means renaming the matching string
 * literals as well.
 */
using System;

using Common.Enums;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Represents the E9NonProcessedEmails Record Class
    /// </summary>
    public class E9NonProcessedEmails : BusinessObjectBase
    {
        /// <summary>
        /// ENUM type to map the 'ZENLENIA NonProcessedEmails' table columns
        /// </summary>
        public enum E9NonProcessedEmailsFields
        {
            /// <summary>
            /// Members appear in the same order as the fields and properties below, and each member
            /// name equals a property name, so calling ToString on a member gives exactly that
            /// property's name text.
            /// </summary>
            ID,
            CampaignID,
            AttemptID,
            CollectionID,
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
            /// <summary>
            /// Type is backed by the NonProcessedEmailType enum rather than a primitive column
            /// type. The trailing comma after the last member is legal in C# and adds no member.
            /// </summary>
            Type,
        }

        /// <summary>
        /// Until a setter runs, the long fields hold 0, the string fields hold null and _type holds
        /// the enum value whose underlying number is 0.
        /// </summary>
        private long _iD;
        private long _campaignID;
        private long _attemptID;
        private long _collectionID;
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
        private Common.Enums.NonProcessedEmailType _type;
        
        /// <summary>
        /// Property
        /// </summary>
        public long ID
        {
            get { return _iD; }
            set
            {
                // The inequality check keeps repeated assignments of an equal value from reporting
                // a change. For example, setting ID to 5 on a fresh object calls
                // PropertyHasChanged once (0 to 5), and setting it to 5 again calls nothing.
                if (this._iD != value)
                {
                    _iD = value;
                    // The literal passed here must match the property name exactly, because it is
                    // the same text the validation rules below use to identify this property.
                    PropertyHasChanged("ID");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public long CampaignID
        {
            get { return _campaignID; }
            set
            {
                if (this._campaignID != value)
                {
                    _campaignID = value;
                    PropertyHasChanged("CampaignID");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public long AttemptID
        {
            get { return _attemptID; }
            set
            {
                if (this._attemptID != value)
                {
                    _attemptID = value;
                    PropertyHasChanged("AttemptID");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public long CollectionID
        {
            get { return _collectionID; }
            set
            {
                if (this._collectionID != value)
                {
                    _collectionID = value;
                    PropertyHasChanged("CollectionID");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public long DataSourceID
        {
            get { return _dataSourceID; }
            set
            {
                if (this._dataSourceID != value)
                {
                    _dataSourceID = value;
                    PropertyHasChanged("DataSourceID");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Data1
        {
            get { return _data1; }
            set
            {
                // For strings, != compares the text, not the references, so assigning an equal
                // string held by a different instance reports no change. Null and the empty string
                // count as different, so moving from one to the other does call
                // PropertyHasChanged.
                if (_data1 != value)
                {
                    _data1 = value;
                    PropertyHasChanged("Data1");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Data2
        {
            get { return _data2; }
            set
            {
                if (_data2 != value)
                {
                    _data2 = value;
                    PropertyHasChanged("Data2");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    PropertyHasChanged("Title");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    PropertyHasChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    PropertyHasChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (_address1 != value)
                {
                    _address1 = value;
                    PropertyHasChanged("Address1");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 != value)
                {
                    _address2 = value;
                    PropertyHasChanged("Address2");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    PropertyHasChanged("City");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    PropertyHasChanged("State");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string ZipCode
        {
            get { return _zipCode; }
            set
            {
                if (_zipCode != value)
                {
                    _zipCode = value;
                    PropertyHasChanged("ZipCode");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public string Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    PropertyHasChanged("Country");
                }
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public Common.Enums.NonProcessedEmailType Type
        {
            get { return _type; }
            set
            {
                // Enum values compare by their underlying numbers, so an equal Type value assigned
                // again does not call PropertyHasChanged.
                if (this._type != value)
                {
                    _type = value;
                    PropertyHasChanged("Type");
                }
            }
        }

        /// <summary>
        /// Implements ValidationRules
        /// </summary>
        internal override void AddValidationRules()
        {
            // Each rule names its property with a string, so these names must stay in step with
            // the property names and the PropertyHasChanged arguments above. The five id columns
            // each get only a not-null rule and no length rule.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("CollectionID", "CollectionID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            // Data1 and Data2 each get two rules: a value is required, and the text may hold at
            // most 1000 characters.
            ValidationRules.AddRules(new ValidateRuleNotNull("Data1", "Data1"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Data1", "Data1", 1000));
            ValidationRules.AddRules(new ValidateRuleNotNull("Data2", "Data2"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Data2", "Data2", 1000));
            // Title, FirstName and LastName get only a 50-character maximum and no not-null rule,
            // unlike Data1 and Data2, so these three are not marked as required.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Title", "Title", 50));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("FirstName", "FirstName", 50));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("LastName", "LastName", 50));
            // Both address lines allow up to 800 characters, which is longer than any other limit
            // here except Data1 and Data2.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Address1", "Address1", 800));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Address2", "Address2", 800));
            // City, State, ZipCode and Country share the same 250-character maximum and, like the
            // name fields, have no not-null rule.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("City", "City", 250));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("State", "State", 250));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ZipCode", "ZipCode", 250));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Country", "Country", 250));
            // Type gets only a not-null rule. Being an enum, it is compared by value and has no
            // length limit.
            ValidationRules.AddRules(new ValidateRuleNotNull("Type", "Type"));
        }
    }
}
