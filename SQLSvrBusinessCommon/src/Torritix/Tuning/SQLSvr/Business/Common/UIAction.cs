namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
    /// Use the enum type instead of string.
	/// UI action enum
	/// </summary>
	public enum UIAction
	{
		/// <summary>
		/// Initial state
		/// </summary>
		None,
		/// <summary>
		/// Add
		/// </summary>
		Add,
		/// <summary>
		/// Delete
		/// </summary>
		Delete,
		/// <summary>
		/// Modify
		/// </summary>
		Modify,
		/// <summary>
		/// Clear
		/// </summary>
		Clear,
		/// <summary>
		/// Load
		/// </summary>
		Load
	}
}
