namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Lab UI modules define enum.
    /// </summary>
    public enum LabModules
    {
        /// <summary>
        /// Home module
        /// </summary>
        Home,
        /// <summary>
        /// Find Sql module
        /// </summary>
        FindSQL,
        /// <summary>
        /// Scanner module
        /// </summary>
        Scanner,
        /// <summary>
        /// SQLTuning 
        /// </summary>
        SQLTuning,
        /// <summary>
        /// Manager plan guides
        /// </summary>
        ManagePlanGuides,
        /// <summary>
        /// UIAdvisor
        /// </summary>
        UIA,
        /// <summary>
        /// Reports
        /// </summary>
        Reports,
        /// <summary>
        /// Support
        /// </summary>
        Support,
        /// <summary>
        /// Blank 
        /// </summary>
        Blank
    }
}
