namespace Torritix.Tuning.SQLSvr.Business.Common.Integration
{
	/// <summary>
	/// Feature to be opened
	/// </summary>
	public enum QAITFeature
	{
		/// <summary>
		/// Initialized state
		/// </summary>
		None,

		// performed single actions		
		/// <summary>
		/// Send To Lab
		/// </summary>
		SendToLab,

        /// <summary>
        /// Send To PlanControl
        /// </summary>
		SendToPlanControl,
		/// <summary>
		/// Send To SQLRewrite
		/// </summary>
		SendToSQLRewrite,
  		/// <summary>
		/// Send To OptimizeIndexes
		/// </summary>
		SendToOptimizeIndexes,
		/// <summary>
		/// Open Scanner
		/// </summary>
		OpenScanner,
        /// <summary>
		/// Open Manage PlanGuides
		/// </summary>
		OpenManagePlanGuides,
		/// <summary>
		/// Open UIA
		/// </summary>
		open_uia

	}
}
