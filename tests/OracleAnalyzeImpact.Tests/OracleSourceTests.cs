/*
 * Drives the analysis engine's command entry point, TAnalysis.Run, with XML commands against new
 * databases reached through the Oracle client, and checks what each collection source and analysis
 * type answers. Database makes a database with SCOTT's EMP table and an HR user and saves its
 * profile. Send writes a Set with AIMXML, runs one command and reads the reply into a new Set.
 * Collect keeps the controller's order: create or reuse a set, save its criteria with
 * AIMModifyCollectCrit, then AIMStartCollect. Analyzed adds AIMAnalyzeSettings before collection
 * and AIMStartAnalysis after it, and returns the first impact, whose executions, cost ratios,
 * counters and indexes the tests compare.
 */
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using Xunit;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.Oracle.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using AIMEngine;
using ZenmeMex.SQLSvr.Common;
using Profiles = ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager;

/// <summary>
/// Analyze Impact's database sources through the engine's stand-in, over a database of the Oracle stand-in reached by
/// the program's connection layer: the requests written as the controller and the criteria page write them, the
/// replies read as they read them.
/// </summary>
public class OracleSourceTests
{
    /// <summary>
    /// Sets the common business layer's database type from the Oracle edition once, before any
    /// member of this class is used.
    /// </summary>
    static OracleSourceTests()
    {
        ZenmeMex.Common.Business.TBaseCommon.DatabaseType = ZenmeMex.Oracle.Main.Program.Edition.DatabaseType;
    }

    /// <summary>A new database of the Oracle stand-in with the user SCOTT and its table EMP; its profile saved with the password.</summary>
    static string Database(out OracleConnection aScott)
    {
        // The home variable is set only when absent, to a fresh temp directory, so every later
        // call in the same process reuses it and only the database name below differs.
        if (Environment.GetEnvironmentVariable("ORACLE_STANDIN_HOME") == null)
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aim-" + Guid.NewGuid().ToString("N"))).FullName);
        // The first eight hex characters of a new GUID keep each test's database apart, e.g. "src"
        // followed by eight characters.
        string source = "src" + Guid.NewGuid().ToString("N").Substring(0, 8);
        OracleConnection.CreateDatabase(source, "SCOTT", "tiger");
        // The profile is saved with its password (SavePin) under the same "SCOTT@source" string
        // this method returns, which the engine's requests name as their connection profile.
        Profiles.ModifyConnection(new ZenmeMex.Oracle.ConnectionPoolWrapper.ConnectionProfile { ProfileString = "SCOTT@" + source, UserName = "SCOTT", DataSource = source, Pin = "tiger", SavePin = true });
        aScott = Session(source, "SCOTT", "tiger");
        Run(aScott, "CREATE TABLE EMP(EMPNO INTEGER PRIMARY KEY, ENAME TEXT, JOB TEXT, SAL NUMBER, DEPTNO INTEGER)");
        // HR exists in every database, so tests can run statements under a second schema through
        // Session.
        Run(aScott, "CREATE USER HR IDENTIFIED BY hr");
        // Callers get the source name back with profile.Split('@')[1] to open further sessions on
        // the same database.
        return "SCOTT@" + source;
    }

    /// <summary>
    /// Opens and returns a connection the caller keeps; the tests use it for setup statements that
    /// run outside the engine.
    /// </summary>
    static OracleConnection Session(string aSource, string aUser, string aPassword)
    {
        OracleConnection connection = new OracleConnection("Data Source=" + aSource + ";User ID=" + aUser + ";Password=" + aPassword);
        connection.Open();
        return connection;
    }

    /// <summary>
    /// Each run uses a new command, so a statement run 3 times shows 3 executions in the statistics
    /// the engine later collects.
    /// </summary>
    static void Run(OracleConnection aConnection, string aSQL, int aTimes = 1)
    {
        for (int i = 0; i < aTimes; i++)
            new OracleCommand(aSQL, aConnection).ExecuteNonQuery();
    }

