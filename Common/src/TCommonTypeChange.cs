/*
 * Static lookups that turn a database enum into its display string and a message location into the
 * database it belongs to; chaining them maps a location to a name, e.g. SQLsvr_UIA gives
 * SQL_Server, then "SqlServer".
 */
namespace ZenmeMex.Common
{
    public static class TCommonTypeChange
    {
        /// <summary>
        /// SQL_Server is written without the underscore as "SqlServer"; None and any value not
        /// listed both give an empty string, so callers cannot tell them apart.
        /// </summary>
        public static string DatabaseTypeToStr(TDatabaseType aDatabaseType)
        {
            switch (aDatabaseType)
            {
                case TDatabaseType.None:
                    return "";
                case TDatabaseType.DB2UDB:
                    return "DB2UDB";
                case TDatabaseType.Oracle:
                    return "Oracle";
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

        /// <summary>
        /// Main and every location not listed map to None, so any location missing from the switch
        /// is treated like Main.
        /// </summary>
        public static TDatabaseType MessageLocationToDatabaseType(TMessageLocation aMessageLocation)
        {
            switch (aMessageLocation)
            {
                case TMessageLocation.Main:
                    return TDatabaseType.None;
                // Oracle Tasks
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
                // SQL Server
                case TMessageLocation.SQLsvr_Scanner:
                case TMessageLocation.SQLsvr_TuningLab:
                case TMessageLocation.SQLsvr_Opt_Queue:
                case TMessageLocation.SQLsvr_GlobalIndexing:
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                case TMessageLocation.SQLsvr_UIA:
                    return TDatabaseType.SQL_Server;
                // DB2 zOS
                case TMessageLocation.DB2_TuningLab:
                    return TDatabaseType.DB2ZOS;
                default:
                    return TDatabaseType.None;
            }
        }
    }
}
