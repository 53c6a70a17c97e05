/*
 * Holds a menu's int ID, long group ID, name and a MenuAlignment value from Common.Enums as a
 * change-tracked business object. Each setter calls PropertyHasChanged with the enum member name
 * only on a real change. AddValidationRules adds not-null rules for all four properties and a
 * length rule with argument 500 on MenuName.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 using Common.Enums;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9Menus : BusinessObjectBase
	{
		#region Attributes
		private int _iD;
		private long _groupID;
		private string _menuName;
		private MenuAlignment _alignment;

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
					PropertyHasChanged(E9MenusFields.ID.ToString());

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
					PropertyHasChanged(E9MenusFields.GroupID.ToString());

				}
			}
		}
		public string MenuName
		{
			get { return _menuName; }
			set
			{
				if (_menuName != value)
				{
					_menuName = value;
					PropertyHasChanged(E9MenusFields.MenuName.ToString());

				}
			}
		}
		/// <summary>
		/// Alignment is compared with != like the other properties, so assigning the value it
		/// already holds reports no change.
		/// </summary>
		public MenuAlignment Alignment
		{
			get { return _alignment; }
			set
			{
				if (_alignment != value)
				{
					_alignment = value;
					PropertyHasChanged(E9MenusFields.Alignment.ToString());

				}
			}
		}
		#endregion

		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9MenusFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("GroupID", E9MenusFields.GroupID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("MenuName", E9MenusFields.MenuName.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("MenuName", E9MenusFields.MenuName.ToString(), 500));
			ValidationRules.AddRules(new ValidateRuleNotNull("Alignment", E9MenusFields.Alignment.ToString()));
		}
		
	#region Fields
	public enum E9MenusFields
	{
		ID, 
		GroupID, 
		MenuName, 
		Alignment, 
	}
	#endregion

	}
}
