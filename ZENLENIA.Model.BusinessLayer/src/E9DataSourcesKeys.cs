namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    ///  This class represents the primary key(s) for the table E9DataSources.
    /// </summary>
    public class E9DataSourcesKeys
    {
        private long _iD;

        /// <summary>
        /// Wraps the single ID column that forms the primary key of E9DataSources.
        /// </summary>
        public E9DataSourcesKeys(long iD)
        {
            _iD = iD;
        }

        /// <summary>
        /// Gets the value for supposed to corresponding database column.
        /// </summary>
        public long ID
        {
            get { return _iD; }
        }
    }
}