    /// <summary>
    /// Wraps the sets' XML in a Command element of type Oracle, runs it with a null second argument
    /// and returns the reply without indentation for the XML readers.
    /// </summary>
    static string Reply(string aCommand, string aSets)
    {
        return TAnalysis.Run(string.Format("<Command Name=\"{0}\" Type=\"Oracle\"><Sets>{1}</Sets></Command>", aCommand, aSets), null).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
    }

    /// <summary>
    /// The reply is read into a new Set; callers use that returned set, not aSet, for what the
    /// engine answered.
    /// </summary>
    static Set Send(string aCommand, Set aSet)
    {
        Set reply;
        AIMXML.Read(Reply(aCommand, AIMXML.Write(aSet)), out reply);
        return reply;
    }

    /// <summary>A new indexing analysis (or aSet) whose criteria (source connection aProfile) are saved, then collected.</summary>
    static Set Collect(string aProfile, CollectCriteria aCriteria, Set aSet = null)
    {
        // Without aSet a new indexing set is created by AIMNewSet and named after the source, e.g.
        // "From SGA".
        Set set = aSet ?? Send("AIMNewSet", new Set { Name = "From " + aCriteria.Source, AnalyzeType = AnalyzeType.Indexing });
        // The criteria travel on an IDCopy of the set, with State SetupCriteria and the same
        // profile as both source and connection profile.
        Set criteria = set.IDCopy();
        criteria.State = SetState.SetupCriteria;
        criteria.SourceConnectionProfile = criteria.ConnectionProfile = aProfile;
        criteria.CollectCriteria = aCriteria;
        // The criteria must be saved before AIMStartCollect, whose request is a bare IDCopy and
        // carries no criteria of its own.
        Send("AIMModifyCollectCrit", criteria);
        return Send("AIMStartCollect", set.IDCopy());
    }

    /// <summary>The statements of a collected set with their executions.</summary>
    static Dictionary<string, string> Executions(Set aSet)
    {
        // Keyed by statement text, so two statements with the same text make ToDictionary throw;
        // each value is the Executions total as text, e.g. "3".
        return aSet.SQLs.ToDictionary(q => q.SQLText, q => q.ActualStatList.Total["Executions"].ToString());
    }

    /// <summary>
    /// Parses a chart reply (schemas, snapshots, summary or periods) into the list of SnapshotStat
    /// the criteria page draws.
    /// </summary>
    static List<SnapshotStat> Snaps(string aReply)
    {
        List<SnapshotStat> snaps;
        SQLWorkloadXML.ReadSnapshots(aReply, out snaps);
        return snaps;
    }

    /// <summary>
    /// Clerks filters on JOB, the column the tests index; Rich filters on SAL and runs either as HR
    /// or as a second typed-in statement.
    /// </summary>
    const string Clerks = "SELECT ENAME FROM EMP WHERE JOB = 'CLERK'", Rich = "SELECT ENAME FROM EMP WHERE SAL > 3000";

    [Fact]
    public void The_SGA_charts_each_schemas_statements_and_collects_those_of_the_schema_picked()
    {
        string profile = Database(out OracleConnection scott);
        Run(scott, Clerks, 3);
        // SCOTT runs Clerks 3 times; HR runs Rich once on the same database.
        Run(Session(profile.Split('@')[1], "HR", "hr"), Rich);
        // The chart of the schemas, as the criteria page asks it.
        List<SnapshotStat> schemas = Snaps(Reply("AIMGetSGAGraph", "<Set>" + SQLWorkloadSQLServerCommon.Write(new SGAGraphArgument { ConnectionProfile = profile, Argument = "SQLAreaSchema" }) + "</Set>"));
        // The schemas come back as HR then SCOTT, so schemas[0] is HR with its one statement.
        Assert.Equal(new[] { "HR", "SCOTT" }, schemas.Select(s => s.ID).ToArray());
        Assert.Equal(1, schemas[0].Stat[CriteriaGraphData.NumSQL]);
        Assert.True(schemas.All(s => s.Time > 0 && s.IO > 0));
        // Collecting with SQLSchema SCOTT takes only SCOTT's statement, with its 3 executions;
        // HR's Rich is left out.
        Set collected = Collect(profile, new CollectCriteria { Source = CollectSource.SGA, SQLSchema = "SCOTT" });
        Assert.Equal(SetState.SCPlanFilled, collected.State);
        Assert.Equal(new Dictionary<string, string> { { Clerks, "3" } }, Executions(collected));
    }

