/*
 * Maps enum values between database kinds and message locations; unlisted values give an empty
 * string or TDatabaseType.None.
 */
using System.Collections.Generic;


namespace ZenmeMex.Common.Business {
	public static class TCommonTypeChange {

		//Change the TDatabaseType to string.
		public static string DatabaseTypeToStr(TDatabaseType aDatabaseType) {
			switch (aDatabaseType) {
				case TDatabaseType.None:
					return "";
				case TDatabaseType.DB2UDB:
					return "DB2UDB";
				case TDatabaseType.Oracle:
					return "Oracle";
				// SQL_Server is spelled "SqlServer" in the returned text.
				case TDatabaseType.SQL_Server:
					return "SqlServer";
            case TDatabaseType.Sybase:
               return "Sybase";
            case TDatabaseType.DB2ZOS:
               return "DB2ZOS";
				default:
					return "";
			}
		}

		//Change the TMessageLocation to TDatabaseType.
		public static TDatabaseType MessageLocationToDatabaseType(TMessageLocation aMessageLocation) {
			// Main and any unlisted location give None. The Oracle group includes Queue, the
			// SQLsvr_ group gives SQL_Server, and DB2_TuningLab is the only location mapped to
			// DB2ZOS, never DB2UDB.
			switch (aMessageLocation) {
				case TMessageLocation.Main:
					return TDatabaseType.None;
				case TMessageLocation.BatchOptimizer:
				case TMessageLocation.SQLab:
				case TMessageLocation.Outlines:
				case TMessageLocation.Analyzer:
				case TMessageLocation.Inspector:
				case TMessageLocation.Scanner:
            case TMessageLocation.Queue:
				case TMessageLocation.SingleSQLab:
				case TMessageLocation.UIA:
					return TDatabaseType.Oracle;
				case TMessageLocation.SQLsvr_Scanner:
				case TMessageLocation.SQLsvr_TuningLab:
				case TMessageLocation.SQLsvr_Opt_Queue:
				case TMessageLocation.SQLsvr_GlobalIndexing:
				case TMessageLocation.SQLsvr_ManagePlanGuides:
				case TMessageLocation.SQLsvr_UIA:
					return TDatabaseType.SQL_Server;
            case TMessageLocation.DB2_TuningLab:
               return TDatabaseType.DB2ZOS;
				default:
					return TDatabaseType.None;
			}
		}
   }
}
