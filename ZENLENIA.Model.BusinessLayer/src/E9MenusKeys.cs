/*
 * Wraps a single int ID, set once in the constructor and exposed read-only.
 */
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9MenusKeys
    {
        private int _iD;

        public E9MenusKeys(int iD)
        {
            _iD = iD;
        }

        public int ID
        {
            get { return _iD; }
        }
    }
}
