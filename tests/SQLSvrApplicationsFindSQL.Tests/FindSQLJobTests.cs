using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

/// <summary>
/// Find SQL's jobs from the commands its views bind, on a SQL Server (the stand-in, stubs/SQLServer, started here with a
/// database of its own whose statements fill its plan cache) that the home's "new server" adds through the program's
/// connection dialog; the engine's stand-in collects from it and answers every page.
/// </summary>
public partial class FindSQLTests
{
    const string SaPassword = "Find-SQL-1";
    static string SQLServer;

    /// <summary>The plan-cache criteria dialog, answered as a user does: the top 50 statements, OK.</summary>
    class PlanCacheDialog : Form, IPlanCacheCriteriaWindow
    {
        object System.Waf.Applications.IView.DataContext { get; set; }

        protected override void OnShown(EventArgs e)
        {
            var lCriteria = (PlanCacheCollectCriteriaViewModel)((System.Waf.Applications.IView)this).DataContext;
            lCriteria.NumberOfSQLFilter = CriteriaNumberOfSQLFilter.TopNSQL;
            lCriteria.RetrieveRows = 50;
            lCriteria.OpenCloseDataModel.OKCommand.Execute(null);
            DialogResult = lCriteria.OpenCloseDataModel.WindowCloseResult == true ? DialogResult.OK : DialogResult.Cancel;
        }
    }

    /// <summary>The SQL Profiler criteria dialog, answered as a user does: "Add Trace Table", then OK.</summary>
    class ProfilerDialog : Form, ISQLProfilerCriteriaWindow
    {
        object System.Waf.Applications.IView.DataContext { get; set; }

        protected override void OnShown(EventArgs e)
        {
            var lCriteria = (SQLProfilerCollectCriteriaViewModel)((System.Waf.Applications.IView)this).DataContext;
            lCriteria.AddTraceTableCommand.Execute(null);
            lCriteria.OpenCloseDataModel.OKCommand.Execute(null);
            DialogResult = lCriteria.OpenCloseDataModel.WindowCloseResult == true ? DialogResult.OK : DialogResult.Cancel;
        }
    }

