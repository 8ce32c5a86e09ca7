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

        private static List<string> Read(string aConnectionString, string aSql, string aDatabase)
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
            return lTexts.Distinct().ToList();
        }

        /// <summary>The plan cache's statements of the user databases (master, model, msdb and tempdb left out).</summary>
        public static List<string> PlanCache(XElement aSource, string aDatabase)
        {
            return Read(ConnectionString(aSource, ""),
                "SELECT st.text FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st " +
                "WHERE DB_NAME(st.dbid) NOT IN ('master', 'model', 'msdb', 'tempdb')" + (aDatabase != "" ? " AND DB_NAME(st.dbid) = @Database" : "") +
                " ORDER BY qs.total_elapsed_time DESC", aDatabase != "" ? aDatabase : null);
        }

        /// <summary>The statements of a trace table: its rows' TextData.</summary>
        public static List<string> TraceTable(XElement aSource, XElement aTrace)
        {
            string lDatabase = Text(aTrace, "Database"), lOwner = Text(aTrace, "TraceObjOwner"), lTable = Text(aTrace, "TraceObjName");
            Func<string, string> lQuote = s => "[" + s.Replace("]", "]]") + "]";
            return Read(ConnectionString(aSource, lDatabase),
                "SELECT TextData FROM " + (lOwner != "" ? lQuote(lOwner) + "." : "") + lQuote(lTable) + " WHERE TextData IS NOT NULL", null);
        }
    }
}
