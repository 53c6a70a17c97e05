/*
 * Wraps a single long ID, set once in the constructor and exposed through a read-only property.
 */
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9EventRegistrantsExportSettingsKeys
    {
        private long _iD;

        public E9EventRegistrantsExportSettingsKeys(long iD)
        {
            _iD = iD;
        }

        public long ID
        {
            get { return _iD; }
        }
    }
}
