/*
 * Checks Analyze Impact's XML protocol and stage rules without the user interface. Each request is
 * a set written by AIMXML and wrapped in a Command element; TAnalysis.Run answers it, and the
 * answer is read back into a new Set. A set passes through a fixed order of commands (new set,
 * scan, save collect criteria, start collect, validate, save analysis settings, start analysis),
 * and the tests check the state and impact each step returns. Every request after the first is
 * built from IDCopy of the created set. The last tests cover AIMState's stage predicates, criteria
 * round trips and a grid layout that is saved and restored.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using AIMEngine;

/// <summary>
/// Analyze Impact's engine protocol: the sets AIMXML writes, answered by the engine's stand-in (TAnalysis, as the
/// controller's AttachtoXMLCommand wraps them), read back by AIMXML; and the rules of AIMXML and AIMState.
/// </summary>
public class AnalyzeImpactRuleTests
{
    // The edition, as the Oracle start sets it: the engine reads its data folder among the edition's preferences.
    static AnalyzeImpactRuleTests() { TBaseCommon.DatabaseType = TDatabaseType.Oracle; }

    static Set Send(string aCommand, Set aSet)
    {
        // The Command element names the engine command and carries the written set inside Sets,
        // with Type always Oracle here. AIMNewSet thus becomes <Command Name="AIMNewSet"
        // Type="Oracle"><Sets>…</Sets></Command>.
        string request = string.Format("<Command Name=\"{0}\" Type=\"Oracle\"><Sets>{1}</Sets></Command>", aCommand, AIMXML.Write(aSet));
        Set reply;
        // Unindented, as the engine window sends it.
        AIMXML.Read(TAnalysis.Run(request, null).ToString(System.Xml.Linq.SaveOptions.DisableFormatting), out reply);
        // The reply is a new Set parsed from the engine's answer, not the one sent, and callers
        // take states and results from it.
        return reply;
    }

    static Set NewSet(AnalyzeType aType)
    {
        // The request carries only the name and type; the ID and the starting state come from the
        // reply.
        return Send("AIMNewSet", new Set { Name = "Analysis " + aType, AnalyzeType = aType });
    }

    /// <summary>A set whose SQL came by manual input: the statements of aScript, scanned by the engine.</summary>
    static Set Collected(AnalyzeType aType, string aScript)
    {
        Set set = NewSet(aType);
        Set scan = set.IDCopy();
        // A Clipboard scan takes aScript as the text to split into statements.
        scan.ScanCriteria = new ScanCriteria { Type = ScanType.Clipboard, Text = aScript };
        Set scanned = Send("AIMScan", scan);
        Set criteria = set.IDCopy();
        // The criteria are saved in the SetupCriteria state with the Manual source and every
        // scanned statement. Collection is then started and the statements are validated, which
        // fills their plans.
        criteria.State = SetState.SetupCriteria;
        criteria.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        criteria.CollectCriteria.ScannedSQLs.AddRange(scanned.ScannedSQLs);
        Send("AIMModifyCollectCrit", criteria);
        Send("AIMStartCollect", set.IDCopy());
        // The result is the reply to AIMValidateSQL, the set as the engine holds it after
        // validation.
        return Send("AIMValidateSQL", set.IDCopy());
    }

    [Fact]
    public void An_analysis_of_each_type_is_created_in_the_analysis_setting_stage()
    {
        // Each of the four types gives a set in SetupAnalyzeSetting, a state that AIMState does
        // not count as setting-completed.
        foreach (AnalyzeType type in new[] { AnalyzeType.Indexing, AnalyzeType.DatabaseVersion, AnalyzeType.ParametersChanges, AnalyzeType.Custom })
        {
            Set set = NewSet(type);
            Assert.Equal(type, set.AnalyzeType);
            Assert.Equal(SetState.SetupAnalyzeSetting, set.State);
            Assert.False(AIMState.IsSetAnalyzeSettingCompletedStage(set.State));
            Assert.Equal("Analysis " + type, set.Name);
        }
    }

    [Fact]
    public void Manual_input_and_a_scanned_file_become_the_sets_SQL_with_plans()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "-- orders\nSELECT * FROM ORDERS WHERE CUSTOMER_ID = 1;\nUPDATE ORDERS SET STATUS = 'X'\n WHERE ID = 2;\n");
        Set set = NewSet(AnalyzeType.Indexing);
        Set scan = set.IDCopy();
        scan.ScanCriteria = ScanCriteria.NewFile(file);
        Set scanned = Send("AIMScan", scan);
        // The scan drops the comment line and the terminating semicolons but keeps the UPDATE's
        // inner line break. Line endings are normalised to \n before comparing, so either style
        // passes.
        Assert.Equal(new[] { "SELECT * FROM ORDERS WHERE CUSTOMER_ID = 1", "UPDATE ORDERS SET STATUS = 'X'\n WHERE ID = 2" }, scanned.ScannedSQLs.Select(s => s.SQLText.Replace("\r\n", "\n")));
        Assert.Equal(new[] { 2, 3 }, scanned.ScannedSQLs.Select(s => s.Line));

        // A two-statement script becomes two SQLs in SCPlanFilled, a collected stage, and each has
        // a positive plan cost.
        Set validated = Collected(AnalyzeType.Indexing, "SELECT 1 FROM DUAL; DELETE FROM T WHERE A = 1;");
        Assert.Equal(SetState.SCPlanFilled, validated.State);
        Assert.Equal(2, validated.SQLs.Count);
        Assert.True(AIMState.IsCollectedStage(validated.State));
        Assert.All(validated.SQLs, s => Assert.True(s.PlanCost > 0));
    }

    [Fact]
    public void An_added_index_on_a_predicate_column_changes_the_plan_and_the_summary_counts_it()
    {
        Set set = Collected(AnalyzeType.Indexing, "SELECT * FROM ORDERS WHERE CUSTOMER_ID = 1; SELECT * FROM ITEMS WHERE NAME = 'A';");
        Set settings = set.IDCopy();
        ZenmeMex.SQLSvr.Common.TIndexObject index = new ZenmeMex.SQLSvr.Common.TIndexObject("IX_CUST", null, "APP");
        index.TableObject.Name = "ORDERS";
        // The only index change sent with the settings is IX_CUST, added on ORDERS(CUSTOMER_ID)
        // ascending.
        index.TableObject.Columns.Add(new ZenmeMex.SQLSvr.Common.TIndexColumn("CUSTOMER_ID", ZenmeMex.SQLSvr.Common.TColumnOrder.Asc));
        index.IndexStatus = ZenmeMex.SQLSvr.Common.TIndexStatus.Added;
        settings.AvailableIndex = new List<ZenmeMex.SQLSvr.Common.TIndexObject> { index };
        Send("AIMAnalyzeSettings", settings);
        Set result = Send("AIMStartAnalysis", set.IDCopy());

        Assert.Equal(SetState.AIAnalyzed, result.State);
        ImpactSummary summary = result.Impacts[0].Summary;
        // Only the ORDERS statement filters on CUSTOMER_ID. The summary therefore reads 2
        // analysed, 1 affected and 1 structure change, which gives the HasStructureChange outcome.
        Assert.Equal(2, summary.AnalyzedSQL);
        Assert.Equal(1, summary.AffectedSQL);
        Assert.Equal(1, summary.Structure);
        Assert.Equal(ImpactSummaryOutcome.HasStructureChange, summary.Outcome());
        WorkloadSQL changed = result.Impacts[0].SQLs.Single(s => s.AffectedSQLStatus == AffectedSQLStatus.OK);
        Assert.Contains("ORDERS", changed.SQLText);
        Assert.True(changed.ImprovedPlanStat.IsBetter(Goal.Cost));
        // The affected statement's improved cost is expected at 0.4 times its plan cost, to two
        // decimals; for a plan cost of 10 that is 4.
        Assert.Equal(0.4 * changed.PlanCost, changed.ImprovedPlanStat.GetFigure(Goal.Cost), 2);
    }

    [Fact]
    public void A_halved_multiblock_read_count_only_changes_the_cost_of_a_full_scan()
    {
        Set set = Collected(AnalyzeType.ParametersChanges, "SELECT * FROM T WHERE A = 1;");
        Set settings = set.IDCopy();
        // Only db_file_multiblock_read_count changes, from 128 to 64. The statement on T uses no
        // index, so its plan shape stays the same and only its cost moves.
        settings.SessionParametersOriginal = new List<TSessionParameter> { new TSessionParameter { Name = "db_file_multiblock_read_count", Value = "128" } };
        settings.SessionParametersNew = new List<TSessionParameter> { new TSessionParameter { Name = "db_file_multiblock_read_count", Value = "64" } };
        Send("AIMAnalyzeSettings", settings);
        Set result = Send("AIMStartAnalysis", set.IDCopy());
        WorkloadSQL sql = result.Impacts[0].SQLs.Single();
        Assert.Equal(AffectedSQLStatus.CostChangeOnly, sql.AffectedSQLStatus);
        Assert.Equal(ImpactSummaryOutcome.JustCostOnlyOrInvalid, result.Impacts[0].Summary.Outcome());
        // Halving the read count doubles the full scan's cost, so a plan cost of 10 becomes 20,
        // and GetValue reports the ratio 2 to three decimals.
        Assert.Equal(2 * sql.PlanCost, sql.ImprovedPlanStat.GetFigure(Goal.Cost), 2);
        Assert.Equal(2, sql.ImprovedPlanStat.GetValue(Goal.Cost), 3);
    }

    [Fact]
    public void An_index_a_pre_script_creates_changes_the_plans_of_the_statements_it_serves()
    {
        Set set = Collected(AnalyzeType.Custom, "SELECT ename FROM emp WHERE sal > 2000; SELECT * FROM dept WHERE loc = 'X';");
        Set settings = set.IDCopy();
        // The pre-script's index is on EMP(SAL), so only the statement filtering on sal can use
        // it; the DEPT statement stays unaffected.
        settings.PreScript = new ScriptData { Content = "CREATE INDEX EMP_SAL_IX ON EMP(SAL)" };
        Send("AIMAnalyzeSettings", settings);
        Set result = Send("AIMStartAnalysis", set.IDCopy());
        Assert.Equal(1, result.Impacts[0].Summary.Structure);
        WorkloadSQL changed = result.Impacts[0].SQLs.Single(s => s.AffectedSQLStatus == AffectedSQLStatus.OK);
        Assert.StartsWith("SELECT ename", changed.SQLText);
        Assert.Equal(0.4 * changed.PlanCost, changed.ImprovedPlanStat.GetFigure(Goal.Cost), 2);
        // The original plan reads EMP in full and the improved plan names EMP_SAL_IX, with the
        // cost again at 0.4 times the original.
        Assert.Contains("TABLE ACCESS FULL", changed.ParsedExplainPlan);
        Assert.Contains("EMP_SAL_IX", changed.ImprovedExplainPlan);
    }

    [Fact]
    public void A_database_source_is_refused_without_a_database_and_a_set_with_no_changes_has_no_impact()
    {
        Set set = NewSet(AnalyzeType.DatabaseVersion);
        Set criteria = set.IDCopy();
        // The AWR source is saved with no connection profile, so starting the collection fails.
        // The reply is in SCErrorFillingSQL, which IsCollectStageError recognises, and carries a
        // non-empty ErrorMessage.
        criteria.CollectCriteria = new CollectCriteria { Source = CollectSource.AWR };
        Send("AIMModifyCollectCrit", criteria);
        Set collected = Send("AIMStartCollect", set.IDCopy());
        Assert.Equal(SetState.SCErrorFillingSQL, collected.State);
        Assert.True(AIMState.IsCollectStageError(collected.State));
        Assert.False(string.IsNullOrEmpty(collected.ErrorMessage));

        Set plain = Collected(AnalyzeType.DatabaseVersion, "SELECT * FROM T;");
        // A Database Version set with no other settings changes nothing, so its summary's outcome
        // is NoImpact.
        Assert.Equal(ImpactSummaryOutcome.NoImpact, Send("AIMStartAnalysis", plain.IDCopy()).Impacts[0].Summary.Outcome());
    }

    [Fact]
    public void AIMXML_writes_the_set_as_the_engine_reads_it_and_reads_the_engines_fields_back()
    {
        Set set = new Set { ID = "7", Name = "n", State = SetState.SetupCriteria, AnalyzeType = AnalyzeType.Custom,
            PreScript = new ScriptData { Content = "CREATE INDEX I ON T(A)" },
            CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, SQLSchema = "APP", Module = "m" } };
        // The written set is parsed inside a Sets root to reach its Set element. The ID, state and
        // type are attributes, and the collect source is the from attribute of CollectCriteria.
        XElement written = XElement.Parse("<Sets>" + AIMXML.Write(set) + "</Sets>").Element("Set");
        Assert.Equal("7", (string)written.Attribute("id"));
        Assert.Equal("SetupCriteria", (string)written.Attribute("status"));
        Assert.Equal("Custom", (string)written.Attribute("AnalyzeType"));
        Assert.Equal("Manual", (string)written.Element("CollectCriteria").Attribute("from"));

        Set read;
        // A Write followed by a Read must keep the schema, module, source and pre-script content.
        AIMXML.Read(AIMXML.Write(set), out read);
        Assert.Equal("APP", read.CollectCriteria.SQLSchema);
        Assert.Equal("m", read.CollectCriteria.Module);
        Assert.Equal(CollectSource.Manual, read.CollectCriteria.Source);
        Assert.Equal("CREATE INDEX I ON T(A)", read.PreScript.Content);

        // Unknown states and types read as None; AskRevalidate accepts the engine's T/F.
        AIMXML.Read("<Set id=\"1\" status=\"NoSuchState\" AnalyzeType=\"x\" AskRevalidate=\"T\"/>", out read);
        Assert.Equal(SetState.None, read.State);
        Assert.Equal(AnalyzeType.None, read.AnalyzeType);
        Assert.True(read.AskRevalidate);
    }

    [Fact]
    public void AIMState_tells_the_stages_apart()
    {
        // Sample states for each predicate: SetupCriteria is a setup-source stage, and the SC
        // states are collect stages. SCPlanFilled can start processing, and of the states tested
        // only AIAnalyzed is an impact stage.
        Assert.True(AIMState.IsSetupSourceStage(SetState.SetupCriteria));
        Assert.False(AIMState.IsSetupSourceStage(SetState.SCFillingSQL));
        Assert.False(AIMState.IsCollectStage(SetState.SetupAnalyzeSetting));
        Assert.True(AIMState.IsCollectingStage(SetState.SCFillingPlan));
        Assert.False(AIMState.IsCollectedStage(SetState.SCFillingSQL));
        Assert.True(AIMState.IsSetSourceCollectStage(SetState.SCAbortedSQL));
        Assert.True(AIMState.IsCollectStageCanStartProcess(SetState.SCPlanFilled));
        Assert.True(AIMState.IsImpactStage(SetState.AIAnalyzed));
        Assert.False(AIMState.IsImpactStage(SetState.SCPlanFilled));
    }

    [Fact]
    public void A_sets_criteria_read_back_keep_their_picked_snapshots_and_SGA_chart()
    {
        CollectCriteria vCriteria = new CollectCriteria { Source = CollectSource.AWR, SnapIDs = new List<SnapshotStat> { new SnapshotStat { ID = "2", Selected = true } },
            SQLAreaStats = new SQLAreaStats { SGAValue = SGAValue.Module } };
        // SQLAreaStats is itself a list of snapshots, here holding one entry with the ID SCOTT,
        // alongside its SGAValue.
        vCriteria.SQLAreaStats.Add(new SnapshotStat { ID = "SCOTT" });
        Set vRead;
        AIMXML.Read(AIMXML.Write(new Set { Name = "AWR", CollectCriteria = vCriteria }), out vRead);
        // Only the selected snapshot, ID 2, is checked, so the Selected flag must survive the
        // round trip.
        Assert.Equal("2", vRead.CollectCriteria.SnapIDs.Single(s => s.Selected).ID);
        Assert.Equal(SGAValue.Module, vRead.CollectCriteria.SQLAreaStats.SGAValue);
        Assert.Equal("SCOTT", vRead.CollectCriteria.SQLAreaStats.Single().ID);
    }

    [Fact]
    public void The_result_grid_keeps_its_column_order_through_a_saved_layout()
    {
        ucImpactedSQLGrid grid = new ucImpactedSQLGrid();
        // Moving the estimated-IO column to position 1 makes the saved order differ from the
        // designer's order, so a restore that ignored the file would fail the comparison.
        grid.GrdColEstimatedIO.VisibleIndex = 1;
        string[] order = grid.GridView.Columns.OrderBy(c => c.VisibleIndex).Select(c => c.Caption).ToArray();
        // The layout is saved under two names, a grid file and a multiversion file, relative to
        // the working folder, and the load below reads the same two names.
        ZenmeMex.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(grid.GridView, "TestSQLGrid.xml", "TestSQLGrid_Multiversion.xml");

        ucImpactedSQLGrid restored = new ucImpactedSQLGrid();
        // A new grid loads the saved files, with TOracleCommon.rsLayoutsRM passed as the resource
        // source. Its captions in visible order must equal the saved order, and the SQL name
        // column stays first.
        ZenmeMex.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, restored.GridView, "TestSQLGrid.xml", "TestSQLGrid_Multiversion.xml");
        Assert.Equal(order, restored.GridView.Columns.OrderBy(c => c.VisibleIndex).Select(c => c.Caption).ToArray());
        Assert.Equal(0, restored.GrdColSQLName.VisibleIndex);
    }
}
