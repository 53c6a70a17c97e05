/*
 * Wraps one long ID set only through the constructor; the ID property has no setter, so the key
 * never changes after creation.
 */
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ContactFiltersKeys
    {
        #region Data Members
        long _iD;
        #endregion Data Members

        #region Methods
        public E9ContactFiltersKeys(long iD)
        {
            _iD = iD;
        }
        #endregion Methods

        #region Properties
        public long ID
        {
            get { return _iD; }
        }
        #endregion Properties
    }
}
