namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Business object for E9ComposeBodyAttachments.
    /// </summary>
    public class E9ComposeBodyAttachments : BusinessObjectBase
    {

        #region Enums

        /// <summary>
        /// Names of the fields in the E9ComposeBodyAttachments.
        /// </summary>
        public enum E9ComposeBodyAttachmentsFields
        {
            /// <summary>
            /// Represent the field 'ID' in the database.
            /// </summary>
            ID,
            /// <summary>
            /// Represent the field 'MessageID' in the database.
            /// </summary>
            MessageID,
            /// <summary>
            /// Represent the field 'Name' in the database.
            /// </summary>
            Name,
            /// <summary>
            /// Represent the field 'Extension' in the database.
            /// </summary>
            Extension,
            /// <summary>
            /// Represent the field 'Size' in the database.
            /// </summary>
            Size,
            /// <summary>
            /// Represent the field 'Path' in the database.
            /// </summary>
            Path,
            /// <summary>
            /// Represent the field 'OriginalPath' in the database.
            /// </summary>
            OriginalPath
        }

        #endregion Enums

        #region Fields
        /// <summary>
        /// Holds the value of the 'ID' field.
        /// </summary>
        private long _iD;
        /// <summary>
        /// Holds the value of the 'MessageID' field.
        /// </summary>
        private long _messageID;
        /// <summary>
        /// Holds the value of the 'Name' field.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the value of the 'Extension' field.
        /// </summary>
        private string _extension;
        /// <summary>
        /// Holds the value of the 'Size' field.
        /// </summary>
        private long _size;
        /// <summary>
        /// Holds the value of the 'Path' field.
        /// </summary>
        private string _path;
        /// <summary>
        /// Holds the value of the 'OriginalPath' field.
        /// </summary>
        private string _originalPath;
        #endregion Fields

        /// <summary>
        /// Represent field 'ID' in the database. 
        /// </summary>
        public long ID
        {
            get
            {
                return _iD;
            }
            set
            {
                if (_iD != value)
                {
                    _iD = value;
                    // The event is raised only on a real change, so setting a value equal to the
                    // current one does not mark the object changed.
                    PropertyHasChanged("ID");
                }
            }
        }
        /// <summary>
        /// Represent field 'MessageID' in the database. 
        /// </summary>
        public long MessageID
        {
            get
            {
                return _messageID;
            }
            set
            {
                if (_messageID != value)
                {
                    _messageID = value;
                    PropertyHasChanged("MessageID");
                }
            }
        }
        /// <summary>
        /// Represent field 'Name' in the database. 
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }
        /// <summary>
        /// Represent field 'Extension' in the database. 
        /// </summary>
        public string Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                if (_extension != value)
                {
                    _extension = value;
                    PropertyHasChanged("Extension");
                }
            }
        }
        /// <summary>
        /// Represent field 'Size' in the database. 
        /// </summary>
        public long Size
        {
            get
            {
                return _size;
            }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    PropertyHasChanged("Size");
                }
            }
        }
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    PropertyHasChanged("Path");
                }
            }
        }
        public string OriginalPath
        {
            get
            {
                return _originalPath;
            }
            set
            {
                if (_originalPath != value)
                {
                    _originalPath = value;
                    PropertyHasChanged("OriginalPath");
                }
            }
        }

        #region Validation Rules

        /// <summary>
        /// NotNull on value-type fields such as ID and Size always passes, because those fields can
        /// never be null; it has effect only on the string fields.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MessageID", "MessageID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Name", "Name"));
            // Name is limited to 500 characters and Extension to 10; values that exceed these
            // limits make IsValid false, and the factory then refuses the insert or update.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Name", "Name", 500));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Extension", "Extension"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Extension", "Extension", 10));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Size", "Size"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Path", "Path"));
            // With int.MaxValue as the limit, Path and OriginalPath are not restricted in length;
            // only the null check has any effect.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Path", "Path", int.MaxValue));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("OriginalPath", "OriginalPath"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("OriginalPath", "OriginalPath", int.MaxValue));
        }

        #endregion Validation Rules
    }
}
