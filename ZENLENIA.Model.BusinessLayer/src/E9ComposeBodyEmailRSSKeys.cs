/*
 * Read-only key holding the ID of one E9ComposeBodyEmailRSS record, used for lookup and delete.
 */
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ComposeBodyEmailRSSKeys
    {
        private long _iD;

        public E9ComposeBodyEmailRSSKeys(long iD)
        {
            _iD = iD;
        }

        public long ID
        {
            get { return _iD; }
        }
    }
}
