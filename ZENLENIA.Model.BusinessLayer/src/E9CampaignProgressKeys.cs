using System;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// <para>Represents the keys of the <seealso cref="E9.Model.BusinessLayer.E9CampaignProgress"/> object.</para>
    /// </summary>
    public class E9CampaignProgressKeys
    {
        #region --> Constructor <-- 


        /// <summary>
        /// <para>Initializes a new instance of the <seealso cref="E9.Model.BusinessLayer.E9CampaignProgressKeys"/> class.</para>
        /// </summary>
        /// <param name="iD">Property of type <seealso cref="System.Int64"/></param>
        public E9CampaignProgressKeys(long iD)
        {

            // The key holds only the ID, so two keys with the same ID address the same progress
            // row.
            this._iD = iD;
        }
        #endregion


        #region --> Property Members <--

		/// <summary>
		/// Set once in the constructor and never changed afterwards.
		/// </summary>
		private long _iD;

		/// <summary>
        /// <para>Returns the ID.</para>
        /// </summary>
        public long ID
        {
            get
			{
				return this._iD;
            }
        }

        #endregion
    } // End of Class
}
