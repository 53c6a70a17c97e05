/*
 * Holds one poll's data, such as its group, subject, question, closing rules, vote limit, status
 * and last update time. Every property setter stores a new value and reports it through
 * PropertyHasChanged only when the value actually differs. AddValidationRules registers a not-null
 * rule for every property, plus maximum-length rules on the two text fields. E9PollsFields lists
 * the same eleven property names, in declaration order.
 */
using System;
using ZENLENIA.Model.BusinessLayer.Validation;
using Common;
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9Polls : BusinessObjectBase
    {
        #region Fields
        /// <summary>
        /// Value-typed fields start at their defaults until set: 0 for the numbers, false for the
        /// flags and DateTime.MinValue for the dates.
        /// </summary>
        long _iD;
        long _groupID;
        string _subject;
        string _question;
        bool _autoClose;
        Common.Enums.PollCloseType _closeType;
        DateTime _expiryDate;
        long _maxVote;
        bool _announceResults;
        Common.Enums.PollStatus _status;
        DateTime _updateDate;

        
        #endregion
        #region Enums
        /// <summary>
        /// One member per property, spelled exactly like it, so member.ToString() yields the
        /// property name.
        /// </summary>
        public enum E9PollsFields
        {
            ID, GroupID, Subject, Question, 
            AutoClose, CloseType, ExpiryDate, MaxVote, AnnounceResults, Status, UpdateDate
        }

        #endregion        
        #region Properties
        public long ID
        {
            get { return _iD; }
            set
            {
                // Assigning the current value does nothing, so no change is reported. The string
                // setters compare text content, so an equal but separate string also reports
                // nothing.
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }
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
        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    PropertyHasChanged("Subject");
                }
            }
        }
        public string Question
        {
            get { return _question; }
            set
            {
                if (_question != value)
                {
                    _question = value;
                    PropertyHasChanged("Question");
                }
            }
        }
        public bool AutoClose
        {
            get { return _autoClose; }
            set
            {
                if (_autoClose != value)
                {
                    _autoClose = value;
                    PropertyHasChanged("AutoClose");
                }
            }
        }
        public Common.Enums.PollCloseType CloseType
        {
            get { return _closeType; }
            set
            {
                if (_closeType != value)
                {
                    _closeType = value;
                    PropertyHasChanged("CloseType");
                }
            }
        }
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set
            {
                if (_expiryDate != value)
                {
                    _expiryDate = value;
                    PropertyHasChanged("ExpiryDate");
                }
            }
        }
        public long MaxVote
        {
            get { return _maxVote; }
            set
            {
                if (_maxVote != value)
                {
                    _maxVote = value;
                    PropertyHasChanged("MaxVote");
                }
            }
        }
        public bool AnnounceResults
        {
            get { return _announceResults; }
            set
            {
                if (_announceResults != value)
                {
                    _announceResults = value;
                    PropertyHasChanged("AnnounceResults");
                }
            }
        }
        public Common.Enums.PollStatus Status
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
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    PropertyHasChanged("UpdateDate");
                }
            }
        }


        #endregion
        /// <summary>
        /// Each call adds one rule per line to ValidationRules, one not-null rule for each of the
        /// eleven properties.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("GroupID", "GroupID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Subject", "Subject"));
            // Subject may hold at most 250 characters.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Subject", "Subject", 250));
            ValidationRules.AddRules(new ValidateRuleNotNull("Question", "Question"));
            // int.MaxValue sets the length limit no lower than the largest possible string length.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Question", "Question", int.MaxValue));
            ValidationRules.AddRules(new ValidateRuleNotNull("AutoClose", "AutoClose"));
            ValidationRules.AddRules(new ValidateRuleNotNull("CloseType", "CloseType"));
            ValidationRules.AddRules(new ValidateRuleNotNull("ExpiryDate", "ExpiryDate"));
            ValidationRules.AddRules(new ValidateRuleNotNull("MaxVote", "MaxVote"));
            ValidationRules.AddRules(new ValidateRuleNotNull("AnnounceResults", "AnnounceResults"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Status", "Status"));
            ValidationRules.AddRules(new ValidateRuleNotNull("UpdateDate", "UpdateDate"));
        }
    }

}