    /// <summary>Starts the SQL Server stand-in (in this process) on a free port with a database "shop" whose statements (a lookup, a join, an
    /// update, one run twice) its plan cache keeps, and a trace table; gives the server's name.</summary>
    static string StartSQLServer()
    {
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "findsql-sqlserver-" + Guid.NewGuid().ToString("N")));
        string lName = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, SaPassword).LocalEndpoint).Port;
        using (var lConnection = new SqlConnection("Data Source=" + lName + ";User ID=sa;Password=" + SaPassword))
        {
            lConnection.Open();
            foreach (string lSQL in new[] { "CREATE DATABASE shop", "USE shop", "CREATE TABLE item(id int, name nvarchar(50), price int)",
                "CREATE TABLE sale(item_id int, qty int)", "INSERT INTO item VALUES (1, 'pen', 3)", "INSERT INTO sale VALUES (1, 2)",
                "SELECT name FROM item WHERE id = 1", "SELECT name FROM item WHERE id = 1",
                "SELECT i.name, s.qty FROM item i JOIN sale s ON s.item_id = i.id", "UPDATE item SET price = 4 WHERE id = 1",
                // A trace saved to a table (in master, whose statements the plan cache leaves out): two runs of one
                // statement of "shop", a call of a procedure and an insert into the trace table itself.
                "USE master", "CREATE TABLE trace(EventClass int, TextData nvarchar(4000), DatabaseName nvarchar(128), ObjectName nvarchar(128), Duration bigint, Reads bigint, Writes bigint, CPU int)",
                "INSERT INTO trace VALUES (12, 'SELECT name FROM item', 'shop', NULL, 100, 4, 0, 1)",
                "INSERT INTO trace VALUES (12, 'SELECT name FROM item', 'shop', NULL, 300, 6, 0, 3)",
                "INSERT INTO trace VALUES (10, 'EXEC dbo.sell 1', 'master', 'sell', 900, 20, 2, 8)",
                "INSERT INTO trace VALUES (12, 'INSERT INTO trace(EventClass) VALUES (0)', 'master', NULL, 50, 1, 1, 1)" })
                using (var lCommand = new SqlCommand(lSQL, lConnection))
                    lCommand.ExecuteNonQuery();
        }
        return lName;
    }

    static void Until(Func<bool> aDone, string aWhat)
    {
        for (int i = 0; i < 600 && !OnUI(aDone); i++) Thread.Sleep(100);
        Assert.True(OnUI(aDone), aWhat);
    }

    static System.Collections.Generic.IEnumerable<string> JobText(Control c) => new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(JobText));

    static T Shown<T>(object aView) => (T)((System.Waf.Applications.IView)aView).DataContext;

    static object Content() => Container.GetExportedValue<IFindSQLMainService>().ContentView;

    /// <summary>Answers the next dialog of type T the UI shows (a click of its button aButton).</summary>
    static void Answer<T>(Action<T> aClick) where T : Form
    {
        var lTimer = new System.Windows.Forms.Timer { Interval = 200 };
        int lSeen = 0;
        lTimer.Tick += (s, e) =>
        {
            T lDialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated);
            if (lDialog == null || lSeen++ < 5) return;
            lTimer.Dispose();
            aClick(lDialog);
        };
        OnUI(() => { lTimer.Start(); return 0; });
    }

    static T Field<T>(object aForm, string aName) => (T)aForm.GetType().GetField(aName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(aForm);

    /// <summary>The home's "New Server..." with the program's connection dialog, a profile of the stand-in chosen; gives the
    /// server as the home lists it.</summary>
    static GroupDataModel AddServer(string aAddress = "127.0.0.1")
    {
        if (SQLServer == null)
            SQLServer = StartSQLServer();
        var lProfile = new ConnectionProfile { LoginName = "sa", ServerName = SQLServer.Replace("127.0.0.1", aAddress), AuthMode = SQLSvrAuthMode.SQLAuth, Pin = SaPassword, SavePin = true };
        lProfile.ProfileString = TConnectionManager.BuildConnectProfileString(lProfile);
        var lTable = new System.Data.DataTable();
        TConnectionManager.ModifyConnection(ref lProfile, ref lTable);
        OpenFindSQL();
        object lHome = OnUI(Home);
        string lProfileString = lProfile.ProfileString;
        Answer<ZenmeMex.SQLSvr.Common.frmSelectConnection>(d =>
        {
            Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(d, "ucConnection").ConnectionEditor.EditValue = lProfileString;
            Field<DevExpress.XtraEditors.SimpleButton>(d, "BtnOK").PerformClick();
        });
        // The home's "New Server..." (with no server yet, the start page's "Start").
        OnUI(() => { ((lHome as HomeViewModel)?.RequestProfileCmd ?? ((FindSQLDescViewModel)lHome).StartFindSQLComand).Execute(null); return 0; });
        return OnUI(() => ((HomeViewModel)Home()).Groups.Single(g => g.Group.ConnecitonProfile == lProfileString));
    }

    /// <summary>The breadcrumb's root (Home) clicked; gives the page's view model.</summary>
    static object Home()
    {
        var lView = Container.GetExportedValue<IFindSQLMainService>().BreadCrumbView;
        if (lView == null) throw new Exception("no bar: " + string.Join(" | ", JobText(Form)));
        var lBar = Shown<NavigateBarViewModel>(Container.GetExportedValue<IFindSQLMainService>().BreadCrumbView);
        lBar.CurrentItem = null;
        lBar.CurrentItem = lBar.Root;
        return ((System.Waf.Applications.IView)Content()).DataContext;
    }

    [Fact]
    public void A_server_added_from_the_home_gets_a_plan_cache_search_collected_from_its_cache()
    {
        GroupDataModel lServer = AddServer();
        SetDataModel lSearch = NewSearch(lServer);
        Assert.True(SetState.Completed == lSearch.Set.State, lSearch.Set.Error?.ErrorMessage);
        Assert.Null(lSearch.Set.Error?.ErrorMessage);
        // The five statements run in "shop" (the lookup run twice is one statement).
        Assert.Equal(5, lSearch.Set.SQLCounters.ALL);
        // The home's server button shows its login and server; the search when it was collected.
        Assert.Equal("sa@" + SQLServer, OnUI(() => lServer.DisplayProfileName));
        Assert.InRange(lSearch.Set.LastStartTime, DateTime.Now.AddMinutes(-5), DateTime.Now);
    }

    /// <summary>The server's plan-cache page "New Search..." with its criteria dialog answered; waits for the collection.</summary>
    static SetDataModel NewSearch(GroupDataModel aServer) => NewSearch(aServer, out _);

    static SetDataModel NewSearch(GroupDataModel aServer, out SearchPageBaseViewModel aPage)
    {
        var lHome = (HomeViewModel)OnUI(Home);
        OnUI(() => { lHome.OpenGroupCommand.Execute(aServer); return 0; });
        var lPages = Shown<SearchHomeViewModel>(OnUI(Content));
        var lPlanCache = OnUI(() => lPages.SearchPages.Select(Shown<SearchPageBaseViewModel>).Single(p => p.SourceType == SourceType.PlanCache));
        int lBefore = OnUI(() => lPlanCache.SetList.Count());
        OnUI(() => { lPlanCache.NewSetCommand.Execute(null); return 0; });
        Until(() => lPlanCache.SetList.Count() > lBefore && new[] { SetState.Completed, SetState.Failed }.Contains(lPlanCache.SetList.Last().Set.State), "the new search is collected");
        aPage = lPlanCache;
        return OnUI(() => lPlanCache.SetList.Last());
    }

    static SetDataModel Collected;

    /// <summary>The collected search opened from its list (its name clicked): its dashboard, once the engine's counts are in.</summary>
    static DashboardViewModel OpenDashboard()
    {
        if (Collected == null)
            Collected = NewSearch(AddServer());
        OnUI(() => { Collected.LoadSetDetailCommand.Execute(Collected); return 0; });
        var lDashboard = (DashboardViewModel)OnUI(() => ((System.Waf.Applications.IView)Content()).DataContext);
        Until(() => lDashboard.ResourceConsumptionDataModel.RowSources[0].CellSources.Count > 0, "the dashboard's Top SQL row has its recommendation");
        return lDashboard;
    }

    /// <summary>A dashboard row's header clicked; the summary page once its list is in.</summary>
    static FSSummaryPageViewModel OpenSummary(DashboardRowDataModel aRow, int aCount)
    {
        OnUI(() => { aRow.ClickCommand.Execute(aRow); return 0; });
        var lPage = (FSSummaryPageViewModel)OnUI(() => ((System.Waf.Applications.IView)Content()).DataContext);
        Until(() => Shown<FSSummaryChartAllViewModel>(lPage.ChartView).CollectedAllSQLList.Count == aCount, "the page lists what was collected");
        return lPage;
    }

    [Fact]
    public void The_dashboards_Top_SQL_lists_the_statements_and_shows_one_statements_text_and_plan()
    {
        var lDashboard = OpenDashboard();
        // The recommendation: how many of the top statements make up 80% of the statistic the search was collected by.
        var lPoint = OnUI(() => (DashboardStatChartCellDataModel)lDashboard.ResourceConsumptionDataModel.RowSources[0].CellSources[0]);
        Assert.InRange(lPoint.TotalSQL, 1, 5);
        Assert.All(lPoint.DisplayChartPercentList, p => Assert.InRange(p.Percentage, 0, 1));
        Assert.EndsWith(": 5 statements", OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[0].Description));
        // The six runs of the five statements (the lookup ran twice).
        Assert.EndsWith(": 6", OnUI(() => lDashboard.SQLClassificationDataModel.RowSources[0].Description));
        var lPage = OpenSummary(OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[0]), 5);
        var lChart = OnUI(() => Shown<FSSummaryChartAllViewModel>(lPage.ChartView));
        // The top statements' details came back from the engine (GetSQL): their short text.
        Until(() => lChart.CollectedAllSQLList.Take(lPage.SummaryPageService.PageMetadata.TopN).All(q => !string.IsNullOrEmpty(q.SQLTextShort)), "the top statements' details");
        var lList = (SQLListViewModel)lPage.SQLListViewModel;
        WorkloadSQL lJoin = OnUI(() => lChart.CollectedAllSQLList.OfType<WorkloadSQL>().Single(q => q.SQLText.Contains("JOIN")));
        var lDetail = OnUI(() =>
        {
            lList.BaseSQLSelectionService.FocusBaseSQL = lJoin;
            ((ZenmeMex.SQLSvr.Applications.FindSQL.Services.SummaryPageService)lPage.SummaryPageService).IsDetailPage = true;
            lPage.ViewDetailCommand.Execute(null);
            return Shown<FSDetailViewModel>(lPage.SummaryPageService.DetailView);
        });
        Until(() => ((WorkloadSQL)lDetail.SQLDetail.CurrentSQL)?.XMLPlan != null, "the statement's plan");
        Until(() => (Shown<SQLDetailsSQLTextEditorViewModel>(lDetail.SQLTextView).SQLText ?? "").Contains("JOIN"), "the statement's text");
        Assert.Contains("Nested Loops", OnUI(() => ((WorkloadSQL)lDetail.SQLDetail.CurrentSQL).XMLPlan));
        // Its steps name the tables, each with the statement's alias.
        Assert.Contains("Table=\"[sale]\" Alias=\"[s]\"", OnUI(() => ((WorkloadSQL)lDetail.SQLDetail.CurrentSQL).XMLPlan));
        Assert.Empty(UIErrors);
    }

    [Fact]
    public void Top_Batches_lists_the_plans_and_Top_DB_Objects_the_objects_the_engine_grouped()
    {
        var lDashboard = OpenDashboard();
        // Each statement of the stand-in has a plan of its own; none ran in a procedure.
        var lPlans = OpenSummary(OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[1]), 5);
        Until(() => Shown<FSSummaryChartAllViewModel>(lPlans.ChartView).CollectedAllSQLList.All(b => ((BatchSQL)b).SQLsList.Count == 1 && b.SQLTextShort != null), "the plans' details");
        lDashboard = OpenDashboard();
        var lObjects = OpenSummary(OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[2]), 0);
        Assert.Equal(0, lObjects.SummaryPageService.PageMetadata.CollectedSQLCount);
        // The engine still answers after both pages.
        Assert.NotNull(OpenDashboard());
        Assert.Empty(UIErrors);
    }

    [Fact]
    public void The_dashboards_classification_opens_the_statements_by_kind()
    {
        var lDashboard = OpenDashboard();
        var lRow = OnUI(() => lDashboard.SQLClassificationDataModel.RowSources[0]);
        OnUI(() => { lRow.ClickCommand.Execute(lRow); return 0; });
        var lPage = (SQLClassificationViewModel)OnUI(() => ((System.Waf.Applications.IView)Content()).DataContext);
        Until(() => lPage.ClassificationSummaryList.Count > 0, "the classification summary");
        // The two inserts have no scan: simple; the lookup, join and update scan a table here (no index): problematic.
        Assert.Equal(2, OnUI(() => lPage.ClassificationSummaryList.Single(c => c.ClassificationType == ZenmeMex.SQLSvr.Business.Common.TClassificationType.Simple).RefSQLList.Count));
        Assert.Equal(3, OnUI(() => lPage.ClassificationSummaryList.Single(c => c.ClassificationType == ZenmeMex.SQLSvr.Business.Common.TClassificationType.Problematic).RefSQLList.Count));
        Assert.Equal(new[] { "INSERT", "SELECT", "UPDATE" }, OnUI(() => lPage.RuleSummaryList.Select(r => r.RuleID).OrderBy(r => r).ToArray()));
        Assert.Empty(UIErrors);
    }

    [Fact]
    public void A_search_is_renamed_and_deleted_from_its_list_and_its_server_from_the_home()
    {
        // A server of its own (the stand-in under another name), apart from the other tests' search.
        GroupDataModel lServer = AddServer("localhost");
        SetDataModel lSearch = NewSearch(lServer, out SearchPageBaseViewModel lPage);
        // Rename: the name's editor shown, a name typed, Return (the view's handler hides the editor through the search's command).
        OnUI(() => { lSearch.ShowRenameCommand.Execute(lSearch); lSearch.SetName = "Renamed"; lSearch.HideRenameCommand.Execute(lSearch); return 0; });
        Assert.Equal("Renamed", OnUI(() => Container.GetExportedValue<ISearchService>().Searches.Single(s => s.Equals(lSearch.Set)).SetName));
        // Delete, confirmed.
        Answer<ZenmeMex.MessageBox.frmMessageDialog>(d => ((IButtonControl)d.AcceptButton).PerformClick());
        OnUI(() => { lPage.SelectSetDataModel = lSearch; lPage.DeleteSetCommand.Execute(null); return 0; });
        Until(() => !lPage.SetList.Contains(lSearch), "the search leaves the list");
        // The server deleted from the home, confirmed: it leaves the home's list and stays out of it.
        var lHome = (HomeViewModel)OnUI(Home);
        Answer<ZenmeMex.MessageBox.frmMessageDialog>(d => ((IButtonControl)d.AcceptButton).PerformClick());
        OnUI(() => { lHome.DeleteGroupCommand.Execute(lServer); return 0; });
        Until(() => !lHome.Groups.Contains(lServer), "the server leaves the home");
        Assert.DoesNotContain(OnUI(() => ((HomeViewModel)Home()).Groups.ToList()), g => g.Group.ConnecitonProfile == lServer.Group.ConnecitonProfile);
        Assert.Empty(UIErrors);
    }

    [Fact]
    public void A_SQL_Profiler_search_of_a_trace_table_picked_by_a_click_lists_its_statements_on_Top_SQL()
    {
        GroupDataModel lServer = AddServer();
        var lHome = (HomeViewModel)OnUI(Home);
        OnUI(() => { lHome.OpenGroupCommand.Execute(lServer); return 0; });
        var lPage = OnUI(() => Shown<SearchHomeViewModel>(Content()).SearchPages.Select(Shown<SearchPageBaseViewModel>).Single(p => p.SourceType == SourceType.SQLProfiler));
        int lBefore = OnUI(() => lPage.SetList.Count());
        // "New Search...": the criteria dialog's "Add Trace Table" opens the program's trace-table browser.
        Form.BeginInvoke((Action)(() => lPage.NewSetCommand.Execute(null)));
        Until(() => Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Any(f => f.Visible), "the trace-table browser");
        var lBrowser = OnUI(() => Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Single());
        var lTables = Field<DevExpress.XtraTreeList.TreeList>(lBrowser, "lstTraceTable");
        // The server's profile, database "master"; its trace table clicked, then OK.
        string lProfile = lServer.Group.ConnecitonProfile;
        var lNode = OnUI(() =>
        {
            Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(lBrowser, "ucChooseConnectionSource").ConnectionEditor.EditValue = lProfile;
            Field<DevExpress.XtraEditors.LookUpEdit>(lBrowser, "lkpDatabase").EditValue = "master";
            return lTables.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => n.GetValue(0).ToString() == "trace");
        });
        XClick(lTables, OnUI(() => new System.Drawing.Point(lNode.Bounds.X + 5, lNode.Bounds.Y + lNode.Bounds.Height / 2)));
        Until(() => lTables.Selection.Contains(lNode), "the click picks the trace table");
        OnUI(() => { Field<DevExpress.XtraEditors.SimpleButton>(lBrowser, "btnOK").PerformClick(); return 0; });
        Until(() => lPage.SetList.Count() > lBefore && new[] { SetState.Completed, SetState.Failed }.Contains(lPage.SetList.Last().Set.State), "the trace search is collected");
        SetDataModel lSearch = OnUI(() => lPage.SetList.Last());
        Assert.True(SetState.Completed == lSearch.Set.State, lSearch.Set.Error?.ErrorMessage);
        // The two runs of one statement are one statement; the call and the insert are the others.
        Assert.Equal(3, lSearch.Set.SQLCounters.ALL);
        // Its dashboard's Top SQL: the trace's statements, with their trace columns.
        OnUI(() => { lSearch.LoadSetDetailCommand.Execute(lSearch); return 0; });
        var lDashboard = (DashboardViewModel)OnUI(() => ((System.Waf.Applications.IView)Content()).DataContext);
        Until(() => lDashboard.ResourceConsumptionDataModel.RowSources[0].CellSources.Count > 0, "the trace search's dashboard");
        var lTop = OpenSummary(OnUI(() => lDashboard.ResourceConsumptionDataModel.RowSources[0]), 3);
        var lSQLs = OnUI(() => Shown<FSSummaryChartAllViewModel>(lTop.ChartView).CollectedAllSQLList.OfType<WorkloadSQL>().ToList());
        Assert.Contains(lSQLs, q => q.SQLText == "EXEC dbo.sell 1" && q.SQLInfoList["DatabaseName"] == "master" && q.SQLActaulStatList["Execution"].Value == 1);
        Assert.Contains(lSQLs, q => q.SQLText == "SELECT name FROM item" && q.SQLActaulStatList["Execution"].Value == 2);
        // Each statement the server compiles has its estimated plan (in its database, not run): the full scan is problematic,
        // and the insert left the trace table as it was.
        Assert.Contains(lSQLs, q => q.SQLText == "SELECT name FROM item" && q.XMLPlan.Contains("Table Scan") && q.XMLPlan.Contains("Table=\"[item]\"") && q.Classification == "Problematic");
        Assert.Contains("StatementType=\"INSERT\"", lSQLs.Single(q => q.SQLText.StartsWith("INSERT")).XMLPlan);
        using (var lConnection = new SqlConnection("Data Source=" + SQLServer + ";User ID=sa;Password=" + SaPassword))
        {
            lConnection.Open();
            Assert.Equal(4L, Convert.ToInt64(new SqlCommand("SELECT COUNT(*) FROM trace", lConnection).ExecuteScalar()));
        }
        Assert.Empty(UIErrors);
    }

    [System.Runtime.InteropServices.DllImport("libX11")] static extern IntPtr XOpenDisplay(string aName);
    [System.Runtime.InteropServices.DllImport("libX11")] static extern int XCloseDisplay(IntPtr aDisplay);
    [System.Runtime.InteropServices.DllImport("libX11")] static extern int XSendEvent(IntPtr aDisplay, IntPtr aWindow, bool aPropagate, IntPtr aMask, ref XButtonEvent aEvent);

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
    struct XButtonEvent
    {
        public int type; public IntPtr serial; public int send_event; public IntPtr display, window, root, subwindow, time;
        public int x, y, x_root, y_root, state, button, same_screen;
    }

    /// <summary>A click of the left button at aPoint of the control, as the X server hands it to the program (a button
    /// press and release on the control's window).</summary>
    static void XClick(Control aControl, System.Drawing.Point aPoint)
    {
        IntPtr lDisplay = XOpenDisplay(null), lWindow = OnUI(() => aControl.Handle);
        var lRoot = OnUI(() => aControl.PointToScreen(aPoint));
        foreach (int lType in new[] { 4, 5 })
        {
            var lEvent = new XButtonEvent { type = lType, send_event = 1, display = lDisplay, window = lWindow, x = aPoint.X, y = aPoint.Y,
                x_root = lRoot.X, y_root = lRoot.Y, state = lType == 5 ? 0x100 : 0, button = 1, same_screen = 1 };
            XSendEvent(lDisplay, lWindow, false, (IntPtr)(lType == 4 ? 1 << 2 : 1 << 3), ref lEvent);
        }
        XCloseDisplay(lDisplay);
    }
}
