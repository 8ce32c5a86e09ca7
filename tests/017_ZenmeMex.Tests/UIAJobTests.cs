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
[TestCaseOrderer("UIAJobOrder", "017_ZenmeMex.Tests")]
public class UIAJobTests
{
    static ucUIAMainMidUI MainMid { get { return Field<ucUIAMainMidUI>(UIA, "ucUIAMainMidUI1"); } }
    static T Page<T>(string aField) { return OnUI(() => Field<T>(MainMid, aField)); }
    static Set Current { get { return OnUI(() => (Set)typeof(UIAMidLvl).GetProperty("CurrentSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainMid)); } }
    static void Until(Func<bool> aCondition) { Assert.True(SpinWait.SpinUntil(() => OnUI(aCondition), 60000)); }

    [Fact]
    public void J1_The_start_opens_the_module_in_its_tab_on_the_home_page()
    {
        Assert.Equal("Optimize Indexes", OnUI(() => Main.Tabs.SelectedPage.Text));
        Assert.True(OnUI(() => Page<ucUIAHomeMidUI>("ucUIADesc").Visible));
    }

    [Fact]
    public void J2_New_creates_a_set_in_the_engine_and_opens_it_on_the_choice_of_source()
    {
        ucUIAHomeMidUI vHome = Page<ucUIAHomeMidUI>("ucUIADesc");
        OnUI(() => { vHome.btnNew.PerformClick(); return 0; });
        Set vSet = Current;
        Assert.False(string.IsNullOrEmpty(vSet.ID));
        Assert.Equal("Optimize Indexes 1", vSet.Name);
        Assert.Equal(SetState.SetupSource, vSet.State);
        Assert.True(OnUI(() => vHome.SetList.Find(vSet.ID) != null && Page<ucUIAChooseSource>("ucUIAChooseSource1").Visible));
    }

    static ucUIACriteriaInputMidUI Criteria()
    {
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectCriteriaMidUIExists, UIAControl.MainMid), null));
        return Page<ucUIACriteriaInputMidUI>("ucUIACollectCriteria1");
    }

    [Fact]
    public void J3_A_source_chosen_by_its_button_opens_its_criteria_and_Collect_is_refused_without_a_trace()
    {
        ucUIAChooseSource vChoose = Page<ucUIAChooseSource>("ucUIAChooseSource1");
        MainChildForm.Form.BeginInvoke((Action)(() => vChoose.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => (CollectSource)b.Tag == CollectSource.SSSQLProfiler).PerformClick()));
        ucUIACriteriaInputMidUI vCriteria = null;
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
        ucUIAManualInputMidUI vManual = OnUI(() => Field<ucUIAManualInputMidUI>(Criteria(), "ucManualInput1"));
        ucUIAScanMidUI vScan = OnUI(() => Field<ucUIAScanMidUI>(vManual, "ucScanMidUI1"));
        OnUI(() => { vScan.Clear(); vScan.Scan(null, aCriteria, null, null); return 0; });
        Until(() => vScan.SelectedSQLs.Any() && Field<Button>(Field<object>(vScan, "ucScanUI1"), "btnOK").Enabled);
        return OnUI(() => vScan.SelectedSQLs.ToArray());
    }

    static ScannedSQL[] FScanned;

    [Fact]
    public void J4_SQL_is_added_by_manual_input_and_by_scanning_a_file()
    {
        OnUI(() => { Clipboard.SetText("SELECT o.id, o.total FROM dbo.Orders o WHERE o.customer_id = 42 AND o.status = 'open'"); return 0; });
        ScannedSQL[] vTyped = Scan(ScanCriteria.NewClipboard());
        string vFile = Path.Combine(Path.GetTempPath(), "uia_workload.sql");
        File.WriteAllText(vFile, "-- two statements\nUPDATE dbo.Customers SET name = 'x' WHERE region = 'EU';\nGO\nSELECT c.name FROM dbo.Customers c JOIN dbo.Orders o ON o.customer_id = c.id WHERE c.region = 'EU';\n");
        ScannedSQL[] vFromFile = Scan(ScanCriteria.NewFile(vFile));
        Assert.StartsWith("SELECT o.id", vTyped.Single().SQLText);
        Assert.Equal(new[] { 2, 4 }, vFromFile.Select(q => q.Line).ToArray());
        Assert.StartsWith("UPDATE dbo.Customers", vFromFile[0].SQLText);
        Assert.StartsWith("SELECT c.name", vFromFile[1].SQLText);
        FScanned = vTyped.Concat(vFromFile).ToArray();
    }

