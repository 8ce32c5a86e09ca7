// Stand-in for the maker's Optimize Indexes engine UIALib.dll: reading the statements of a collect source from the
// source's SQL Server through SqlClient. The set names its source as <SourceConnectionProfile> with the profile string
// ("ConnectionProfile_user[,database]@server(SQLNative|WindowsAuth)"), its password and database. The plan cache gives
// the statements cached for user databases (the source database's only, when one is named), most elapsed time first;
// a trace table gives the distinct TextData of its rows.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace UIAEngine
{
    public static class TSourceReader
    {
        private static string Text(XElement aParent, string aName)
        {
            return System.Net.WebUtility.HtmlDecode((string)aParent?.Element(aName) ?? "").Trim();
        }

        /// <summary>The SqlClient connection string of the set's source connection, in the database given (or the profile's).</summary>
        private static string ConnectionString(XElement aSource, string aDatabase)
        {
            Match m = Regex.Match(Text(aSource, "ConnectionProfile"), @"^ConnectionProfile_(.*?)(?:,([^,@]*))?@([^@]*)\((SQLNative|WindowsAuth)\)$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ArgumentException("The set has no source connection.");
            var lBuilder = new SqlConnectionStringBuilder { DataSource = m.Groups[3].Value, ConnectTimeout = 15 };
            if (m.Groups[4].Value.Equals("WindowsAuth", StringComparison.OrdinalIgnoreCase))
                lBuilder.IntegratedSecurity = true;
            else
            {
                lBuilder.UserID = m.Groups[1].Value;
                lBuilder.Password = Text(aSource, "Password");
            }
            string lDatabase = aDatabase != "" ? aDatabase : m.Groups[2].Value;
            if (lDatabase != "")
                lBuilder.InitialCatalog = lDatabase;
            return lBuilder.ConnectionString;
        }

        private static List<string> Read(string aConnectionString, string aSql, string aDatabase, bool aAll = false)
        {
            var lTexts = new List<string>();
            using (var lConnection = new SqlConnection(aConnectionString))
            using (var lQuery = new SqlCommand(aSql, lConnection))
            {
                if (aDatabase != null)
                    lQuery.Parameters.AddWithValue("@Database", aDatabase);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (!lRow.IsDBNull(0) && lRow.GetString(0).Trim() != "")
                            lTexts.Add(lRow.GetString(0).Trim());
            }
            return aAll ? lTexts : lTexts.Distinct().ToList();
        }

        private const string C_PlanCache = " FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st " +
            "WHERE DB_NAME(st.dbid) NOT IN ('master', 'model', 'msdb', 'tempdb') AND (@Database = '' OR DB_NAME(st.dbid) = @Database) ORDER BY qs.total_elapsed_time DESC";

        /// <summary>A plan handle as text (a number, or the hex of a binary handle).</summary>
        private static string Handle(object aHandle)
        {
            return aHandle is byte[] b ? "0x" + BitConverter.ToString(b).Replace("-", "") : Convert.ToString(aHandle);
        }

        /// <summary>
        /// The plan cache's statements in the user databases (master, model, msdb and tempdb left out), of the database
        /// given ("" for all), only those of the plan handles picked when any are.
        /// </summary>
        public static List<KeyValuePair<string, long>> PlanCache(XElement aSource, string aDatabase, List<string> aHandles)
        {
            var lTexts = new List<KeyValuePair<string, long>>();
            using (var lConnection = new SqlConnection(ConnectionString(aSource, "")))
            using (var lQuery = new SqlCommand("SELECT qs.plan_handle, st.text, qs.execution_count" + C_PlanCache, lConnection))
            {
                lQuery.Parameters.AddWithValue("@Database", aDatabase);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (!lRow.IsDBNull(1) && (aHandles.Count == 0 || aHandles.Contains(Handle(lRow[0]))))
                            lTexts.Add(new KeyValuePair<string, long>(lRow.GetString(1).Trim(), Convert.ToInt64(lRow[2])));
            }
            return lTexts;
        }

        /// <summary>Each cached statement's plan handle, execution count and totals (worker, elapsed time, logical and physical reads, logical writes).</summary>
        public static List<string[]> PlanCacheStats(XElement aSource, string aDatabase)
        {
            var lRows = new List<string[]>();
            using (var lConnection = new SqlConnection(ConnectionString(aSource, "")))
            using (var lQuery = new SqlCommand("SELECT qs.plan_handle, qs.execution_count, qs.total_worker_time, qs.total_elapsed_time, qs.total_logical_reads, " +
                "qs.total_physical_reads, qs.total_logical_writes" + C_PlanCache, lConnection))
            {
                lQuery.Parameters.AddWithValue("@Database", aDatabase);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        lRows.Add(Enumerable.Range(0, 7).Select(i => i == 0 ? Handle(lRow[0]) : Convert.ToString(lRow[i], System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            }
            return lRows;
        }

        /// <summary>
        /// A criteria list of the source (the set's ConnectionProfile, Password, Database): "PlanCacheDB" the user databases
        /// with statements in the plan cache, "PlanCacheDBUser" the users of the database; nothing for any other list.
        /// </summary>
        public static List<string> KeyValues(XElement aSource, string aList)
        {
            string lDatabase = Text(aSource, "Database");
            if (aList == "PlanCacheDB")
                return Read(ConnectionString(aSource, ""), "SELECT DB_NAME(st.dbid) FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st " +
                    "WHERE DB_NAME(st.dbid) NOT IN ('master', 'model', 'msdb', 'tempdb') ORDER BY 1", null);
            if (aList == "PlanCacheDBUser" && lDatabase != "")
                return Read(ConnectionString(aSource, lDatabase), "SELECT name FROM sys.database_principals WHERE type = 'S' OR type = 'U' ORDER BY name", null);
            return new List<string>();
        }

        /// <summary>The statements of a trace table: its rows' TextData, each with the number of rows that hold it.</summary>
        public static List<KeyValuePair<string, long>> TraceTable(XElement aSource, XElement aTrace)
        {
            string lDatabase = Text(aTrace, "Database"), lOwner = Text(aTrace, "TraceObjOwner"), lTable = Text(aTrace, "TraceObjName");
            Func<string, string> lQuote = s => "[" + s.Replace("]", "]]") + "]";
            return Read(ConnectionString(aSource, lDatabase),
                "SELECT TextData FROM " + (lOwner != "" ? lQuote(lOwner) + "." : "") + lQuote(lTable) + " WHERE TextData IS NOT NULL", null, true)
                .GroupBy(t => t).Select(g => new KeyValuePair<string, long>(g.Key, g.Count())).ToList();
        }
    }
}
