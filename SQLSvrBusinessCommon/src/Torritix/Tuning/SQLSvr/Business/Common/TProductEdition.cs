namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// Product Edition
	/// </summary>
	public enum TProductEdition
	{
		/// <summary>
		/// Production edition
		/// </summary>
		Production,
		/// <summary>
		/// Trial edition
		/// </summary>
		Trial,
		/// <summary>
		/// Beta edition
		/// </summary>
		Beta
	}
}
