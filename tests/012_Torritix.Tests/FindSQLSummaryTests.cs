using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Waf.Applications;
using System.Xml.Linq;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Applications.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

/// <summary>
/// A collected search opened as the program does (its dashboard, the Top SQL row, a statement's detail), in the module
/// the start composed. Only a SQL Server gives statements (a plan-cache search reads its cache; trace files need the
/// SQL Server client's trace API, trace tables a server), and none is here: the engine's replies for this one search
/// are the XML a collection would give (Engine), each computed from what is asked; all else goes to the engine.
/// </summary>
public partial class FindSQLTests
{
    /// <summary>A statement as a plan-cache collection lists it: its text and statistics (elapsed time aTime).</summary>
    static WorkloadSQL Statement(int aIndex, double aTime)
    {
        var lSQL = new WorkloadSQL(aIndex.ToString()) { Index = aIndex, SQLName = "SQL " + aIndex, SQLText = "SELECT " + aIndex };
        lSQL.SQLInfoList["dbname"] = "master";
        lSQL.SQLActaulStatList["execution_count"] = new StatInfo { StatName = "execution_count", Value = 2 };
        foreach (string s in new[] { "logical_reads", "worker_time", "elapsed_time", "physical_reads" })
        {
            lSQL.SQLActaulStatList["total_" + s] = new StatInfo { StatName = "total_" + s, StatType = StatisticType.Total, Value = aTime };
            lSQL.SQLActaulStatList["avg_" + s] = new StatInfo { StatName = "avg_" + s, Value = aTime / 2 };
        }
        return lSQL;
    }

    static void Engine(Set aCollected)
    {
        var lService = Container.GetExportedValue<EngineControllerService>();
        var lEngine = lService.ExecuteCommnad;
        lService.ExecuteCommnad = c =>
        {
            Set lAsked = c.CommandData as Set ?? (c.CommandData as ObservableCollection<Set>)?.FirstOrDefault(), lReply = aCollected.Clone();
            if (lAsked?.ID != aCollected.ID || !new[] { FindSQLCommand.LoadDashboard, FindSQLCommand.LoadSetting, FindSQLCommand.GetPlanDetail }.Contains(c.Command))
                return lEngine(c);
            if (c.Command != FindSQLCommand.LoadSetting)
                lReply.SQLs = new WorkloadSQLs();
            // A statement's detail: its plan, which the list leaves out.
            foreach (WorkloadSQL q in c.Command == FindSQLCommand.GetPlanDetail ? lAsked.SQLs : new WorkloadSQLs())
                lReply.SQLs.Add(new WorkloadSQL(q.ID) { SQLText = aCollected.SQLs.Single(o => o.Equals(q)).SQLText, XMLPlan = "<ShowPlanXML Statement=\"" + q.ID + "\"/>" });
            string lData = c.Command == FindSQLCommand.GetPlanDetail ? FindSQLXML.Write(lReply) : FindSQLXML.Write(new ObservableCollection<Set> { lReply });
            // The dispatcher's Wait (the job starts) at once; the engine's replies later, on the UI thread.
            c.EngineRequest(c, new[] { Dispatcher.XML_Wait }, TMessageType.Dispatcher_Wait);
            Form.BeginInvoke((Action)(() =>
            {
                try
                {
                    c.EngineRequest(c, new[] { "<Status id=\"1\">" + lData + "</Status>" }, TMessageType.Content);
                    c.EngineRequest(c, new[] { new XElement("Status", new XAttribute("id", 1), new XAttribute("Result", "<ArrayOfSet/>")).ToString() }, TMessageType.Complete);
                }
                catch (Exception e) { ReplyErrors.Add(e); }
            }));
            return null;
        };
    }

    static readonly List<Exception> ReplyErrors = new List<Exception>();

    static T Shown<T>(object aView) => (T)((IView)aView).DataContext;

