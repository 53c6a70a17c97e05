namespace ZENLENIA.Model.BusinessLayer
{
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;

	/// <summary>
	/// Immutable wrapper for the primary key of a group record; the ID is fixed at construction and
	/// has no setter.
	/// </summary>
	public class E9GroupsKeys
	{
		private long _iD;
		
		public E9GroupsKeys(long iD)
		{
			_iD = iD;
			
		}
		public long ID
		{
			get{return _iD;}
		}
	}
}
