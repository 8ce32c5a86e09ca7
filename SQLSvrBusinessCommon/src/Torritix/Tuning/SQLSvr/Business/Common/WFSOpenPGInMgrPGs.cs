using System.Collections.Generic;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Workflow Services. Open plan guides in PlanGuideMgr
    /// </summary>
    public struct WFSOpenPGInMgrPGs
    {
        /// <summary>
        /// Connection profile
        /// </summary>
        public string ConnectionProfile;
        /// <summary>
        /// Database name
        /// </summary>
        public string SetDatabase;

        /// <summary>
        /// PlanGuide list
        /// </summary>
        public List<string> PlanGuideList;
    }
}