    [Fact]
    public void A_snapshot_keeps_each_statements_statistics_since_the_last_snapshot()
    {
        string profile = Database(out OracleConnection scott);
        Run(scott, Clerks, 2);
        // Snapshot 1 follows the first 2 executions.
        Run(scott, "BEGIN DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT; END;");
        Run(scott, Clerks, 3);
        // The function form takes the next snapshot and returns its ID, 2, as a decimal.
        Assert.Equal(2m, new OracleCommand("SELECT DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT FROM DUAL", scott).ExecuteScalar());
        OracleCommand query = new OracleCommand("SELECT s.SNAP_ID, s.EXECUTIONS_DELTA, s.EXECUTIONS_TOTAL FROM DBA_HIST_SQLSTAT s JOIN DBA_HIST_SQLTEXT t ON t.SQL_ID = s.SQL_ID WHERE t.SQL_TEXT = :t ORDER BY s.SNAP_ID", scott);
        query.Parameters.Add(new OracleParameter("t", Clerks));
        System.Data.DataTable stats = new System.Data.DataTable();
        new OracleDataAdapter(query).Fill(stats);
        // Each row is snapshot, delta, total: snapshot 1 holds 2 executions, snapshot 2 holds 3
        // more, for a running total of 2 + 3 = 5.
        Assert.Equal(new[] { "1 2 2", "2 3 5" }, stats.Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());
    }

    [Fact]
    public void AWR_charts_the_days_snapshots_and_collects_the_statements_of_the_snapshots_picked()
    {
        string profile = Database(out OracleConnection scott);
        Run(scott, Clerks, 2);
        // Snapshot 1 covers Clerks' first 2 runs; snapshot 2 covers its 3 later runs and HR's one
        // Rich.
        Run(scott, "BEGIN DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT; END;");
        Run(scott, Clerks, 3);
        Run(Session(profile.Split('@')[1], "HR", "hr"), Rich);
        Run(scott, "BEGIN DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT; END;");
        // The day's snapshots of SCOTT's statements, as the criteria page asks them.
        Set day = new Set { ID = "0", SourceConnectionProfile = profile, CollectCriteria = new CollectCriteria { Source = CollectSource.AWR, Date = DateTime.Today, SQLSchema = "SCOTT" } };
        List<SnapshotStat> snaps = Snaps(Reply("AIMGetDayWorkload", AIMXML.Write(day)));
        Assert.Equal(new[] { "1", "2" }, snaps.Select(s => s.ID).ToArray());
        // The snapshots are contiguous: the second starts where the first ends.
        Assert.True(snaps[0].Start <= snaps[0].End && snaps[0].End == snaps[1].Start);
        List<SnapshotStat> summary = Snaps(Reply("AIMGetAWRSummary", "<Set>" + SQLWorkloadSQLServerCommon.Write(new CriteriaValueList { ConnectionProfile = profile, Date = DateTime.Today }) + "</Set>"));
        // The day's summary counts 1 statement in snapshot 1 (Clerks) and 2 in snapshot 2 (Clerks
        // and Rich).
        Assert.Equal(new[] { 1.0, 2.0 }, summary.Select(s => s.Stat[CriteriaGraphData.TotalSQL]).ToArray());
        // The second snapshot picked on the chart: its statements, with their executions in it.
        snaps[1].Selected = true;
        Set collected = Collect(profile, new CollectCriteria { Source = CollectSource.AWR, Date = DateTime.Today, SnapIDs = snaps });
        // The executions are snapshot 2's deltas, so Clerks shows 3 rather than 5; with no
        // SQLSchema in these criteria, HR's Rich is collected too.
        Assert.Equal(new Dictionary<string, string> { { Clerks, "3" }, { Rich, "1" } }, Executions(collected));
    }

