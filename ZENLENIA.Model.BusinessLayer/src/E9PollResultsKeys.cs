#region
using System;
#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Immutable primary key of E9PollResults; ID can only be set through the constructor.
    /// </summary>
    public class E9PollResultsKeys
    {
        private long _iD = 0;

        public E9PollResultsKeys(long iD)
        {
            _iD = iD;
        }

        public long ID
        {
            get { return _iD; }
        }
    }
}
