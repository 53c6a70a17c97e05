/*
 * Holds one poll option as a change-tracked business object: its ID, the owning poll's ID, the
 * option text and a sort number. Each setter stores a new value and calls PropertyHasChanged with
 * its own property name only when the value differs. AddValidationRules registers rules under
 * those same names.
 */
using System;
using Common;

namespace ZENLENIA.Model.BusinessLayer
{
	public class E9PollOptions: BusinessObjectBase
	{		
		#region Private Fields
		
		private  Int64 _iD;
		private  Int64 _pollID;
		private  string _text;
        private  int _orderID;
		#endregion
		
		#region Public Properties		
				
		public Int64 ID
		{					
			get { return _iD; }
			set
			{
				// Assigning the current value again changes nothing and raises no change
				// notification.
				if (!_iD.Equals(value))
				{
					_iD = value;
					PropertyHasChanged("ID");
				}
			}
		}
				
		public Int64 PollID
		{					
			get { return _pollID; }
			set
			{
				if (!_pollID.Equals(value))
				{
					_pollID = value;
					PropertyHasChanged("PollID");
				}
			}
		}
				
		public string Text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value;
					PropertyHasChanged("Text");
				}
			}
		}
				
		public int OrderID
		{					
			get { return _orderID; }
			set
			{
				if (!_orderID.Equals(value))
				{
					_orderID = value;
					PropertyHasChanged("OrderID");
				}
			}
		}
		
		#endregion
		
		#region Validation Rules
		
		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("ID", "ID"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("PollID", "PollID"));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("Text", "Text"));
            // Int32.MaxValue is the largest length a string can have, so this limit is never
            // exceeded and Text is bounded here only by the not-null rule.
            ValidationRules.AddRules(new Validation.ValidateRuleStringMaxLength("Text", "Text", Int32.MaxValue));
			ValidationRules.AddRules(new Validation.ValidateRuleNotNull("OrderID", "OrderID"));
        }
        
        #endregion  
        
        #region Public Enums
    
        public enum E9PollOptionsFields
        {
            ID,
            PollID,
            Text,
            OrderID
        }    
        #endregion 
    }
}
