namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Business keys for ZENLENIA ComposeBodyAttachments
	/// </summary>
	public class E9ComposeBodyAttachmentsKeys
	{
		/// <summary>
		/// Holds the long ID used to look up and delete a single record.
		/// </summary>
		private long _iD;		
        /// <summary>
        /// Parametrized constructor for setting primary keys
        /// </summary>
                  
        public E9ComposeBodyAttachmentsKeys(long iD)
		{			
			// Set only here, so the key cannot change after construction.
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
