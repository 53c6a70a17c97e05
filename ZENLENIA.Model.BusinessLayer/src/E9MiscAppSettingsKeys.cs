/*
 * Wraps one int ID set only through the constructor; the ID property has no setter, so the key
 * cannot change once created.
 */
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9MiscAppSettingsKeys
    {
        #region Data Members
        int _iD;
        #endregion Data Members

        #region Methods
        public E9MiscAppSettingsKeys(int iD)
        {
            _iD = iD;
        }
        #endregion Methods

        #region Properties
        public int ID
        {
            get { return _iD; }
        }
        #endregion Properties
    }
}
