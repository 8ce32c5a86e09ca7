using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
	/// <summary>
	/// Column View Style, determine how stat value and 
	/// percentage value is shown in grid component.
	/// </summary>
	public enum PercentageColumnViewStyle
	{
		/// <summary>
		/// Show percentage value only
		/// </summary>
		Percentage,

		/// <summary>
		/// Show stat value only
		/// </summary>
		Value,

		/// <summary>
		/// Show stat value and percentage value at the same time.
		/// </summary>
		ValueAndPercentage
	}
}
