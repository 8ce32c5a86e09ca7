/*
 * Walks one set through the whole index-optimizing job, then runs further sets against a SQL
 * Server started in-process with SQLServerStandIn. The module's pages are driven on the UI thread.
 * The tests depend on each other: UIAJobOrder runs them by method name, so J1 to J8 create,
 * collect, optimize and report on the first set, and J9 starts the server and saves its profile.
 * The K tests build on that server, on the Shop database K1 creates and on earlier sets, through
 * the static fields FScanned, FServer and FProfile and through Current, the set the module has
 * open. NewSet, Grab, Collect and Restart gather the steps that several tests repeat.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA;
using ZenmeMex.SQLWorkload;
using static UIAStart;

/// <summary>
/// The jobs of Optimize Indexes, in order, through the module as the SQL Server start opens it and the engine's
/// stand-in: one set is created, given its SQL and optimized; each test goes on from the one before.
/// </summary>
[TestCaseOrderer("UIAJobOrder", "SQLSvrUIA.Tests")]
public class UIAJobTests
{
    static ucUIAMainMidUI MainMid { get { return Field<ucUIAMainMidUI>(UIA, "ucUIAMainMidUI1"); } }
    static T Page<T>(string aField) { return OnUI(() => Field<T>(MainMid, aField)); }
    /// <summary>
    /// Reads UIAMidLvl's non-public CurrentSet from MainMid afresh on each access, so polls see the
    /// set as the engine updates it.
    /// </summary>
    static Set Current { get { return OnUI(() => (Set)typeof(UIAMidLvl).GetProperty("CurrentSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainMid)); } }
    /// <summary>
    /// Fails the test unless aCondition, checked on the UI thread, turns true within 60000 ms.
    /// </summary>
    static void Until(Func<bool> aCondition) { Assert.True(SpinWait.SpinUntil(() => OnUI(aCondition), 60000)); }

    [Fact]
    public void J1_The_start_opens_the_module_in_its_tab_on_the_home_page()
    {
        // The module's tab must be the selected page when the start opens it, and Home must be the
        // page shown.
        Assert.Equal("Optimize Indexes", OnUI(() => Main.Tabs.SelectedPage.Text));
        Assert.True(OnUI(() => Page<ucUIAHomeMidUI>("ucUIADesc").Visible));
    }

    [Fact]
    public void J2_New_creates_a_set_in_the_engine_and_opens_it_on_the_choice_of_source()
    {
        ucUIAHomeMidUI vHome = Page<ucUIAHomeMidUI>("ucUIADesc");
        // Clicking New rather than calling NewSet goes through the same handler a user triggers.
        OnUI(() => { vHome.btnNew.PerformClick(); return 0; });
        Set vSet = Current;
        Assert.False(string.IsNullOrEmpty(vSet.ID));
        // The name's number counts sets made so far; this is the first set of the run, hence
        // "Optimize Indexes 1".
        Assert.Equal("Optimize Indexes 1", vSet.Name);
        Assert.Equal(SetState.SetupSource, vSet.State);
        Assert.True(OnUI(() => vHome.SetList.Find(vSet.ID) != null && Page<ucUIAChooseSource>("ucUIAChooseSource1").Visible));
    }

    static ucUIACriteriaInputMidUI Criteria()
    {
        // The criteria page may not exist yet, so it is created before being read; the lookup
        // below would otherwise find nothing.
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectCriteriaMidUIExists, UIAControl.MainMid), null));
        return Page<ucUIACriteriaInputMidUI>("ucUIACollectCriteria1");
    }

    [Fact]
    public void J3_A_source_chosen_by_its_button_opens_its_criteria_and_Collect_is_refused_without_a_trace()
    {
        ucUIAChooseSource vChoose = Page<ucUIAChooseSource>("ucUIAChooseSource1");
        // The source button is found by its CollectSource tag and clicked through BeginInvoke. The
        // click is queued, not waited for, so the test thread goes straight on to polling for the
        // criteria page.
        MainChildForm.Form.BeginInvoke((Action)(() => vChoose.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => (CollectSource)b.Tag == CollectSource.SSSQLProfiler).PerformClick()));
        ucUIACriteriaInputMidUI vCriteria = null;
        // The assignment inside the condition keeps the last control read, so vCriteria is set
        // once the wait ends.
        Until(() => (vCriteria = Field<ucUIACriteriaInputMidUI>(MainMid, "ucUIACollectCriteria1")) != null && vCriteria.Visible);
        Assert.Equal(SetState.SetupCriteria, Current.State);
        // The page shows the Profiler's own criteria, not the manual input.
        Assert.True(OnUI(() => Field<Control>(vCriteria, "ucCriteriaSQLProfiler").Visible && !Field<Control>(vCriteria, "ucManualInput1").Visible));
        // No trace file or table is chosen yet: the page does not let Collect start.
        Assert.False(OnUI(() => Field<DevExpress.XtraEditors.SimpleButton>(vCriteria, "btnCollect").Enabled));
    }

    /// <summary>The manual-input page's scan page scans (after the page's connection check): the engine's scanner fills it.</summary>
    static ScannedSQL[] Scan(ScanCriteria aCriteria)
    {
        // Criteria() runs inside OnUI, so the page is created and read on the UI thread.
        ucUIAManualInputMidUI vManual = OnUI(() => Field<ucUIAManualInputMidUI>(Criteria(), "ucManualInput1"));
        ucUIAScanMidUI vScan = OnUI(() => Field<ucUIAScanMidUI>(vManual, "ucScanMidUI1"));
        // Clear comes first so the result holds only this scan's statements, not those of an
        // earlier Scan call.
        OnUI(() => { vScan.Clear(); vScan.Scan(null, aCriteria, null, null); return 0; });
        // Both conditions are needed: statements appear first, and btnOK enabled marks the scan
        // page as done.
        Until(() => vScan.SelectedSQLs.Any() && Field<Button>(Field<object>(vScan, "ucScanUI1"), "btnOK").Enabled);
        return OnUI(() => vScan.SelectedSQLs.ToArray());
    }

    /// <summary>
    /// Keeps J4's scanned statements for J5, which runs next and collects them.
    /// </summary>
    static ScannedSQL[] FScanned;

    [Fact]
    public void J4_SQL_is_added_by_manual_input_and_by_scanning_a_file()
    {
        // Clipboard.SetText needs an STA thread, so it runs on the UI thread.
        OnUI(() => { Clipboard.SetText("SELECT o.id, o.total FROM dbo.Orders o WHERE o.customer_id = 42 AND o.status = 'open'"); return 0; });
        ScannedSQL[] vTyped = Scan(ScanCriteria.NewClipboard());
        string vFile = Path.Combine(Path.GetTempPath(), "uia_workload.sql");
        File.WriteAllText(vFile, "-- two statements\nUPDATE dbo.Customers SET name = 'x' WHERE region = 'EU';\nGO\nSELECT c.name FROM dbo.Customers c JOIN dbo.Orders o ON o.customer_id = c.id WHERE c.region = 'EU';\n");
        ScannedSQL[] vFromFile = Scan(ScanCriteria.NewFile(vFile));
        Assert.StartsWith("SELECT o.id", vTyped.Single().SQLText);
        // Each statement keeps the line it starts on, 2 and 4, so the comment and the GO line
        // produce no statements.
        Assert.Equal(new[] { 2, 4 }, vFromFile.Select(q => q.Line).ToArray());
        Assert.StartsWith("UPDATE dbo.Customers", vFromFile[0].SQLText);
        Assert.StartsWith("SELECT c.name", vFromFile[1].SQLText);
        // The typed statement comes first, then the file's two, which fixes the order J5 sees.
        FScanned = vTyped.Concat(vFromFile).ToArray();
    }

    [Fact]
    public void J5_The_collected_SQL_is_the_manual_input_of_the_criteria()
    {
        // What the Collect button sends once its connection dialog is accepted (no SQL Server here).
        Set vModel = Current.IDCopy();
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        // Every scanned statement from J4 goes into the manual criteria, giving the collect 1 + 2
        // = 3 statements.
        foreach (ScannedSQL q in FScanned) vModel.CollectCriteria.ScannedSQLs.Add(q);
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartCollect, UIAControl.Collect), vModel));
        // The count of 3 ends the wait, and the state is then asserted to be SCAllFilled.
        Until(() => Current.SQLs != null && Current.SQLs.Count == 3);
        Assert.Equal(SetState.SCAllFilled, Current.State);
        // Index 1 is the file's UPDATE because the clipboard statement took index 0.
        Assert.StartsWith("UPDATE dbo.Customers", Current.SQLs[1].SQLText);
    }

    [Fact]
    public void J6_The_analysis_recommends_the_indexes_the_SQL_compare_on()
    {
        ucUIAAdvise vAdvise = null;
        // The page is shown and its field read in one UI-thread call, so vAdvise is set when the
        // call returns.
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Process); vAdvise = Field<ucUIAAdvise>(MainMid, "ucUIAAdvise1"); return 0; });
        Assert.True(OnUI(() => vAdvise.Visible && vAdvise.btnStart.Enabled));
        OnUI(() => { vAdvise.btnStart.PerformClick(); return 0; });
        // The search reports its generation while it runs, then stops on its result.
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes && vAdvise.btnResult.Enabled);
        // The best result holds 4 indexes and uses all 3 collected statements.
        Assert.Equal(4, Current.Best.Counters.Index);
        Assert.Equal(3, Current.Best.Counters.UsedSQL);
    }

    [Fact]
    public void J7_The_result_shows_the_recommended_indexes_and_their_script()
    {
        ucUIAAdvise vAdvise = Page<ucUIAAdvise>("ucUIAAdvise1");
        OnUI(() => { vAdvise.btnResult.PerformClick(); return 0; });
        ucUIAGenDetailMidUI vResult = Page<ucUIAGenDetailMidUI>("ucUIAGenDetailMidUI1");
        Until(() => vResult.Visible && Current.Best != null);
        ucUIAGenIndexScriptMidUI vScript = vResult.IndexScript;
        // DataSource is checked as an ICollection with 4 entries, matching the 4 indexes of J6.
        Until(() => Field<DevExpress.XtraGrid.GridControl>(vScript, "gridIndex").DataSource is System.Collections.ICollection c && c.Count == 4);
        Assert.Equal("4 Recommended Indexes", OnUI(() => Field<System.Windows.Forms.Control>(vScript, "grpIndexList").Text));
        // CurrentGen is a static non-public property of UIAGenDetailMidLvl, hence the Static flag
        // and the null target.
        Gen vGen = OnUI(() => (Gen)typeof(UIAGenDetailMidLvl).GetProperty("CurrentGen", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        string vText = OnUI(() => (string)UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.GetIndexScriptText, UIAControl.GenDetailIndexScript), vGen));
        // One CREATE per recommended index: 4 matches, counted case-insensitively.
        Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(vText, "CREATE", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count);
        Assert.Contains("Customers", vText);
        Assert.Contains("region", vText);
        Assert.Contains("status", vText);
    }

    [Fact]
    public void J8_The_report_of_the_result_shows_its_SQL_and_recommended_indexes()
    {
        ucUIAGenDetailMidUI vResult = Page<ucUIAGenDetailMidUI>("ucUIAGenDetailMidUI1");
        // Report opens the workload report's form, which hosts PrintControl.
        OnUI(() => { vResult.btnReport.PerformClick(); return 0; });
        ucPrintControl vPrint = OnUI(() => Field<ucPrintControl>(vResult.WorkloadReport, "PrintControl"));
        Assert.True(OnUI(() => vResult.WorkloadReport.FindForm().Visible && vPrint.Report is rptOptimzeIndexesReport));
        // The sections are off on a fresh install: the user ticks each, it is saved and the report is made again.
        foreach (string vSection in new[] { "Workload Summary", "Recommended Indexes", "Impacted SQL", "Impacted SQL Details", "Index Scripts" })
            OnUI(() => { vPrint.PrintBarManager.PreviewBar.ItemLinks.Select(l => l.Item).OfType<DevExpress.XtraBars.BarCheckItem>().Single(b => b.Caption == vSection).Checked = true; return 0; });
        // Ticking Impacted SQL Details is stored in TParaUIA.Instance, so the setting outlives
        // this report.
        Assert.True(TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails);
        string vFile = Path.GetTempFileName();
        // The report is exported as text to a temporary file so its contents can be searched as
        // plain strings.
        OnUI(() => { vPrint.Report.PrintingSystem.ExportToText(vFile); return 0; });
        string vText = File.ReadAllText(vFile);
        Assert.Contains("Optimize Indexes 1", vText);
        Assert.Contains("4 Recommended Indexes", vText);
        // "Recommended Index 4 of 4" shows that the report lists each index up to the last one.
        Assert.Contains("Recommended Index 4 of 4", vText);
        Assert.Contains("3 Imapcted SQL Indexes", vText);
        Assert.Contains("UPDATE dbo.Customers SET name = 'x' WHERE region = 'EU'", vText);
        Assert.Contains("SELECT o.id", vText);
        // The report's script section holds 4 CREATE statements, as the script page did in J7.
        Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(vText, "CREATE", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count);
    }

    [Fact]
    public void J9_The_plan_cache_source_charts_and_collects_the_statements_run_on_the_server()
    {
        // The SQL Server stand-in on loopback, a sysadmin login and statements run in its database; a profile saved for it.
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "uia-standin-" + Guid.NewGuid().ToString("N")));
        string vServer = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, "Sa#Pass1").LocalEndpoint).Port;
        // Stored for RunSQL and for the K tests, which run after J9 against the same server.
        FServer = vServer;
        // The tuner login is made sysadmin; then one SELECT and one UPDATE are run in Sales so the
        // plan cache has statements to show.
        RunSQL("CREATE DATABASE Sales", "CREATE LOGIN tuner WITH PASSWORD = 'Tune#Pass1'", "ALTER SERVER ROLE sysadmin ADD MEMBER tuner", "USE Sales",
            "CREATE TABLE Orders(OrderId INTEGER PRIMARY KEY, CustomerId INT, Amount INT)", "SELECT OrderId FROM Orders WHERE CustomerId = 7", "UPDATE Orders SET Amount = 1 WHERE OrderId = 3");
        ConnectionProfile[] vProfiles = { new ConnectionProfile { ProfileString = "ConnectionProfile_tuner,Sales@" + vServer + "(SQLNative)" } };
        // Later tests choose this connection by profile string, so the string is kept once the
        // profile has been saved.
        FProfile = vProfiles[0].ProfileString;
        System.Data.DataTable vTable = new System.Data.DataTable();
        TConnectionManager.RequestLoginInfo(ref vProfiles[0]);
        vProfiles[0].Pin = "Tune#Pass1";
        vProfiles[0].SavePin = true;
        // The test requires CheckAndGetProfile not to return -1 before the profile is stored by
        // ModifyConnection.
        Assert.NotEqual(-1, TConnectionManager.CheckAndGetProfile(ref vProfiles, ref vTable));
        TConnectionManager.ModifyConnection(ref vProfiles[0], ref vTable);

        // A new set, its Plan Cache source, and the stand-in chosen as the source's connection.
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.SSPlanCache);
        // Setting the page's connection to the saved profile is what makes the chart read that
        // server's plan cache.
        OnUI(() => Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vCriteria, "ucChooseConnectionSource").lkpConnection.EditValue = FProfile);
        // The chart of the plan cache gets a bar for each statement run in the database.
        ucWorkloadChartItem vChart = Field<ucWorkloadChartItem>(vCriteria, "ucCriteriaItemChart1");
        Until(() => vChart.HasData());
        // Two bars, one for the SELECT and one for the UPDATE run in Sales.
        Assert.Equal(2, OnUI(() => vChart.GetData().Count));

        // What Collect sends once its connection dialog is accepted: the page's criteria; the set gets those statements.
        Collect(Grab(vCriteria), 2);
        // The texts are sorted before comparing, so the order in which the cache returns them does
        // not matter.
        Assert.Equal(new[] { "SELECT OrderId FROM Orders WHERE CustomerId = 7", "UPDATE Orders SET Amount = 1 WHERE OrderId = 3" }, Current.SQLs.Select(q => q.SQLText).OrderBy(t => t).ToArray());
    }

    static string FServer, FProfile;

    /// <summary>
    /// Each call opens a new connection as sa, runs aSQL in order and closes it. A USE in the list
    /// applies only to the statements after it in the same call.
    /// </summary>
    static void RunSQL(params string[] aSQL)
    {
        using (var vSa = new System.Data.SqlClient.SqlConnection("Data Source=" + FServer + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            vSa.Open();
            foreach (string vSQL in aSQL)
                new System.Data.SqlClient.SqlCommand(vSQL, vSa).ExecuteNonQuery();
        }
    }

    /// <summary>A new set from Home, its source chosen by its button: the criteria page.</summary>
    static ucUIACriteriaInputMidUI NewSet(CollectSource aSource)
    {
        // Every call starts a new set, so a test that calls NewSet twice leaves the first set
        // behind.
        OnUI(() => Page<ucUIAHomeMidUI>("ucUIADesc").NewSet());
        ucUIAChooseSource vChoose = Page<ucUIAChooseSource>("ucUIAChooseSource1");
        MainChildForm.Form.BeginInvoke((Action)(() => vChoose.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => (CollectSource)b.Tag == aSource).PerformClick()));
        ucUIACriteriaInputMidUI vCriteria = null;
        // The wait ends only when the page is visible and the set has reached SetupCriteria, so
        // callers get a page ready for input.
        Until(() => (vCriteria = Field<ucUIACriteriaInputMidUI>(MainMid, "ucUIACollectCriteria1")) != null && vCriteria.Visible && Current.State == SetState.SetupCriteria);
        return vCriteria;
    }

    static Set Grab(ucUIACriteriaInputMidUI aCriteria)
    {
        // GrabInputValues is a non-public instance method of the criteria page and takes no
        // arguments; it is invoked on the UI thread and its result cast to Set.
        return OnUI(() => (Set)typeof(ucUIACriteriaInputMidUI).GetMethod("GrabInputValues", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aCriteria, null));
    }

    /// <summary>What Collect sends once its connection dialog is accepted; the set gets aCount statements.</summary>
    static void Collect(Set aModel, int aCount)
    {
        // The collect page is created before StartCollect is dispatched to UIAControl.Collect.
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartCollect, UIAControl.Collect), aModel));
        // Waits for exactly aCount statements and the SCAllFilled state, so a collect with more or
        // fewer statements times out.
        Until(() => Current.SQLs != null && Current.SQLs.Count == aCount && Current.State == SetState.SCAllFilled);
    }

    [Fact]
    public void K1_The_plan_cache_charts_the_database_chosen_and_collects_the_bar_picked_with_its_plan_as_SQL_1()
    {
        const string cJoin = "SELECT o.OrderId, c.Name FROM Orders o JOIN Customers c ON c.CustomerId = o.CustomerId WHERE o.Status = 'open'";
        // The join runs three times and the single-table SELECT once, so Shop's plan cache shows
        // one bar with 3 executions and one with 1.
        RunSQL("CREATE DATABASE Shop", "USE Shop", "CREATE TABLE Customers(CustomerId INTEGER PRIMARY KEY, Name NVARCHAR(50))",
            "CREATE TABLE Orders(OrderId INTEGER PRIMARY KEY, CustomerId INT, Status NVARCHAR(10))", "SELECT Name FROM Customers WHERE Name = 'Bo'", cJoin, cJoin, cJoin);
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.SSPlanCache);
        OnUI(() => Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vCriteria, "ucChooseConnectionSource").lkpConnection.EditValue = FProfile);
        ucWorkloadChartItem vChart = Field<ucWorkloadChartItem>(vCriteria, "ucCriteriaItemChart1");
        Until(() => vChart.HasData());
        // The database chosen in its list: its two statements only, not Sales'.
        OnUI(() => Field<DevExpress.XtraEditors.ComboBoxEdit>(Field<ucCriteriaPlanCache>(vCriteria, "ucCriteriaPlanCache"), "comboSQLProfDatabase").EditValue = "Shop");
        // Two bars and one of them with NumSQL 3 show that the chart now holds Shop's statements
        // only.
        Until(() => vChart.GetData().Count == 2 && vChart.GetData().Any(s => s.NumSQL == 3));
        // The join's bar (3 executions) picked: the collect takes that statement only, named SQL 1, with its plan.
        OnUI(() => vChart.GetData().Single(s => s.NumSQL == 3).Selected = true);
        Collect(Grab(vCriteria), 1);
        Assert.Equal(cJoin, Current.SQLs[0].SQLText);
        Assert.Equal("SQL 1", Current.SQLs[0].Name);
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Collect));
        ucUIACollect vCollect = Page<ucUIACollect>("ucUIACollect1");
        // The ?? "" keeps Contains from failing on a null Xml while the plan is still loading.
        Until(() => (Field<ucExplainPlan>(vCollect, "ucExplainPlan1_ParsedPlan").Xml ?? "").Contains("Nested Loops"));
    }

    [Fact]
    public void K2_The_SQL_Profiler_collects_the_statements_of_the_day_and_hours_picked()
    {
        // TraceLog has three trace rows: rows 1 and 2 fall on the chosen day, at 09:15 and 14:20,
        // and row 3 on the next day, at 09:40.
        RunSQL("USE Shop", "CREATE TABLE TraceLog(RowNumber INTEGER PRIMARY KEY, EventClass INT, TextData NVARCHAR(4000), DatabaseName NVARCHAR(128), LoginName NVARCHAR(128), StartTime DATETIME, Duration BIGINT, CPU INT, Reads BIGINT, Writes BIGINT)",
            "INSERT INTO TraceLog VALUES (1, 12, 'SELECT Name FROM Customers WHERE Name = ''Ann''', 'Shop', 'tuner', '2026-12-10 09:15:00', 900, 1, 4, 0)",
            "INSERT INTO TraceLog VALUES (2, 12, 'SELECT Status FROM Orders WHERE OrderId = 1', 'Shop', 'tuner', '2026-12-10 14:20:00', 300, 0, 2, 0)",
            "INSERT INTO TraceLog VALUES (3, 12, 'SELECT OrderId FROM Orders WHERE Status = ''new''', 'Shop', 'tuner', '2026-12-11 09:40:00', 500, 1, 3, 0)");
        NewSet(CollectSource.SSSQLProfiler);
        // What the page sends: the trace table, the day chosen and its chart's hours, the 09:00 one picked.
        DateTime vDay = new DateTime(2026, 12, 10);
        Set vModel = Current.IDCopy();
        vModel.SourceConnectionProfile = FProfile;
        // Two hourly snapshots, 09:00 to 10:00 and 14:00 to 15:00, are offered, and only the 09:00
        // one is Selected.
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.SSSQLProfiler, Date = vDay,
            SnapIDs = new[] { 9, 14 }.Select(h => new SnapshotStat { ID = h.ToString(), Start = vDay.AddHours(h), End = vDay.AddHours(h + 1), Selected = h == 9 }).ToList(),
            ProfilerSummary = new SQLProfilerSummary { TraceType = ZenmeMex.SQLSvr.TraceReader.TraceType.Table, TraceObjName = "TraceLog", TraceObjOwner = "dbo", Database = "Shop", User = "tuner" } };
        // Only row 1 falls in the chosen day's selected hour: row 2 is in the unselected 14:00
        // hour and row 3 is on another day. So one statement is expected.
        Collect(vModel, 1);
        Assert.Equal("SELECT Name FROM Customers WHERE Name = 'Ann'", Current.SQLs[0].SQLText);
    }

    [Fact]
    public void K2a_After_a_PA_page_the_SQL_Profiler_page_lists_the_days_of_the_trace_table_opened()
    {
        // The PA page first (its day box is off until its lists are filled), then a SQL Profiler set on the same page.
        NewSet(CollectSource.SSPA);
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.SSSQLProfiler);
        // "Open a trace table": the browser, K2's TraceLog in Shop, OK.
        MainChildForm.Form.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(vCriteria, "hyperLinkOpenTable"), new object[] { EventArgs.Empty })));
        // The browser counts as ready once an open frmTraceTableBrowser is visible.
        Until(() => Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Any(f => f.Visible));
        OnUI(() =>
        {
            var vBrowser = Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Single();
            Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vBrowser, "ucChooseConnectionSource").ConnectionEditor.EditValue = FProfile;
            Field<DevExpress.XtraEditors.LookUpEdit>(vBrowser, "lkpDatabase").EditValue = "Shop";
            var vTables = Field<DevExpress.XtraTreeList.TreeList>(vBrowser, "lstTraceTable");
            // Single throws unless exactly one node's first column reads TraceLog.
            vTables.FocusedNode = vTables.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => n.GetValue(0).ToString() == "TraceLog");
            Field<DevExpress.XtraEditors.SimpleButton>(vBrowser, "btnOK").PerformClick();
            return 0;
        });
        // Once the table is open its database and login are chosen: the day box is on and lists the trace's two days.
        ucCriteriaSQLProfiler vProfiler = Field<ucCriteriaSQLProfiler>(vCriteria, "ucCriteriaSQLProfiler");
        DevExpress.XtraEditors.ComboBoxEdit vDatabases = Field<DevExpress.XtraEditors.ComboBoxEdit>(vProfiler, "comboSQLProfDatabase");
        // The database list is filled once the table is open; choosing Shop before then would find
        // no matching item.
        Until(() => vDatabases.Properties.Items.Contains("Shop"));
        OnUI(() => vDatabases.EditValue = "Shop");
        OnUI(() => Field<DevExpress.XtraEditors.ComboBoxEdit>(vProfiler, "comboBoxEditUser").EditValue = "tuner");
        DevExpress.XtraEditors.ComboBoxEdit vDays = Field<ucWorkloadChartTimeslotSS>(vCriteria, "ucCriteriaTimeChart1").ComboBoxDateEdit;
        Assert.True(OnUI(() => vDays.Enabled));
        // Opening and cancelling the popup fills the day list without choosing a day.
        OnUI(() => { vDays.ShowPopup(); vDays.CancelPopup(); return 0; });
        // Rows 1 and 2 share a day and row 3 has another, so two days are listed, in trace order.
        Assert.Equal(new[] { "Thursday, 10 December 2026", "Friday, 11 December 2026" }, OnUI(() => vDays.Properties.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
    }

    [Fact]
    public void K3_A_join_recommends_an_index_on_the_foreign_key_side_and_none_on_the_primary_key()
    {
        NewSet(CollectSource.Manual);
        Set vModel = Current.IDCopy();
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        // A single join statement with ID "0" stands for the workload.
        vModel.CollectCriteria.ScannedSQLs.Add(new ScannedSQL { ID = "0", SQLText = "SELECT c.Name FROM Orders o JOIN Customers c ON c.CustomerId = o.CustomerId WHERE o.Status = 'open'" });
        Collect(vModel, 1);
        // Optimized on Shop (K1), where Customers.CustomerId is the primary key: the engine reads it from the server's index catalog.
        Set vRun = Current.IDCopy();
        vRun.ConnectionProfile = FProfile;
        // Shop is the database K1 created, where Customers.CustomerId is the primary key.
        vRun.Database = "Shop";
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartIndex, UIAControl.Process), vRun));
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes);
        // The index expected on Orders covers the join column first and then the filter column,
        // written as (CustomerId, Status).
        Assert.Contains(Current.Best.Indexes, i => i.IndexScript.Contains("[Orders]") && i.IndexScript.Contains("(CustomerId, Status)"));
        // No index is expected on Customers, because its join column is already its primary key.
        Assert.DoesNotContain(Current.Best.Indexes, i => i.IndexScript.Contains("[Customers]"));
    }

    [Fact]
    public void K4_After_a_restart_of_the_engine_Home_lists_the_sets_and_one_opens_at_its_result()
    {
        // The set K3 left open, with its ID, name and best result, is kept for comparison after
        // the restart.
        Set vBefore = Current;
        ucUIAHomeMidUI vHome = Restart();
        string vFolder = TConnectionManager.GetStrParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonUIADataDirectory);
        // Home must list one set for each Set*.xml file in the data directory, as the engine
        // restores them from there.
        Assert.Equal(Directory.GetFiles(vFolder, "Set*.xml").Length, OnUI(() => vHome.SetList.Sets.Count));
        Set vListed = OnUI(() => vHome.SetList.Find(vBefore.ID));
        Assert.Equal(vBefore.Name, vListed.Name);
        OnUI(() => { vHome.OpenSet(vListed); return 0; });
        // Opening the set must restore it at its result, GAPausedIndexes, and not at an earlier
        // step.
        Until(() => Current.ID == vBefore.ID && Current.State == SetState.GAPausedIndexes);
        // Its Process page loads its statements and result; View result shows the indexes it kept (K3: one).
        ucUIAAdvise vAdvise = Page<ucUIAAdvise>("ucUIAAdvise1");
        Until(() => vAdvise.Visible && vAdvise.btnStart.Enabled && vAdvise.btnResult.Enabled);
        OnUI(() => { vAdvise.btnResult.PerformClick(); return 0; });
        ucUIAGenDetailMidUI vResult = Page<ucUIAGenDetailMidUI>("ucUIAGenDetailMidUI1");
        // The grid's count is compared with the index count of the set from before the restart, so
        // the restored result must match.
        Until(() => vResult.Visible && Field<DevExpress.XtraGrid.GridControl>(vResult.IndexScript, "gridIndex").DataSource is System.Collections.ICollection c && c.Count == vBefore.Best.Indexes.Count);
    }

    /// <summary>The engine starts again: it has only what it kept in the module's data directory (without passwords); Home lists its sets.</summary>
    static ucUIAHomeMidUI Restart()
    {
        // TSets is reached by its assembly-qualified name, and its static FSets dictionary is
        // cleared.
        Type vSets = Type.GetType("UIAEngine.TSets, UIAEngine");
        ((System.Collections.IDictionary)vSets.GetField("FSets", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
        // FRestored is set back to false so that the engine reads its sets from the data directory
        // again.
        vSets.GetField("FRestored", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        string vFolder = TConnectionManager.GetStrParameterValue(ZenmeMex.Preferences.TParaBase.SSParameterKey.SSCommonUIADataDirectory);
        // The saved set files must not contain the tuner login's password.
        Assert.DoesNotContain("Tune#Pass1", string.Concat(Directory.GetFiles(vFolder, "Set*.xml").Select(File.ReadAllText)));
        ucUIAHomeMidUI vHome = Page<ucUIAHomeMidUI>("ucUIADesc");
        // Clearing Home's list first ensures that what follows is only what LoadPageContent
        // reloads.
        OnUI(() => { vHome.SetList.List.Items.Clear(); vHome.LoadPageContent(); return 0; });
        return vHome;
    }

    [Fact]
    public void K5_A_set_keeps_the_connection_Select_Connection_gave_it_after_a_restart_and_leaves_out_its_indexed_columns()
    {
        // A manual-input set given K3's join and Select Connection's profile and database (Shop), then collected.
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.Manual);
        Set vModel = Current.IDCopy();
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        vModel.CollectCriteria.ScannedSQLs.Add(new ScannedSQL { ID = "0", SQLText = "SELECT c.Name FROM Orders o JOIN Customers c ON c.CustomerId = o.CustomerId WHERE o.Status = 'open'" });
        vModel.ConnectionProfile = FProfile;
        vModel.Database = "Shop";
        // SaveCollectCriteria is a non-public method declared on UIAPageMidLvl; it is invoked on
        // the criteria page with the model and SetupCriteria. This saves the connection and
        // database with the set before the collect.
        OnUI(() => typeof(UIAPageMidLvl).GetMethod("SaveCollectCriteria", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vCriteria, new object[] { vModel, SetState.SetupCriteria }));
        Collect(vModel, 1);
        // After a restart the set opened from Home has its connection, and Optimize leaves out Customers' primary key.
        ucUIAHomeMidUI vHome = Restart();
        OnUI(() => { vHome.OpenSet(vHome.SetList.Find(vModel.ID)); return 0; });
        // After the restart the set must come back with the same profile string and database, with
        // no new connection dialog.
        Until(() => Current.ID == vModel.ID && Current.ConnectionProfile == FProfile && Current.Database == "Shop");
        ucUIAAdvise vAdvise = Page<ucUIAAdvise>("ucUIAAdvise1");
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Process); return 0; });
        Until(() => vAdvise.Visible && vAdvise.btnStart.Enabled);
        OnUI(() => { vAdvise.btnStart.PerformClick(); return 0; });
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes);
        Assert.Contains(Current.Best.Indexes, i => i.IndexScript.Contains("[Orders]"));
        // As in K3, Customers' primary key column gets no index.
        Assert.DoesNotContain(Current.Best.Indexes, i => i.IndexScript.Contains("[Customers]"));
    }

    [Fact]
    public void K6_A_set_collected_and_optimized_in_the_run_is_deleted_from_Home()
    {
        // The collect page's own Collect (what the criteria page hands it once Select Connection is accepted), then Optimize.
        NewSet(CollectSource.Manual);
        Set vModel = Current.IDCopy();
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        vModel.CollectCriteria.ScannedSQLs.Add(new ScannedSQL { ID = "0", SQLText = "SELECT o.OrderId FROM Orders o WHERE o.Status = 'open'" });
        vModel.ConnectionProfile = FProfile;
        vModel.Database = "Shop";
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        // The collect goes through ExecuteInUI with UIToUI.Collect, the collect page's own entry,
        // not the dispatcher's StartCollect.
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.Collect, UIAControl.Collect), vModel));
        Until(() => Current.SQLs != null && Current.SQLs.Count == 1 && Current.State == SetState.SCAllFilled);
        ucUIAAdvise vAdvise = Page<ucUIAAdvise>("ucUIAAdvise1");
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Process); return 0; });
        Until(() => vAdvise.Visible && vAdvise.btnStart.Enabled);
        OnUI(() => { vAdvise.btnStart.PerformClick(); return 0; });
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes);
        // Home, the set selected, Delete: it goes (a refusal's message box is closed so the run goes on).
        ucUIAHomeMidUI vHome = Page<ucUIAHomeMidUI>("ucUIADesc");
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Desc));
        // Delete is queued with BeginInvoke so the test is not held if a message box opens in
        // response.
        MainChildForm.Form.BeginInvoke((Action)(() => { vHome.SetList.List.ClearSelected(); vHome.SetList.List.SelectedItem = vHome.SetList.Find(vModel.ID); vHome.btnDelete.PerformClick(); }));
        Func<Form> vRefusal = () => Application.OpenForms.OfType<ZenmeMex.MessageBox.frmMessageDialog>().FirstOrDefault(f => f.Visible);
        // The wait ends either when the set has gone or when a visible message dialog has
        // appeared.
        Until(() => vHome.SetList.Find(vModel.ID) == null || vRefusal() != null);
        // Any dialog found is closed so later tests are not blocked; the assertion still fails
        // whenever one appeared.
        Assert.True(OnUI(() => { Form f = vRefusal(); f?.Close(); return f == null; }));
        Assert.Null(OnUI(() => vHome.SetList.Find(vModel.ID)));
    }

    [Fact]
    public void K7_A_PA_source_whose_database_is_no_PA_repository_shows_the_warning_text_beside_its_icon()
    {
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.SSPA);
        OnUI(() => Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vCriteria, "ucChooseConnectionSource").lkpConnection.EditValue = FProfile);
        // The warning icon's visibility marks the end of the connection check.
        Until(() => Field<PictureBox>(vCriteria, "pictureBoxSourceConn").Visible);
        Control vWarning = Field<Control>(vCriteria, "lblSourceConnWarning");
        Assert.True(OnUI(() => vWarning.Visible));
        // Sales has no Performance Analysis tables, so the page shows this text beside the icon.
        Assert.Equal("No Performance Analysis tables were found.", OnUI(() => vWarning.Text));
    }

    [Fact]
    public void K8_A_PA_set_opened_again_shows_the_hour_it_picked_on_its_day_chart()
    {
        ucUIACriteriaInputMidUI vCriteria = NewSet(CollectSource.SSPA);
        // A PA set as the page saves it: its instance, database, login, day and the 09:00 hour picked.
        DateTime vDay = new DateTime(2026, 12, 10);
        Set vSaved = Current.IDCopy();
        vSaved.CollectCriteria = new CollectCriteria { Source = CollectSource.SSPA, Date = vDay, InstanceKey = "SQLPROD", InstanceValue = "SQLPROD\r\nHOST1",
            PADBKey = "Sales", PADBValue = "Sales", DBUserKey = "tuner", DBUserValue = "tuner",
            SnapIDs = new[] { new SnapshotStat { ID = "2026121009", Start = vDay.AddHours(9), End = vDay.AddHours(10), Selected = true } }.ToList() };
        // Populate fills the page from the saved set, the same way it does when a set is opened
        // again.
        OnUI(() => { vCriteria.Populate(vSaved); return 0; });
        Control vLink = Field<Control>(Field<ucWorkloadChartTimeslotSS>(vCriteria, "ucCriteriaTimeChart1"), "hypShowGrid");
        // The link's text begins with the number of hours picked, "1 " here.
        Assert.StartsWith("1 ", OnUI(() => vLink.Text));
    }
}

/// <summary>Runs the job tests in the order of their names.</summary>
public class UIAJobOrder : Xunit.Sdk.ITestCaseOrderer
{
    public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> aCases) where T : Xunit.Abstractions.ITestCase
    {
        // Method names are sorted as strings, so the J tests run before the K tests, and renaming
        // a test changes where it runs in the chain the tests depend on.
        return aCases.OrderBy(c => c.TestMethod.Method.Name);
    }
}
