/*
 * Holds one record of message settings (subject, bodies, salutation and address options, encoding,
 * receipts) plus the numeric fields Sent through Browsed, as a BusinessObjectBase with change
 * tracking. Every property setter compares the incoming value with its backing field and, only
 * when they differ, stores it and calls PropertyHasChanged with the property's name.
 * AddValidationRules registers with ValidationRules the not-null and maximum-length rules, keyed
 * by the same name strings. A new instance starts with the C# defaults: null strings, false flags,
 * zero numbers and the zero value of each MessageOptions enum.
 */
using System;
using System.Text;
using ZENLENIA.Model;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ComposeBodyEmail : BusinessObjectBase
    {
        /// <summary>
        /// Has one member per public property, spelled exactly like it and in the same order, so a
        /// member's ToString() gives the property name. For example,
        /// E9ComposeBodyEmailFields.Subject.ToString() is "Subject". E9ComposeBodyAttachmentsSql
        /// uses the matching enum of the attachment class this way to name table columns.
        /// </summary>
        public enum E9ComposeBodyEmailFields
        {
            ID,
            GroupID,
            TemplateID,
            TemplateSize,
            EmbedTemplate,
            FromEmailCaption,
            Subject,
            Body,
            PlainTextBody,
            SalutationRequired,
            SalutationTitle,
            SalutationName,
            SalutationAltText,
            SalutationStyle,
            Unsubscribe,
            UpdateProfile,
            ForwardMessage,
            Importance,
            Sensitivity,
            ViewType,
            EmailCaptioning,
            SenderAddressOption,
            SenderAddressOther,
            FromAddressOption,
            FromAddressOther,
            ReplyToOption,
            ReplyToOther,
            AddressField,
            Encoding,
            DeliveryReciept,
            RequestReadReciept,
            SendRecieptOption,
            SendRecieptOther,
            Version,
            RSSDisplayStyle,
            Sent,
            Processed,
            Good,
            Bad,
            Read,
            NotReadDeleted,
            Browsed,
        }

        #region Private declarations
        /// <summary>
        /// Writing these fields directly skips the comparison and PropertyHasChanged, so only
        /// assignments through the properties are recorded as changes.
        /// </summary>
        private long _iD;
        private long _groupID;
        /// <summary>
        /// TemplateID and TemplateSize are held as strings, not numbers, and start as null.
        /// </summary>
        private string _templateID;
        private string _templateSize;
        private bool _embedTemplate;
        private string _fromEmailCaption;
        private string _subject;
        private string _body;
        private string _plainTextBody;
        private bool _salutationRequired;
        private string _salutationTitle;
        private string _salutationName;
        private string _salutationAltText;
        private string _salutationStyle;
        private bool _unsubscribe;
        private bool _updateProfile;
        private bool _forwardMessage;
        /// <summary>
        /// Enum-typed fields start at the zero value of their MessageOptions type, whether or not
        /// that type names a member for zero.
        /// </summary>
        private MessageOptions.Importance _importance;
        private MessageOptions.Sensitivity _sensitivity;
        private MessageOptions.MessageBodyType _viewType;
        private bool _emailCaptioning;
        private MessageOptions.SenderAddressOptions _senderAddressOption;
        private string _senderAddressOther;
        private MessageOptions.FromAddressOptions _fromAddressOption;
        private string _fromAddressOther;
        private MessageOptions.ReplyAddressOptions _replyToOption;
        private string _replyToOther;
        private string _addressField;
        private MessageOptions.Encodings _encoding;
        private MessageOptions.DeliveryReciepts _deliveryReciept;
        private bool _requestReadReciept;
        private MessageOptions.RecieptAddressOptions _sendRecieptOption;
        private string _sendRecieptOther;
        private int _version;
        private MessageOptions.RSSDisplayStyle _rSSDisplayStyle;
        /// <summary>
        /// Sent, Processed, Good and Bad are stored as double, while Read, NotReadDeleted and
        /// Browsed below are long.
        /// </summary>
        private double _sent;
        private double _processed;
        private double _good;
        private double _bad;
        private long _read;
        private long _notReadDeleted;
        private long _browsed;
        #endregion

        #region Public properties
        /// <summary>
        /// The guard makes repeating the same value a no-op: setting ID to 5 twice stores it and
        /// calls PropertyHasChanged("ID") on the first call only.
        /// </summary>
        public long ID
        {
            get { return this._iD; }
            set
            {
                if (this._iD != value)
                {
                    this._iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }

        /// <summary>
        /// The name passed to PropertyHasChanged is a plain string, so renaming this property does
        /// not update it; it must be edited by hand to stay equal to the property name.
        /// </summary>
        public long GroupID
        {
            get { return this._groupID; }
            set
            {
                if (this._groupID != value)
                {
                    this._groupID = value;
                    PropertyHasChanged("GroupID");
                }
            }
        }

        /// <summary>
        /// For strings, != compares contents, so a different string instance with the same
        /// characters raises no change. Going from null to "" does raise one, because null and ""
        /// are not equal.
        /// </summary>
        public string TemplateID
        {
            get { return this._templateID; }
            set
            {
                if (this._templateID != value)
                {
                    this._templateID = value;
                    PropertyHasChanged("TemplateID");
                }
            }
        }

        /// <summary>
        /// Equality is by characters, so "10" and "10.0" count as different values and switching
        /// between them is recorded.
        /// </summary>
        public string TemplateSize
        {
            get { return this._templateSize; }
            set
            {
                if (this._templateSize != value)
                {
                    this._templateSize = value;
                    PropertyHasChanged("TemplateSize");
                }
            }
        }

        /// <summary>
        /// bool properties start false, so setting EmbedTemplate to false on a new object records
        /// no change, while setting it to true does.
        /// </summary>
        public bool EmbedTemplate
        {
            get { return this._embedTemplate; }
            set
            {
                if (this._embedTemplate != value)
                {
                    this._embedTemplate = value;
                    PropertyHasChanged("EmbedTemplate");
                }
            }
        }

        public string FromEmailCaption
        {
            get { return this._fromEmailCaption; }
            set
            {
                if (this._fromEmailCaption != value)
                {
                    this._fromEmailCaption = value;
                    PropertyHasChanged("FromEmailCaption");
                }
            }
        }

        public string Subject
        {
            get { return this._subject; }
            set
            {
                if (this._subject != value)
                {
                    this._subject = value;
                    PropertyHasChanged("Subject");
                }
            }
        }

        /// <summary>
        /// The setter accepts text of any length; the 1073741823-character limit exists only as a
        /// validation rule registered in AddValidationRules.
        /// </summary>
        public string Body
        {
            get { return this._body; }
            set
            {
                if (this._body != value)
                {
                    this._body = value;
                    PropertyHasChanged("Body");
                }
            }
        }

        /// <summary>
        /// PlainTextBody is stored independently of Body; nothing in this class derives one from
        /// the other.
        /// </summary>
        public string PlainTextBody
        {
            get { return this._plainTextBody; }
            set
            {
                if (this._plainTextBody != value)
                {
                    this._plainTextBody = value;
                    PropertyHasChanged("PlainTextBody");
                }
            }
        }

        /// <summary>
        /// A stored flag only; this class does not make the other salutation properties depend on
        /// it.
        /// </summary>
        public bool SalutationRequired
        {
            get { return this._salutationRequired; }
            set
            {
                if (this._salutationRequired != value)
                {
                    this._salutationRequired = value;
                    PropertyHasChanged("SalutationRequired");
                }
            }
        }

        public string SalutationTitle
        {
            get { return this._salutationTitle; }
            set
            {
                if (this._salutationTitle != value)
                {
                    this._salutationTitle = value;
                    PropertyHasChanged("SalutationTitle");
                }
            }
        }

        public string SalutationName
        {
            get { return this._salutationName; }
            set
            {
                if (this._salutationName != value)
                {
                    this._salutationName = value;
                    PropertyHasChanged("SalutationName");
                }
            }
        }

        public string SalutationAltText
        {
            get { return this._salutationAltText; }
            set
            {
                if (this._salutationAltText != value)
                {
                    this._salutationAltText = value;
                    PropertyHasChanged("SalutationAltText");
                }
            }
        }

        public string SalutationStyle
        {
            get { return this._salutationStyle; }
            set
            {
                if (this._salutationStyle != value)
                {
                    this._salutationStyle = value;
                    PropertyHasChanged("SalutationStyle");
                }
            }
        }

        /// <summary>
        /// Unsubscribe, UpdateProfile and ForwardMessage are independent flags, and each setter
        /// reports only its own name.
        /// </summary>
        public bool Unsubscribe
        {
            get { return this._unsubscribe; }
            set
            {
                if (this._unsubscribe != value)
                {
                    this._unsubscribe = value;
                    PropertyHasChanged("Unsubscribe");
                }
            }
        }

        public bool UpdateProfile
        {
            get { return this._updateProfile; }
            set
            {
                if (this._updateProfile != value)
                {
                    this._updateProfile = value;
                    PropertyHasChanged("UpdateProfile");
                }
            }
        }

        public bool ForwardMessage
        {
            get { return this._forwardMessage; }
            set
            {
                if (this._forwardMessage != value)
                {
                    this._forwardMessage = value;
                    PropertyHasChanged("ForwardMessage");
                }
            }
        }

        /// <summary>
        /// Enum values are compared by their underlying number. The setter accepts any value of
        /// MessageOptions.Importance, including an integer cast to it that matches no named member.
        /// </summary>
        public MessageOptions.Importance Importance
        {
            get { return this._importance; }
            set
            {
                if (this._importance != value)
                {
                    this._importance = value;
                    PropertyHasChanged("Importance");
                }
            }
        }

        public MessageOptions.Sensitivity Sensitivity
        {
            get { return this._sensitivity; }
            set
            {
                if (this._sensitivity != value)
                {
                    this._sensitivity = value;
                    PropertyHasChanged("Sensitivity");
                }
            }
        }

        public MessageOptions.MessageBodyType ViewType
        {
            get { return this._viewType; }
            set
            {
                if (this._viewType != value)
                {
                    this._viewType = value;
                    PropertyHasChanged("ViewType");
                }
            }
        }

        public bool EmailCaptioning
        {
            get { return this._emailCaptioning; }
            set
            {
                if (this._emailCaptioning != value)
                {
                    this._emailCaptioning = value;
                    PropertyHasChanged("EmailCaptioning");
                }
            }
        }

        /// <summary>
        /// The setter of an option never touches its paired Other string, and vice versa. The same
        /// holds for the From, ReplyTo and SendReciept pairs below.
        /// </summary>
        public MessageOptions.SenderAddressOptions SenderAddressOption
        {
            get { return this._senderAddressOption; }
            set
            {
                if (this._senderAddressOption != value)
                {
                    this._senderAddressOption = value;
                    PropertyHasChanged("SenderAddressOption");
                }
            }
        }

        public string SenderAddressOther
        {
            get { return this._senderAddressOther; }
            set
            {
                if (this._senderAddressOther != value)
                {
                    this._senderAddressOther = value;
                    PropertyHasChanged("SenderAddressOther");
                }
            }
        }

        public MessageOptions.FromAddressOptions FromAddressOption
        {
            get { return this._fromAddressOption; }
            set
            {
                if (this._fromAddressOption != value)
                {
                    this._fromAddressOption = value;
                    PropertyHasChanged("FromAddressOption");
                }
            }
        }

        public string FromAddressOther
        {
            get { return this._fromAddressOther; }
            set
            {
                if (this._fromAddressOther != value)
                {
                    this._fromAddressOther = value;
                    PropertyHasChanged("FromAddressOther");
                }
            }
        }

        public MessageOptions.ReplyAddressOptions ReplyToOption
        {
            get { return this._replyToOption; }
            set
            {
                if (this._replyToOption != value)
                {
                    this._replyToOption = value;
                    PropertyHasChanged("ReplyToOption");
                }
            }
        }

        public string ReplyToOther
        {
            get { return this._replyToOther; }
            set
            {
                if (this._replyToOther != value)
                {
                    this._replyToOther = value;
                    PropertyHasChanged("ReplyToOther");
                }
            }
        }

        /// <summary>
        /// AddressField is the one property with both a not-null and a maximum-length rule; see
        /// AddValidationRules.
        /// </summary>
        public string AddressField
        {
            get { return this._addressField; }
            set
            {
                if (this._addressField != value)
                {
                    this._addressField = value;
                    PropertyHasChanged("AddressField");
                }
            }
        }

        public MessageOptions.Encodings Encoding
        {
            get { return this._encoding; }
            set
            {
                if (this._encoding != value)
                {
                    this._encoding = value;
                    PropertyHasChanged("Encoding");
                }
            }
        }

        public MessageOptions.DeliveryReciepts DeliveryReciept
        {
            get { return this._deliveryReciept; }
            set
            {
                if (this._deliveryReciept != value)
                {
                    this._deliveryReciept = value;
                    PropertyHasChanged("DeliveryReciept");
                }
            }
        }

        public bool RequestReadReciept
        {
            get { return this._requestReadReciept; }
            set
            {
                if (this._requestReadReciept != value)
                {
                    this._requestReadReciept = value;
                    PropertyHasChanged("RequestReadReciept");
                }
            }
        }

        public MessageOptions.RecieptAddressOptions SendRecieptOption
        {
            get { return this._sendRecieptOption; }
            set
            {
                if (this._sendRecieptOption != value)
                {
                    this._sendRecieptOption = value;
                    PropertyHasChanged("SendRecieptOption");
                }
            }
        }

        public string SendRecieptOther
        {
            get { return this._sendRecieptOther; }
            set
            {
                if (this._sendRecieptOther != value)
                {
                    this._sendRecieptOther = value;
                    PropertyHasChanged("SendRecieptOther");
                }
            }
        }

        /// <summary>
        /// Version is an int, unlike the long ID fields, and starts at 0.
        /// </summary>
        public int Version
        {
            get { return this._version; }
            set
            {
                if (this._version != value)
                {
                    this._version = value;
                    PropertyHasChanged("Version");
                }
            }
        }

        public MessageOptions.RSSDisplayStyle RSSDisplayStyle
        {
            get { return this._rSSDisplayStyle; }
            set
            {
                if (this._rSSDisplayStyle != value)
                {
                    this._rSSDisplayStyle = value;
                    PropertyHasChanged("RSSDisplayStyle");
                }
            }
        }

        /// <summary>
        /// The check uses double !=, so assigning NaN while Sent already holds NaN still counts as
        /// a change, because NaN never equals itself. Any other equal value is ignored.
        /// </summary>
        public double Sent
        {
            get { return this._sent; }
            set
            {
                if (this._sent != value)
                {
                    this._sent = value;
                    PropertyHasChanged("Sent");
                }
            }
        }

        public double Processed
        {
            get { return this._processed; }
            set
            {
                if (this._processed != value)
                {
                    this._processed = value;
                    PropertyHasChanged("Processed");
                }
            }
        }

        public double Good
        {
            get { return this._good; }
            set
            {
                if (this._good != value)
                {
                    this._good = value;
                    PropertyHasChanged("Good");
                }
            }
        }

        public double Bad
        {
            get { return this._bad; }
            set
            {
                if (this._bad != value)
                {
                    this._bad = value;
                    PropertyHasChanged("Bad");
                }
            }
        }

        /// <summary>
        /// Read, NotReadDeleted and Browsed follow the long pattern of ID, and a new object reports
        /// 0 for each.
        /// </summary>
        public long Read
        {
            get { return this._read; }
            set
            {
                if (this._read != value)
                {
                    this._read = value;
                    PropertyHasChanged("Read");
                }
            }
        }

        public long NotReadDeleted
        {
            get { return this._notReadDeleted; }
            set
            {
                if (this._notReadDeleted != value)
                {
                    this._notReadDeleted = value;
                    PropertyHasChanged("NotReadDeleted");
                }
            }
        }

        public long Browsed
        {
            get { return this._browsed; }
            set
            {
                if (this._browsed != value)
                {
                    this._browsed = value;
                    PropertyHasChanged("Browsed");
                }
            }
        }
        #endregion

        #region Validation & Business Rules
        /// <summary>
        /// Overrides the base-class hook and fills ValidationRules, naming each property by the
        /// same string used in its PropertyHasChanged call. When the rules run and how failures are
        /// reported is decided by BusinessObjectBase and the rule classes.
        /// </summary>
        internal override void AddValidationRules()
        {
            // Each rule receives the property name twice as plain strings, so renaming a property
            // must be repeated here by hand.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("GroupID", "GroupID"));

            // TemplateID and TemplateSize are required to be non-null but have no length rule.
            ValidationRules.AddRules(new ValidateRuleNotNull("TemplateID", "TemplateID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("TemplateSize", "TemplateSize"));

            ValidationRules.AddRules(new ValidateRuleNotNull("EmbedTemplate", "EmbedTemplate"));

            // Caption, subject and salutation text share a 250-character cap; SalutationStyle
            // below allows 500.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("FromEmailCaption", "FromEmailCaption", 250));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Subject", "Subject", 250));

            // 1073741823 is 2^30 − 1, so Body and PlainTextBody may hold that many characters
            // before this rule applies.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Body", "Body", 1073741823));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("PlainTextBody", "PlainTextBody", 1073741823));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SalutationTitle", "SalutationTitle", 250));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SalutationName", "SalutationName", 250));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SalutationAltText", "SalutationAltText", 250));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SalutationStyle", "SalutationStyle", 500));

            ValidationRules.AddRules(new ValidateRuleNotNull("Unsubscribe", "Unsubscribe"));

            ValidationRules.AddRules(new ValidateRuleNotNull("UpdateProfile", "UpdateProfile"));

            ValidationRules.AddRules(new ValidateRuleNotNull("ForwardMessage", "ForwardMessage"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Importance", "Importance"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Sensitivity", "Sensitivity"));

            ValidationRules.AddRules(new ValidateRuleNotNull("ViewType", "ViewType"));

            ValidationRules.AddRules(new ValidateRuleNotNull("EmailCaptioning", "EmailCaptioning"));

            ValidationRules.AddRules(new ValidateRuleNotNull("SenderAddressOption", "SenderAddressOption"));

            // The free-text partners of the option enums are capped at 250 characters each but,
            // unlike the options themselves, carry no not-null rule.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SenderAddressOther", "SenderAddressOther", 250));

            ValidationRules.AddRules(new ValidateRuleNotNull("FromAddressOption", "FromAddressOption"));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("FromAddressOther", "FromAddressOther", 250));

            ValidationRules.AddRules(new ValidateRuleNotNull("ReplyToOption", "ReplyToOption"));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ReplyToOther", "ReplyToOther", 250));

            ValidationRules.AddRules(new ValidateRuleNotNull("AddressField", "AddressField"));

            // Together with the rule above, AddressField must be non-null and at most 5
            // characters. "ABCDE" satisfies both, "ABCDEF" breaks the length rule, and null breaks
            // the not-null rule.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("AddressField", "AddressField", 5));

            ValidationRules.AddRules(new ValidateRuleNotNull("Encoding", "Encoding"));

            ValidationRules.AddRules(new ValidateRuleNotNull("DeliveryReciept", "DeliveryReciept"));

            ValidationRules.AddRules(new ValidateRuleNotNull("RequestReadReciept", "RequestReadReciept"));

            ValidationRules.AddRules(new ValidateRuleNotNull("SendRecieptOption", "SendRecieptOption"));

            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SendRecieptOther", "SendRecieptOther", 250));

            // Version, the display style and the numeric fields from Sent to Browsed get only
            // not-null rules. No range is checked here, so negative values are not rejected by
            // this class.
            ValidationRules.AddRules(new ValidateRuleNotNull("Version", "Version"));

            ValidationRules.AddRules(new ValidateRuleNotNull("RSSDisplayStyle", "RSSDisplayStyle"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Sent", "Sent"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Processed", "Processed"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Good", "Good"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Bad", "Bad"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Read", "Read"));

            ValidationRules.AddRules(new ValidateRuleNotNull("NotReadDeleted", "NotReadDeleted"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Browsed", "Browsed"));


        }

        #endregion
    }
}
