// Stand-in for the maker's Optimize Indexes engine UIALib.dll: the Performance Analysis (PA) and Spotlight (SOSSE)
// sources. Their repositories are other products' databases, which can't be had; here a repository is a database on
// the SQL Server with this layout of the stand-in's own (017's TScanDBAccessHelperRepository checks for it):
//   RepositoryVersion(Product NVARCHAR(16), Version INT): a row ('PA', 1) makes it a PA repository, a row
//     ('SOSSE', n) a Spotlight one of version n (the program takes 91 or later);
//   RepositorySQL(InstanceName, ServerName, DatabaseName, LoginName, OSUserName, ProgramName NVARCHAR(128),
//     StartTime DATETIME, EndTime DATETIME, SQLText NVARCHAR(4000), Executions INT, CPU FLOAT, Duration FLOAT,
//     Reads FLOAT, Writes FLOAT): a statement that the monitored instance (on ServerName) ran in DatabaseName for
//     LoginName, from ProgramName under the client's OSUserName, between StartTime and EndTime, with its executions
//     and summed statistics. Spotlight's snapshot that recorded a statement is the one taken at its StartTime.
// It answers the PA lists (instances, databases, logins, programs, clients, days) and day chart (the hours of the day
// chosen, each with an id unique to its day), the SOSSE lists (instances, days, snapshot times, databases) and chart
// (the snapshot's statements), and collects the statements of the hours or statements picked, each with its
// executions and statistics.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace UIAEngine
{
    public static class TRepository
    {
        // Row columns: 0 instance, 1 server, 2 database, 3 login, 4 OS user (client), 5 program, 6 start, 7 end, 8 text,
        // 9 executions, 10 CPU, 11 duration, 12 reads, 13 writes.
        private const string C_Select = "SELECT InstanceName, ServerName, DatabaseName, LoginName, OSUserName, ProgramName, StartTime, EndTime, SQLText, " +
            "Executions, CPU, Duration, Reads, Writes FROM RepositorySQL WHERE SQLText IS NOT NULL";
        // The PA criteria's names in a list request and in a set's scope, with their columns.
        private static readonly string[][] FPAFilters = { new[] { "Instance", "Instance", "0" }, new[] { "PADB", "PADBKey", "2" }, new[] { "PAUser", "DBUser", "3" },
            new[] { "PAProgram", "Program", "5" }, new[] { "PAClientInfo", "PAClientInfoKey", "4" } };
        private static readonly CultureInfo FInvariant = CultureInfo.InvariantCulture;

        private static string Text(XElement aParent, string aName)
        {
            return WebUtility.HtmlDecode((string)aParent?.Element(aName) ?? "").Trim();
        }

        /// <summary>Whether the command is one of the PA or SOSSE source: their lists, the PA day chart, the SOSSE chart.</summary>
        public static bool Handles(string aCommand, XElement aSet)
        {
            string lList = Text(aSet, "Values");
            return aCommand == "UIAGetDayWorkload" || aCommand == "UIAGetSOSSEGraph" || (aCommand == "UIAGetCriteriaKeyValueList" && lList.StartsWith("PA", StringComparison.Ordinal))
                || (aCommand == "UIAGetCriteriaValueList" && lList.StartsWith("SOSSE", StringComparison.Ordinal));
        }

        /// <summary>The rows of the repository the source (ConnectionProfile, Password, Database, else the profile's) names.</summary>
        private static List<object[]> Rows(XElement aSource)
        {
            Match m = Regex.Match(Text(aSource, "ConnectionProfile"), @"^ConnectionProfile_(.*?)(?:,([^,@]*))?@([^@]*)\((SQLNative|WindowsAuth)\)$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ArgumentException("The set has no source connection.");
            var lBuilder = new SqlConnectionStringBuilder { DataSource = m.Groups[3].Value, ConnectTimeout = 15, InitialCatalog = Text(aSource, "Database") != "" ? Text(aSource, "Database") : m.Groups[2].Value };
            if (m.Groups[4].Value.Equals("WindowsAuth", StringComparison.OrdinalIgnoreCase))
                lBuilder.IntegratedSecurity = true;
            else
            {
                lBuilder.UserID = m.Groups[1].Value;
                lBuilder.Password = Text(aSource, "Password");
            }
            var lRows = new List<object[]>();
            using (var lConnection = new SqlConnection(lBuilder.ConnectionString))
            using (var lQuery = new SqlCommand(C_Select, lConnection))
            {
                lConnection.Open();
                using (SqlDataReader lRow = lQuery.ExecuteReader())
                    while (lRow.Read())
                        lRows.Add(Enumerable.Range(0, 14).Select(i => lRow.IsDBNull(i) ? (i < 6 || i == 8 ? "" : i < 8 ? (object)DateTime.MinValue : 0.0)
                            : i < 6 || i == 8 ? Convert.ToString(lRow.GetValue(i), FInvariant).Trim() : i < 8 ? Convert.ToDateTime(lRow.GetValue(i), FInvariant)
                            : (object)Convert.ToDouble(lRow.GetValue(i), FInvariant)).ToArray());
            }
            return lRows;
        }

        /// <summary>An engine time (an OLE date) as a time; null when blank or out of range (an unset date).</summary>
        private static DateTime? Time(string aEngineTime)
        {
            double d;
            return double.TryParse(aEngineTime, NumberStyles.Float, FInvariant, out d) && d > -657435 && d < 2958466 ? DateTime.FromOADate(d) : (DateTime?)null;
        }

        private static string EngineTime(DateTime aTime)
        {
            return aTime.ToOADate().ToString("R", FInvariant);
        }

        /// <summary>Whether a criterion chosen (blank and &lt;All&gt; choose all) matches the column's value.</summary>
        private static bool Is(string aChosen, object aValue)
        {
            return aChosen == "" || aChosen == "<All>" || aChosen == (string)aValue;
        }

        /// <summary>The rows the PA criteria choose (aNameIndex 0: as a list request names them, 1: as a set's scope does).</summary>
        private static IEnumerable<object[]> PARows(List<object[]> aRows, XElement aCriteria, int aNameIndex)
        {
            return aRows.Where(r => FPAFilters.All(f => Is(Text(aCriteria, f[aNameIndex]), r[int.Parse(f[2])])));
        }

        /// <summary>The rows the SOSSE criteria choose: instance, day collected, snapshot time (to the second) and database.</summary>
        private static IEnumerable<object[]> SOSSERows(List<object[]> aRows, XElement aCriteria)
        {
            DateTime? lDay = Time(Text(aCriteria, "CollectedDate")), lSnapshot = Time(Text(aCriteria, "SnapshotTime"));
            return aRows.Where(r => Is(Text(aCriteria, "SOSSEInstance"), r[0]) && Is(Text(aCriteria, "SOSSEDatabase"), r[2])
                && (lDay == null || ((DateTime)r[6]).Date == lDay.Value.Date)
                && (lSnapshot == null || Math.Abs((((DateTime)r[6]) - lSnapshot.Value).TotalSeconds) < 1));
        }

        /// <summary>The statements of the rows, each once in text order, with their summed executions and statistics.</summary>
        private static List<KeyValuePair<string, double[]>> Statements(IEnumerable<object[]> aRows)
        {
            return aRows.GroupBy(r => (string)r[8]).OrderBy(g => g.Key, StringComparer.Ordinal)
                .Select(g => new KeyValuePair<string, double[]>(g.Key, Enumerable.Range(9, 5).Select(i => g.Sum(r => (double)r[i])).ToArray())).ToList();
        }

        private static IEnumerable<string> Distinct(IEnumerable<string> aValues)
        {
            return aValues.Where(v => v != "").Distinct().OrderBy(v => v, StringComparer.Ordinal);
        }

        private static XElement Node(string aName, string aValue)
        {
            return new XElement(aName, new XCData(WebUtility.HtmlEncode(aValue)));
        }

        /// <summary>A day chart's hour as its bar's id, unique to its day (as the engine's snapshot ids are): yyyyMMddHH.</summary>
        public static string HourID(DateTime aTime)
        {
            return aTime.ToString("yyyyMMddHH", FInvariant);
        }

        /// <summary>Whether a picked snapshot (&lt;SnapIds&gt;&lt;Id id enable&gt;) is enabled.</summary>
        private static HashSet<string> Picked(XElement aScope)
        {
            return new HashSet<string>(aScope.Elements("SnapIds").Elements("Id").Where(i => !"False".Equals((string)i.Attribute("enable"), StringComparison.OrdinalIgnoreCase))
                .Select(i => (string)i.Attribute("id")));
        }

        /// <summary>
        /// The answer to a command Handles takes, aSet as the program sends it: a PA list as &lt;KeyValues&gt; (PAInstance:
        /// key the instance, value instance and server on two lines; PALaterDateTime the days as engine times), a SOSSE list
        /// as &lt;Values&gt; (days and snapshot times as the program parses them), a chart as &lt;Snaps&gt;.
        /// </summary>
        public static XElement Answer(string aCommand, XElement aSet)
        {
            string lList = Text(aSet, "Values");
            XElement lScope = aSet.Element("CollectCriteria")?.Element("Scope");
            switch (aCommand)
            {
                case "UIAGetCriteriaKeyValueList":
                    {
                        IEnumerable<object[]> lRows = PARows(Rows(aSet), aSet, 0);
                        IEnumerable<KeyValuePair<string, string>> lPairs = lList == "PAInstance"
                            ? lRows.Select(r => new KeyValuePair<string, string>((string)r[0], r[0] + "\r\n" + r[1])).Distinct().OrderBy(p => p.Value, StringComparer.Ordinal)
                            : Distinct(lRows.Select(r => lList == "PALaterDateTime" ? EngineTime(((DateTime)r[6]).Date) : (string)r[lList == "PADB" ? 2 : lList == "PADBUser" ? 3 : lList == "PAProgram" ? 5 : 4]))
                                .Select(v => new KeyValuePair<string, string>(v, v));
                        return new XElement("KeyValues", lPairs.Select(p => new object[] { Node("Key", p.Key), Node("Value", p.Value) }));
                    }
                case "UIAGetCriteriaValueList":
                    {
                        IEnumerable<object[]> lRows = SOSSERows(Rows(aSet), aSet);
                        return new XElement("Values", Distinct(lRows.Select(r => lList == "SOSSEInstance" ? (string)r[0] : lList == "SOSSECollectedData" ? ((DateTime)r[6]).ToString("yyyy'-'MM'-'dd", FInvariant)
                            : lList == "SOSSESnapshotTime" ? ((DateTime)r[6]).ToString("s", FInvariant) : (string)r[2])).Select(v => Node("Value", v)));
                    }
                case "UIAGetDayWorkload":
                    {
                        DateTime? lDay = Time(Text(lScope, "Date"));
                        return new XElement("Snaps", lDay == null ? null : PARows(Rows(aSet.Element("SourceConnectionProfile")), lScope, 1).Where(r => ((DateTime)r[6]).Date == lDay.Value.Date)
                            .GroupBy(r => ((DateTime)r[6]).Hour).OrderBy(g => g.Key).Select(g => new XElement("Snap", new XAttribute("id", HourID(lDay.Value.Date.AddHours(g.Key))), new XAttribute("from", EngineTime(lDay.Value.Date.AddHours(g.Key))),
                                new XAttribute("to", EngineTime(lDay.Value.Date.AddHours(g.Key + 1))), new XAttribute("NumSQL", g.Count()), new XAttribute("Time", g.Sum(r => (double)r[11])),
                                new XAttribute("CPU", g.Sum(r => (double)r[10])), new XAttribute("Reads", g.Sum(r => (double)r[12])))));
                    }
                default:
                    {
                        int n = 0;
                        return new XElement("Snaps", Statements(SOSSERows(Rows(aSet.Element("SourceConnectionProfile")), lScope)).Select(s => new XElement("Snap", new XAttribute("id", ++n),
                            new XAttribute("NumSQL", s.Value[0]), new XAttribute("Total_Worker_Time", s.Value[1]), new XAttribute("Total_Elapsed_Time", s.Value[2]),
                            new XAttribute("Total_Logical_Reads", s.Value[3]), new XAttribute("Total_Logical_Writes", s.Value[4]))));
                    }
            }
        }

        /// <summary>
        /// The statements a PA or SOSSE collect takes, with their database, executions, CPU, duration, reads and writes: PA those
        /// in the hours picked, SOSSE those of the snapshot picked (numbered as its chart numbers them).
        /// </summary>
        public static IEnumerable<(string Text, string Database, double[] Values)> Collect(XElement aSource, XElement aCriteria)
        {
            XElement lScope = aCriteria.Element("Scope");
            HashSet<string> lPicked = Picked(lScope);
            List<object[]> lRows = Rows(aSource);
            List<KeyValuePair<string, double[]>> lStatements = (string)aCriteria.Attribute("from") == "SSPA"
                ? Statements(PARows(lRows, lScope, 1).Where(r => lPicked.Contains(HourID((DateTime)r[6]))))
                : Statements(SOSSERows(lRows, lScope)).Where((s, i) => lPicked.Contains((i + 1).ToString(FInvariant))).ToList();
            return lStatements.Select(s => (s.Key, (string)lRows.First(r => (string)r[8] == s.Key)[2], s.Value));
        }
    }
}
