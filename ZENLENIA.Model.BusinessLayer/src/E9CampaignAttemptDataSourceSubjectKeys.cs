/*
 * A read-only key that holds a single int ID, which only the constructor sets.
 */
namespace ZENLENIA.Model.BusinessLayer
{
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;

	public class E9CampaignAttemptDataSourceSubjectKeys
	{
		private int _iD;
		
		public E9CampaignAttemptDataSourceSubjectKeys(int iD)
		{
			_iD = iD;
			
		}
		public int ID
		{
			get{return _iD;}
		}
	}
}
