// Written from its callers (ucUIACriteriaInputMidUI.ChartsAndCollect: CheckForPARep, CheckForPARepVersion, CheckForSoSSE); no file held
// these checks. The Performance Analysis and Spotlight repositories are other products' databases; this build knows the
// engine stand-in's layout of one (stubs/UIAEngine/TRepository.cs): in the database the tables RepositoryVersion
// (Product NVARCHAR(16), Version INT) and RepositorySQL (InstanceName, ServerName, DatabaseName, LoginName, OSUserName,
// ProgramName, StartTime, EndTime, SQLText, Executions, CPU, Duration, Reads, Writes), and a version row per product:
// ('PA', 1) for Performance Analysis, ('SOSSE', n) for Spotlight's version n.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    internal static class TScanDBAccessHelperRepository
    {
        private const int C_PAVersion = 1;

        /// <summary>The version aDatabase's repository gives aProduct; -1 when the database holds no repository of it.</summary>
        private static int RepositoryVersion(TScanDBAccessHelper aHelper, string aDatabase, string aProduct)
        {
            SqlConnection lConnection = aHelper.RequestConnection(aDatabase);
            try
            {
                if (Convert.ToInt32(aHelper.ExecuteScalar(lConnection, "SELECT COUNT(*) FROM sys.tables WHERE name IN ('RepositoryVersion', 'RepositorySQL')", null)) < 2)
                    return -1;
                object lVersion = aHelper.ExecuteScalar(lConnection, "SELECT MAX(Version) FROM RepositoryVersion WHERE Product = @Product",
                    new List<SqlParameter> { aHelper.CreateSqlParameter("@Product", aProduct, SqlDbType.NVarChar) });
                return lVersion == null || lVersion is DBNull ? -1 : Convert.ToInt32(lVersion);
            }
            finally
            {
                if (!aHelper.SharedConnection)
                    lConnection.Close();
            }
        }

        public static bool QuestPARepositoryExists(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            return RepositoryVersion(aHelper, aDatabase, "PA") != -1;
        }

        public static bool QuestPARepositoryVersionIsMatch(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            return RepositoryVersion(aHelper, aDatabase, "PA") == C_PAVersion;
        }

        public static int QuestSoSSEExists(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            return RepositoryVersion(aHelper, aDatabase, "SOSSE");
        }
    }
}
