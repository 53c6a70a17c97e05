using System;
using ZENLENIA.Model.BusinessLayer;

namespace ZENLENIA.Model.Application
{
    /// <summary>
    /// The campaign being run, shared by the engines (they copy it when they are created) and the progress window.
    /// </summary>
    public static class Wizards
    {
        public static E9Campaigns objCampaign;
        public static bool IsCampaignInprocess;
    }
}
