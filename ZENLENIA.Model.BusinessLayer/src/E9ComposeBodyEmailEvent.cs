/*
 * Holds one pairing of a message ID and an event ID with its own ID, tracking changes through
 * BusinessObjectBase. Each setter stores a value and notifies only when it differs from the
 * current one.
 */
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Links one message to one event by their IDs. Setters flag a field only when its value
	/// changes.
	/// </summary>
	public class E9ComposeBodyEmailEvent : BusinessObjectBase
	{
		#region Attributes
		/// <summary>
		/// ID is an int while the two linked IDs are long.
		/// </summary>
		private int _iD;
		private long _messageID;
		private long _eventID;

		#endregion

		#region Properties
		public int ID
		{
			get { return _iD; }
			set
			{
				if (_iD != value)
				{
					_iD = value;
					// The change name comes from the nested enum, so it stays tied to the enum
					// member rather than a typed string.
					PropertyHasChanged(E9ComposeBodyEmailEventFields.ID.ToString());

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
					PropertyHasChanged(E9ComposeBodyEmailEventFields.MessageID.ToString());

				}
			}
		}
		public long EventID
		{
			get { return _eventID; }
			set
			{
				if (_eventID != value)
				{
					_eventID = value;
					PropertyHasChanged(E9ComposeBodyEmailEventFields.EventID.ToString());

				}
			}
		}
		#endregion

		internal override void AddValidationRules()
		{
			// The first argument is a literal string and the second comes from the enum.
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9ComposeBodyEmailEventFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("MessageID", E9ComposeBodyEmailEventFields.MessageID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("EventID", E9ComposeBodyEmailEventFields.EventID.ToString()));
		}

	#region Fields
	/// <summary>
	/// The enum is nested in the class, so code outside refers to it as
	/// E9ComposeBodyEmailEvent.E9ComposeBodyEmailEventFields.
	/// </summary>
	public enum E9ComposeBodyEmailEventFields
	{
		ID,
		MessageID,
		EventID,
	}
	#endregion

	}
}