    [Fact]
    public void Performance_Analysis_lists_the_repositorys_instances_and_users_and_collects_the_periods_picked()
    {
        string profile = Database(out OracleConnection repository);
        // The repository's tables are made in the same database the profile names, so one profile
        // serves as both repository and source.
        QuestPARepository.Create(repository);
        string day = DateTime.Today.ToString("yyyy-MM-dd ");
        // One instance, two hourly periods today, Clerks as SCOTT in both periods and Rich as HR
        // only in period 2; multiple statements and row lists go in one command.
        Run(repository, "INSERT INTO QUEST_PA_INSTANCE VALUES(1, 'ORCL', 'dbhost1', 'ORCL'); INSERT INTO QUEST_PA_PERIOD VALUES(1, 1, '" + day + "01:00:00', '" + day + "02:00:00'), " +
            "(2, 1, '" + day + "02:00:00', '" + day + "03:00:00'); INSERT INTO QUEST_PA_SQL VALUES(1, 'a1', '" + Clerks.Replace("'", "''") + "', 'SCOTT', 'sqlplus.exe', NULL, NULL, NULL, 4, 10, 20, 30, 1), " +
            "(2, 'a1', '" + Clerks.Replace("'", "''") + "', 'SCOTT', 'sqlplus.exe', NULL, NULL, NULL, 6, 10, 20, 30, 1), (2, 'b2', '" + Rich + "', 'HR', 'java.exe', NULL, NULL, NULL, 1, 5, 5, 5, 0)");
        CriteriaValueList instances;
        SQLWorkloadSQLServerCommon.ReadKeyValues(Reply("AIMGetCriteriaKeyValueList", "<Set>" + SQLWorkloadSQLServerCommon.Write(new CriteriaValueList { ConnectionProfile = profile, Argument = "PAInstance" }) + "</Set>"), out instances);
        // Instance key 1; its value joins the instance name and host with CRLF.
        Assert.Equal("1 ORCL\r\ndbhost1", string.Join(";", instances.KeyValues.Select(k => k.Key + " " + k.Value)));
        CriteriaValueList users;
        SQLWorkloadSQLServerCommon.ReadKeyValues(Reply("AIMGetCriteriaKeyValueList", "<Set>" + SQLWorkloadSQLServerCommon.Write(new CriteriaValueList { ConnectionProfile = profile, Argument = "PADBUser", Instance = "1", Date = DateTime.Today }) + "</Set>"), out users);
        // Both users who ran statements that day on instance 1 are listed, HR before SCOTT.
        Assert.Equal(new[] { "HR", "SCOTT" }, users.KeyValues.Select(k => k.Value).ToArray());
        CollectCriteria criteria = new CollectCriteria { Source = CollectSource.PA, Date = DateTime.Today, InstanceKey = "1", DBUserKey = "SCOTT", PADBKey = "ORCL", PADBValue = "ORCL" };
        List<SnapshotStat> periods = Snaps(Reply("AIMGetDayWorkload", AIMXML.Write(new Set { ID = "0", SourceConnectionProfile = profile, CollectCriteria = criteria })));
        Assert.Equal(new[] { "1", "2" }, periods.Select(p => p.ID).ToArray());
        // With DBUserKey SCOTT, both periods report the same Time, 20.
        Assert.Equal(new[] { 20.0, 20.0 }, periods.Select(p => p.Time).ToArray());
        periods[1].Selected = true;
        criteria.SnapIDs = periods;
        Set collected = Collect(profile, criteria);
        // Only period 2 is picked and only SCOTT's statements count, so Clerks has period 2's 6
        // executions and Rich is left out.
        Assert.Equal(new Dictionary<string, string> { { Clerks, "6" } }, Executions(collected));
        // The set reopened keeps the database picked with its criteria.
        Assert.Equal("ORCL", Send("AIMLoadSet", collected.IDCopy()).CollectCriteria.PADBValue);
    }

