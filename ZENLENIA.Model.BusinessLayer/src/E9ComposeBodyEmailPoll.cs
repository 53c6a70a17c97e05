/*
 * Holds three long identifiers as a change-tracked business object. Each setter stores a new value
 * only when it differs from the current one, then reports the change to the base class under the
 * matching enum member's name. AddValidationRules registers a not-null rule per property using
 * those same names.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9ComposeBodyEmailPoll : BusinessObjectBase
	{
		#region Attributes
		private long _iD;
		private long _messageID;
		private long _pollID;

		#endregion
		
		#region Properties	
		public long ID
		{
			get { return _iD; }
			set
			{
				// Assigning an equal value skips PropertyHasChanged, so re-setting the same ID
				// does not count as a change.
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged(E9ComposeBodyEmailPollFields.ID.ToString());

				}
			}
		}
		public long MessageID
		{
			get { return _messageID; }
			set
			{
				if (_messageID != value)
				{
					_messageID = value;
					PropertyHasChanged(E9ComposeBodyEmailPollFields.MessageID.ToString());

				}
			}
		}
		public long PollID
		{
			get { return _pollID; }
			set
			{
				if (_pollID != value)
				{
					_pollID = value;
					PropertyHasChanged(E9ComposeBodyEmailPollFields.PollID.ToString());

				}
			}
		}
		#endregion

		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9ComposeBodyEmailPollFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("MessageID", E9ComposeBodyEmailPollFields.MessageID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("PollID", E9ComposeBodyEmailPollFields.PollID.ToString()));
		}
		
	#region Fields
	public enum E9ComposeBodyEmailPollFields
	{
		ID, 
		MessageID, 
		PollID, 
	}
	#endregion

	}
}
