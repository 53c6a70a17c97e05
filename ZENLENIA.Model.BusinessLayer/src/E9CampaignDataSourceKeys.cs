#region
using System;
#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Immutable primary key of E9CampaignDataSource; ID can only be set through the constructor.
    /// </summary>
    public class E9CampaignDataSourceKeys
    {
        private long _iD = 0;

        public E9CampaignDataSourceKeys(long iD)
        {
            _iD = iD;
        }

        public long ID
        {
            get { return _iD; }
        }
    }
}
