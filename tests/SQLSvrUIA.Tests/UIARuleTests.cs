/*
 * Checks rules that the index-optimisation pages rest on: a set written by UIAXML and read back,
 * an engine reply read into the best generation with its counters and index script, error replies
 * told apart from set replies, set-state predicates, usage-statistics range lookup, and two
 * behaviours of the optimisation report. The report facts create and update
 * rptOptimzeIndexesReport through UIAStart.OnUI, which hands back the delegate's result.
 * Non-public report fields and methods are reached by reflection. Each fact parses or builds its
 * own set.
 */
using System.Linq;
using System.Reflection;
using Xunit;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA;
using ZenmeMex.SQLWorkload;

/// <summary>The rules the pages and the engine's XML (UIAXML) rest on.</summary>
public class UIARuleTests
{
    [Fact]
    public void A_set_written_for_the_engine_reads_back_with_its_state_name_and_manual_SQL()
    {
        // The name holds an ampersand and the SQL a '<', so the round trip also shows both are
        // escaped and restored.
        Set vSet = new Set { ID = "7", Name = "Orders & more", State = SetState.SetupCriteria, CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() } };
        vSet.CollectCriteria.ScannedSQLs.Add(new ScannedSQL { ID = "0", SQLText = "SELECT 1 FROM t WHERE a < 2" });
        Set vBack;
        UIAXML.Read(UIAXML.Write(vSet), out vBack);
        Assert.Equal("7", vBack.ID);
        Assert.Equal("Orders & more", vBack.Name);
        Assert.Equal(SetState.SetupCriteria, vBack.State);
        Assert.Equal(CollectSource.Manual, vBack.CollectCriteria.Source);
        Assert.Equal("SELECT 1 FROM t WHERE a < 2", vBack.CollectCriteria.ScannedSQLs.Single().SQLText);
    }

    [Fact]
    public void An_engine_reply_gives_the_best_generation_its_indexes_counters_and_the_SQL_they_serve()
    {
        // The set sits under a Status wrapper, and Read still finds it there.
        string vReply = "<Status id=\"3\"><Sets><Set id=\"1\" status=\"GAPausedIndexes\"><Name>W</Name><BestGen><Gen id=\"1\">"
            + "<GenCounters><SQLUsedAll>2</SQLUsedAll><SQLImprovedAll>1</SQLImprovedAll><IndexAll>1</IndexAll></GenCounters>"
            + "<Indexes><Index id=\"1\" NumSQL=\"1\" NumOfTotalSQLPercent=\"50\"><Name>IX_T_a</Name><IndexObj id=\"1\" type=\"NONCLUSTERED\"><Name>IX_T_a</Name>"
            + "<TableObj><Schema>dbo</Schema><Name>T</Name><Column>a</Column></TableObj></IndexObj><SQLs><SQL id=\"2\"/></SQLs></Index></Indexes>"
            + "</Gen></BestGen></Set></Sets></Status>";
        Set vSet;
        UIAXML.Read(vReply, out vSet);
        Assert.Equal(SetState.GAPausedIndexes, vSet.State);
        // SQLUsedAll maps to Counters.UsedSQL and IndexAll to Counters.Index.
        Assert.Equal(2, vSet.Best.Counters.UsedSQL);
        Assert.Equal(1, vSet.Best.Counters.Index);
        RecommendedIndex vIndex = vSet.Best.Indexes.Single();
        // The SQL ids come from the SQL elements nested in the index.
        Assert.Equal(new[] { "2" }, vIndex.SQLIDs);
        // IndexScript is built from IndexObj: the type attribute, the bracketed name, schema and
        // table, and the column list.
        Assert.Contains("CREATE NONCLUSTERED INDEX [IX_T_a]", vIndex.IndexScript);
        Assert.Contains("ON [dbo].[T]", vIndex.IndexScript);
        Assert.Contains("(a)", vIndex.IndexScript);
    }

    [Fact]
    public void An_engine_error_reply_is_recognised_and_a_set_reply_is_not()
    {
        // GetError reads an Error element into its parts, Message among them.
        UIAEngineError vError = UIAEngineError.GetError("<Error type=\"Engine\"><Module>UIALib</Module><Class>C</Class><Method>UIAScan</Method><Message>No file</Message></Error>");
        Assert.Equal("No file", vError.Message);
        // A reply whose root is not Error gives null.
        Assert.Null(UIAEngineError.GetError("<Sets><Set id=\"1\"/></Sets>"));
    }

    [Fact]
    public void A_set_in_setup_opens_on_its_source_and_only_a_working_set_blocks_another()
    {
        // SetupSource is a setup stage and SCAllFilled is not. GAFillingIndexes counts as working
        // and GAPausedIndexes does not.
        Assert.True(UIAState.IsSetupStage(SetState.SetupSource));
        Assert.False(UIAState.IsSetupStage(SetState.SCAllFilled));
        Assert.True(UIAState.IsProcessWorking(SetState.GAFillingIndexes));
        Assert.False(UIAState.IsProcessWorking(SetState.GAPausedIndexes));
    }

    [Fact]
    public void Usage_statistics_ranges_take_the_first_range_holding_the_value_and_open_bounds()
    {
        // DEFAULT_INT_FOR_IGNORE as a bound leaves that side open, so the first range takes
        // everything below 10 and the last everything from 20 up.
        RangeValue[] vRanges = { new RangeValue(TUsageStatisticsCommon.DEFAULT_INT_FOR_IGNORE, 9, "< 10"), new RangeValue(10, 19, "10 ~ 19"), new RangeValue(20, TUsageStatisticsCommon.DEFAULT_INT_FOR_IGNORE, ">= 20") };
        // -5 falls in the range open below (index 0), and 19 is the upper bound of index 1, which
        // counts as inside it.
        Assert.Equal(0, TUsageStatisticsCommon.Between(-5, vRanges));
        Assert.Equal(1, TUsageStatisticsCommon.Between(19, vRanges));
        // 5000 falls in range 2, whose text ">= 20" is returned.
        Assert.Equal(">= 20", TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.SQLWorkloadSize, vRanges, TUsageStatisticsCommon.Between(5000, vRanges)));
        // When no range holds the value, Between returns -1.
        Assert.Equal(-1, TUsageStatisticsCommon.Between(5, new[] { new RangeValue(10, 19, "") }));
    }

    [Fact]
    public void The_report_summary_bolds_the_improvement_of_the_generation_goal()
    {
        // Cost, CPU and IO all show 50 percent for each goal, so only the goal can decide which
        // label is bold.
        foreach (Goal vGoal in new[] { Goal.IO, Goal.CPU })
        {
            Set vSet;
            UIAXML.Read("<Sets><Set id=\"1\"><Name>W</Name><BestGen><Gen id=\"1\"><Goal>" + vGoal + "</Goal><TimeBasedCharts><Timeslot id=\"Total\"><Charts>"
                + "<Series Stat=\"Cost\" Percent=\"50\" OriginalValue=\"200\" FigureValue=\"100\"/><Series Stat=\"CPU\" Percent=\"50\" OriginalValue=\"200\" FigureValue=\"100\"/>"
                + "<Series Stat=\"IO\" Percent=\"50\" OriginalValue=\"200\" FigureValue=\"100\"/></Charts></Timeslot></TimeBasedCharts></Gen></BestGen></Set></Sets>", out vSet);
            // The report is made and summed up in the program, as its result page makes it.
            rptOptimzeIndexesReport vReport = UIAStart.OnUI(() => new rptOptimzeIndexesReport(vSet, vSet.Best, new ucUIAWorkloadReport()));
            // The stand-in's labels have no font of their own until one is set (the library's inherit the report's).
            foreach (string vLabel in new[] { "lblCostImproments", "lblCPUImprovement", "lblIOImprovement" })
                ReportLabel(vReport, vLabel).Font = ZenmeMex.Common.Business.BaseCustomFontUtil.FontReportDefault;
            // UpdateSummary runs after the fonts are set, since the assertions read the Bold flag
            // of those label fonts.
            UIAStart.OnUI(() => { vReport.UpdateSummary(vSet.Best); return 0; });
            // Only the label of the goal's stat is bold, so for IO the CPU label stays regular,
            // and the reverse for CPU.
            Assert.Equal(vGoal == Goal.IO, ReportLabel(vReport, "lblIOImprovement").Font.Bold);
            Assert.Equal(vGoal == Goal.CPU, ReportLabel(vReport, "lblCPUImprovement").Font.Bold);
        }
    }

    [Fact]
    public void A_detail_SQL_without_a_plan_hides_the_plan_of_the_SQL_printed_before_it()
    {
        Set vSet;
        // An empty generation is enough, since only the plan panel is exercised.
        UIAXML.Read("<Sets><Set id=\"1\"><Name>W</Name><BestGen><Gen id=\"1\"/></BestGen></Set></Sets>", out vSet);
        rptOptimzeIndexesReport vReport = UIAStart.OnUI(() => new rptOptimzeIndexesReport(vSet, vSet.Best, new ucUIAWorkloadReport()));
        // panOrgPlan is a non-public field, read through UIAStart.Field.
        DevExpress.XtraReports.UI.XRPanel vPanel = UIAStart.Field<DevExpress.XtraReports.UI.XRPanel>(vReport, "panOrgPlan");
        // UpdateSQLDetailsPlans is a non-public instance method, so it is invoked by reflection
        // with the panel and the plan text.
        MethodInfo vUpdate = typeof(rptOptimzeIndexesReport).GetMethod("UpdateSQLDetailsPlans", BindingFlags.Instance | BindingFlags.NonPublic);
        // As the detail band prints one SQL with a plan, then one with none.
        UIAStart.OnUI(() => vUpdate.Invoke(vReport, new object[] { vPanel, "<ExplainPlan><PlanElement Operation=\"Table Scan\" Object=\"dbo.Orders\" Cost=\"1\"/></ExplainPlan>" }));
        // A plan with one element leaves at least one control in the panel visible.
        Assert.Contains(vPanel.Controls.Cast<DevExpress.XtraReports.UI.XRControl>(), c => c.Visible);
        UIAStart.OnUI(() => vUpdate.Invoke(vReport, new object[] { vPanel, null }));
        // A null plan hides every control, so nothing of the previous SQL's plan remains.
        Assert.DoesNotContain(vPanel.Controls.Cast<DevExpress.XtraReports.UI.XRControl>(), c => c.Visible);
    }

    private static DevExpress.XtraReports.UI.XRLabel ReportLabel(rptOptimzeIndexesReport aReport, string aName)
    {
        // Reads a non-public label field by name. A wrong name makes GetField return null, and the
        // GetValue call then throws.
        return (DevExpress.XtraReports.UI.XRLabel)typeof(rptOptimzeIndexesReport).GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aReport);
    }
}
