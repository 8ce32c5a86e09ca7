// Stand-in for the maker's Analyze Impact engine AIMLib.dll: the commands that read the database, through the
// program's Oracle connection layer (TConnectionManager) on the profile the request names (the set's source
// connection, else its connection). The SGA is V$SQLAREA; AWR the snapshots DBA_HIST_SNAPSHOT with each snapshot's
// DBA_HIST_SQLSTAT deltas, DBA_HIST_SQLTEXT and DBA_HIST_SQL_SUMMARY; Foglight Performance Analysis a repository of
// QUEST_PA_INSTANCE, QUEST_PA_PERIOD and QUEST_PA_SQL (the Oracle stand-in's QuestPARepository). From them: the criteria
// lists, the SGA chart (the statistics of each schema, module or action), a day's snapshots (AWR) or periods (PA) with
// the statistics of the statements the criteria pick, the AWR SQL summary, and the collect of the picked statements
// with their statistics. Also an object's DDL (DBMS_METADATA), the tablespaces and outline categories, a free index
// name, removing statements from a set, resume, stop and rollback.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace AIMEngine
{
    public static partial class TAnalysis
    {
        /// <summary>A statement of a workload source with its statistics (times in microseconds).</summary>
        private class TWorkloadSQL
        {
            public string Snap, SqlID, Text, Schema, Module, Action, Program, ClientInfo;
            public double Executions, Gets, Reads, Cpu, Elapsed;
        }

        /// <summary>A snapshot (AWR) or period (PA) of the source.</summary>
        private class TSnap
        {
            public string ID, Instance;
            public DateTime Start, End;
        }

        private static string Profile(XElement aRequest)
        {
            return Value(aRequest.Elements("SourceConnectionProfile").Elements("ConnectionProfile").FirstOrDefault()) ?? Value(aRequest.Element("ConnectionProfile"));
        }

        private static DataTable Query(string aProfile, string aSQL, params object[] aParameters)
        {
            using (OracleConnection connection = TConnectionManager.RequestOracleSession(aProfile))
            using (OracleCommand command = new OracleCommand(aSQL, connection))
            {
                for (int i = 0; i + 1 < aParameters.Length; i += 2)
                    command.Parameters.Add(new OracleParameter((string)aParameters[i], aParameters[i + 1] ?? DBNull.Value));
                DataTable table = new DataTable();
                using (OracleDataAdapter adapter = new OracleDataAdapter(command))
                    adapter.Fill(table);
                return table;
            }
        }

        private static string Text(DataRow aRow, string aColumn)
        {
            return aRow.Table.Columns.Contains(aColumn) ? Text(aRow, aRow.Table.Columns.IndexOf(aColumn)) : null;
        }

        private static string Text(DataRow aRow, int aColumn)
        {
            return aRow[aColumn] != DBNull.Value ? Convert.ToString(aRow[aColumn], CultureInfo.InvariantCulture) : null;
        }

        private static double Number(DataRow aRow, string aColumn)
        {
            return aRow[aColumn] == DBNull.Value ? 0 : Convert.ToDouble(aRow[aColumn], CultureInfo.InvariantCulture);
        }

        /// <summary>A date as the engine's requests write it: ISO, else the OLE number of the host.</summary>
        private static DateTime Date(string aText)
        {
            DateTime date;
            return DateTime.TryParse(aText, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : TBaseCommon.StrToDateTimeWithConversion(aText);
        }

        private static string EngineDate(DateTime aDate)
        {
            return TBaseCommon.DoubleToStrWithConversion(aDate.ToOADate());
        }

        /// <summary>The statements of the source ("SGA", "AWR" or "PA"), for AWR and PA one row per snapshot or period.</summary>
        private static List<TWorkloadSQL> Workload(string aProfile, string aSource)
        {
            string sql = aSource == "AWR"
                ? "SELECT s.SNAP_ID AS SNAP, s.SQL_ID, t.SQL_TEXT, s.PARSING_SCHEMA_NAME AS SCHEMA_NAME, s.MODULE, s.ACTION, NULL AS PROGRAM, NULL AS CLIENT_INFO, s.EXECUTIONS_DELTA AS EXECUTIONS, " +
                  "s.BUFFER_GETS_DELTA AS BUFFER_GETS, s.DISK_READS_DELTA AS DISK_READS, s.CPU_TIME_DELTA AS CPU_TIME, s.ELAPSED_TIME_DELTA AS ELAPSED_TIME FROM DBA_HIST_SQLSTAT s JOIN DBA_HIST_SQLTEXT t ON t.SQL_ID = s.SQL_ID"
                : aSource == "PA"
                ? "SELECT PERIOD_ID AS SNAP, SQL_ID, SQL_TEXT, DB_USER AS SCHEMA_NAME, MODULE, ACTION, PROGRAM, CLIENT_INFO, EXECUTIONS, BUFFER_GETS, DISK_READS, CPU_TIME, ELAPSED_TIME FROM QUEST_PA_SQL"
                : "SELECT NULL AS SNAP, SQL_ID, SQL_FULLTEXT AS SQL_TEXT, PARSING_SCHEMA_NAME AS SCHEMA_NAME, MODULE, ACTION, NULL AS PROGRAM, NULL AS CLIENT_INFO, EXECUTIONS, BUFFER_GETS, DISK_READS, CPU_TIME, ELAPSED_TIME FROM V$SQLAREA";
            return Query(aProfile, sql).Rows.Cast<DataRow>().Select(r => new TWorkloadSQL
            {
                Snap = Text(r, "SNAP"), SqlID = Text(r, "SQL_ID"), Text = Text(r, "SQL_TEXT") ?? "", Schema = Text(r, "SCHEMA_NAME"), Module = Text(r, "MODULE"), Action = Text(r, "ACTION"),
                Program = Text(r, "PROGRAM"), ClientInfo = Text(r, "CLIENT_INFO"), Executions = Number(r, "EXECUTIONS"), Gets = Number(r, "BUFFER_GETS"),
                Reads = Number(r, "DISK_READS"), Cpu = Number(r, "CPU_TIME"), Elapsed = Number(r, "ELAPSED_TIME")
            }).ToList();
        }

        /// <summary>The AWR snapshots or the PA periods of the source.</summary>
        private static List<TSnap> Snaps(string aProfile, string aSource)
        {
            string sql = aSource == "PA" ? "SELECT PERIOD_ID AS ID, INSTANCE_ID AS INSTANCE, START_TIME AS BEGIN_TIME, END_TIME FROM QUEST_PA_PERIOD ORDER BY START_TIME"
                : "SELECT SNAP_ID AS ID, NULL AS INSTANCE, BEGIN_INTERVAL_TIME AS BEGIN_TIME, END_INTERVAL_TIME AS END_TIME FROM DBA_HIST_SNAPSHOT ORDER BY SNAP_ID";
            return Query(aProfile, sql).Rows.Cast<DataRow>().Select(r => new TSnap { ID = Text(r, "ID"), Instance = Text(r, "INSTANCE"), Start = Date(Text(r, "BEGIN_TIME")), End = Date(Text(r, "END_TIME")) }).ToList();
        }

        /// <summary>The criteria's filter: each value given (schema or user, module, action, program, client info) must match.</summary>
        private static Func<TWorkloadSQL, bool> Filter(XElement aCriteria)
        {
            Func<string, string> v = n => aCriteria == null ? null : Value(aCriteria.Element(n));
            string schema = v("SQLSchema") ?? v("DBUserKey"), module = v("Module") ?? v("PAModuleKey"), action = v("Action") ?? v("PAActionKey"),
                program = v("ProgramKey"), client = v("PAClientInfoKey");
            Func<string, string, bool> match = (want, have) => string.IsNullOrEmpty(want) || string.Equals(want, have, StringComparison.OrdinalIgnoreCase);
            return s => match(schema, s.Schema) && match(module, s.Module) && match(action, s.Action) && match(program, s.Program) && match(client, s.ClientInfo);
        }

        /// <summary>A Snap element with the summed statistics of the statements.</summary>
        private static XElement Snap(string aID, TSnap aSnap, IEnumerable<TWorkloadSQL> aSQLs)
        {
            Func<double, string> f = d => d.ToString("0.##", CultureInfo.InvariantCulture);
            List<TWorkloadSQL> sqls = aSQLs.ToList();
            return new XElement("Snap", new XAttribute("id", aID), aSnap == null ? null : new[] { new XAttribute("from", EngineDate(aSnap.Start)), new XAttribute("to", EngineDate(aSnap.End)) },
                new XAttribute("Time", f(sqls.Sum(s => s.Elapsed))), new XAttribute("CPU", f(sqls.Sum(s => s.Cpu))), new XAttribute("IO", f(sqls.Sum(s => s.Gets))),
                new XAttribute("DiskReads", f(sqls.Sum(s => s.Reads))), new XAttribute("NumSQL", sqls.Select(s => s.SqlID).Distinct().Count()));
        }

        private static XElement Answer(params XElement[] aContent)
        {
            return new XElement("Sets", new XElement("Set", aContent));
        }

        /// <summary>The commands that read the database or the stored set's statements.</summary>
        private static XElement FromDatabase(string aCommand, XElement aRequest, Action<XElement> aProgress)
        {
            string profile = Profile(aRequest), argument = Value(aRequest.Element("Values")) ?? "";
            XElement criteria = aRequest.Element("CollectCriteria");
            switch (aCommand)
            {
                case "AIMGetCriteriaValueList":
                case "AIMGetCriteriaKeyValueList":
                    {
                        // AWRModule/AWRAction (of the day's snapshots), SQLArea*, PA* lists; a PA instance as "name\r\nhost".
                        string source = argument.StartsWith("AWR") ? "AWR" : argument.StartsWith("PA") ? "PA" : "SGA";
                        string date = Value(aRequest.Element("Date")), instance = Value(aRequest.Element("Instance"));
                        if (argument == "PAInstance")
                            return Answer(new XElement("KeyValues", Query(profile, "SELECT INSTANCE_ID, INSTANCE_NAME, HOST_NAME FROM QUEST_PA_INSTANCE ORDER BY INSTANCE_NAME").Rows.Cast<DataRow>()
                                .SelectMany(r => new[] { new XElement("Key", Text(r, "INSTANCE_ID")), new XElement("Value", Text(r, "INSTANCE_NAME") + "\r\n" + Text(r, "HOST_NAME")) })));
                        if (argument == "PADB")
                            return Answer(new XElement("KeyValues", Query(profile, "SELECT DISTINCT DB_NAME FROM QUEST_PA_INSTANCE WHERE :i IS NULL OR INSTANCE_ID = :i", "i", instance).Rows.Cast<DataRow>()
                                .SelectMany(r => new[] { new XElement("Key", Text(r, "DB_NAME")), new XElement("Value", Text(r, "DB_NAME")) })));
                        List<TSnap> snaps = source == "SGA" ? null : Snaps(profile, source).Where(s => (date == null || s.End.Date == Date(date).Date) && (instance == null || source != "PA" || s.Instance == instance)).ToList();
                        Func<TWorkloadSQL, string> column = argument.EndsWith("Module") ? s => s.Module : argument.EndsWith("Action") ? s => s.Action : argument.EndsWith("Program") ? s => s.Program
                            : argument.EndsWith("ClientInfo") ? s => s.ClientInfo : (Func<TWorkloadSQL, string>)(s => s.Schema);
                        List<string> values = Workload(profile, source).Where(s => snaps == null || snaps.Any(n => n.ID == s.Snap)).Select(column)
                            .Where(s => !string.IsNullOrEmpty(s)).Distinct().OrderBy(s => s).ToList();
                        return aCommand == "AIMGetCriteriaValueList" ? Answer(new XElement("Values", values.Select(s => new XElement("Value", s))))
                            : Answer(new XElement("KeyValues", values.SelectMany(s => new[] { new XElement("Key", s), new XElement("Value", s) })));
                    }
                case "AIMGetSGAGraph":
                    {
                        // The statistics of each schema (SQLAreaSchema), or of each module or action of the schema asked.
                        string schema = Value(aRequest.Element("Schema"));
                        Func<TWorkloadSQL, string> level = argument == "SQLAreaModule" ? s => s.Module : argument == "SQLAreaAction" ? s => s.Action : (Func<TWorkloadSQL, string>)(s => s.Schema);
                        return Answer(new XElement("Snaps", Workload(profile, "SGA").Where(s => argument == "SQLAreaSchema" || schema == null || s.Schema == schema)
                            .Where(s => !string.IsNullOrEmpty(level(s))).GroupBy(level).OrderBy(g => g.Key).Select(g => Snap(g.Key, null, g))));
                    }
                case "AIMGetDayWorkload":
                    {
                        // The day's AWR snapshots or PA periods (of the instance) with the statistics of the statements the criteria pick.
                        string source = (string)criteria.Attribute("from"), instance = Value(criteria.Element("InstanceKey"));
                        DateTime day = Date(Value(criteria.Element("Date"))).Date;
                        List<TWorkloadSQL> sqls = Workload(profile, source).Where(Filter(criteria)).ToList();
                        return Answer(new XElement("Snaps", Snaps(profile, source).Where(s => s.End.Date == day && (source != "PA" || instance == null || s.Instance == instance))
                            .Select(s => Snap(s.ID, s, sqls.Where(q => q.Snap == s.ID)))));
                    }
                case "AIMGetAWRSummary":
                    {
                        DateTime day = Date(Value(aRequest.Element("Date"))).Date;
                        Dictionary<string, TSnap> snaps = Snaps(profile, "AWR").Where(s => s.End.Date == day).ToDictionary(s => s.ID);
                        return Answer(new XElement("Snaps", Query(profile, "SELECT SNAP_ID, TOTAL_SQL, SINGLE_USE_SQL FROM DBA_HIST_SQL_SUMMARY ORDER BY SNAP_ID").Rows.Cast<DataRow>()
                            .Where(r => snaps.ContainsKey(Text(r, "SNAP_ID"))).Select(r => new XElement("Snap", new XAttribute("id", Text(r, "SNAP_ID")),
                                new XAttribute("from", EngineDate(snaps[Text(r, "SNAP_ID")].Start)), new XAttribute("to", EngineDate(snaps[Text(r, "SNAP_ID")].End)),
                                new XAttribute("TotalSQL", Text(r, "TOTAL_SQL")), new XAttribute("SingleUseSQL", Text(r, "SINGLE_USE_SQL"))))));
                    }
                case "AIMGetTablespaceList":
                    return Answer(new XElement("FileGroups", Query(profile, "SELECT TABLESPACE_NAME FROM DBA_TABLESPACES WHERE CONTENTS = 'PERMANENT' ORDER BY TABLESPACE_NAME")
                        .Rows.Cast<DataRow>().Select(r => new XElement("FileGroup", Text(r, "TABLESPACE_NAME")))));
                case "AIMGetOutlineCategory":
                    return Answer(new XElement("Outlines", Query(profile, "SELECT DISTINCT CATEGORY FROM DBA_OUTLINES ORDER BY CATEGORY").Rows.Cast<DataRow>()
                        .Select(r => new XElement("Category", new XAttribute("category", Text(r, "CATEGORY"))))));
                case "AIMGetDDL":
                    {
                        // The object's DDL as the database gives it (DBMS_METADATA), the type and owner as the browser names them.
                        XElement scan = aRequest.Descendants("ScanCriteria").FirstOrDefault();
                        Func<string, string> v = n => (Value(scan?.Element(n)) ?? "").ToUpperInvariant();
                        return Answer(new XElement("DDL", Text(Query(profile, "SELECT DBMS_METADATA.GET_DDL(:t, :n, :o) FROM DUAL", "t", v("DBObjType"), "n", v("DBObjName"), "o", v("DBObjSchema")).Rows[0], 0)));
                    }
                case "AIMNewIndex":
                    {
                        // A name no index of the database has: AIM_<table>_<n>.
                        string table = (Value(aRequest.Descendants("TableObj").Elements("Name").FirstOrDefault()) ?? "T").ToUpperInvariant();
                        HashSet<string> used = new HashSet<string>(Query(profile, "SELECT INDEX_NAME FROM ALL_INDEXES").Rows.Cast<DataRow>().Select(r => Text(r, "INDEX_NAME").ToUpperInvariant()));
                        int n = 1;
                        while (used.Contains("AIM_" + table + "_" + n))
                            n++;
                        return Answer(new XElement("Values", new XElement("Value", "AIM_" + table + "_" + n)));
                    }
                case "AIMRemoveSQL":
                    {
                        XElement stored = Stored(aRequest);
                        HashSet<string> removed = new HashSet<string>(aRequest.Elements("SQLs").Elements("SQL").Select(q => (string)q.Attribute("id")));
                        stored.Elements("SQLs").Elements("SQL").Where(q => removed.Contains((string)q.Attribute("id"))).Remove();
                        Counters(stored);
                        return Sets(stored);
                    }
                case "AIMResume":
                    return Validate(Stored(aRequest), aProgress);
                case "AIMStopValidateSQL":
                    {
                        // Validation runs to its end within its command; a set left filling plans is paused, as the collect page reads a stop.
                        XElement stored = Stored(aRequest);
                        if ((string)stored.Attribute("status") == "SCFillingPlan" || (string)stored.Attribute("status") == "SCPausingPlan")
                            stored.SetAttributeValue("status", "SCPausedPlan");
                        return Sets(stored);
                    }
                case "AIMRollback":
                    {
                        // The analysis changes no database, so nothing is left to undo.
                        XElement stored = Stored(aRequest);
                        stored.Elements("RollbackProfiles").Remove();
                        return Sets(stored);
                    }
            }
            return Error(aCommand + " is not a command of this engine.");
        }

        /// <summary>The set's statements a collection keeps (all when it collects more, else none), taken out of the set.</summary>
        private static List<XElement> Kept(XElement aSet, bool aMore)
        {
            List<XElement> kept = aMore ? aSet.Elements("SQLs").Elements("SQL").ToList() : new List<XElement>();
            aSet.Elements("SQLs").Remove();
            return kept;
        }

        /// <summary>The id after the highest of the kept statements.</summary>
        private static int Next(List<XElement> aKept) => aKept.Count == 0 ? 0 : aKept.Max(s => (int)s.Attribute("id")) + 1;

        /// <summary>The set's counters from its statements.</summary>
        private static void Counters(XElement aSet)
        {
            List<XElement> all = aSet.Elements("SQLs").Elements("SQL").ToList();
            List<XElement> sqls = all.Where(s => !string.Equals((string)s.Attribute("userignored"), "True", StringComparison.OrdinalIgnoreCase)).ToList();
            Func<string, int> count = t => sqls.Count(s => (string)s.Attribute("type") == t);
            aSet.Elements("SQLCounters").Remove();
            aSet.Add(new XElement("SQLCounters", new XElement("All", all.Count), new XElement("UsedAll", sqls.Count), new XElement("Ignored", all.Count - sqls.Count),
                new XElement("UsedSelect", count("Select")), new XElement("UsedInsert", count("Insert")), new XElement("UsedUpdate", count("Update")),
                new XElement("UsedDelete", count("Delete")), new XElement("UsedMerge", count("Merge"))));
        }

        /// <summary>
        /// Collects the statements the criteria pick from the SGA, from the AWR snapshots or PA periods picked (enabled
        /// in SnapIds), each once with its statistics summed, then goes on to their plans as the manual collect does.
        /// </summary>
        private static XElement CollectFromDatabase(XElement aSet, XElement aCriteria, Action<XElement> aProgress, bool aMore)
        {
            XElement criteria = aCriteria;
            string source = (string)criteria.Attribute("from") == "PA" ? "PA" : (string)criteria.Attribute("from") == "AWR" ? "AWR" : "SGA";
            aSet.Elements("ErrorMessage").Remove();
            SetState(aSet, "SCFillingSQL", aProgress);
            List<TWorkloadSQL> sqls;
            try
            {
                HashSet<string> picked = new HashSet<string>(criteria.Elements("SnapIds").Elements()
                    .Where(s => string.Equals((string)s.Attribute("enable"), "True", StringComparison.OrdinalIgnoreCase)).Select(s => (string)s.Attribute("id")));
                sqls = Workload(Profile(aSet), source).Where(Filter(criteria)).Where(s => source == "SGA" || picked.Contains(s.Snap)).ToList();
            }
            catch (Exception e)
            {
                aSet.SetElementValue("ErrorMessage", e.Message);
                SetState(aSet, "SCErrorFillingSQL", aProgress);
                return Sets(aSet);
            }
            Func<double, string> f = d => d.ToString("0.##", CultureInfo.InvariantCulture);
            List<XElement> kept = Kept(aSet, aMore);
            aSet.Add(new XElement("SQLs", kept, sqls.GroupBy(s => s.SqlID).Select((g, n) =>
            {
                int i = Next(kept) + n;
                TWorkloadSQL s = g.First();
                return new XElement("SQL", new XAttribute("id", i.ToString()), new XAttribute("CollectedSQLID", i.ToString()), new XAttribute("userignored", "False"), new XAttribute("UIaction", "IncludeIgnoredSQL"),
                    new XAttribute("type", StatementType(s.Text)), new XElement("SQLText", s.Text), new XElement("SQLTextShort", s.Text.Length > 60 ? s.Text.Substring(0, 60) : s.Text),
                    new XElement("Schema", s.Schema),
                    new XElement("SQLInfo", new[] { Tuple.Create("SQL ID", s.SqlID), Tuple.Create("Parsing Schema", s.Schema), Tuple.Create("Module", s.Module) }
                        .Select(t => new XElement("Stat", new XAttribute("Name", t.Item1), t.Item2 ?? ""))),
                    // The statistics as the collect page's statistics pane and columns read them: the whole collect's (Total).
                    new XElement("TimeBasedActualStat", new XElement("Timeslot", new XAttribute("id", "Total"),
                        new[] { Tuple.Create("Executions", g.Sum(q => q.Executions)), Tuple.Create("Buffer Gets", g.Sum(q => q.Gets)), Tuple.Create("Disk Reads", g.Sum(q => q.Reads)),
                            Tuple.Create("CPU Time", g.Sum(q => q.Cpu)), Tuple.Create("Elapsed Time", g.Sum(q => q.Elapsed)) }
                        .Select(t => new XElement("Stat", new XAttribute("Name", t.Item1), f(t.Item2))))),
                    new XElement("ExecutionNo", new XElement("Timeslot", new XAttribute("id", "Total"), f(g.Sum(q => q.Executions)))),
                    new XElement("SQLKey", new XElement("Stat", new XAttribute("Name", "SQL_ID"), s.SqlID)));
            })));
            Counters(aSet);
            SetState(aSet, "SCSQLFilled", aProgress);
            return Validate(aSet, aProgress);
        }

        /// <summary>What a database has that the plans depend on: its indexes (TIndex, by name), V$PARAMETER and version.</summary>
        private class TDatabase
        {
            public Dictionary<string, TIndex> Indexes;
            public Dictionary<string, string> Parameters;
            public string Version;
        }

        private static TDatabase ReadDatabase(string aProfile)
        {
            return new TDatabase
            {
                Indexes = Query(aProfile, "SELECT INDEX_OWNER, INDEX_NAME, TABLE_NAME, COLUMN_NAME FROM ALL_IND_COLUMNS ORDER BY INDEX_NAME, COLUMN_POSITION").Rows.Cast<DataRow>()
                    .GroupBy(r => Text(r, "INDEX_NAME").ToUpperInvariant()).ToDictionary(g => g.Key, g => new TIndex { Name = g.Key, Schema = Text(g.First(), "INDEX_OWNER"),
                        Table = Text(g.First(), "TABLE_NAME").ToUpperInvariant(), Columns = g.Select(r => Text(r, "COLUMN_NAME").ToUpperInvariant()).ToList(), Added = true }),
                Parameters = Query(aProfile, "SELECT NAME, VALUE FROM V$PARAMETER").Rows.Cast<DataRow>().ToDictionary(r => Text(r, "NAME"), r => Text(r, "VALUE")),
                Version = Text(Query(aProfile, "SELECT VERSION FROM PRODUCT_COMPONENT_VERSION").Rows[0], 0)
            };
        }

        private static double Cost(string aSQL, TDatabase aDatabase, List<TIndex> aUsed) => Cost(aSQL, aDatabase.Indexes.Values, aDatabase.Parameters, aUsed);

        /// <summary>
        /// A statement's cost with the indexes and parameters (of a database, or of a session): each table it reads through
        /// one of the indexes whose leading column it compares costs 40% times optimizer_index_cost_adj/100, each other table
        /// is read in full at 128/db_file_multiblock_read_count; aUsed (when given) gets the indexes used.
        /// </summary>
        private static double Cost(string aSQL, IEnumerable<TIndex> aIndexes, Dictionary<string, string> aParameters, List<TIndex> aUsed)
        {
            Func<string, double, double> parameter = (n, d) => aParameters.TryGetValue(n, out string v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && x > 0 ? x : d;
            string predicates = System.Text.RegularExpressions.Regex.Match(aSQL, @"\b(?:WHERE|ON)\b(.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value.ToUpperInvariant();
            double cost = EstimatedCost(aSQL);
            foreach (string table in Tables(aSQL))
            {
                TIndex index = aIndexes.FirstOrDefault(i => i.Table == table && System.Text.RegularExpressions.Regex.IsMatch(predicates, @"\b" + System.Text.RegularExpressions.Regex.Escape(i.Columns[0]) + @"\b"));
                if (index != null)
                    aUsed?.Add(index);
                cost *= index != null ? 0.4 * parameter("optimizer_index_cost_adj", 100) / 100 : 128 / parameter("db_file_multiblock_read_count", 128);
            }
            return cost;
        }

        /// <summary>A DB Diff category: each item with its value on the baseline (Old) and the target (New).</summary>
        private static XElement DBInfo(int aID, string aCategory, Dictionary<string, string> aOld, Dictionary<string, string> aNew)
        {
            return new XElement("DBInfo", new XAttribute("id", aID), new XElement("Category", aCategory), new XElement("FieldNameOld", "VALUE"), new XElement("FieldNameNew", "VALUE"),
                new XElement("Items", aOld.Keys.Union(aNew.Keys).OrderBy(k => k).Select((k, i) =>
                {
                    string before = aOld.TryGetValue(k, out string o) ? o : "", after = aNew.TryGetValue(k, out string n) ? n : "";
                    return new XElement("Item", new XAttribute("id", i), new XAttribute("diff", before != after), new XElement("ItemName", k),
                        new XElement("ItemValues", new XAttribute("type", "Old"), new XElement("ItemValue", before)), new XElement("ItemValues", new XAttribute("type", "New"), new XElement("ItemValue", after)));
                })));
        }

        /// <summary>
        /// Compare DB (an analysis of the database version with a compared connection): each statement's plan and cost on the
        /// baseline (the validation connection) and on the target, from each database's own indexes and V$PARAMETER, and the
        /// differences of the two (parameters, indexes as Database, version) for the DB Diff tab. It runs on the impact's
        /// statements before the unchanged ones are set aside, so it costs every statement analysed.
        /// </summary>
        private static void CompareDatabases(XElement aSet)
        {
            string baseline = Value(aSet.Elements("OriginalConnectionProfile").Elements("ConnectionProfile").FirstOrDefault()),
                target = Value(aSet.Descendants("SnapshotConnectionProfile").Elements("ConnectionProfile").FirstOrDefault());
            XElement impact = aSet.Descendants("Impact").FirstOrDefault();
            if ((string)aSet.Attribute("AnalyzeType") != "DatabaseVersion" || baseline == null || target == null || impact == null)
                return;
            TDatabase before = ReadDatabase(baseline), after = ReadDatabase(target);
            int structure = 0, costOnly = 0;
            double allBefore = 0, allAfter = 0;
            foreach (XElement sql in impact.Elements("SQLs").Elements("SQL"))
            {
                string text = (string)sql.Element("SQLText") ?? "";
                List<TIndex> usedBefore = new List<TIndex>(), usedAfter = new List<TIndex>();
                double old = Cost(text, before, usedBefore), now = Cost(text, after, usedAfter);
                allBefore += old;
                allAfter += now;
                string status = !usedBefore.Select(i => i.Name).SequenceEqual(usedAfter.Select(i => i.Name)) ? "OK" : Math.Abs(now - old) > 0.005 ? "CostChangeOnly" : "NoIndex";
                structure += status == "OK" ? 1 : 0;
                costOnly += status == "CostChangeOnly" ? 1 : 0;
                sql.SetAttributeValue("AffectedSQLStatus", status);
                sql.Elements().Where(e => new[] { "PlanStat", "ImprovedPlanStat", "Plan", "ImprovedPlan", "Indexes" }.Contains(e.Name.LocalName)).Remove();
                sql.Add(Stat("PlanStat", old), ChartStat("ImprovedPlanStat", old, now), Plan("Plan", text, old, usedBefore), Plan("ImprovedPlan", text, now, usedAfter),
                    new XElement("Indexes", usedAfter.Select(i => new XElement("Index", new XAttribute("id", i.Name)))));
            }
            impact.Element("StructureData").ReplaceWith(new XElement("StructureData", new XElement("TimeBasedCharts", new XElement("Timeslot", new XAttribute("id", "Total"), ChartStat("Total", allBefore, allAfter).Elements()))));
            XElement summary = impact.Element("ImpactSummary");
            int analyzed = (int)summary.Element("SQL").Attribute("AnalyzedAll");
            summary.Element("PlanChange").SetAttributeValue("Structure", structure);
            summary.Element("PlanChange").SetAttributeValue("CostOnly", costOnly);
            summary.Element("SQL").SetAttributeValue("AffectedAll", structure + costOnly);
            summary.Element("SQL").SetAttributeValue("NoChange", analyzed - structure - costOnly);
            Func<TDatabase, Dictionary<string, string>> indexes = d => d.Indexes.Values.ToDictionary(i => i.Name, i => i.Table + "(" + string.Join(", ", i.Columns) + ")");
            List<XElement> infos = new List<XElement> { DBInfo(0, "Parameters", before.Parameters, after.Parameters), DBInfo(1, "Database", indexes(before), indexes(after)),
                DBInfo(2, "Version", new Dictionary<string, string> { { "VERSION", before.Version } }, new Dictionary<string, string> { { "VERSION", after.Version } }) };
            impact.Elements("DifferenceSummary").Remove();
            impact.Elements("DBInfos").Remove();
            impact.Add(new XElement("DifferenceSummary", infos.Select(i => new XElement("Category", new XAttribute("type", (string)i.Element("Category")),
                new XAttribute("count", i.Descendants("Item").Count(x => (string)x.Attribute("diff") == "true"))))), new XElement("DBInfos", infos));
        }
    }
}
