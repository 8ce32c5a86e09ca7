/*
 * Drives the index-optimizing module and checks what its collect and scan pages show from the
 * engine's answers. The first test starts a server with SQLServerStandIn.Program.Start and runs
 * statements on it, then saves a connection profile for a sysadmin login. It collects that
 * server's plan cache into a new set through the dispatcher, then optimizes the set and checks
 * that the collect grid's Include column is no longer editable. The second test checks that a file
 * scan started while an earlier file is still loading shows only the later file. Both tests poll
 * with Until and delete their own set from Home at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA;
using ZenmeMex.SQLWorkload;
using static UIAStart;

/// <summary>
/// What the collect page reads from the engine's stand-in: the set's run mode, which lets the workload be edited until the
/// optimization, and each statement's statistics. In the job tests' collection (one module); it leaves the module on Home.
/// </summary>
[Collection("Test collection for UIAJobTests")]
public class UIAEngineAnswerTests
{
    /// <summary>
    /// Read again from UIA's ucUIAMainMidUI1 field on every access and never cached, so each test
    /// sees the control as it currently is.
    /// </summary>
    static ucUIAMainMidUI MainMid { get { return Field<ucUIAMainMidUI>(UIA, "ucUIAMainMidUI1"); } }
    /// <summary>
    /// Gets the non-public CurrentSet property declared on UIAMidLvl and reads it from MainMid on
    /// the UI thread. GetValue throws unless MainMid is a UIAMidLvl. Each access reads afresh, so a
    /// poll sees each new value.
    /// </summary>
    static Set Current { get { return OnUI(() => (Set)typeof(UIAMidLvl).GetProperty("CurrentSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainMid)); } }
    /// <summary>
    /// Checks aCondition on the UI thread until it holds, for at most 60000 ms (one minute). On
    /// timeout SpinUntil returns false and the Assert fails the test.
    /// </summary>
    static void Until(Func<bool> aCondition) { Assert.True(SpinWait.SpinUntil(() => OnUI(aCondition), 60000)); }

    [Fact]
    public void A_plan_cache_statement_comes_with_its_statistics_and_can_be_left_out_until_the_optimization()
    {
        Assert.NotNull(Main);
        // A GUID in "N" format is 32 hex digits with no hyphens, so every run points the server at
        // a folder name it has not used before.
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "uia-standin-" + Guid.NewGuid().ToString("N")));
        // Port 0 lets the operating system pick a free port. The port actually bound is read back
        // from LocalEndpoint and joined to the loopback address in SqlClient's "host,port" form.
        string vServer = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, "Sa#Pass1").LocalEndpoint).Port;
        // With Pooling=false, disposing the connection closes it for real instead of returning it
        // to a pool.
        using (var vSa = new System.Data.SqlClient.SqlConnection("Data Source=" + vServer + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            vSa.Open();
            // The same SELECT runs twice, so the plan cache holds one statement with
            // execution_count 2, which is what the assertions below expect.
            foreach (string vSQL in new[] { "CREATE DATABASE Depot", "CREATE LOGIN keeper WITH PASSWORD = 'Keep#Pass1'", "ALTER SERVER ROLE sysadmin ADD MEMBER keeper", "USE Depot",
                "CREATE TABLE Bins(BinId INTEGER PRIMARY KEY, Aisle INT)", "SELECT BinId FROM Bins WHERE Aisle = 3", "SELECT BinId FROM Bins WHERE Aisle = 3" })
                new System.Data.SqlClient.SqlCommand(vSQL, vSa).ExecuteNonQuery();
        }
        ConnectionProfile[] vProfiles = { new ConnectionProfile { ProfileString = "ConnectionProfile_keeper,Depot@" + vServer + "(SQLNative)" } };
        System.Data.DataTable vTable = new System.Data.DataTable();
        // The profile gets its login, password and saved-password flag before it is checked; the
        // test requires the check not to return -1. It is then stored, so later the model carries
        // only the profile string.
        TConnectionManager.RequestLoginInfo(ref vProfiles[0]);
        vProfiles[0].Pin = "Keep#Pass1";
        vProfiles[0].SavePin = true;
        Assert.NotEqual(-1, TConnectionManager.CheckAndGetProfile(ref vProfiles, ref vTable));
        TConnectionManager.ModifyConnection(ref vProfiles[0], ref vTable);

        // A new set collects the plan cache: its statement with the server's figures, and the page lets it be left out.
        ucUIAHomeMidUI vHome = OnUI(() => Field<ucUIAHomeMidUI>(MainMid, "ucUIADesc"));
        OnUI(() => vHome.NewSet());
        // The collect request is built on a copy taken from Current.IDCopy(), given the profile
        // and plan-cache criteria for the Depot database.
        Set vModel = Current.IDCopy();
        vModel.SourceConnectionProfile = vProfiles[0].ProfileString;
        vModel.CollectCriteria = new CollectCriteria { Source = CollectSource.SSPlanCache, SQLAreaStats = new SQLAreaStats { Database = "Depot" } };
        // The collect page is created first, because the StartCollect request below is addressed
        // to UIAControl.Collect.
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectMidUIExists, UIAControl.MainMid), null));
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartCollect, UIAControl.Collect), vModel));
        // Exactly one statement is expected even though the SELECT ran twice, and SCAllFilled is
        // the state that ends the wait.
        Until(() => Current.SQLs != null && Current.SQLs.Count == 1 && Current.State == SetState.SCAllFilled);
        Assert.Equal(2, Current.SQLs[0].ActualStatList.Total["execution_count"]);
        Assert.Equal(UserIgnore.InUse, Current.SQLs[0].UserIgnore);
        Assert.True(Current.SQLs[0].ActualStatList.Total.ContainsKey("total_elapsed_time"));
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Collect));
        ucUIACollect vCollect = OnUI(() => Field<ucUIACollect>(MainMid, "ucUIACollect1"));
        DevExpress.XtraGrid.Columns.GridColumn vInclude = Field<DevExpress.XtraGrid.Columns.GridColumn>(vCollect, "grdColIgnore");
        // After collecting, and before any optimization, the set is Stopped and the Include column
        // (grdColIgnore) can be edited.
        Until(() => Current.RunMode == RunMode.Stopped && vInclude.OptionsColumn.AllowEdit);

        // Optimized: the set is stopped on its result, and its workload can no longer be edited.
        Set vRun = Current.IDCopy();
        // The optimization copy needs both the connection profile and the database; the collect
        // model only carried SourceConnectionProfile.
        vRun.ConnectionProfile = vProfiles[0].ProfileString;
        vRun.Database = "Depot";
        OnUI(() => UIA.ControllerRequest_Dispatcher(new TCommandWithCallerID(UIACommand.StartIndex, UIAControl.Process), vRun));
        Until(() => Current.Best != null && Current.State == SetState.GAPausedIndexes);
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Collect));
        // After optimizing, the same column turns read-only while the set stays Stopped, and
        // pnlTop is shown.
        Until(() => Current.RunMode == RunMode.Stopped && !vInclude.OptionsColumn.AllowEdit && Field<System.Windows.Forms.Control>(vCollect, "pnlTop").Visible);

        // Clean-up: Home is shown, the list's selection is cleared so that only this test's set is
        // selected, and Delete removes it. This leaves the shared module on Home. The block
        // returns 0 only so the lambda yields a value.
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Desc); vHome.SetList.List.ClearSelected();
            vHome.SetList.List.SelectedItem = vHome.SetList.Find(vModel.ID); vHome.btnDelete.PerformClick(); return 0; });
    }

    [Fact]
    public void A_file_scan_started_while_the_last_file_is_still_being_read_shows_only_its_own_file()
    {
        Assert.NotNull(Main);
        ucUIAHomeMidUI vHome = OnUI(() => Field<ucUIAHomeMidUI>(MainMid, "ucUIADesc"));
        Set vSet = OnUI(() => vHome.NewSet());
        OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.EnsureCollectCriteriaMidUIExists, UIAControl.MainMid), null));
        ucUIAManualInputMidUI vManual = OnUI(() => Field<ucUIAManualInputMidUI>(Field<ucUIACriteriaInputMidUI>(MainMid, "ucUIACollectCriteria1"), "ucManualInput1"));
        ucUIAScanMidUI vScan = OnUI(() => Field<ucUIAScanMidUI>(vManual, "ucScanMidUI1"));
        string vLong = Path.Combine(Path.GetTempPath(), "uia_long_" + Guid.NewGuid().ToString("N") + ".sql");
        // 20000 comment lines make reading the long file take long enough that the second scan
        // starts while it is still loading.
        File.WriteAllLines(vLong, System.Linq.Enumerable.Range(1, 20000).Select(i => "-- note " + i).ToArray());
        string vShort = Path.Combine(Path.GetTempPath(), "uia_short_" + Guid.NewGuid().ToString("N") + ".sql");
        File.WriteAllText(vShort, "SELECT c.name FROM dbo.Customers c WHERE c.region = 'EU';\nGO\n");

        // The long file is still being put into the editor when the scan page is cleared and the short one is scanned.
        ZenmeMex.Common.SQLTextEditorCtrl vEditor = vScan.ucScanUI1.sqlTextEditorCtrl1;
        OnUI(() => { vScan.Clear(); vScan.Scan(null, ScanCriteria.NewFile(vLong), null, null); return 0; });
        // Waiting for the editor to hold some text shows that the long file's read is under way
        // before the page is cleared.
        Until(() => vEditor.SQLText.Length > 0);
        OnUI(() => { vScan.Clear(); vScan.Scan(null, ScanCriteria.NewFile(vShort), null, null); return 0; });
        // The FAsyncReader field is read after the second Scan, so the wait below checks the
        // reader as it stands after the short file's scan started.
        object vReader = Field<object>(vScan, "FAsyncReader");
        Until(() => (bool)vReader.GetType().GetProperty("IsComplete").GetValue(vReader) && vScan.SelectedSQLs.Any());
        // An exact match proves that none of the long file's 20000 lines reached the editor after
        // the page was cleared.
        Assert.Equal("SELECT c.name FROM dbo.Customers c WHERE c.region = 'EU';\nGO\n", OnUI(() => vEditor.SQLText));

        // Same clean-up as above: back to Home, this set alone selected, then deleted.
        OnUI(() => { UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), UIAControl.Desc); vHome.SetList.List.ClearSelected();
            vHome.SetList.List.SelectedItem = vHome.SetList.Find(vSet.ID); vHome.btnDelete.PerformClick(); return 0; });
    }
}
