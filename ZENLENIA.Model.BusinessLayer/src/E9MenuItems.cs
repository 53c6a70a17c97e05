/*
 * Holds one menu entry (an int ID and menu ID, caption and URL strings, an order number and an
 * active flag) as a change-tracked business object. Its setters report a change under the enum
 * member name only when the value actually differs. AddValidationRules registers not-null rules
 * for all six properties and length rules on the two strings, with 500 as the argument for Caption
 * and 2000 for URL.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9MenuItems : BusinessObjectBase
	{
		#region Attributes
		/// <summary>
		/// The ids here are int, whereas E9Menus.GroupID and the ids of the compose and data source
		/// classes are long.
		/// </summary>
		private int _iD;
		private int _menuID;
		private string _caption;
		private string _uRL;
		private int _orderID;
		private bool _active;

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
					PropertyHasChanged(E9MenuItemsFields.ID.ToString());

				}
			}
		}
		public int MenuID
		{
			get { return _menuID; }
			set
			{
				if (_menuID != value)
				{
					_menuID = value;
					PropertyHasChanged(E9MenuItemsFields.MenuID.ToString());

				}
			}
		}
		public string Caption
		{
			get { return _caption; }
			set
			{
				if (_caption != value)
				{
					_caption = value;
					PropertyHasChanged(E9MenuItemsFields.Caption.ToString());

				}
			}
		}
		public string URL
		{
			get { return _uRL; }
			set
			{
				if (_uRL != value)
				{
					_uRL = value;
					PropertyHasChanged(E9MenuItemsFields.URL.ToString());

				}
			}
		}
		public int OrderID
		{
			get { return _orderID; }
			set
			{
				if (_orderID != value)
				{
					_orderID = value;
					PropertyHasChanged(E9MenuItemsFields.OrderID.ToString());

				}
			}
		}
		public bool Active
		{
			get { return _active; }
			set
			{
				if (_active != value)
				{
					_active = value;
					PropertyHasChanged(E9MenuItemsFields.Active.ToString());

				}
			}
		}
		#endregion

		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9MenuItemsFields.ID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("MenuID", E9MenuItemsFields.MenuID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Caption", E9MenuItemsFields.Caption.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("Caption", E9MenuItemsFields.Caption.ToString(), 500));
			ValidationRules.AddRules(new ValidateRuleNotNull("URL", E9MenuItemsFields.URL.ToString()));
			// URL's length argument of 2000 is four times the 500 used for Caption and for
			// E9Menus.MenuName.
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("URL", E9MenuItemsFields.URL.ToString(), 2000));
			ValidationRules.AddRules(new ValidateRuleNotNull("OrderID", E9MenuItemsFields.OrderID.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Active", E9MenuItemsFields.Active.ToString()));
		}
		
	#region Fields
	/// <summary>
	/// Member names double as the strings passed to PropertyHasChanged and to every rule.
	/// </summary>
	public enum E9MenuItemsFields
	{
		ID, 
		MenuID, 
		Caption, 
		URL, 
		OrderID, 
		Active, 
	}
	#endregion

	}
}
