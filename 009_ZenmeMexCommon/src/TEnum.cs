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
		/// English-report variant of the module labels; values not listed, including FINDSQL,
		/// return an empty string.
		/// </summary>
		public static string Text(TBaseCommon.ProductModule aPM)
		{
			string result = "";
			switch (aPM)
			{
				// Product names stay fixed English strings; other modules come from the report
				// resources.
				case TBaseCommon.ProductModule.TOAD: result = "Toad"; break;
				case TBaseCommon.ProductModule.SQL_NAV: result = "SQL Nav"; break;
				case TBaseCommon.ProductModule.FOGLIGHT_PI: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.SQLABX: result = rcCommon_TempForReport.PM_SQLab; break;
				case TBaseCommon.ProductModule.GLOBAL_IX: result = rcCommon_TempForReport.PM_GlobalIndexing; break;
				case TBaseCommon.ProductModule.MANAGE_PLANS: result = rcCommon_TempForReport.PM_ManagePlans; break;
				case TBaseCommon.ProductModule.ANALYZER: result = rcCommon_TempForReport.PM_Analyzer; break;
				case TBaseCommon.ProductModule.INSPECTOR: result = rcCommon_TempForReport.PM_Inspector; break;
				case TBaseCommon.ProductModule.SCANNER: result = rcCommon_TempForReport.PM_Scanner; break;
				case TBaseCommon.ProductModule.BENCHMARK_FACTORY: result = "Benchmark Factory"; break;
				case TBaseCommon.ProductModule.USER_INPUT: result = rcCommon_TempForReport.PM_UserInput; break;
				// BATCH_OPTIMIZER and DGKIT share one label.
				case TBaseCommon.ProductModule.BATCH_OPTIMIZER:
				case TBaseCommon.ProductModule.DGKIT: result = rcCommon_TempForReport.PM_BatchOptimizer; break;
				case TBaseCommon.ProductModule.SPOTLIGHT: result = "Spotlight"; break;
				case TBaseCommon.ProductModule.SPOTLIGHT_RAC: result = "Spotlight RAC"; break;
				// FOGLIGHT and FOGLIGHT_PI show the same label.
				case TBaseCommon.ProductModule.FOGLIGHT: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.UNKNOWN: result = rcCommon_TempForReport.PM_Unknown; break;
				case TBaseCommon.ProductModule.SINGLE_OPTIMIZER: result = rcCommon_TempForReport.PM_SingleOptimizer; break;
				case TBaseCommon.ProductModule.MANAGE_PLAN_GUIDES: result = rcCommon_TempForReport.PM_ManagePlanGuides; break;
				case TBaseCommon.ProductModule.UIA: result = rcCommon_TempForReport.PM_UIA; break;
			}
			return result;
		}
	}
	
	public static class TProductModule_ToString
	{
		/// <summary>
		/// Localised module label. It differs from the report variant only by using rcCommon and by
		/// also handling FINDSQL; any other value gives an empty string.
		/// </summary>
		public static string Text(TBaseCommon.ProductModule aPM)
		{
			string result = "";
			switch (aPM)
			{
				// Keep this case list in step with the report variant above when adding modules.
				case TBaseCommon.ProductModule.TOAD: result = "Toad"; break;
				case TBaseCommon.ProductModule.SQL_NAV: result = "SQL Nav"; break;
				case TBaseCommon.ProductModule.FOGLIGHT_PI: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.SQLABX: result = rcCommon.PM_SQLab; break;
				case TBaseCommon.ProductModule.GLOBAL_IX: result = rcCommon.PM_GlobalIndexing; break;
				case TBaseCommon.ProductModule.MANAGE_PLANS: result = rcCommon.PM_ManagePlans; break;
				case TBaseCommon.ProductModule.ANALYZER: result = rcCommon.PM_Analyzer; break;
				case TBaseCommon.ProductModule.INSPECTOR: result = rcCommon.PM_Inspector; break;
				case TBaseCommon.ProductModule.SCANNER: result = rcCommon.PM_Scanner; break;
				case TBaseCommon.ProductModule.BENCHMARK_FACTORY: result = "Benchmark Factory"; break;
				case TBaseCommon.ProductModule.USER_INPUT: result = rcCommon.PM_UserInput; break;
				case TBaseCommon.ProductModule.BATCH_OPTIMIZER:
				case TBaseCommon.ProductModule.DGKIT: result = rcCommon.PM_BatchOptimizer; break;
				case TBaseCommon.ProductModule.SPOTLIGHT: result = "Spotlight"; break;
				case TBaseCommon.ProductModule.SPOTLIGHT_RAC: result = "Spotlight RAC"; break;
				case TBaseCommon.ProductModule.FOGLIGHT: result = "Foglight Performance Investigator"; break;
				case TBaseCommon.ProductModule.UNKNOWN: result = rcCommon.PM_Unknown; break;
				case TBaseCommon.ProductModule.SINGLE_OPTIMIZER: result = rcCommon.PM_SingleOptimizer; break;
				case TBaseCommon.ProductModule.MANAGE_PLAN_GUIDES: result = rcCommon.PM_ManagePlanGuides; break;
				case TBaseCommon.ProductModule.UIA: result = rcCommon.PM_UIA; break;
				case TBaseCommon.ProductModule.FINDSQL: result = rcCommon.PM_FindSQL; break;
			}
			return result;
		}
	}
}
