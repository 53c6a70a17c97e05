namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This class provides BusinessObject's primary keys.
    /// </summary>
    public class E9PollOptionsKeys
    {
        /// <summary>
        /// Single primary key value used to look up or delete one poll option row.
        /// </summary>
        private long _iD;
        /// <summary>
        /// Create an instance of Keys.
        /// </summary>
		public E9PollOptionsKeys(long iD)
        {
            // The key is fixed at construction; the ID property has no setter.
            _iD = iD;
        }

        /// <summary>
        /// Returns ID field.
        /// </summary>
        public long ID
        {
            get { return _iD; }
        }
    }
}
