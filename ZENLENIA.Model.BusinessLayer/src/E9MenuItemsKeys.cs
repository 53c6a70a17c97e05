#region
using System;
#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Immutable primary key of E9MenuItems; ID can only be set through the constructor.
    /// </summary>
    public class E9MenuItemsKeys
    {
        private int _iD = 0;

        public E9MenuItemsKeys(int iD)
        {
            _iD = iD;
        }

        public int ID
        {
            get { return _iD; }
        }
    }
}
