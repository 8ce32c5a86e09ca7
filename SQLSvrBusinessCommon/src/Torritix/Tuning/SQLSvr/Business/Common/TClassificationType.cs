namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// Use enum type instead of string value
	/// </summary>
	public enum TClassificationType
	{
		/// <summary>
		/// Default classification type
		/// </summary>
		Default = 0,
		/// <summary>
		/// Problematic SQL Classification type
		/// </summary>
		Problematic = 1,
		/// <summary>
		/// Complex SQL Classification type
		/// </summary>
		Complex = 2,
		/// <summary>
		/// Simple SQL Classification type
		/// </summary>
		Simple = 3,
		/// <summary>
		/// Invalid SQL Classification type
		/// </summary>
		Invalid = 4
	}
}