    [Fact]
    public void Compare_DB_costs_each_statement_on_both_databases_and_lists_their_differences()
    {
        string baseline = Database(out OracleConnection scott), target = Database(out OracleConnection other);
        // Only the target gets the JOB index, and its optimizer_index_cost_adj is set to 50.
        Run(other, "CREATE INDEX EMP_JOB_IX ON EMP(JOB); UPDATE \"V$PARAMETER\" SET VALUE = '50' WHERE NAME = 'optimizer_index_cost_adj'");
        Run(scott, Clerks);
        Run(scott, "SELECT ENAME FROM EMP WHERE EMPNO > 10");
        Set set = Send("AIMNewSet", new Set { Name = "Compare", AnalyzeType = AnalyzeType.DatabaseVersion });
        Set settings = set.IDCopy();
        settings.ValidateSQLConnProfile = baseline;
        settings.ComparedConnProfile = target;
        // Both profiles are saved on the set before collection; Collect then reuses this set
        // rather than making a new one.
        Send("AIMAnalyzeSettings", settings);
        Collect(baseline, new CollectCriteria { Source = CollectSource.SGA, SQLSchema = "SCOTT" }, set);
        Impact impact = Send("AIMStartAnalysis", set.IDCopy()).Impacts[0];
        // The statement on JOB reads the target's index (at its optimizer_index_cost_adj); the other is read in full on both.
        WorkloadSQL clerks = impact.SQLs.Single(q => q.SQLText == Clerks);
        Assert.Equal(AffectedSQLStatus.OK, clerks.AffectedSQLStatus);
        // The last argument is the decimal places compared; the factor 0.5 follows from the
        // target's optimizer_index_cost_adj of 50.
        Assert.Equal(0.4 * 0.5 * clerks.PlanCost, clerks.ImprovedPlanStat.GetFigure(Goal.Cost), 2);
        // The other, unchanged, is left out of the impact and set aside after the analysis in the set.
        Assert.Equal(new[] { Clerks }, impact.SQLs.Select(q => q.SQLText));
        // The EMPNO statement is missing from the impact, so it is found only in the reloaded set.
        WorkloadSQL unchanged = Send("AIMLoadSet", set.IDCopy()).SQLs.Single(q => q.SQLText != Clerks);
        Assert.Equal(SystemIgnore.AfterAnalysis, unchanged.SystemIgnore);
        // The summary's chart totals the statements' costs on the target.
        Assert.Equal(clerks.ImprovedPlanStat.GetFigure(Goal.Cost) + unchanged.PlanCost, impact.Stat.Total.GetFigure(Goal.Cost), 2);
        // One parameter and one database difference are counted, and no version difference.
        Assert.Equal("Parameters 1 Database 1 Version 0", string.Join(" ", impact.DBDifferenceSummary.Select(c => c.Category + " " + c.Counter)));
    }

