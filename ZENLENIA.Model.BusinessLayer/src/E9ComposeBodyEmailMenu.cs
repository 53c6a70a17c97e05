/*
 * Holds one E9ComposeBodyEmailMenu record (an ID, a ComposeEmailID, a MenuID, an alignment, a
 * style name and a position) as a change-tracked business object, together with a small key class
 * that carries an ID. Each setter stores the value and calls PropertyHasChanged only when it
 * differs from the current one. AddValidationRules requires every field and also caps StyleName at
 * 500 characters.
 */
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.BusinessLayer.Validation;
using Common;
using Common.Enums;
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9ComposeBodyEmailMenu : BusinessObjectBase // `Auto Generated
	{
        #region Field Region
		/// <summary>
		/// Member names match the property names one for one.
		/// </summary>
		public enum E9ComposeBodyEmailMenuFields
		{
			ID,
			ComposeEmailID,
			MenuID,
			Alignment,
			StyleName,
			Position,
		}
        private long _iD = 0; // `Auto Generated
        private long _composeEmailID = 0; // `Auto Generated
        private int _menuID = 0; // `Auto Generated
        /// <summary>
        /// Alignment and Position start at their enum's zero value until they are set.
        /// </summary>
        private MenuAlignment _alignment; // `Auto Generated
        /// <summary>
        /// The only reference-typed field, and it starts null, while the numeric fields start at 0.
        /// </summary>
        private string _styleName; // `Auto Generated
        private MenuPosition _position; // `Auto Generated

        #endregion Field Region
        #region Property Region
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
					PropertyHasChanged("ID"); // `Auto Generated
				}
			}
		}
		public long ComposeEmailID
		{
			get
			{
			    return _composeEmailID;
			}
			set
			{
				if (_composeEmailID != value)
				{
					_composeEmailID = value;
					PropertyHasChanged("ComposeEmailID"); // `Auto Generated
				}
			}
		}
		public int MenuID
		{
			get
			{
			    return _menuID;
			}
			set
			{
				if (_menuID != value)
				{
					_menuID = value;
					PropertyHasChanged("MenuID"); // `Auto Generated
				}
			}
		}
		public MenuAlignment Alignment
		{
			get
			{
			    return _alignment;
			}
			set
			{
				if (_alignment != value)
				{
					_alignment = value;
					PropertyHasChanged("Alignment"); // `Auto Generated
				}
			}
		}
		public string StyleName
		{
			get
			{
			    return _styleName;
			}
			set
			{
				// String != compares contents, so assigning an equal string built elsewhere raises
				// no change.
				if (_styleName != value)
				{
					_styleName = value;
					PropertyHasChanged("StyleName"); // `Auto Generated
				}
			}
		}
		public MenuPosition Position
		{
			get
			{
			    return _position;
			}
			set
			{
				if (_position != value)
				{
					_position = value;
					PropertyHasChanged("Position"); // `Auto Generated
				}
			}
		}
        #endregion Property Region
        #region ValidationRules Region

        /// <summary>
        /// StyleName gets two rules: it must be set, and it may hold at most 500 characters.
        /// </summary>
        internal override void AddValidationRules()
        {
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("ComposeEmailID", "ComposeEmailID")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("MenuID", "MenuID")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("Alignment", "Alignment")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("StyleName", "StyleName")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("StyleName", "StyleName", 500)); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("Position", "Position")); // `Auto Generated
        }

        #endregion ValidationRules
		
    }
	/// <summary>
	/// Carries one int ID, set by the constructor and read-only afterwards.
	/// </summary>
	public class E9ComposeBodyEmailEventKeys
	{
		private int _iD;
		public E9ComposeBodyEmailEventKeys(int iD)
		{
			_iD = iD;
		}
		public int ID
		{
			get
			{
				return _iD;
			}
		}
	}

}
