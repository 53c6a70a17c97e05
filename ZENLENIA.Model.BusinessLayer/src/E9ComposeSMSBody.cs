/*
 * Holds a record with an ID, caption, text and a long counter as a change-tracked business object.
 * Setters notify the base class only on a real change. AddValidationRules registers not-null
 * checks for all four properties, plus a length rule with argument int.MaxValue on Text alone.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENLENIA.Model.BusinessLayer.DataLayer;
				 using ZENLENIA.Model.BusinessLayer.Validation;
				 
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9ComposeSMSBody : BusinessObjectBase
	{
		#region Attributes
		private long _iD;
		private string _caption;
		private string _text;
		private long _sent;

		#endregion
		
		#region Properties	
		public long ID
		{
			get { return _iD; }
			set
			{
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged(E9ComposeSMSBodyFields.ID.ToString());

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
					PropertyHasChanged(E9ComposeSMSBodyFields.Caption.ToString());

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
					PropertyHasChanged(E9ComposeSMSBodyFields.Text.ToString());

				}
			}
		}
		/// <summary>
		/// Sent is a long here, while the Sent counter of E9DataSourceCollection is an int.
		/// </summary>
		public long Sent
		{
			get { return _sent; }
			set
			{
				if (_sent != value)
				{
					_sent = value;
					PropertyHasChanged(E9ComposeSMSBodyFields.Sent.ToString());

				}
			}
		}
		#endregion

		internal override void AddValidationRules()
		{
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", E9ComposeSMSBodyFields.ID.ToString()));
			// Caption gets only a not-null rule and no length rule, unlike Text below.
			ValidationRules.AddRules(new ValidateRuleNotNull("Caption", E9ComposeSMSBodyFields.Caption.ToString()));
			ValidationRules.AddRules(new ValidateRuleNotNull("Text", E9ComposeSMSBodyFields.Text.ToString()));
			ValidationRules.AddRules(new ValidateRuleStringMaxLength("Text", E9ComposeSMSBodyFields.Text.ToString(), int.MaxValue));
			ValidationRules.AddRules(new ValidateRuleNotNull("Sent", E9ComposeSMSBodyFields.Sent.ToString()));
		}
		
	#region Fields
	public enum E9ComposeSMSBodyFields
	{
		ID, 
		Caption, 
		Text, 
		Sent, 
	}
	#endregion

	}
}
