// Stand-in for the maker's Optimize Indexes engine UIALib.dll: reading the statements of a collect source from the
// source's SQL Server through SqlClient. The set names its source as <SourceConnectionProfile> with the profile string
// ("ConnectionProfile_user[,database]@server(SQLNative|WindowsAuth)"), its password and database. The plan cache gives
// the statements cached for user databases (the source database's only, when one is named), most elapsed time first,
// and their plans (sys.dm_exec_query_plan), a statement not cached its estimated plan (SET SHOWPLAN_XML ON); a trace table gives the distinct TextData of its rows (of the hours picked),
// and its databases, logins and applications; a code object its definition (sys.sql_modules); the index catalog the
// columns leading an index (sys.indexes, sys.index_columns).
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

        /// <summary>The first column of each row (blank ones left out), given names and values of the statement's parameters in pairs.</summary>
        private static List<string> Read(string aConnectionString, string aSql, bool aAll, params string[] aParameters)
        {
            var lTexts = new List<string>();
            using (var lConnection = new SqlConnection(aConnectionString))
            using (var lQuery = new SqlCommand(aSql, lConnection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    lQuery.Parameters.AddWithValue(aParameters[i], aParameters[i + 1]);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (!lRow.IsDBNull(0) && lRow.GetString(0).Trim() != "")
                            lTexts.Add(lRow.GetString(0).Trim());
            }
            return aAll ? lTexts : lTexts.Distinct().ToList();
        }

        /// <summary>The days of the first column's times, each once in order, as engine times (OLE dates).</summary>
        private static List<string> ReadDays(string aConnectionString, string aSql, params string[] aParameters)
        {
            var lDays = new SortedSet<DateTime>();
            using (var lConnection = new SqlConnection(aConnectionString))
            using (var lQuery = new SqlCommand(aSql, lConnection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    lQuery.Parameters.AddWithValue(aParameters[i], aParameters[i + 1]);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        lDays.Add(Convert.ToDateTime(lRow.GetValue(0), System.Globalization.CultureInfo.InvariantCulture).Date);
            }
            return lDays.Select(d => d.ToOADate().ToString("R", System.Globalization.CultureInfo.InvariantCulture)).ToList();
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
        /// given ("" for all), only those of the plan handles picked when any are; each with its execution count and totals
        /// (worker, elapsed time, logical and physical reads, logical writes).
        /// </summary>
        public static List<KeyValuePair<string, double[]>> PlanCache(XElement aSource, string aDatabase, List<string> aHandles)
        {
            var lTexts = new List<KeyValuePair<string, double[]>>();
            using (var lConnection = new SqlConnection(ConnectionString(aSource, "")))
            using (var lQuery = new SqlCommand("SELECT qs.plan_handle, st.text, qs.execution_count, qs.total_worker_time, qs.total_elapsed_time, qs.total_logical_reads, " +
                "qs.total_physical_reads, qs.total_logical_writes" + C_PlanCache, lConnection))
            {
                lQuery.Parameters.AddWithValue("@Database", aDatabase);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (!lRow.IsDBNull(1) && (aHandles.Count == 0 || aHandles.Contains(Handle(lRow[0]))))
                            lTexts.Add(new KeyValuePair<string, double[]>(lRow.GetString(1).Trim(), Enumerable.Range(2, 6).Select(i => Convert.ToDouble(lRow[i])).ToArray()));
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
        /// with statements in the plan cache, "PlanCacheDBUser" the users of the database chosen (PADB, else Database); nothing for any other list.
        /// </summary>
        public static List<string> KeyValues(XElement aSource, string aList)
        {
            string lDatabase = Text(aSource, "PADB") != "" ? Text(aSource, "PADB") : Text(aSource, "Database");
            if (aList == "PlanCacheDB")
                return Read(ConnectionString(aSource, ""), "SELECT DB_NAME(st.dbid) FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st " +
                    "WHERE DB_NAME(st.dbid) NOT IN ('master', 'model', 'msdb', 'tempdb') ORDER BY 1", false);
            if (aList == "PlanCacheDBUser" && lDatabase != "")
                return Read(ConnectionString(aSource, lDatabase), "SELECT name FROM sys.database_principals WHERE type = 'S' OR type = 'U' ORDER BY name", false);
            return new List<string>();
        }

        /// <summary>The filegroups of the set's database (ConnectionProfile, Password, Database), for the index script's choice.</summary>
        public static List<string> FileGroups(XElement aSource)
        {
            return Read(ConnectionString(aSource, Text(aSource, "Database")), "SELECT name FROM sys.filegroups ORDER BY data_space_id", false);
        }

        /// <summary>
        /// The definition (the CREATE statement) of the code object a DBObject scan names (DBObjDBName, else the set's
        /// Database; DBObjSchema, DBObjName), read through the set's connection (ConnectionProfile, Password).
        /// </summary>
        public static string Definition(XElement aSet, XElement aScan)
        {
            string lDatabase = Text(aScan, "DBObjDBName");
            return string.Join("\r\n", Read(ConnectionString(aSet, lDatabase != "" ? lDatabase : Text(aSet, "Database")),
                "SELECT m.definition FROM sys.sql_modules m JOIN sys.objects o ON o.object_id = m.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id " +
                "WHERE s.name = @Schema AND o.name = @Name", false, "@Schema", Text(aScan, "DBObjSchema"), "@Name", Text(aScan, "DBObjName")));
        }

        /// <summary>The trace table aTrace names (TraceObjOwner, TraceObjName), quoted.</summary>
        private static string TraceSource(XElement aTrace)
        {
            Func<string, string> lQuote = s => "[" + s.Replace("]", "]]") + "]";
            string lOwner = Text(aTrace, "TraceObjOwner");
            return (lOwner != "" ? lQuote(lOwner) + "." : "") + lQuote(Text(aTrace, "TraceObjName"));
        }

        /// <summary>
        /// The statements of the trace table opened (aOpened: its connection, Database and AWRSQLSummary, else the
        /// source connection with the table's database in aTrace): its rows' TextData, only those of the database,
        /// login and application the criteria aTrace choose (Database, User, ApplicationName) when a table was opened
        /// and, when aHours are given, only those that started in one of them (from, to); each with its database (DatabaseName),
        /// the number of rows that hold it and their summed Duration, CPU, Reads and Writes.
        /// </summary>
        public static List<(string Text, string Database, double[] Values)> TraceTable(XElement aOpened, XElement aTrace, List<DateTime[]> aHours)
        {
            bool lOpened = aOpened.Element("AWRSQLSummary") != null;
            var lParameters = new List<string>();
            string lFilter = lOpened ? TraceFilter(lParameters, "DatabaseName", Text(aTrace, "Database"), "LoginName", Text(aTrace, "User"), "ApplicationName", Text(aTrace, "ApplicationName")) : "";
            var lTexts = new List<(string Text, string Database, double[] Values)>();
            using (var lConnection = new SqlConnection(ConnectionString(aOpened, Text(lOpened ? aOpened : aTrace, "Database"))))
            using (var lQuery = new SqlCommand("SELECT TextData, StartTime, Duration, CPU, Reads, Writes, DatabaseName FROM " + TraceSource(lOpened ? aOpened.Element("AWRSQLSummary") : aTrace) + " WHERE TextData IS NOT NULL" + lFilter, lConnection))
            {
                for (int i = 0; i + 1 < lParameters.Count; i += 2)
                    lQuery.Parameters.AddWithValue(lParameters[i], lParameters[i + 1]);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (lRow.GetString(0).Trim() != "" && (aHours == null || !lRow.IsDBNull(1) && aHours.Any(h =>
                            Convert.ToDateTime(lRow.GetValue(1), System.Globalization.CultureInfo.InvariantCulture) is DateTime t && t >= h[0] && t < h[1])))
                            lTexts.Add((lRow.GetString(0).Trim(), lRow.IsDBNull(6) ? "" : lRow.GetString(6), new[] { 1.0 }.Concat(Enumerable.Range(2, 4)
                                .Select(i => lRow.IsDBNull(i) ? 0 : Convert.ToDouble(lRow.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))).ToArray()));
            }
            return lTexts.GroupBy(t => t.Text).Select(g => (g.Key, g.First().Database, Enumerable.Range(0, 5).Select(i => g.Sum(t => t.Values[i])).ToArray())).ToList();
        }

        /// <summary>The conditions "AND column = @pN" for each column given with a value chosen (not blank, not &lt;All&gt;); their parameters go to aParameters.</summary>
        private static string TraceFilter(List<string> aParameters, params string[] aColumnsAndValues)
        {
            string lFilter = "";
            for (int i = 0; i + 1 < aColumnsAndValues.Length; i += 2)
                if (aColumnsAndValues[i + 1] != "" && aColumnsAndValues[i + 1] != "<All>")
                {
                    aParameters.AddRange(new[] { "@p" + i, aColumnsAndValues[i + 1] });
                    lFilter += " AND " + aColumnsAndValues[i] + " = @p" + i;
                }
            return lFilter;
        }

        /// <summary>
        /// A list of the opened trace table for its criteria (aRequest: Values names the list, SQLProDB and SQLProUser
        /// the choices made): "SQLProDB" its databases, "SQLProUser" the logins of the database chosen, "SQLApplication"
        /// the applications of the database and login chosen, "SQLProDateTimeList" the days (engine times) the statements
        /// of the database, login and application chosen (SQLProAppName) started on; nothing when no trace table is open
        /// or for another list.
        /// </summary>
        public static List<string> TraceValues(XElement aOpened, XElement aRequest)
        {
            string lList = Text(aRequest, "Values");
            string lColumn = lList == "SQLProDB" ? "DatabaseName" : lList == "SQLProUser" ? "LoginName" : lList == "SQLApplication" ? "ApplicationName" : lList == "SQLProDateTimeList" ? "StartTime" : null;
            if (aOpened == null || lColumn == null)
                return new List<string>();
            var lParameters = new List<string>();
            string lFilter = lList == "SQLProDB" ? "" : TraceFilter(lParameters, "DatabaseName", Text(aRequest, "SQLProDB"), "LoginName", lList != "SQLProUser" ? Text(aRequest, "SQLProUser") : "",
                "ApplicationName", lList == "SQLProDateTimeList" ? Text(aRequest, "SQLProAppName") : "");
            if (lList == "SQLProDateTimeList")
                return ReadDays(ConnectionString(aOpened, Text(aOpened, "Database")), "SELECT StartTime, Duration, CPU, Reads FROM " + TraceSource(aOpened.Element("AWRSQLSummary")) +
                    " WHERE StartTime IS NOT NULL" + lFilter, lParameters.ToArray());
            return Read(ConnectionString(aOpened, Text(aOpened, "Database")), "SELECT DISTINCT " + lColumn + " FROM " + TraceSource(aOpened.Element("AWRSQLSummary")) +
                " WHERE " + lColumn + " IS NOT NULL" + lFilter + " ORDER BY 1", false, lParameters.ToArray());
        }

        /// <summary>
        /// The plans the server of aSource (ConnectionProfile, Password) has cached, by statement text, each as the engine
        /// gives a statement's plan (Plan/ExplainPlan): a PlanElement per showplan statement and operator, nested as they are.
        /// </summary>
        public static Dictionary<string, XElement> Plans(XElement aSource)
        {
            var lPlans = new Dictionary<string, XElement>();
            using (var lConnection = new SqlConnection(ConnectionString(aSource, "")))
            using (var lQuery = new SqlCommand("SELECT st.text, CAST(qp.query_plan AS nvarchar(max)) FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st " +
                "CROSS APPLY sys.dm_exec_query_plan(qs.plan_handle) qp WHERE qp.query_plan IS NOT NULL", lConnection))
            {
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        if (!lRow.IsDBNull(0))
                            lPlans[lRow.GetString(0).Trim()] = new XElement("Plan", new XElement("ExplainPlan", Steps(XElement.Parse(lRow.GetString(1)))));
            }
            return lPlans;
        }

        /// <summary>
        /// The estimated plan of a statement that has no cached plan, as the server of aSource (ConnectionProfile, Password)
        /// compiles it in aDatabase (else the source's) without running it (SET SHOWPLAN_XML ON), as the engine gives a plan
        /// (Plan/ExplainPlan); none where the server can't compile it there.
        /// </summary>
        public static XElement EstimatedPlan(XElement aSource, string aDatabase, string aSQL)
        {
            try
            {
                using (var lConnection = new SqlConnection(ConnectionString(aSource, aDatabase != "" ? aDatabase : Text(aSource, "Database"))))
                {
                    lConnection.Open();
                    new SqlCommand("SET SHOWPLAN_XML ON", lConnection).ExecuteNonQuery();
                    try { return new XElement("Plan", new XElement("ExplainPlan", Steps(XElement.Parse((string)new SqlCommand(aSQL, lConnection).ExecuteScalar())))); }
                    finally { new SqlCommand("SET SHOWPLAN_XML OFF", lConnection).ExecuteNonQuery(); }
                }
            }
            catch (SqlException) { return null; }
        }

        /// <summary>The statements and operators (StmtSimple, RelOp) under aNode: their operation, object and estimated cost, with those under them.</summary>
        private static IEnumerable<XElement> Steps(XElement aNode)
        {
            return aNode.Elements().SelectMany(e => e.Name.LocalName != "RelOp" && e.Name.LocalName != "StmtSimple" ? Steps(e) : new[] {
                new XElement("PlanElement", new XAttribute("Operation", (string)e.Attribute("PhysicalOp") ?? (string)e.Attribute("StatementType") ?? ""),
                    e.Elements().Concat(e.Elements().Elements()).Where(o => o.Name.LocalName == "Object").Take(1)
                        .Select(o => new XAttribute("Object", string.Join(".", new[] { "Schema", "Table", "Index" }.Select(a => (string)o.Attribute(a)).Where(a => a != null)))),
                    e.Attribute("EstimatedTotalSubtreeCost") == null ? null : new XAttribute("Cost", (string)e.Attribute("EstimatedTotalSubtreeCost")), Steps(e)) });
        }

        /// <summary>
        /// "TABLE.COLUMN" (upper case) of each column leading an index in aDatabase, read through the connection of aSet
        /// (ConnectionProfile, Password); none without a connection or where the server can't answer its index catalog.
        /// </summary>
        public static ISet<string> IndexedColumns(XElement aSet, string aDatabase)
        {
            var lColumns = new HashSet<string>();
            if (Text(aSet, "ConnectionProfile") == "")
                return lColumns;
            try
            {
                using (var lConnection = new SqlConnection(ConnectionString(aSet, aDatabase)))
                using (var lQuery = new SqlCommand("SELECT t.name, c.name FROM sys.indexes i JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id " +
                    "JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id JOIN sys.tables t ON t.object_id = i.object_id WHERE ic.key_ordinal = 1", lConnection))
                {
                    lConnection.Open();
                    using (SqlDataReader lRow = lQuery.ExecuteReader())
                        while (lRow.Read())
                            lColumns.Add((lRow.GetString(0) + "." + lRow.GetString(1)).ToUpperInvariant());
                }
            }
            catch (SqlException) { }
            return lColumns;
        }

        /// <summary>
        /// The hours of the day aDate (an engine time) that statements of the opened trace table started in, of the database,
        /// login and application the criteria aTrace choose (Database, User, ApplicationName): each hour a snap (id, from and
        /// to as engine times; its id unique to its day) with its number of statements (NumSQL) and their summed Duration (Time), CPU, Reads and Writes; for the
        /// summary (aSummary) instead the number of its distinct statements (TotalSQL) and of those that ran once in it (SingleUseSQL).
        /// </summary>
        public static List<XElement> TraceHours(XElement aOpened, XElement aTrace, string aDate, bool aSummary)
        {
            var lParameters = new List<string>();
            string lFilter = TraceFilter(lParameters, "DatabaseName", Text(aTrace, "Database"), "LoginName", Text(aTrace, "User"), "ApplicationName", Text(aTrace, "ApplicationName"));
            DateTime lDay = DateTime.FromOADate(double.Parse(aDate, System.Globalization.CultureInfo.InvariantCulture)).Date;
            var lHours = new SortedDictionary<int, double[]>();
            var lTexts = new Dictionary<int, List<string>>();
            using (var lConnection = new SqlConnection(ConnectionString(aOpened, Text(aOpened, "Database"))))
            using (var lQuery = new SqlCommand("SELECT StartTime, Duration, CPU, Reads, Writes, TextData FROM " + TraceSource(aOpened.Element("AWRSQLSummary")) + " WHERE StartTime IS NOT NULL AND TextData IS NOT NULL" + lFilter, lConnection))
            {
                for (int i = 0; i + 1 < lParameters.Count; i += 2)
                    lQuery.Parameters.AddWithValue(lParameters[i], lParameters[i + 1]);
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                    {
                        DateTime lStart = Convert.ToDateTime(lRow.GetValue(0), System.Globalization.CultureInfo.InvariantCulture);
                        if (lStart.Date == lDay)
                        {
                            double[] lSums = lHours.TryGetValue(lStart.Hour, out double[] h) ? h : lHours[lStart.Hour] = new double[5];
                            lSums[0]++;
                            (lTexts.TryGetValue(lStart.Hour, out List<string> t) ? t : lTexts[lStart.Hour] = new List<string>()).Add(lRow.GetString(5).Trim());
                            for (int i = 1; i < 5; i++)
                                lSums[i] += lRow.IsDBNull(i) ? 0 : Convert.ToDouble(lRow.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
            }
            Func<DateTime, string> lEngine = d => d.ToOADate().ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return lHours.Select(h => new XElement("Snap", new XAttribute("id", TRepository.HourID(lDay.AddHours(h.Key))), new XAttribute("from", lEngine(lDay.AddHours(h.Key))),
                new XAttribute("to", lEngine(lDay.AddHours(h.Key + 1))), aSummary ? new[] { new XAttribute("TotalSQL", lTexts[h.Key].Distinct().Count()),
                new XAttribute("SingleUseSQL", lTexts[h.Key].GroupBy(t => t).Count(g => g.Count() == 1)) } : new[] { new XAttribute("NumSQL", h.Value[0].ToString(System.Globalization.CultureInfo.InvariantCulture)),
                new XAttribute("Time", h.Value[1].ToString(System.Globalization.CultureInfo.InvariantCulture)), new XAttribute("CPU", h.Value[2].ToString(System.Globalization.CultureInfo.InvariantCulture)),
                new XAttribute("Reads", h.Value[3].ToString(System.Globalization.CultureInfo.InvariantCulture)), new XAttribute("Writes", h.Value[4].ToString(System.Globalization.CultureInfo.InvariantCulture)) })).ToList();
        }
    }
}
