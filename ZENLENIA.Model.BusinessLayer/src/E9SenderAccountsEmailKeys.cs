namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Represents the primary key of the E9SenderAccountsEmail record
    /// </summary>
    public class  E9SenderAccountsEmailKeys
    {
        private long _iD;
        /// <summary>
        /// The key wraps only the ID and is read-only after construction.
        /// </summary>
        public E9SenderAccountsEmailKeys(long iD)
        {
            this._iD = iD;
        }
        public long ID
        {
            get{return this._iD;}
        }
    }
}
