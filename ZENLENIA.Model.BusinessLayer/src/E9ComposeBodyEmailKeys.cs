using ZENLENIA.Model.BusinessLayer.Validation;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This class represents the primary key(s) for the table E9ComposeBodyEmail.
    /// </summary>
    public class E9ComposeBodyEmailKeys
    {
        private long _iD;

        /// <summary>
        /// Wraps the single ID column that forms the primary key.
        /// </summary>
        public E9ComposeBodyEmailKeys(long iD)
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
