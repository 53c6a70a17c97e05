namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Business keys for ZENLENIA CampaignSenderAccountsEmail
	/// </summary>
	public class E9CampaignSenderAccountsEmailKeys
	{
		/// <summary>
		/// Holds the long ID that identifies a single record.
		/// </summary>
		private long _iD;		
        /// <summary>
        /// Parametrized constructor for setting primary keys
        /// </summary>
                  
        public E9CampaignSenderAccountsEmailKeys(long iD)
		{			
			// The key is read-only once constructed.
			_iD = iD;		
		}
		/// <summary>
		/// Value for ID
		/// </summary>
		public long ID
		{
			get { return _iD; }
		}
	}
}
