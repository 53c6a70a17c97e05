/*
 * Holds the campaign ID that E9CampaignsSql uses to select or delete one row; it is fixed at
 * construction.
 */
using ZENLENIA.Model.BusinessLayer.Validation;
using Common;
namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignsKeys
    {
        #region Fields   
          long _iD;

        #endregion
        public E9CampaignsKeys(long iD)
        {
            _iD = iD;
        }

        #region Properties
        public long ID
        {
            get { return _iD; }
        }
        #endregion
    }
}
