using System;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    #region AdvanedOption

    /// <summary>
    /// Advanced search options shown on the Advanced tab of the UI.
    /// </summary>
    public class AdvancedOption  // naming 'SearchSpace' is bit confusing because we don't show it this way in UI or Config file
    {
        /// <summary>
        /// used to Advance options tab, which is hidden by default and UI requested to modify the UI design with avance tab badcause it 
        /// tells a meaning of 'advanced'. we only need recomend indexes number to control the data volume. according the meaning of 
        /// advanced concept, which make sense.
        /// </summary>
        public int MaxLenCompositeIndex;
        /// <summary>
        /// used to Advance options tab, which is hidden by default and UI requested to modify the UI design with avance tab badcause it 
        /// tells a meaning of 'advanced'. so, for now, this option is invalid.
        /// </summary>
        public int MaxNumIndex;
        /// <summary>
        /// used to capture the tag Auto Config --> Clustered Index from WorkLoadConfigDataSet's xml to Advance options tab.
        /// </summary>
        public bool RecommendClusteredIndexes;
    }
    #endregion
}