    /// <summary>A manual-input source with the statements, as the scan gives them.</summary>
    static CollectCriteria Manual(params string[] aSQLs)
    {
        // Each statement's ID is its position as text, "0", "1" and so on.
        ScannedSQLs scanned = new ScannedSQLs();
        scanned.AddRange(aSQLs.Select((q, i) => new ScannedSQL { ID = i.ToString(), SQLText = q }));
        return new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = scanned };
    }

    /// <summary>A new analysis of the type given the settings, its statements typed in, analysed: its impact.</summary>
    static Impact Analyzed(AnalyzeType aType, Action<Set> aSettings, params string[] aSQLs)
    {
        // Settings go on an IDCopy, are filled by the caller's delegate and saved before
        // collection; collection takes no profile, only the typed-in statements.
        Set set = Send("AIMNewSet", new Set { Name = aType.ToString(), AnalyzeType = aType }), settings = set.IDCopy();
        aSettings(settings);
        Send("AIMAnalyzeSettings", settings);
        Collect(null, Manual(aSQLs), set);
        return Send("AIMStartAnalysis", set.IDCopy()).Impacts[0];
    }

    /// <summary>
    /// Improved cost over original plan cost, e.g. 0.06 when optimizer_index_cost_adj goes from 100
    /// to 6; Single throws if the statement is not in the impact.
    /// </summary>
    static double Ratio(Impact aImpact, string aSQL) => aImpact.SQLs.Single(q => q.SQLText == aSQL).ImprovedPlanStat.GetFigure(Goal.Cost) / aImpact.SQLs.Single(q => q.SQLText == aSQL).PlanCost;

    [Fact]
    public void Add_SQL_counts_without_the_ignored_statement_and_the_set_keeps_its_criteria_which_the_added_statements_join()
    {
        // The set's second statement is then marked IgnoreByUser through AIMSetSQLIgnore.
        Set set = Collect(null, Manual(Clerks, Rich)), ignored = set.IDCopy();
        ignored.SQLs = new WorkloadSQLs();
        ignored.SQLs.Add(set.SQLs[1]);
        Reply("AIMSetSQLIgnore", AIMXML.Write(new IgnoreSQLs { Ignore = UserIgnore.IgnoreByUser, Set = ignored }));
        // Add SQL saves its criteria (in the set's state), then collects by them.
        Set more = set.IDCopy();
        // Add SQL from the collect page saves criteria while the set is already in SCPlanFilled.
        more.State = SetState.SCPlanFilled;
        more.CollectCriteria = Manual("SELECT JOB FROM EMP");
        Send("AIMModifyCollectCrit", more);
        ZenmeMex.SQLWorkload.SQLCounters counters = Send("AIMCollectMoreSQL", more).SQLCounters;
        // After the added statement, all 3, used 2 (the ignored one left out) and ignored 1.
        Assert.Equal("3 2 1", counters.All + " " + counters.UsedSQL + " " + counters.IgnoredSQL);
        // The saved criteria's scanned statements are the first two followed by the added one.
        Assert.Equal(new[] { Clerks, Rich, "SELECT JOB FROM EMP" }, Send("AIMLoadSet", set.IDCopy()).CollectCriteria.ScannedSQLs.Select(q => q.SQLText));
    }

    static void AddIndex(Set aSettings, string aColumn)
    {
        // Replaces AvailableIndex with one added, ascending, single-column index on SCOTT.EMP
        // named EMP_<column>_IX.
        TIndexObject index = new TIndexObject("EMP_" + aColumn + "_IX", null, "SCOTT") { IndexStatus = TIndexStatus.Added };
        index.TableObject.Name = "EMP";
        index.TableObject.Columns.Add(new TIndexColumn(aColumn, TColumnOrder.Asc));
        aSettings.AvailableIndex = new List<TIndexObject> { index };
    }

    [Fact]
    public void An_analysis_after_Add_SQL_gives_each_statement_what_a_first_analysis_of_the_same_statements_gives()
    {
        Set set = Send("AIMNewSet", new Set { Name = "Add SQL", AnalyzeType = AnalyzeType.Indexing }), settings = set.IDCopy();
        AddIndex(settings, "JOB");
        Send("AIMAnalyzeSettings", settings);
        Collect(null, Manual(Clerks), set);
        Send("AIMStartAnalysis", set.IDCopy());
        // Add SQL of the analysed set (criteria saved, then collected), then Analyze again.
        Set more = set.IDCopy();
        more.State = SetState.SCPlanFilled;
        more.CollectCriteria = Manual(Rich, "SELECT SAL FROM EMP WHERE JOB = 'MANAGER'");
        Send("AIMModifyCollectCrit", more);
        Send("AIMCollectMoreSQL", more);
        Impact after = Send("AIMStartAnalysis", set.IDCopy()).Impacts[0];
        // A first analysis of the same three statements with the same index, to compare against.
        Impact first = Analyzed(AnalyzeType.Indexing, s => AddIndex(s, "JOB"), Clerks, Rich, "SELECT SAL FROM EMP WHERE JOB = 'MANAGER'");
        // Text and ratio are compared pairwise in order, so both impacts must also list the
        // statements in the same order.
        Assert.Equal(first.SQLs.Select(q => q.SQLText + " " + Ratio(first, q.SQLText)), after.SQLs.Select(q => q.SQLText + " " + Ratio(after, q.SQLText)));
        Assert.Equal("EMP_JOB_IX", after.Indexes.Single().Name);
    }

    [Fact]
    public void A_scripts_CREATE_INDEX_without_a_schema_is_on_the_connections_schema()
    {
        string profile = Database(out OracleConnection scott);
        // The pre-script's CREATE INDEX names no schema; the validation connection is SCOTT's.
        Impact impact = Analyzed(AnalyzeType.Custom, s => { s.ValidateSQLConnProfile = profile; s.PreScript = new ScriptData { Content = "CREATE INDEX EMP_JOB_IX ON EMP(JOB);" }; }, Clerks);
        // The index is placed in SCOTT, the connection's schema.
        Assert.Equal("SCOTT.EMP_JOB_IX", string.Join(";", impact.Indexes.Select(i => i.IndexObject.TableObject.Schema + "." + i.Name)));
    }

    [Fact]
    public void Each_index_of_an_analysis_has_its_own_ID()
    {
        // One index added on DEPTNO and one dropped on SAL, both used by the statement's filter.
        Impact impact = Analyzed(AnalyzeType.Indexing, s => s.AvailableIndex = new[] { "DEPTNO", "SAL" }.Select(c =>
        {
            TIndexObject index = new TIndexObject("EMP_" + c + "_IX", null, "SCOTT") { IndexStatus = c == "SAL" ? TIndexStatus.Dropped : TIndexStatus.Added };
            index.TableObject.Name = "EMP";
            index.TableObject.Columns.Add(new TIndexColumn(c, TColumnOrder.Asc));
            return index;
        }).ToList(), "SELECT ENAME FROM EMP WHERE DEPTNO = 10 AND SAL > 5");
        // The two indexes get 2 distinct IDs.
        Assert.Equal(2, impact.Indexes.Select(i => i.IndexObject.ID).Distinct().Count());
    }

    [Fact]
    public void A_parameter_change_costs_index_access_and_full_scans_as_Compare_DB_does()
    {
        string baseline = Database(out OracleConnection scott), target = Database(out OracleConnection other);
        // Both databases have the JOB index; only the target changes optimizer_index_cost_adj to
        // 6.
        Run(scott, "CREATE INDEX EMP_JOB_IX ON EMP(JOB)");
        Run(other, "CREATE INDEX EMP_JOB_IX ON EMP(JOB); UPDATE \"V$PARAMETER\" SET VALUE = '6' WHERE NAME = 'optimizer_index_cost_adj'");
        Impact changed = Analyzed(AnalyzeType.ParametersChanges, s =>
        {
            s.ValidateSQLConnProfile = baseline;
            s.SessionParametersOriginal = new List<ZenmeMex.Oracle.Common.TSessionParameter> { new ZenmeMex.Oracle.Common.TSessionParameter { Name = "optimizer_index_cost_adj", Value = "100" } };
            s.SessionParametersNew = new List<ZenmeMex.Oracle.Common.TSessionParameter> { new ZenmeMex.Oracle.Common.TSessionParameter { Name = "optimizer_index_cost_adj", Value = "6" } };
        }, Clerks, Rich);
        Impact compared = Analyzed(AnalyzeType.DatabaseVersion, s => { s.ValidateSQLConnProfile = baseline; s.ComparedConnProfile = target; }, Clerks, Rich);
        // The index access costs 6/100 = 0.06 of its original cost.
        Assert.Equal(0.06, Ratio(changed, Clerks), 4);
        Assert.Equal(Ratio(compared, Clerks), Ratio(changed, Clerks), 4);
        // The full scan is unchanged by both, so both leave it out of their impacts.
        Assert.Equal(new[] { Clerks }, changed.SQLs.Select(q => q.SQLText));
        Assert.Equal(new[] { Clerks }, compared.SQLs.Select(q => q.SQLText));
    }

    [Fact]
    public void A_scripts_DROP_INDEX_makes_the_statement_that_used_the_index_dearer_and_lists_it_as_dropped()
    {
        string profile = Database(out OracleConnection scott);
        Run(scott, "CREATE INDEX EMP_JOB_IX ON EMP(JOB)");
        // The pre-script drops the index that Clerks uses on the baseline.
        Impact impact = Analyzed(AnalyzeType.Custom, s => { s.ValidateSQLConnProfile = profile; s.PreScript = new ScriptData { Content = "DROP INDEX EMP_JOB_IX;" }; }, Clerks, Rich);
        // Without the index Clerks costs 2.5 times its original plan cost.
        Assert.Equal(2.5, Ratio(impact, Clerks), 4);
        Assert.Equal(new[] { Clerks }, impact.SQLs.Select(q => q.SQLText));
        // The dropped index is still listed, with status Dropped.
        Assert.Equal("EMP_JOB_IX Dropped", string.Join(";", impact.Indexes.Select(i => i.Name + " " + i.IndexObject.IndexStatus)));
    }
}
