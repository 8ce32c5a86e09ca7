namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// For Main Tab's Actions
    /// </summary>
    public enum MainTabActions
    {
        /// <summary>
        /// Show Connection tab of main tab
        /// </summary>
        ShowConnection,
        /// <summary>
        /// Show Preferences tab of main tab
        /// </summary>
        ShowPrefernces,
        /// <summary>
        /// Update the Preferences inline limit
        /// </summary>
        UpdatePreferencesILevel,
          /// <summary>
        /// Show Preferences tab of main tab then set to 'Queue Execution Criteria'
        /// </summary>
        ShowPrefernces_QueueExeCriteria,
        /// <summary>
        /// Show Preferences tab of main tab then set to 'Optimize SQL // Optimize IL'
        /// </summary>
        ShowPrefernces_OptimizeOptimizeIL,
          /// <summary>
        /// Show Preferences tab of main tab then set to 'Optimize Indexes // Optimize IL'
        /// </summary>
        ShowPrefernces_OptimizeIndexIL,
          /// <summary>
        /// Show Preferences tab of main tab then set to 'Plan Control // Optimize IL'
        /// </summary>
        ShowPrefernces_OptimizePlanControlIL,
        /// <summary>
        /// Show Preferences tab of main tab then set to 'Parameterized plan control'
        /// </summary>
        ShowPrefernces_Parameterized,
        /// <summary>
        /// Show Experience Feedback tab of main tab
        /// </summary>
        ShowExperienceFeedback,
        /// <summary>
        /// Show Release Note
        /// </summary>
        ShowReleaseNote,
       /// <summary>
        /// Show Licensing tab of main tab
        /// </summary>
        ShowLicensing,
        /// <summary>
        /// Show About tab of the main tab.
        /// </summary>
        ShowAbout
    }
}
