namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// A few objects are scanable... 
	/// </summary>
	public enum TScannableObjectTypes
	{
		/// <summary>
		/// Inline Functions
		/// </summary>
		InlineFunctions,
		/// <summary>
		/// Procedures
		/// </summary>
		Procedures,
		/// <summary>
		/// Scalar Functions
		/// </summary>
		ScalarFunctions,
		/// <summary>
		/// Table Functions
		/// </summary>
		TableFunctions,
		/// <summary>
		/// Trigger
		/// </summary>
		Trigger,
        /// <summary>
        /// Views
        /// </summary>
		Views
	}
}