    /// <summary>Opens the Top SQL summary of a new collected search as the user does: its dashboard, then the Top SQL row.</summary>
    static FSSummaryPageViewModel OpenTopSQL(string aServer, out DashboardRowDataModel aTopSQLRow)
    {
        OpenFindSQL();
        var lSearch = Container.GetExportedValue<ISearchService>();
        var lMain = Container.GetExportedValue<IFindSQLMainService>();
        Set lNew = OnUI(() =>
        {
            lSearch.AddServer(new Group(aServer) { ServerName = NoServer, LoginName = "sa" });
            return lSearch.AddSearch(new Set { SSourceType = SourceType.PlanCache, SourceConnectioonProfile = aServer, SetName = "Collected", Criteria = new PlanCacheCriteria() });
        });
        var lCollected = new Set { ID = lNew.ID, SSourceType = SourceType.PlanCache, State = SetState.Completed, SQLCounters = new SQLCounters { ALL = 3 } };
        foreach (var q in new[] { Statement(1, 10), Statement(2, 30), Statement(3, 20) }) lCollected.SQLs.Add(q);
        // The server's totals (its whole plan cache: twice what the three statements used) and its number of statements.
        foreach (string s in lCollected.SQLs[0].SQLActaulStatList.Keys)
            lCollected.ServerStatsDictionary[s] = new StatInfo { StatName = s, Value = 2 * lCollected.SQLs.Sum(q => q.SQLActaulStatList[s].Value) };
        lCollected.TotalCountInServerDictionary[SummaryPage.SQL] = 7;
        foreach (TClassificationType t in Enum.GetValues(typeof(TClassificationType)))
            lCollected.DashBoardClassificationSummary.DictSQLCountByClassification[t] = t == TClassificationType.Simple ? 3 : 0;
        lCollected.SetChartOptionDictionary[SummaryPage.SQL] = new ChartOptionSetting { DisplayGoalName = "total_elapsed_time", ChartOptionTopNValue = 2,
            ChartOptionOneCheck = true, SummaryGridDisplayMode = PercentageViewType.PercentageOfMax };
        Engine(lCollected);
        var lDashboard = OnUI(() =>
        {
            var lSet = new SetDataModel(lSearch.Searches.Single(s => s.Equals(lNew)));
            BreadcrumbItemHost[] lPath;
            ObservableCollection<BreadcrumbItemHost> lMenu;
            BreadcrumbUtils.ViewDashboard(BreadcrumbItemType.Dashboard, null, new GroupDataModel(lSearch.CurrentServer), new[] { lSet }, lSet, out lPath, out lMenu);
            lMain.AddRangeBreadcrumbItem(lPath, false, lMenu);
            return Shown<DashboardViewModel>(lMain.ContentView);
        });
        var lRow = aTopSQLRow = OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[0]);
        return OnUI(() =>
        {
            lRow.ClickCommand.Execute(lRow);
            return Shown<FSSummaryPageViewModel>(lMain.ContentView);
        });
    }

    [Fact]
    public void A_collected_searchs_dashboard_opens_its_Top_SQL_summary()
    {
        var lPage = OpenTopSQL(Profile + " 3", out var lRow);
        var lChart = OnUI(() => Shown<FSSummaryChartAllViewModel>(lPage.ChartView));
        Assert.Empty(ReplyErrors);
        Assert.Equal("Top SQL Statements", lPage.SummaryPageService.PageMetadata.PageTitle);
        // The page lists the search's statements, most elapsed time first; the chart shows the top 2.
        Assert.Equal(new[] { "2", "3", "1" }, OnUI(() => lChart.CollectedAllSQLList.Select(q => q.ID).ToArray()));
        Assert.Equal(new[] { "2", "3" }, OnUI(() => lChart.TopSQLs.Select(q => q.ID).ToArray()));
        Assert.Equal(3, lPage.SummaryPageService.PageMetadata.CollectedSQLCount);
        // The dashboard's row marks the chart the page was last viewed with (the page's saved settings: top 2).
        Assert.Equal(2, OnUI(() => Assert.IsType<DashboardLastChartSettingDataModel>(lRow.LastViewObject).TotalSQL));
    }

    [Fact]
    public void The_detail_of_a_summarys_statement_shows_its_text_and_the_engines_plan()
    {
        var lPage = OpenTopSQL(Profile + " 4", out _);
        var lList = (SQLListViewModel)lPage.SQLListViewModel;
        var lDetail = OnUI(() =>
        {
            lList.BaseSQLSelectionService.FocusBaseSQL = Shown<FSSummaryChartAllViewModel>(lPage.ChartView).CollectedAllSQLList[1];
            // The page's detail button, as the view sets it.
            ((SummaryPageService)lPage.SummaryPageService).IsDetailPage = true;
            lPage.ViewDetailCommand.Execute(null);
            return Shown<FSDetailViewModel>(lPage.SummaryPageService.DetailView);
        });
        Assert.Equal("SELECT 3", OnUI(() => Shown<SQLDetailsSQLTextEditorViewModel>(lDetail.SQLTextView).SQLText));
        Assert.Equal("<ShowPlanXML Statement=\"3\"/>", OnUI(() => ((WorkloadSQL)lDetail.SQLDetail.CurrentSQL).XMLPlan));
        Assert.Empty(ReplyErrors);
    }
}
