/*
 * Holds one event record as a mutable business object derived from BusinessObjectBase. It has
 * fifty-nine private fields, and each one is exposed through a property. Each setter stores a new
 * value only when it differs from the current one, then calls PropertyHasChanged with the
 * property's name. Those names come from the nested E9EventsFields enum through ToString, so each
 * enum member's text must match its property. AddValidationRules, an internal override of the base
 * class, registers not-null and maximum-length rules keyed by the same names. A new instance
 * starts with every field at its type's default, because the constructor sets nothing.
 */
using System;

using Common.Enums;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Carries an event's dates, venue, contact, registration limits, fees, payment methods, page
    /// links and status, with change notification inherited from BusinessObjectBase. Nothing in the
    /// class ties one property to another. For example, switching EventHasFee to false leaves the
    /// fee prices exactly as they were.
    /// </summary>
    public class E9Events : BusinessObjectBase
    {
        #region Public Properties

        /// <summary>
        /// Primary identifier with a default of 0 on a fresh instance. Assigning 0 to a new object
        /// sends no notification, because the values are equal. Assigning 5 stores it and reports
        /// "ID".
        /// </summary>
        public long ID
        {
            get { return _iD; }
            set
            {
                // Every setter in the class follows this guard. An equal value returns without
                // touching the field, so assigning the same value again never calls
                // PropertyHasChanged.
                if (_iD != value)
                {
                    // The field is written before notifying, so the getter already returns the new
                    // value while PropertyHasChanged runs.
                    _iD = value;
                    // E9EventsFields.ID.ToString() yields the member name "ID". This is the same
                    // string AddValidationRules uses as the key for ID's rule, which keeps
                    // notification and validation aligned by name.
                    PropertyHasChanged(E9EventsFields.ID.ToString());
                }
            }
        }
        /// <summary>
        /// Long key compared numerically. Going from 0 to 0 is silent, and going from 0 to 12
        /// stores the value and reports "GroupID".
        /// </summary>
        public long GroupID
        {
            get { return _groupID; }
            set
            {
                if (_groupID != value)
                {
                    _groupID = value;
                    PropertyHasChanged(E9EventsFields.GroupID.ToString());
                }
            }
        }
        /// <summary>
        /// String inequality here is ordinal and case-sensitive, so changing "Gala" to "gala"
        /// counts as a change and notifies. Null and the empty string also differ, so null to ""
        /// notifies too. The registered limit for Title is 1000 characters.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    PropertyHasChanged(E9EventsFields.Title.ToString());
                }
            }
        }
        /// <summary>
        /// Free text rather than an enum, so any string can be stored here. Its registered rules
        /// are not-null and a 150-character limit.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    PropertyHasChanged(E9EventsFields.Type.ToString());
                }
            }
        }
        /// <summary>
        /// DateTime inequality compares only the tick count. Assigning the same instant with a
        /// different DateTimeKind counts as equal, so the field keeps its old Kind and no
        /// notification is sent.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    _startDate = value;
                    PropertyHasChanged(E9EventsFields.StartDate.ToString());
                }
            }
        }
        /// <summary>
        /// Reads DateTime.MinValue until assigned. Each date setter compares only against its own
        /// field, and nothing in this class relates EndDate to StartDate.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value)
                {
                    _endDate = value;
                    PropertyHasChanged(E9EventsFields.EndDate.ToString());
                }
            }
        }
        /// <summary>
        /// Boolean flag that defaults to false. Setting it to true and then back to false sends two
        /// notifications, one for each actual change.
        /// </summary>
        public bool ShowDateInfo
        {
            get { return _showDateInfo; }
            set
            {
                if (_showDateInfo != value)
                {
                    _showDateInfo = value;
                    PropertyHasChanged(E9EventsFields.ShowDateInfo.ToString());
                }
            }
        }
        /// <summary>
        /// Venue text limited to 300 characters by its rule. It is stored apart from the structured
        /// address parts that follow, which are limited to 250 for each address line, 150 for city,
        /// state and country, and 50 for the post code.
        /// </summary>
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    _location = value;
                    PropertyHasChanged(E9EventsFields.Location.ToString());
                }
            }
        }
        public string LocationAddress1
        {
            get { return _locationAddress1; }
            set
            {
                if (_locationAddress1 != value)
                {
                    _locationAddress1 = value;
                    PropertyHasChanged(E9EventsFields.LocationAddress1.ToString());
                }
            }
        }
        public string LocationAddress2
        {
            get { return _locationAddress2; }
            set
            {
                if (_locationAddress2 != value)
                {
                    _locationAddress2 = value;
                    PropertyHasChanged(E9EventsFields.LocationAddress2.ToString());
                }
            }
        }
        public string LocationCity
        {
            get { return _locationCity; }
            set
            {
                if (_locationCity != value)
                {
                    _locationCity = value;
                    PropertyHasChanged(E9EventsFields.LocationCity.ToString());
                }
            }
        }
        public string LocationState
        {
            get { return _locationState; }
            set
            {
                if (_locationState != value)
                {
                    _locationState = value;
                    PropertyHasChanged(E9EventsFields.LocationState.ToString());
                }
            }
        }
        /// <summary>
        /// Kept as a string, so a value such as "0123" keeps its leading zero and all four
        /// characters. The registered cap is 50 characters.
        /// </summary>
        public string LocationPostCode
        {
            get { return _locationPostCode; }
            set
            {
                if (_locationPostCode != value)
                {
                    _locationPostCode = value;
                    PropertyHasChanged(E9EventsFields.LocationPostCode.ToString());
                }
            }
        }
        public string LocationCountry
        {
            get { return _locationCountry; }
            set
            {
                if (_locationCountry != value)
                {
                    _locationCountry = value;
                    PropertyHasChanged(E9EventsFields.LocationCountry.ToString());
                }
            }
        }
        /// <summary>
        /// Independent of the location strings. Setting it to false leaves them stored, and their
        /// not-null and length rules stay registered whatever this flag holds.
        /// </summary>
        public bool ShowLocationInfo
        {
            get { return _showLocationInfo; }
            set
            {
                if (_showLocationInfo != value)
                {
                    _showLocationInfo = value;
                    PropertyHasChanged(E9EventsFields.ShowLocationInfo.ToString());
                }
            }
        }
        /// <summary>
        /// Contact fields are limited to 250 characters for name and organization, 500 for email
        /// and 150 for phone. Only not-null and length rules are registered for them, so no email
        /// or phone format is checked here.
        /// </summary>
        public string ContactName
        {
            get { return _contactName; }
            set
            {
                if (_contactName != value)
                {
                    _contactName = value;
                    PropertyHasChanged(E9EventsFields.ContactName.ToString());
                }
            }
        }
        public string ContactEmail
        {
            get { return _contactEmail; }
            set
            {
                if (_contactEmail != value)
                {
                    _contactEmail = value;
                    PropertyHasChanged(E9EventsFields.ContactEmail.ToString());
                }
            }
        }
        public string ContactPhone
        {
            get { return _contactPhone; }
            set
            {
                if (_contactPhone != value)
                {
                    _contactPhone = value;
                    PropertyHasChanged(E9EventsFields.ContactPhone.ToString());
                }
            }
        }
        public string ContactOrganization
        {
            get { return _contactOrganization; }
            set
            {
                if (_contactOrganization != value)
                {
                    _contactOrganization = value;
                    PropertyHasChanged(E9EventsFields.ContactOrganization.ToString());
                }
            }
        }
        /// <summary>
        /// The registration-closing flags, the maximum count and the close date are stored side by
        /// side with no rule linking them. For instance, RegistrationCloseByDate can be true while
        /// RegistrationCloseDate is still null.
        /// </summary>
        public bool RegistrationAutoClose
        {
            get { return _registrationAutoClose; }
            set
            {
                if (_registrationAutoClose != value)
                {
                    _registrationAutoClose = value;
                    PropertyHasChanged(E9EventsFields.RegistrationAutoClose.ToString());
                }
            }
        }
        public bool RegistrationCloseByRegistrants
        {
            get { return _registrationCloseByRegistrants; }
            set
            {
                if (_registrationCloseByRegistrants != value)
                {
                    _registrationCloseByRegistrants = value;
                    PropertyHasChanged(E9EventsFields.RegistrationCloseByRegistrants.ToString());
                }
            }
        }
        /// <summary>
        /// Int that defaults to 0. Only a not-null rule is registered, so a negative or zero count
        /// is stored as given.
        /// </summary>
        public int RegistrationMaxRegistrants
        {
            get { return _registrationMaxRegistrants; }
            set
            {
                if (_registrationMaxRegistrants != value)
                {
                    _registrationMaxRegistrants = value;
                    PropertyHasChanged(E9EventsFields.RegistrationMaxRegistrants.ToString());
                }
            }
        }
        public bool RegistrationCloseByDate
        {
            get { return _registrationCloseByDate; }
            set
            {
                if (_registrationCloseByDate != value)
                {
                    _registrationCloseByDate = value;
                    PropertyHasChanged(E9EventsFields.RegistrationCloseByDate.ToString());
                }
            }
        }
        /// <summary>
        /// Nullable comparison is lifted. Null to null is equal and silent, while null to a date,
        /// or a date to null, counts as a change and notifies. No validation rule is registered for
        /// this property.
        /// </summary>
        public Nullable<DateTime> RegistrationCloseDate
        {
            get { return _registrationCloseDate; }
            set
            {
                if (_registrationCloseDate != value)
                {
                    _registrationCloseDate = value;
                    PropertyHasChanged(E9EventsFields.RegistrationCloseDate.ToString());
                }
            }
        }
        /// <summary>
        /// Fee flag kept separately from the price fields. It gets a not-null rule only.
        /// </summary>
        public bool EventHasFee
        {
            get { return _eventHasFee; }
            set
            {
                if (_eventHasFee != value)
                {
                    _eventHasFee = value;
                    PropertyHasChanged(E9EventsFields.EventHasFee.ToString());
                }
            }
        }
        /// <summary>
        /// Label text for the fee, with a limit of 150 characters.
        /// </summary>
        public string FeeCaption
        {
            get { return _feeCaption; }
            set
            {
                if (_feeCaption != value)
                {
                    _feeCaption = value;
                    PropertyHasChanged(E9EventsFields.FeeCaption.ToString());
                }
            }
        }
        /// <summary>
        /// Currency is held as text with a limit of 30 characters. Nothing in this class converts
        /// it or checks it against the price values.
        /// </summary>
        public string FeeCurrency
        {
            get { return _feeCurrency; }
            set
            {
                if (_feeCurrency != value)
                {
                    _feeCurrency = value;
                    PropertyHasChanged(E9EventsFields.FeeCurrency.ToString());
                }
            }
        }
        /// <summary>
        /// Decimal inequality ignores scale. Replacing 10.0m with 10.00m counts as equal, so the
        /// stored value keeps one decimal place and no notification is sent.
        /// </summary>
        public decimal FeeActualPrice
        {
            get { return _feeActualPrice; }
            set
            {
                if (_feeActualPrice != value)
                {
                    _feeActualPrice = value;
                    PropertyHasChanged(E9EventsFields.FeeActualPrice.ToString());
                }
            }
        }
        /// <summary>
        /// The early and late fee groups each pair a flag with an optional date and a price. The
        /// flags and prices get not-null rules, and the dates get none.
        /// </summary>
        public bool FeeEarly
        {
            get { return _feeEarly; }
            set
            {
                if (_feeEarly != value)
                {
                    _feeEarly = value;
                    PropertyHasChanged(E9EventsFields.FeeEarly.ToString());
                }
            }
        }
        /// <summary>
        /// Null until assigned, with the same lifted comparison as RegistrationCloseDate. Clearing
        /// it back to null notifies.
        /// </summary>
        public Nullable<DateTime> FeeEarlyDate
        {
            get { return _feeEarlyDate; }
            set
            {
                if (_feeEarlyDate != value)
                {
                    _feeEarlyDate = value;
                    PropertyHasChanged(E9EventsFields.FeeEarlyDate.ToString());
                }
            }
        }
        /// <summary>
        /// Defaults to 0m. No range rule is registered, so a negative or zero price is stored as
        /// given.
        /// </summary>
        public decimal FeeEarlyPrice
        {
            get { return _feeEarlyPrice; }
            set
            {
                if (_feeEarlyPrice != value)
                {
                    _feeEarlyPrice = value;
                    PropertyHasChanged(E9EventsFields.FeeEarlyPrice.ToString());
                }
            }
        }
        public bool FeeLate
        {
            get { return _feeLate; }
            set
            {
                if (_feeLate != value)
                {
                    _feeLate = value;
                    PropertyHasChanged(E9EventsFields.FeeLate.ToString());
                }
            }
        }
        /// <summary>
        /// Optional date for the late price. Like FeeEarlyDate, it has no registered rule.
        /// </summary>
        public Nullable<DateTime> FeeLateDate
        {
            get { return _feeLateDate; }
            set
            {
                if (_feeLateDate != value)
                {
                    _feeLateDate = value;
                    PropertyHasChanged(E9EventsFields.FeeLateDate.ToString());
                }
            }
        }
        /// <summary>
        /// Decimal with the same scale-blind comparison as FeeActualPrice, so 25m and 25.00m count
        /// as the same value.
        /// </summary>
        public decimal FeeLatePrice
        {
            get { return _feeLatePrice; }
            set
            {
                if (_feeLatePrice != value)
                {
                    _feeLatePrice = value;
                    PropertyHasChanged(E9EventsFields.FeeLatePrice.ToString());
                }
            }
        }
        /// <summary>
        /// Payment-method flags are independent booleans, so any combination of them, including all
        /// or none, can be true at once.
        /// </summary>
        public bool PayAtDoor
        {
            get { return _payAtDoor; }
            set
            {
                if (_payAtDoor != value)
                {
                    _payAtDoor = value;
                    PropertyHasChanged(E9EventsFields.PayAtDoor.ToString());
                }
            }
        }
        public bool PayByCreditCard
        {
            get { return _payByCreditCard; }
            set
            {
                if (_payByCreditCard != value)
                {
                    _payByCreditCard = value;
                    PropertyHasChanged(E9EventsFields.PayByCreditCard.ToString());
                }
            }
        }
        /// <summary>
        /// Enum compared by its underlying value. A new instance holds 0, whether or not
        /// CreditCardTypes names that value.
        /// </summary>
        public CreditCardTypes CreditCardType
        {
            get { return _creditCardType; }
            set
            {
                if (_creditCardType != value)
                {
                    _creditCardType = value;
                    PropertyHasChanged(E9EventsFields.CreditCardType.ToString());
                }
            }
        }
        public bool PayByCheck
        {
            get { return _payByCheck; }
            set
            {
                if (_payByCheck != value)
                {
                    _payByCheck = value;
                    PropertyHasChanged(E9EventsFields.PayByCheck.ToString());
                }
            }
        }
        /// <summary>
        /// The payee and the check address reuse the location limits: 250 for payee and address
        /// lines, 150 for city, state and country, and 50 for the post code.
        /// </summary>
        public string CheckPayableTo
        {
            get { return _checkPayableTo; }
            set
            {
                if (_checkPayableTo != value)
                {
                    _checkPayableTo = value;
                    PropertyHasChanged(E9EventsFields.CheckPayableTo.ToString());
                }
            }
        }
        public string CheckAddress1
        {
            get { return _checkAddress1; }
            set
            {
                if (_checkAddress1 != value)
                {
                    _checkAddress1 = value;
                    PropertyHasChanged(E9EventsFields.CheckAddress1.ToString());
                }
            }
        }
        public string CheckAddress2
        {
            get { return _checkAddress2; }
            set
            {
                if (_checkAddress2 != value)
                {
                    _checkAddress2 = value;
                    PropertyHasChanged(E9EventsFields.CheckAddress2.ToString());
                }
            }
        }
        public string CheckCity
        {
            get { return _checkCity; }
            set
            {
                if (_checkCity != value)
                {
                    _checkCity = value;
                    PropertyHasChanged(E9EventsFields.CheckCity.ToString());
                }
            }
        }
        public string CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState != value)
                {
                    _checkState = value;
                    PropertyHasChanged(E9EventsFields.CheckState.ToString());
                }
            }
        }
        public string CheckPostCode
        {
            get { return _checkPostCode; }
            set
            {
                if (_checkPostCode != value)
                {
                    _checkPostCode = value;
                    PropertyHasChanged(E9EventsFields.CheckPostCode.ToString());
                }
            }
        }
        public string CheckCountry
        {
            get { return _checkCountry; }
            set
            {
                if (_checkCountry != value)
                {
                    _checkCountry = value;
                    PropertyHasChanged(E9EventsFields.CheckCountry.ToString());
                }
            }
        }
        /// <summary>
        /// Unlike the other payment flags, this one and the five direct-deposit strings after it
        /// have no rule registered in AddValidationRules, so no length limit is set for them here.
        /// </summary>
        public bool PayByDirectDeposit
        {
            get { return _payByDirectDeposit; }
            set
            {
                if (_payByDirectDeposit != value)
                {
                    _payByDirectDeposit = value;
                    PropertyHasChanged(E9EventsFields.PayByDirectDeposit.ToString());
                }
            }
        }
        public string DirectDepositBankName
        {
            get { return _directDepositBankName; }
            set
            {
                if (_directDepositBankName != value)
                {
                    _directDepositBankName = value;
                    PropertyHasChanged(E9EventsFields.DirectDepositBankName.ToString());
                }
            }
        }
        public string DirectDepositBankAddress
        {
            get { return _directDepositBankAddress; }
            set
            {
                if (_directDepositBankAddress != value)
                {
                    _directDepositBankAddress = value;
                    PropertyHasChanged(E9EventsFields.DirectDepositBankAddress.ToString());
                }
            }
        }
        /// <summary>
        /// Stored exactly as given. No IBAN format or check digits are verified in this class.
        /// </summary>
        public string DirectDepositIBANCode
        {
            get { return _directDepositIBANCode; }
            set
            {
                if (_directDepositIBANCode != value)
                {
                    _directDepositIBANCode = value;
                    PropertyHasChanged(E9EventsFields.DirectDepositIBANCode.ToString());
                }
            }
        }
        public string DirectDepositAccountNumber
        {
            get { return _directDepositAccountNumber; }
            set
            {
                if (_directDepositAccountNumber != value)
                {
                    _directDepositAccountNumber = value;
                    PropertyHasChanged(E9EventsFields.DirectDepositAccountNumber.ToString());
                }
            }
        }
        public string DirectDepositReciepientName
        {
            get { return _directDepositReciepientName; }
            set
            {
                if (_directDepositReciepientName != value)
                {
                    _directDepositReciepientName = value;
                    PropertyHasChanged(E9EventsFields.DirectDepositReciepientName.ToString());
                }
            }
        }
        /// <summary>
        /// The flag and the URL are stored separately. The URL keeps its 1000-character limit
        /// whatever the flag holds.
        /// </summary>
        public bool EventPageExists
        {
            get { return _eventPageExists; }
            set
            {
                if (_eventPageExists != value)
                {
                    _eventPageExists = value;
                    PropertyHasChanged(E9EventsFields.EventPageExists.ToString());
                }
            }
        }
        public string EventPageUrl
        {
            get { return _eventPageUrl; }
            set
            {
                if (_eventPageUrl != value)
                {
                    _eventPageUrl = value;
                    PropertyHasChanged(E9EventsFields.EventPageUrl.ToString());
                }
            }
        }
        /// <summary>
        /// Independent of RegistrationPageUrl. Setting this flag neither clears nor fills the URL.
        /// </summary>
        public bool RegistrationPageExternal
        {
            get { return _registrationPageExternal; }
            set
            {
                if (_registrationPageExternal != value)
                {
                    _registrationPageExternal = value;
                    PropertyHasChanged(E9EventsFields.RegistrationPageExternal.ToString());
                }
            }
        }
        public string RegistrationPageUrl
        {
            get { return _registrationPageUrl; }
            set
            {
                if (_registrationPageUrl != value)
                {
                    _registrationPageUrl = value;
                    PropertyHasChanged(E9EventsFields.RegistrationPageUrl.ToString());
                }
            }
        }
        /// <summary>
        /// EnumStatus values are compared numerically. Any cast integer is stored, even one without
        /// a named member, and it notifies if it differs from the current value.
        /// </summary>
        public EventStatus Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    PropertyHasChanged(E9EventsFields.Status.ToString());
                }
            }
        }
        /// <summary>
        /// Nullable, with no rule registered, so it can stay null for the whole life of an
        /// instance.
        /// </summary>
        public Nullable<DateTime> PublishDate
        {
            get { return _publishDate; }
            set
            {
                if (_publishDate != value)
                {
                    _publishDate = value;
                    PropertyHasChanged(E9EventsFields.PublishDate.ToString());
                }
            }
        }
        /// <summary>
        /// Not set automatically anywhere in this class. A new instance holds DateTime.MinValue
        /// until a caller assigns it.
        /// </summary>
        public DateTime SubmitDate
        {
            get { return _submitDate; }
            set
            {
                if (_submitDate != value)
                {
                    _submitDate = value;
                    PropertyHasChanged(E9EventsFields.SubmitDate.ToString());
                }
            }
        }
        /// <summary>
        /// Not refreshed when other properties change. The other setters only notify and never
        /// write this field.
        /// </summary>
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    PropertyHasChanged(E9EventsFields.UpdateDate.ToString());
                }
            }
        }

        #endregion

        #region Inherited Members

        /// <summary>
        /// Adds rules to the inherited ValidationRules collection, one call per rule, following the
        /// property order. Each call passes the enum member's text as the key and a literal name
        /// string, so renaming an enum member changes the key but not the literal. String
        /// properties get a not-null rule followed by a maximum-length rule, and the other types
        /// get only the not-null rule.
        /// </summary>
        internal override void AddValidationRules()
        {
            // A not-null rule is registered even for value-type properties such as this long,
            // which can never hold null. The rule receives only the name key and the label.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ID.ToString(),                                "ID"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.GroupID.ToString(),                           "GroupID"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.Title.ToString(),                             "Title"));
            // The 1000-character limit shared by Title and the two page URLs is the largest one
            // registered in this method.
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.Title.ToString(),                             "Title", 1000));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.Type.ToString(),                              "Type"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.Type.ToString(),                              "Type", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.StartDate.ToString(),                         "StartDate"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.EndDate.ToString(),                           "EndDate"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ShowDateInfo.ToString(),                      "ShowDateInfo"));

            // Venue and address limits in order: 300 for Location, then 250 and 250 for the
            // address lines, 150 for city, 150 for state, 50 for post code and 150 for country.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.Location.ToString(),                          "Location"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.Location.ToString(),                          "Location", 300));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationAddress1.ToString(),                  "LocationAddress1"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationAddress1.ToString(),                  "LocationAddress1", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationAddress2.ToString(),                  "LocationAddress2"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationAddress2.ToString(),                  "LocationAddress2", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationCity.ToString(),                      "LocationCity"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationCity.ToString(),                      "LocationCity", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationState.ToString(),                     "LocationState"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationState.ToString(),                     "LocationState", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationPostCode.ToString(),                  "LocationPostCode"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationPostCode.ToString(),                  "LocationPostCode", 50));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.LocationCountry.ToString(),                   "LocationCountry"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.LocationCountry.ToString(),                   "LocationCountry", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ShowLocationInfo.ToString(),                  "ShowLocationInfo"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ContactName.ToString(),                       "ContactName"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.ContactName.ToString(),                       "ContactName", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ContactEmail.ToString(),                      "ContactEmail"));
            // At 500 characters, ContactEmail has the widest limit among the contact fields.
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.ContactEmail.ToString(),                      "ContactEmail", 500));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ContactPhone.ToString(),                      "ContactPhone"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.ContactPhone.ToString(),                      "ContactPhone", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.ContactOrganization.ToString(),               "ContactOrganization"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.ContactOrganization.ToString(),               "ContactOrganization", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationAutoClose.ToString(),             "RegistrationAutoClose"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationCloseByRegistrants.ToString(),    "RegistrationCloseByRegistrants"));

            // Only a not-null rule here, so no minimum or maximum count is enforced through
            // validation.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationMaxRegistrants.ToString(),        "RegistrationMaxRegistrants"));

            // RegistrationCloseDate, the next property, is skipped. The list goes straight on to
            // EventHasFee.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationCloseByDate.ToString(),           "RegistrationCloseByDate"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.EventHasFee.ToString(),                       "EventHasFee"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeCaption.ToString(),                        "FeeCaption"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.FeeCaption.ToString(),                        "FeeCaption", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeCurrency.ToString(),                       "FeeCurrency"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.FeeCurrency.ToString(),                       "FeeCurrency", 30));

            // Price rules stop at not-null. FeeEarlyDate and FeeLateDate are skipped between their
            // flags and prices.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeActualPrice.ToString(),                    "FeeActualPrice"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeEarly.ToString(),                          "FeeEarly"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeEarlyPrice.ToString(),                     "FeeEarlyPrice"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeLate.ToString(),                           "FeeLate"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.FeeLatePrice.ToString(),                      "FeeLatePrice"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.PayAtDoor.ToString(),                         "PayAtDoor"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.PayByCreditCard.ToString(),                   "PayByCreditCard"));

            // CreditCardType is an enum, which is also a value type, and it gets the same single
            // not-null rule.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CreditCardType.ToString(),                    "CreditCardType"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.PayByCheck.ToString(),                        "PayByCheck"));

            // Check payee and address rules mirror the location ones, with a not-null rule and a
            // length limit for each string.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckPayableTo.ToString(),                    "CheckPayableTo"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckPayableTo.ToString(),                    "CheckPayableTo", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckAddress1.ToString(),                     "CheckAddress1"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckAddress1.ToString(),                     "CheckAddress1", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckAddress2.ToString(),                     "CheckAddress2"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckAddress2.ToString(),                     "CheckAddress2", 250));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckCity.ToString(),                         "CheckCity"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckCity.ToString(),                         "CheckCity", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckState.ToString(),                        "CheckState"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckState.ToString(),                        "CheckState", 150));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckPostCode.ToString(),                     "CheckPostCode"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckPostCode.ToString(),                     "CheckPostCode", 50));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.CheckCountry.ToString(),                      "CheckCountry"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.CheckCountry.ToString(),                      "CheckCountry", 150));

            // After CheckCountry the list moves on to EventPageExists. PayByDirectDeposit and
            // every DirectDeposit property get no rule.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.EventPageExists.ToString(),                   "EventPageExists"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.EventPageUrl.ToString(),                      "EventPageUrl"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.EventPageUrl.ToString(),                      "EventPageUrl", 1000));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationPageExternal.ToString(),          "RegistrationPageExternal"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.RegistrationPageUrl.ToString(),               "RegistrationPageUrl"));
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength(  E9EventsFields.RegistrationPageUrl.ToString(),               "RegistrationPageUrl", 1000));

            // PublishDate is skipped between Status and SubmitDate. As a result, all four nullable
            // date properties end up with no rule.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.Status.ToString(),                            "Status"));

            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.SubmitDate.ToString(),                        "SubmitDate"));

            // UpdateDate is the last rule. With the skips noted above, forty-nine of the
            // fifty-nine properties receive at least one rule.
            ValidationRules.AddRules(new Validation.ValidateRuleNotNull(          E9EventsFields.UpdateDate.ToString(),                        "UpdateDate"));
        }

        #endregion

        #region Private Members

        #region Private Fields

        /// <summary>
        /// Backing fields for the properties above. None has an initializer, so strings start null,
        /// numbers at 0, bools false, DateTime fields at DateTime.MinValue, nullable dates null and
        /// enums at 0.
        /// </summary>
        private long _iD;
        private long _groupID;
        private string _title;
        private string _type;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _showDateInfo;
        private string _location;
        private string _locationAddress1;
        private string _locationAddress2;
        private string _locationCity;
        private string _locationState;
        private string _locationPostCode;
        private string _locationCountry;
        private bool _showLocationInfo;
        private string _contactName;
        private string _contactEmail;
        private string _contactPhone;
        private string _contactOrganization;
        private bool _registrationAutoClose;
        private bool _registrationCloseByRegistrants;
        private int _registrationMaxRegistrants;
        private bool _registrationCloseByDate;
        /// <summary>
        /// The four Nullable&lt;DateTime&gt; fields can hold null, and each one is compared with
        /// lifted equality in its setter.
        /// </summary>
        private Nullable<DateTime> _registrationCloseDate;
        private bool _eventHasFee;
        private string _feeCaption;
        private string _feeCurrency;
        private decimal _feeActualPrice;
        private bool _feeEarly;
        private Nullable<DateTime> _feeEarlyDate;
        private decimal _feeEarlyPrice;
        private bool _feeLate;
        private Nullable<DateTime> _feeLateDate;
        private decimal _feeLatePrice;
        private bool _payAtDoor;
        private bool _payByCreditCard;
        /// <summary>
        /// Holds a CreditCardTypes value and starts at the underlying value 0.
        /// </summary>
        private CreditCardTypes _creditCardType;
        private bool _payByCheck;
        private string _checkPayableTo;
        private string _checkAddress1;
        private string _checkAddress2;
        private string _checkCity;
        private string _checkState;
        private string _checkPostCode;
        private string _checkCountry;
        private bool _payByDirectDeposit;
        private string _directDepositBankName;
        private string _directDepositBankAddress;
        private string _directDepositIBANCode;
        private string _directDepositAccountNumber;
        private string _directDepositReciepientName;
        private bool _eventPageExists;
        private string _eventPageUrl;
        private bool _registrationPageExternal;
        private string _registrationPageUrl;
        private EventStatus _status;
        private Nullable<DateTime> _publishDate;
        /// <summary>
        /// SubmitDate and UpdateDate are plain DateTime, so unlike PublishDate they can't be null
        /// and read DateTime.MinValue before assignment.
        /// </summary>
        private DateTime _submitDate;
        private DateTime _updateDate;

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Sets nothing, so no PropertyHasChanged call happens during construction. Filling an
        /// instance afterwards raises one notification for each property whose new value differs
        /// from its default.
        /// </summary>
        public E9Events() { }

        #endregion

        #region Public Enums

        /// <summary>
        /// Names each property. Within this class only the member text is used, through ToString,
        /// as the notification and validation key. Members follow the property order and have no
        /// explicit values, so they take 0 through 58, from ID to UpdateDate.
        /// </summary>
        public enum E9EventsFields
        {
            /// <summary>
            /// Each member name must equal its property name exactly, because the setters and
            /// AddValidationRules use only this text to refer to the property.
            /// </summary>
            ID,
            GroupID,
            Title,
            Type,
            StartDate,
            EndDate,
            ShowDateInfo,
            Location,
            LocationAddress1,
            LocationAddress2,
            LocationCity,
            LocationState,
            LocationPostCode,
            LocationCountry,
            ShowLocationInfo,
            ContactName,
            ContactEmail,
            ContactPhone,
            ContactOrganization,
            RegistrationAutoClose,
            RegistrationCloseByRegistrants,
            RegistrationMaxRegistrants,
            RegistrationCloseByDate,
            RegistrationCloseDate,
            EventHasFee,
            FeeCaption,
            FeeCurrency,
            FeeActualPrice,
            FeeEarly,
            FeeEarlyDate,
            FeeEarlyPrice,
            FeeLate,
            FeeLateDate,
            FeeLatePrice,
            PayAtDoor,
            PayByCreditCard,
            CreditCardType,
            PayByCheck,
            CheckPayableTo,
            CheckAddress1,
            CheckAddress2,
            CheckCity,
            CheckState,
            CheckPostCode,
            CheckCountry,
            PayByDirectDeposit,
            DirectDepositBankName,
            DirectDepositBankAddress,
            DirectDepositIBANCode,
            DirectDepositAccountNumber,
            DirectDepositReciepientName,
            EventPageExists,
            EventPageUrl,
            RegistrationPageExternal,
            RegistrationPageUrl,
            /// <summary>
            /// Status sits at value 55. Inserting a member earlier in the list would shift the
            /// numbers of all later members, but the ToString keys used here would stay the same.
            /// </summary>
            Status,
            PublishDate,
            SubmitDate,
            /// <summary>
            /// Last member, value 58, matching the last property and the last rule registered in
            /// AddValidationRules.
            /// </summary>
            UpdateDate
        }

        #endregion
    }
}
