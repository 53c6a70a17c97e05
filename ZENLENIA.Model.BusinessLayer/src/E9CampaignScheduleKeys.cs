/*
 * A read-only key that holds one long ID, fixed at construction and exposed through ID.
 */
namespace ZENLENIA.Model.BusinessLayer
{
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;

	public class E9CampaignScheduleKeys
	{
		private long _iD;
		
		public E9CampaignScheduleKeys(long iD)
		{
			_iD = iD;
			
		}
		public long ID
		{
			get{return _iD;}
		}
	}
}
