/*
 * Maps a ProductModule value to its display label. Some labels are literals and others are read
 * from a resource class. The report variant reads rcCommon_TempForReport and the other reads
 * rcCommon. Each method starts with an empty result and returns it for any value without a case,
 * so callers must handle an empty string.
 */
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Find out which local resource (rcCommon.?) we need.
	/// This class is added for CommonLocalized in Jira DT-1824 to override Product Module in English
	/// </summary>
	public static class TProductModule_ToString_TempForReport
	{
		/// <summary>
		/// English-report variant of the module labels; values not listed, including FindSQL,
		/// return an empty string.
		/// </summary>
		public static string Text(TBaseCommon.ProductModule aPM)
		{
			// Stays empty for values with no case, such as FindSQL.
			string result = "";
			switch (aPM)
			{
				case TBaseCommon.ProductModule.TOAD: result = "Toad"; break;
				case TBaseCommon.ProductModule.SQLNav: result = "SQL Nav"; break;
				// PA and Foglight give the identical literal, so the label cannot tell them apart.
				case TBaseCommon.ProductModule.PA: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.SQLab: result = rcCommon_TempForReport.PM_SQLab; break;
				case TBaseCommon.ProductModule.GlobalIndexing: result = rcCommon_TempForReport.PM_GlobalIndexing; break;
				case TBaseCommon.ProductModule.ManagePlans: result = rcCommon_TempForReport.PM_ManagePlans; break;
				case TBaseCommon.ProductModule.Analyzer: result = rcCommon_TempForReport.PM_Analyzer; break;
				case TBaseCommon.ProductModule.Inspector: result = rcCommon_TempForReport.PM_Inspector; break;
				case TBaseCommon.ProductModule.Scanner: result = rcCommon_TempForReport.PM_Scanner; break;
				case TBaseCommon.ProductModule.BenchmarkFactory: result = "Benchmark Factory"; break;
				case TBaseCommon.ProductModule.UserInput: result = rcCommon_TempForReport.PM_UserInput; break;
				// BatchOptimizer and Queue share one label.
				case TBaseCommon.ProductModule.BatchOptimizer:
				case TBaseCommon.ProductModule.Queue: result = rcCommon_TempForReport.PM_BatchOptimizer; break;
				case TBaseCommon.ProductModule.Spotlight: result = "Spotlight"; break;
				case TBaseCommon.ProductModule.SpotlightRAC: result = "Spotlight RAC"; break;
				// Foglight and PA show the same label.
				case TBaseCommon.ProductModule.Foglight: result = "Foglight Performance Investigator"; break;
				// Unknown gets a real resource label, unlike unmatched values, which give an empty
				// string.
				case TBaseCommon.ProductModule.Unknown: result = rcCommon_TempForReport.PM_Unknown; break;
				case TBaseCommon.ProductModule.SingleOptimizer: result = rcCommon_TempForReport.PM_SingleOptimizer; break;
				case TBaseCommon.ProductModule.SQLsvr_ManagePlanGuides: result = rcCommon_TempForReport.PM_ManagePlanGuides; break;
				case TBaseCommon.ProductModule.UIA: result = rcCommon_TempForReport.PM_UIA; break;
			}
			return result;
		}
	}
	
	/// <summary>
	/// Same mapping as the report variant with identical literals. Only the resource source
	/// differs, plus the extra FindSQL case.
	/// </summary>
	public static class TProductModule_ToString
	{
		/// <summary>
		/// Localised module label. It differs from the report variant only by using rcCommon and by
		/// also handling FindSQL; any other value gives an empty string.
		/// </summary>
		public static string Text(TBaseCommon.ProductModule aPM)
		{
			string result = "";
			switch (aPM)
			{
				case TBaseCommon.ProductModule.TOAD: result = "Toad"; break;
				case TBaseCommon.ProductModule.SQLNav: result = "SQL Nav"; break;
				case TBaseCommon.ProductModule.PA: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.SQLab: result = rcCommon.PM_SQLab; break;
				case TBaseCommon.ProductModule.GlobalIndexing: result = rcCommon.PM_GlobalIndexing; break;
				case TBaseCommon.ProductModule.ManagePlans: result = rcCommon.PM_ManagePlans; break;
				case TBaseCommon.ProductModule.Analyzer: result = rcCommon.PM_Analyzer; break;
				case TBaseCommon.ProductModule.Inspector: result = rcCommon.PM_Inspector; break;
				case TBaseCommon.ProductModule.Scanner: result = rcCommon.PM_Scanner; break;
				case TBaseCommon.ProductModule.BenchmarkFactory: result = "Benchmark Factory"; break;
				case TBaseCommon.ProductModule.UserInput: result = rcCommon.PM_UserInput; break;
				// Falls through, so both values show the BatchOptimizer resource label.
				case TBaseCommon.ProductModule.BatchOptimizer:
				case TBaseCommon.ProductModule.Queue: result = rcCommon.PM_BatchOptimizer; break;
				case TBaseCommon.ProductModule.Spotlight: result = "Spotlight"; break;
				case TBaseCommon.ProductModule.SpotlightRAC: result = "Spotlight RAC"; break;
				case TBaseCommon.ProductModule.Foglight: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.Unknown: result = rcCommon.PM_Unknown; break;
				case TBaseCommon.ProductModule.SingleOptimizer: result = rcCommon.PM_SingleOptimizer; break;
				case TBaseCommon.ProductModule.SQLsvr_ManagePlanGuides: result = rcCommon.PM_ManagePlanGuides; break;
				case TBaseCommon.ProductModule.UIA: result = rcCommon.PM_UIA; break;
				// The only case not present in the report variant.
				case TBaseCommon.ProductModule.FindSQL: result = rcCommon.PM_FindSQL; break;
			}
			return result;
		}
	}
}
