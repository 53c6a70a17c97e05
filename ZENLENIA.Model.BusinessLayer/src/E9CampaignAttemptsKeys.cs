/*
 * Wraps one 64-bit ID as a key object; the constructor sets the value and afterwards it can only
 * be read.
 */
using System;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignAttemptsKeys
    {
        private Int64 _iD;
        public E9CampaignAttemptsKeys(Int64 iD)
        {
            this._iD = iD;
        }
        public Int64 ID
        {
            get
            {
                return _iD;
            }
        }
    }
}
