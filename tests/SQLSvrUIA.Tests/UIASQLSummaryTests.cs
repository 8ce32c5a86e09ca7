/*
 * Drives the SQL Profiler criteria page end to end against a server started locally on a
 * system-chosen port, seeded with a six-row trace table and a new login. The test registers a
 * connection profile for that login, creates a set and picks the SQL Profiler source. It then
 * opens the trace table through the browser dialog, chooses database, login and first day, and
 * reads the bars of both charts. UI work runs through OnUI or is posted with BeginInvoke on the
 * main form, and Until polls for up to a minute, since lists and charts may fill after the call
 * that triggers them returns. At the end the set it made is deleted from the home page.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA;
using ZenmeMex.SQLWorkload;
using static UIAStart;

/// <summary>
/// The SQL Profiler page's upper chart (the SQL summary) and lower chart's Writes from a trace table on the SQL Server stand-in, through the
/// engine's stand-in. In the job tests' collection (one module); it leaves the module on Home.
/// </summary>
[Collection("Test collection for UIAJobTests")]
public class UIASQLSummaryTests
{
    /// <summary>
    /// The field is read afresh on every use, so it reflects whatever the main module holds at that
    /// moment.
    /// </summary>
    static ucUIAMainMidUI MainMid { get { return Field<ucUIAMainMidUI>(UIA, "ucUIAMainMidUI1"); } }
    /// <summary>
    /// SpinWait.SpinUntil evaluates the condition on the UI thread through OnUI until it holds or
    /// 60000 ms pass; on timeout the assertion fails the test.
    /// </summary>
    static void Until(Func<bool> aCondition) { Assert.True(SpinWait.SpinUntil(() => OnUI(aCondition), 60000)); }

    [Fact]
    public void The_upper_chart_gets_each_trace_hour_s_statements_and_those_run_once_the_lower_their_writes()
    {
        Assert.NotNull(Main);
        // A fresh GUID-named temp folder is set before the server starts, so no two runs share a
        // folder.
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "uia-standin-" + Guid.NewGuid().ToString("N")));
        // Port 0 lets the system choose a free port, and the server string joins the loopback host
        // with the port actually bound, in the host,port form SqlClient accepts.
        string vServer = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, "Sa#Pass1").LocalEndpoint).Port;
        // With pooling off, disposing this sa connection closes it rather than keeping it in a
        // pool.
        using (var vSa = new System.Data.SqlClient.SqlConnection("Data Source=" + vServer + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            vSa.Open();
            // On the 10th at 09:00 the login ran one statement twice and two once (3 writes); another hour and day have others.
            foreach (string vSQL in new[] { "CREATE DATABASE Mill", "CREATE LOGIN miller WITH PASSWORD = 'Mill#Pass1'", "ALTER SERVER ROLE sysadmin ADD MEMBER miller", "USE Mill",
                "CREATE TABLE TraceLog(RowNumber INTEGER PRIMARY KEY, EventClass INT, TextData NVARCHAR(4000), DatabaseName NVARCHAR(128), LoginName NVARCHAR(128), StartTime DATETIME, Duration BIGINT, CPU INT, Reads BIGINT, Writes BIGINT)",
                "INSERT INTO TraceLog VALUES (1, 12, 'SELECT 1', 'Mill', 'miller', '2026-12-10 09:05:00', 10, 1, 1, 0)",
                "INSERT INTO TraceLog VALUES (2, 12, 'SELECT 1', 'Mill', 'miller', '2026-12-10 09:25:00', 10, 1, 1, 0)",
                "INSERT INTO TraceLog VALUES (3, 12, 'SELECT 2', 'Mill', 'miller', '2026-12-10 09:35:00', 10, 1, 1, 3)",
                "INSERT INTO TraceLog VALUES (4, 12, 'SELECT 3', 'Mill', 'miller', '2026-12-10 09:45:00', 10, 1, 1, 0)",
                "INSERT INTO TraceLog VALUES (5, 12, 'SELECT 2', 'Mill', 'miller', '2026-12-10 14:10:00', 10, 1, 1, 2)",
                "INSERT INTO TraceLog VALUES (6, 12, 'SELECT 4', 'Mill', 'miller', '2026-12-11 09:15:00', 10, 1, 1, 0)" })
                new System.Data.SqlClient.SqlCommand(vSQL, vSa).ExecuteNonQuery();
        }
        // The password is supplied as the profile's pin with SavePin after RequestLoginInfo.
        // CheckAndGetProfile must not return -1, and only then is ModifyConnection called with the
        // same table.
        ConnectionProfile[] vProfiles = { new ConnectionProfile { ProfileString = "ConnectionProfile_miller,Mill@" + vServer + "(SQLNative)" } };
        System.Data.DataTable vTable = new System.Data.DataTable();
        TConnectionManager.RequestLoginInfo(ref vProfiles[0]);
        vProfiles[0].Pin = "Mill#Pass1";
        vProfiles[0].SavePin = true;
        Assert.NotEqual(-1, TConnectionManager.CheckAndGetProfile(ref vProfiles, ref vTable));
        TConnectionManager.ModifyConnection(ref vProfiles[0], ref vTable);

        // A new set, its SQL Profiler source chosen by its button, and the trace table opened in the browser.
        ucUIAHomeMidUI vHome = OnUI(() => Field<ucUIAHomeMidUI>(MainMid, "ucUIADesc"));
        // The new set is kept so that it can be found and deleted at the end.
        Set vSet = OnUI(() => vHome.NewSet());
        ucUIAChooseSource vChoose = OnUI(() => Field<ucUIAChooseSource>(MainMid, "ucUIAChooseSource1"));
        // The click is posted rather than run through OnUI, so the test thread never waits on what
        // the click opens. The SQL Profiler button is picked by the CollectSource held in its Tag.
        MainChildForm.Form.BeginInvoke((Action)(() => vChoose.Controls[0].Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => (CollectSource)b.Tag == CollectSource.SSSQLProfiler).PerformClick()));
        ucUIACriteriaInputMidUI vCriteria = null;
        // The criteria page may not exist just after the click, so the field is read again on each
        // poll until it is set and visible.
        Until(() => (vCriteria = Field<ucUIACriteriaInputMidUI>(MainMid, "ucUIACollectCriteria1")) != null && vCriteria.Visible);
        // OnClick is protected on Control, so it is invoked by reflection to raise the hyperlink's
        // Click; it is posted too because it opens the trace-table browser.
        MainChildForm.Form.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(vCriteria, "hyperLinkOpenTable"), new object[] { EventArgs.Empty })));
        Until(() => Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Any(f => f.Visible));
        OnUI(() =>
        {
            // On the UI thread the browser gets its connection, then the Mill database, then focus
            // on the node whose first column reads TraceLog, and finally OK.
            var vBrowser = Application.OpenForms.OfType<ZenmeMex.SQLSvr.Common.frmTraceTableBrowser>().Single();
            Field<ZenmeMex.SQLSvr.Common.ucChooseConnection>(vBrowser, "ucChooseConnectionSource").ConnectionEditor.EditValue = vProfiles[0].ProfileString;
            Field<DevExpress.XtraEditors.LookUpEdit>(vBrowser, "lkpDatabase").EditValue = "Mill";
            var vTables = Field<DevExpress.XtraTreeList.TreeList>(vBrowser, "lstTraceTable");
            vTables.FocusedNode = vTables.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => n.GetValue(0).ToString() == "TraceLog");
            Field<DevExpress.XtraEditors.SimpleButton>(vBrowser, "btnOK").PerformClick();
            return 0;
        });

        // Its database, login and first day chosen: the upper chart's 09:00 bars are 3 statements, 2 of them run once.
        ucCriteriaSQLProfiler vProfiler = Field<ucCriteriaSQLProfiler>(vCriteria, "ucCriteriaSQLProfiler");
        DevExpress.XtraEditors.ComboBoxEdit vDatabases = Field<DevExpress.XtraEditors.ComboBoxEdit>(vProfiler, "comboSQLProfDatabase");
        // The database list fills only after the connection is known, so the test waits for Mill
        // to appear before selecting it.
        Until(() => vDatabases.Properties.Items.Contains("Mill"));
        OnUI(() => vDatabases.EditValue = "Mill");
        OnUI(() => Field<DevExpress.XtraEditors.ComboBoxEdit>(vProfiler, "comboBoxEditUser").EditValue = "miller");
        ucWorkloadChartTimeslotSS vCharts = Field<ucWorkloadChartTimeslotSS>(vCriteria, "ucCriteriaTimeChart1");
        DevExpress.XtraEditors.ComboBoxEdit vDays = vCharts.ComboBoxDateEdit;
        // The popup is opened and cancelled before the first listed day is picked; returning the
        // assignment only gives OnUI a result.
        OnUI(() => { vDays.ShowPopup(); vDays.CancelPopup(); return vDays.EditValue = vDays.Properties.Items[0]; });
        DevExpress.XtraCharts.ChartControl vSummary = Field<DevExpress.XtraCharts.ChartControl>(vCharts, "chartSQLCount");
        DevExpress.XtraCharts.ChartControl vStat = Field<DevExpress.XtraCharts.ChartControl>(vCharts, "chartStat");
        // Returns a series' values ordered by their time argument, so each assertion compares bars
        // hour by hour whatever order the points were added in.
        Func<DevExpress.XtraCharts.ChartControl, string, double[]> vBars = (c, s) => c.GetSeriesByName(s).Points.Cast<DevExpress.XtraCharts.SeriesPoint>().OrderBy(p => p.DateTimeArgument).Select(p => p.Values[0]).ToArray();
        Until(() => vBars(vSummary, "All0").Length == 2);
        // The row on the following day is left out because only the first day is chosen, so
        // exactly two hourly points remain, at 09:00 and 14:00.
        Assert.Equal(new[] { new DateTime(2026, 12, 10, 9, 0, 0), new DateTime(2026, 12, 10, 14, 0, 0) },
            OnUI(() => vSummary.GetSeriesByName("All0").Points.Cast<DevExpress.XtraCharts.SeriesPoint>().Select(p => p.DateTimeArgument).OrderBy(d => d).ToArray()));
        Assert.Equal(new[] { 3.0, 1.0 }, OnUI(() => vBars(vSummary, "All0")));
        // At 14:00 the single SELECT 2 ran once, so that hour shows 1 in both series.
        Assert.Equal(new[] { 2.0, 1.0 }, OnUI(() => vBars(vSummary, "Crit0")));
        // The lower chart's Writes pane: each hour's writes summed.
        Until(() => vBars(vStat, "Crit10").Length == 2);
        // At 09:00 the four rows' writes are 0 + 0 + 3 + 0 = 3; at 14:00 the one row gives 2.
        Assert.Equal(new[] { 3.0, 2.0 }, OnUI(() => vBars(vStat, "Crit10")));

        // The home page is shown again and the selection cleared first, so the delete button acts
        // on this set alone.
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Desc); vHome.SetList.List.ClearSelected();
            vHome.SetList.List.SelectedItem = vHome.SetList.Find(vSet.ID); vHome.btnDelete.PerformClick(); return 0; });
    }
}
