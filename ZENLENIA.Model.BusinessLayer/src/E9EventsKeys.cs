using System;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// The Primary Keys for table E9_Events
    /// </summary>
    public class E9EventsKeys
    {
        /// <summary>
        /// Set only by the constructor, so a key cannot change after creation.
        /// </summary>
        private Int64 _iD;
        
        public E9EventsKeys(Int64 iD)
        {
            _iD = iD;
        }
        
        /// <summary>
        /// Primary Key for table E9_Events.
        /// </summary>
        public Int64 ID
        {
            get { return _iD; }
		}
    }
}
