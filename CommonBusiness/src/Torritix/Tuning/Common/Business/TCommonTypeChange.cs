/*
 * Maps between enum types: one method turns a TDatabaseType into a name string, and the other
 * picks the database type that a TMessageLocation belongs to. Both are stateless switches, and
 * unlisted values fall back to an empty string or TDatabaseType.None.
 */
using System;
using System.Collections.Generic;

using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business
{
    public static class TCommonTypeChange
    {
        /// <summary>
        /// string convert to databaseType
        /// </summary>
        /// <param name="aDatabaseType"></param>
        /// <returns></returns>
        public static String DatabaseTypeToStr(TDatabaseType aDatabaseType)
        {
            switch (aDatabaseType)
            {
                case TDatabaseType.None:
                    return "";
                case TDatabaseType.DB2UDB:
                    // Named members return their enum name through ToString, so Oracle yields
                    // "Oracle".
                    return TDatabaseType.DB2UDB.ToString();
                case TDatabaseType.Oracle:
                    return TDatabaseType.Oracle.ToString();
                case TDatabaseType.SQL_Server:
                    // SqlServer is spelled by hand because ToString would give "SQL_Server" with
                    // the underscore, so callers comparing text must expect this spelling.
                    return "SqlServer";
                case TDatabaseType.Sybase:
                    return TDatabaseType.Sybase.ToString();
                case TDatabaseType.DB2ZOS:
                    return TDatabaseType.DB2ZOS.ToString();
            }
            // Reached for any value with no case, such as an integer cast into the enum.
            return "";
        }

        /// <summary>
        /// Convert two enum type to onther one.
        /// </summary>
        public static TDatabaseType MessageLocationToDatabaseType(TMessageLocation aMessageLocation)
        {
            switch (aMessageLocation)
            {
                    // Main
                case TMessageLocation.Main:
                    return TDatabaseType.None;
                    // Oracle
                case TMessageLocation.BatchOptimizer:
                // Locations without a vendor prefix all map to Oracle.
                case TMessageLocation.SQLab:
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.Outlines:
                case TMessageLocation.Analyzer:
                case TMessageLocation.Inspector:
                case TMessageLocation.Scanner:
                case TMessageLocation.Queue:
                case TMessageLocation.UIA:
                   return TDatabaseType.Oracle;
                    // SQLsvr
                case TMessageLocation.SQLsvr_Scanner:
                case TMessageLocation.SQLsvr_TuningLab:
                case TMessageLocation.SQLsvr_UIA:
                case TMessageLocation.SQLsvr_Opt_Queue:
                case TMessageLocation.SQLsvr_GlobalIndexing:
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    return TDatabaseType.SQL_Server;
                // DB2_TuningLab maps to DB2ZOS, not DB2UDB. No location here yields DB2UDB or
                // Sybase.
                case TMessageLocation.DB2_TuningLab:
                    return TDatabaseType.DB2ZOS;
                default:
                   return TDatabaseType.None;
            }
        }
    }
}
