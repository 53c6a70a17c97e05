/*
 * Immutable wrapper around a single Int64 ID, set only through the constructor.
 */
#region
using System;
#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignStatsKeys
    {
        private Int64 _iD = 0;

        public E9CampaignStatsKeys(Int64 iD)
        {
            _iD = iD;
        }

        public Int64 ID
        {
            get { return _iD; }
        }
    }
}
