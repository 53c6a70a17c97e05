namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Encapsulates the primary keys for the object E9UploadedContents
    /// </summary>
    public class E9UploadedContentsKeys
    {
        /// <summary>
        /// Set only in the constructor and exposed without a setter, so a key cannot be pointed at
        /// another record after creation.
        /// </summary>
        private long _iD;

        /// <summary>
        /// Initializes a new instance of the <see cref="E9UploadedContentsKeys"/> class.
        /// </summary>
        /// <param name="iD">The ID.</param>
        public E9UploadedContentsKeys(long iD)
        {
            this._iD = iD;
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public long ID
        {
            get { return this._iD; }
        }
    }

}
