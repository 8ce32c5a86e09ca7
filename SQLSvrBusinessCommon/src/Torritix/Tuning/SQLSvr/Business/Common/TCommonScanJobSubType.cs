namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// Scan job sub types; Trace file is a job type to quickly copy from trace file without trace file's support 
	/// </summary>
	public enum TCommonScanJobSubType
	{
		/// <summary>
		/// Uninitialize state
		/// </summary>
		NOTAssigned = -1,
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// Default
		/// </summary>
		Default,
		/// <summary>
		/// Inline Function
		/// </summary>
		InlineFunction,
		/// <summary>
		/// Procedure
		/// </summary>
		Procedure,
		/// <summary>
		/// Rule
		/// </summary>
		Rule,
		/// <summary>
		/// Scalar Function
		/// </summary>
		ScalarFunction,
		/// <summary>
		/// Table Function
		/// </summary>
		TableFunction,
		/// <summary>
		/// Trigger
		/// </summary>
		Trigger,
		/// <summary>
		/// View
		/// </summary>
		View,
		/// <summary>
		/// Binary
		/// </summary>
		Binary,
		/// <summary>
		/// Cobol
		/// </summary>
		Cobol,
		/// <summary>
		/// TraceFile
		/// </summary>
		TraceFile,
		/// <summary>
		/// TraceTable
		/// </summary>
		TraceTable
	}
}
