/*
 * A single-field key: a long ID passed to the constructor and read back through ID, with no
 * setter.
 */
namespace ZENLENIA.Model.BusinessLayer
{
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;

	public class E9ComposeBodyEmailMenuKeys
	{
		private long _iD;
		
		public E9ComposeBodyEmailMenuKeys(long iD)
		{
			_iD = iD;
			
		}
		public long ID
		{
			get{return _iD;}
		}
	}
}