    [Fact]
    public void J5_The_collected_SQL_is_the_manual_input_of_the_criteria()
    {
        // What the Collect button sends once its connection dialog is accepted (no SQL Server here).
        Set vModel = Current.IDCopy();
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.Manual, ScannedSQLs = new ScannedSQLs() };
        foreach (ScannedSQL q in FScanned) vModel.CollectCriteria.ScannedSQLs.Add(q);
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartCollect, UIAControl.Collect), vModel));
        Until(() => Current.SQLs != null && Current.SQLs.Count == 3);
        Assert.Equal(SetState.SCAllFilled, Current.State);
        Assert.StartsWith("UPDATE dbo.Customers", Current.SQLs[1].SQLText);
    }

    [Fact]
    public void J6_The_analysis_recommends_the_indexes_the_SQL_compare_on()
    {
        ucUIAAdvise vAdvise = null;
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Process); vAdvise = Field<ucUIAAdvise>(MainMid, "ucUIAAdvise1"); return 0; });
        Assert.True(OnUI(() => vAdvise.Visible && vAdvise.btnStart.Enabled));
        OnUI(() => { vAdvise.btnStart.PerformClick(); return 0; });
        // The search reports its generation while it runs, then stops on its result.
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes && vAdvise.btnResult.Enabled);
        Assert.Equal(3, Current.Best.Counters.Index);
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
        Until(() => Field<DevExpress.XtraGrid.GridControl>(vScript, "gridIndex").DataSource is System.Collections.ICollection c && c.Count == 3);
        Gen vGen = OnUI(() => (Gen)typeof(UIAGenDetailMidLvl).GetProperty("CurrentGen", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        string vText = OnUI(() => (string)UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.GetIndexScriptText, UIAControl.GenDetailIndexScript), vGen));
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(vText, "CREATE", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count);
        Assert.Contains("Customers", vText);
        Assert.Contains("region", vText);
        Assert.Contains("status", vText);
    }

    [Fact]
    public void J8_The_report_of_the_result_shows_its_SQL_and_recommended_indexes()
    {
        ucUIAGenDetailMidUI vResult = Page<ucUIAGenDetailMidUI>("ucUIAGenDetailMidUI1");
        OnUI(() => { vResult.btnReport.PerformClick(); return 0; });
        ucPrintControl vPrint = OnUI(() => Field<ucPrintControl>(vResult.WorkloadReport, "PrintControl"));
        Assert.True(OnUI(() => vResult.WorkloadReport.FindForm().Visible && vPrint.Report is rptOptimzeIndexesReport));
        // The sections are off on a fresh install: the user ticks each, it is saved and the report is made again.
        foreach (string vSection in new[] { "Workload Summary", "Recommended Indexes", "Impacted SQL", "Impacted SQL Details", "Index Scripts" })
            OnUI(() => { vPrint.PrintBarManager.PreviewBar.ItemLinks.Select(l => l.Item).OfType<DevExpress.XtraBars.BarCheckItem>().Single(b => b.Caption == vSection).Checked = true; return 0; });
        Assert.True(TParaUIA.Instance.UIAWorkloadReport_ShowImpactedSQLDetails);
        string vFile = Path.GetTempFileName();
        OnUI(() => { vPrint.Report.PrintingSystem.ExportToText(vFile); return 0; });
        string vText = File.ReadAllText(vFile);
        Assert.Contains("Optimize Indexes 1", vText);
        Assert.Contains("3 Recommended Indexes", vText);
        Assert.Contains("Recommended Index 3 of 3", vText);
        Assert.Contains("3 Imapcted SQL Indexes", vText);
        Assert.Contains("UPDATE dbo.Customers SET name = 'x' WHERE region = 'EU'", vText);
        Assert.Contains("SELECT o.id", vText);
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(vText, "CREATE", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count);
    }

    [Fact]
    public void J9_The_plan_cache_source_charts_and_collects_the_statements_run_on_the_server()
    {
        // The SQL Server stand-in on loopback, a sysadmin login and statements run in its database; a profile saved for it.
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "uia-standin-" + Guid.NewGuid().ToString("N")));
        string vServer = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, "Sa#Pass1").LocalEndpoint).Port;
        using (var vSa = new System.Data.SqlClient.SqlConnection("Data Source=" + vServer + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            vSa.Open();
            foreach (string vSQL in new[] { "CREATE DATABASE Sales", "CREATE LOGIN tuner WITH PASSWORD = 'Tune#Pass1'", "ALTER SERVER ROLE sysadmin ADD MEMBER tuner", "USE Sales",
                "CREATE TABLE Orders(OrderId INTEGER PRIMARY KEY, CustomerId INT, Amount INT)", "SELECT OrderId FROM Orders WHERE CustomerId = 7", "UPDATE Orders SET Amount = 1 WHERE OrderId = 3" })
                new System.Data.SqlClient.SqlCommand(vSQL, vSa).ExecuteNonQuery();
        }
        ConnectionProfile[] vProfiles = { new ConnectionProfile { ProfileString = "ConnectionProfile_tuner,Sales@" + vServer + "(SQLNative)" } };
        System.Data.DataTable vTable = new System.Data.DataTable();
        TConnectionManager.RequestLoginInfo(ref vProfiles[0]);
        vProfiles[0].Pin = "Tune#Pass1";
        vProfiles[0].SavePin = true;
        Assert.NotEqual(-1, TConnectionManager.CheckAndGetProfile(ref vProfiles, ref vTable));
        TConnectionManager.ModifyConnection(ref vProfiles[0], ref vTable);

        // A new set, its Plan Cache source, and the stand-in chosen as the source's connection.
        OnUI(() => Page<ucUIAHomeMidUI>("ucUIADesc").NewSet());
        ucUIAChooseSource vChoose = Page<ucUIAChooseSource>("ucUIAChooseSource1");
        MainChildForm.Form.BeginInvoke((Action)(() => vChoose.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => (CollectSource)b.Tag == CollectSource.SSPlanCache).PerformClick()));
        ucUIACriteriaInputMidUI vCriteria = null;
        Until(() => (vCriteria = Field<ucUIACriteriaInputMidUI>(MainMid, "ucUIACollectCriteria1")) != null && vCriteria.Visible && Current.State == SetState.SetupCriteria);
        OnUI(() => Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vCriteria, "ucChooseConnectionSource").lkpConnection.EditValue = vProfiles[0].ProfileString);
        // The chart of the plan cache gets a bar for each statement run in the database.
        ucWorkloadChartItem vChart = Field<ucWorkloadChartItem>(vCriteria, "ucCriteriaItemChart1");
        Until(() => vChart.HasData());
        Assert.Equal(2, OnUI(() => vChart.GetData().Count));

        // What Collect sends once its connection dialog is accepted: the page's criteria; the set gets those statements.
        Set vModel = OnUI(() => (Set)typeof(ucUIACriteriaInputMidUI).GetMethod("GrabInputValues", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vCriteria, null));
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartCollect, UIAControl.Collect), vModel));
        Until(() => Current.SQLs != null && Current.SQLs.Count == 2);
        Assert.Equal(new[] { "SELECT OrderId FROM Orders WHERE CustomerId = 7", "UPDATE Orders SET Amount = 1 WHERE OrderId = 3" }, Current.SQLs.Select(q => q.SQLText).OrderBy(t => t).ToArray());
    }
}

/// <summary>Runs the job tests in the order of their names.</summary>
public class UIAJobOrder : Xunit.Sdk.ITestCaseOrderer
{
    public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> aCases) where T : Xunit.Abstractions.ITestCase
    {
        return aCases.OrderBy(c => c.TestMethod.Method.Name);
    }
}
