namespace Torritix.Tuning.SQLSvr.Business.Common.Integration
{
	/// <summary>
	/// Action is a master one
	/// </summary>
	public enum QAITAction
	{
		/// <summary>
		/// Initialized state
		/// </summary>
		None, 
		// performed actions		
		/// <summary>
		/// SingleIndex
		/// </summary>
		SingleIndex, 
		/// <summary>
		/// Rewrite
		/// </summary>
		Rewrite, 
		/// <summary>
		/// Auto Optimize
		/// </summary>
		AutoOptimize,
		/// <summary>
		/// Rewrite And Index
		/// </summary>
		RewriteAndIndex
	}
}
