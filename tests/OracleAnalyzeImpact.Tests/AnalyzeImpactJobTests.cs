using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Main;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Oracle.SQLWorkload;
using ZenmeMex.SQLWorkload;
using Edition = ZenmeMex.Oracle.Main.Program;

/// <summary>
/// Analyze Impact's jobs, in order, through the module as the Oracle start opens it (the start runs once in this
/// process) over the engine's stand-in: analyses of each type are created, the last one is set up, given its SQL,
/// analysed, browsed and reported; each test goes on from the one before.
/// </summary>
[TestCaseOrderer("AIMJobOrder", "OracleAnalyzeImpact.Tests")]
public partial class AnalyzeImpactJobTests
{
    static readonly frmMain Form;
    static readonly ucAIMBaseUI Module;
    static readonly string OpenReply;

    static AnalyzeImpactJobTests()
    {
        TBaseCommon.DatabaseType = Edition.Edition.DatabaseType;
        // The Oracle database the analyses validate on (the stand-in's, in a folder of this run) with the user SCOTT.
        Environment.SetEnvironmentVariable("ORACLE_STANDIN_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aim-" + Guid.NewGuid().ToString("N"))).FullName);
        System.Data.OracleClient.OracleConnection.CreateDatabase("standin", "SCOTT", "tiger");
        // Its table EMP, with an index of its own.
        using (var vDB = new System.Data.OracleClient.OracleConnection("Data Source=standin;User ID=SCOTT;Password=tiger"))
        {
            vDB.Open();
            new System.Data.OracleClient.OracleCommand("CREATE TABLE EMP(EMPNO INTEGER PRIMARY KEY, ENAME TEXT, JOB TEXT, SAL NUMBER, DEPTNO INTEGER); CREATE INDEX EMP_SAL_IX ON EMP(SAL DESC)", vDB).ExecuteNonQuery();
        }
        TParaBase.InitReg();
        TParaBase.ShowUserExperienceFeedbackOnNextStartup = "F";
        // The module's data directory (where the engine keeps its analyses), empty for this run; the user's is put back after it.
        string vDataDirectory = ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.CommonAnalyzerDataDirectory);
        ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager.SetParameterValue(TParaBase.ParameterKey.CommonAnalyzerDataDirectory, Path.Combine(Path.GetTempPath(), "aim-data-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar);
        AppDomain.CurrentDomain.DomainUnload += (s, e) => ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager.SetParameterValue(TParaBase.ParameterKey.CommonAnalyzerDataDirectory, vDataDirectory);
        typeof(TCommon).GetField("FProductIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, System.Drawing.SystemIcons.Application);
        Exception vError = null;
        Thread vUI = new Thread(() =>
        {
            try { AppDomain.CurrentDomain.ExecuteAssembly(typeof(Edition).Assembly.Location); }
            catch (Exception e) { vError = e; }
        });
        vUI.SetApartmentState(ApartmentState.STA);
        vUI.IsBackground = true;
        vUI.Start();
        // The test domain is unloaded after the run: the UI thread's message loop ends first, as a thread waiting in the
        // X server's poll may miss the unload's abort and hang it.
        AppDomain.CurrentDomain.DomainUnload += (s, e) => { MainChildForm.Form?.BeginInvoke((Action)Application.ExitThread); vUI.Join(10000); };
        Assert.True(SpinWait.SpinUntil(() => vError != null || MainChildForm.Form != null && MainChildForm.Form.Visible && MainChildForm.Form.IsHandleCreated, 60000));
        Thread.Sleep(500);
        if (vError != null)
            ExceptionDispatchInfo.Capture(vError).Throw();
        frmMain vMain = (frmMain)MainChildForm.Form;
        Form = vMain;
        // (Nothing run on the UI thread may read this class's fields while its static constructor runs.)
        // Another part asks the Main window to open the module, as TMessageQueue does for the location AIM.
        OpenReply = (string)vMain.Invoke((Func<string>)(() => (string)typeof(frmMain).GetMethod("OnStringMessage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(vMain, new object[] { null, null, "<OpenModule>AIM</OpenModule>" })));
        // The engine library is looked for beside Application.ExecutablePath, which is the test host here: it is
        // pointed at the copy in this test's folder.
        object vEngine = typeof(AIMController).GetField("CurrentAIMEngine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AIMController.GetInstance(null));
        typeof(TSQLTuningBaseCOMWrapper).GetField("FPathedEngine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vEngine, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AIMLib.dll"));
        Module = (ucAIMBaseUI)vMain.Invoke((Func<ucAIMBaseUI>)(() => JobUI.All(vMain).OfType<ucAIMBaseUI>().FirstOrDefault()));
    }

    /// <summary>Runs on the UI thread; a UI thread that does not answer within a minute fails the test instead of hanging it.</summary>
    static T OnUI<T>(Func<T> aFunc)
    {
        if (!Form.InvokeRequired)
            return aFunc();
        IAsyncResult vCall = Form.BeginInvoke(aFunc);
        if (!vCall.AsyncWaitHandle.WaitOne(60000))
            throw new TimeoutException("the UI thread does not answer; open: " + OpenForms());
        return (T)Form.EndInvoke(vCall);
    }
    static void OnUI(Action aAction) { OnUI(() => { aAction(); return 0; }); }
    static void Until(Func<bool> aCondition)
    {
        if (!SpinWait.SpinUntil(() => OnUI(aCondition), 30000))
            Assert.Fail("open: " + OnUI(OpenForms));
    }
    static string OpenForms() { return string.Join(" | ", Application.OpenForms.Cast<Form>().Select(f => f.Name + ":" + f.Text + ":" + string.Join(",", JobUI.All(f).Select(l => l.Text).Where(t => t.Length > 0)))); }
    static T Field<T>(object aOwner, string aName)
    {
        for (Type t = aOwner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(aOwner);
        }
        throw new MissingFieldException(aOwner.GetType().Name, aName);
    }
    static object Call(object aOwner, string aMethod, params object[] aArgs)
    {
        return aOwner.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(aOwner, aArgs);
    }
    static ucAIMMainMidUI MainMid { get { return Module.MainMidUI; } }
    static T Page<T>(string aField) { return OnUI(() => Field<T>(MainMid, aField)); }
    static Set Current { get { return OnUI(() => (Set)typeof(AIMMidLvl).GetProperty("CurrentSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainMid)); } }
    /// <summary>A user's click on a button of a page: the click handler the designer wires, on the UI thread.</summary>
    static void Click(object aPage, string aHandler) { OnUI(() => Call(aPage, aHandler, null, EventArgs.Empty)); }
    /// <summary>Starts what opens a modal dialog, waits for the dialog and returns it.</summary>
    static TForm Modal<TForm>(Action aOpen) where TForm : Form
    {
        Form.BeginInvoke(aOpen);
        TForm vDialog = null;
        Until(() => (vDialog = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible)) != null);
        return vDialog;
    }

    [Fact]
    public void J1_The_start_opens_the_module_in_its_tab_on_the_home_page()
    {
        Assert.Equal(MessageQueueConsts.OpenModuleCompleteOpenModule, OpenReply);
        Assert.NotNull(Module);
        Assert.Equal("Analyze Impact", OnUI(() => Form.Tabs.SelectedPage.Text));
        Assert.True(MessageEventLink.IsMessageHandlerExists(TMessageLocation.AIM));
        Assert.True(OnUI(() => Page<ucAIMHomeMidUI>("ucAIMDesc").Visible));
    }

    [Fact]
    public void J2_An_analysis_of_each_type_is_created_from_the_home_page_and_the_type_dialog()
    {
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        object vTab = Page<object>("ucAIMSessionTab");
        var vCreated = new List<Set>();
        // The dialog that asks for the type (a new analysis of SQL sent from another module).
        frmImpactType vDialog = Modal<frmImpactType>(() => Module.ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSQLWorkflow, AIMControl.Tab), null));
        OnUI(() => { JobUI.All(Field<DevExpress.XtraEditors.RadioGroup>(vDialog, "radioGroup1")).OfType<RadioButton>().ElementAt(1).Checked = true; Field<Button>(vDialog, "btnOK").PerformClick(); });
        Until(() => Current != null && !vDialog.Visible);
        vCreated.Add(Current);
        foreach (string vButton in new[] { "btnScript_Click", "btnCompareDB_Click", "btnIdxImpact_Click" })
        {
            Click(vTab, "ucTabControl_HomeButtonClick");
            Assert.Null(Current);
            Click(vHome, vButton);
            vCreated.Add(Current);
            Assert.True(OnUI(() => Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI").Visible));
        }
        Assert.Equal("ParametersChanges Custom DatabaseVersion Indexing", string.Join(" ", vCreated.Select(s => s.AnalyzeType)));
        Assert.All(vCreated, s => Assert.Equal(SetState.SetupAnalyzeSetting, s.State));
        Assert.Equal(4, vCreated.Select(s => s.ID).Distinct().Count());
        Assert.Equal(4, OnUI(() => ((System.ComponentModel.BindingList<Set>)((ucAIMSetTabHeadMidUI)vTab).SetList).Count));
    }

    const string Validation = "SCOTT@standin";

    [Fact]
    public void J3_The_indexing_analysis_is_set_up_with_a_connection_and_an_index_and_goes_on_to_choose_its_SQL()
    {
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        var vIndexPage = OnUI(() => Field<ucAIMAdviseIdxDetailsMidUI>(vAdvise, "ucAIMAdviseIdxDetailsMidUI1"));
        Assert.Equal(AnalyzeType.Indexing, Current.AnalyzeType);
        Assert.False(OnUI(() => Field<Control>(vAdvise, "btnSQL").Enabled));
        ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager.ModifyConnection(new ZenmeMex.Oracle.ConnectionPoolWrapper.ConnectionProfile { ProfileString = Validation, UserName = "SCOTT", DataSource = "standin", Pin = "tiger", SavePin = true });
        // The user picks the validation connection, then types an index to add in the index grid.
        OnUI(() =>
        {
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vIndexPage, "FConnection");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Add", "SCOTT", "EMP", "EMP_DEPT_IX", "DEPTNO, ENAME");
        });
        Until(() => Current.AvailableIndex != null && Current.AvailableIndex.Count == 1 && Field<Control>(vAdvise, "btnSQL").Enabled);
        Assert.Equal("SCOTT", Current.ValidateSQLParsingSchema);
        Assert.Equal("DEPTNO ENAME", string.Join(" ", Current.AvailableIndex[0].TableObject.Columns.Select(c => c.Name)));
        Click(vAdvise, "btnSQL_Click");
        Until(() => Current.State == SetState.SetupSource && Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
    }

    /// <summary>A link of the manual input page (the scan runs in the scan dialog): waits for the dialog's statements and accepts them.</summary>
    static void ScanThrough(Action aLink)
    {
        var vScanDialog = Modal<ZenmeMex.SQLSvr.SQLWorkload.frmScan>(aLink);
        ucScanMidUI vScan = OnUI(() => vScanDialog.Controls.OfType<ucScanMidUI>().Single());
        Until(() => vScan.ucScanUI1.btnOK.Enabled);
        OnUI(() => vScan.ucScanUI1.btnOK.PerformClick());
        Until(() => !vScanDialog.Visible);
    }

    [Fact]
    public void J4_SQL_is_added_by_manual_input_and_by_scanning_a_file()
    {
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnManual", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        ucManualInputMidUI vManual = OnUI(() => Field<ucManualInputMidUI>(vCriteria, "ucManualInput1"));
        Until(() => vCriteria.Visible && vManual.Visible);
        Assert.False(OnUI(() => Field<Control>(vCriteria, "btnCollect").Enabled));
        // Typed SQL, pasted from the clipboard.
        OnUI(() => Clipboard.SetText("SELECT e.ename FROM emp e WHERE e.deptno = 10"));
        ScanThrough(() => Call(vManual, "ucManualInputUI1_OnClickPasteFromClipboard", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        // A file's statements (the file dialog's choice).
        string vFile = Path.Combine(Path.GetTempPath(), "aim_workload.sql");
        File.WriteAllText(vFile, "UPDATE emp SET sal = sal * 2 WHERE deptno = 20;\n\nSELECT d.dname FROM dept d JOIN emp e ON e.deptno = d.deptno WHERE e.job = 'CLERK';\n");
        ScanThrough(() => Call(vManual, "ScanFile", ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria.NewFile(vFile), File.ReadAllText(vFile), null));
        var vRows = OnUI(() => vManual.ScannedSQLs.ToList());
        Assert.Equal(new[] { "Clipboard", "File", "File" }, vRows.Select(q => q.SourceType).ToArray());
        Assert.StartsWith("UPDATE emp", vRows[1].SQLText);
        Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
    }

    [Fact]
    public void J5_The_SQL_is_collected_with_its_plans_and_the_analysis_runs()
    {
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        Click(vCriteria, "btnCollect_Click");
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        Until(() => vCollect.Visible && Current.State == SetState.SCPlanFilled && Field<Control>(vCollect, "btnAnalyze").Enabled);
        Assert.Equal(3, Current.SQLs.Count);
        Assert.StartsWith("UPDATE emp", Current.SQLs[1].SQLText);
        // A statement chosen in the list shows its text.
        OnUI(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>(vCollect, "gridViewSQL").FocusedRowHandle = 1);
        Until(() => Field<SQLTextEditorCtrl>(vCollect, "sqlTextEditorCtrl1").syeSQLText.Text == Current.SQLs[1].SQLText);
        Click(vCollect, "btnAnalyze_Click");
        Until(() => Current.State == SetState.AIAnalyzed && Field<Control>(vCollect, "btnAnalyze").Enabled);
        // The analysis's last replies (its result, then its end) reach the pages before the user goes on.
        object vController = AIMController.GetInstance(null);
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => !(bool)vBusy.GetValue(vController));
    }

    [Fact]
    public void J6_The_result_shows_the_summary_an_indexs_page_and_a_statements_page()
    {
        Click(Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI"), "btnAnalyze_Click");
        ucAIMImpactDetailMidUI vDetail = Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI");
        Until(() => vDetail.Visible && Current.Impacts != null && Current.Impacts.Count > 0);
        // The engine's summary of the index's impact: the three statements all filter EMP on DEPTNO and use it.
        ImpactSummary vSummary = Current.Impacts[0].Summary;
        Assert.Equal(3, vSummary.AnalyzedSQL);
        Assert.Equal(3, vSummary.Structure);
        // The summary lists the three statements and the index; the index's page lists the statements that use it,
        // and a statement's page, opened from there, shows its text.
        ucAIMImpactDetailsSummary vSummaryPage = OnUI(() => Field<ucAIMImpactDetailsSummary>(vDetail, "ucAIMImpactDetailsSummary1"));
        var vList = OnUI(() => Field<ucAIMImpactDetailListOfSQLMidUI>(vSummaryPage, "ucAIMImpactDetailListOfSQLMidUI1"));
        Until(() => Field<ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid>(vList, "ucImpactedSQLGrid1").GridView.RowCount == 3);
        // Each row's cost cell is the share the index saves (drawn as a bar only for a statement whose plans have costs).
        var vSummaryGrid = Field<ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid>(vList, "ucImpactedSQLGrid1");
        Assert.All(OnUI(() => Enumerable.Range(0, 3).Select(r => Tuple.Create((WorkloadSQL)vSummaryGrid.GetRow(r), vSummaryGrid.GridView.GetRowCellValue(r, vSummaryGrid.GrdColEstimatedCost))).ToList()),
            t => { Assert.Equal(0.6, (double)t.Item2, 2); Assert.NotEqual(ZenmeMex.SQLWorkload.PlanStatStatus.None, t.Item1.PlanStatStatus); });
        ZenmeMex.Oracle.SQLWorkload.RecommendedIndex vIndex = Current.Impacts[0].Indexes.Single();
        Assert.Equal("EMP_DEPT_IX", vIndex.Name);
        OnUI(() => Call(vSummaryPage, "ucVirtualIndex1_OnClickIndexName", vIndex.IndexObject));
        ucAIMImpactDetailIndexMidUI vIndexPage = OnUI(() => Field<ucAIMImpactDetailIndexMidUI>(vDetail, "ucAIMImpactDetailIndexMidUI1"));
        var vGrid = OnUI(() => Field<ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid>(vIndexPage, "ucImpactedSQLGrid1"));
        Until(() => vIndexPage.Visible && vGrid.GridView.RowCount == 3);
        // The table's own index is listed beside the added one.
        DataTable vOther = OnUI(() => Field<DataTable>(vIndexPage, "dtOtherIndexTable"));
        Until(() => vOther.Rows.Cast<DataRow>().Any(r => r["IndexName"] + " " + r["IndexTable"] + r["IndexColumn"] == "EMP_SAL_IX SCOTT.EMP(SAL DESC)"));
        // (The UPDATE, which is not the impact's first statement.)
        WorkloadSQL vChosen = OnUI(() =>
        {
            int vRow = Enumerable.Range(0, 3).Single(r => ((WorkloadSQL)vGrid.GetRow(r)).SQLText.StartsWith("UPDATE"));
            vGrid.FocusedRowHandle = vRow;
            Call(vIndexPage, "gridSQL_QA_FireActionEvent", vRow, 0, "ViewDetail");
            return (WorkloadSQL)vGrid.GetRow(vRow);
        });
        ucAIMImpactDetailSQLMidUI vSQLPage = OnUI(() => Field<ucAIMImpactDetailSQLMidUI>(vDetail, "ucAIMImpactDetailSQLMidUI1"));
        Until(() => vSQLPage.Visible && Field<SQLTextEditorCtrl>(vSQLPage, "sqlTextEditorCtrl1").syeSQLText.Text == vChosen.SQLText);
    }

    [Fact]
    public void J7_The_report_opens_from_the_summarys_Report_link()
    {
        ucAIMImpactDetailsSummary vSummary = OnUI(() => Field<ucAIMImpactDetailsSummary>(Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI"), "ucAIMImpactDetailsSummary1"));
        OnUI(() => Call(vSummary, "hypDetails_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        DevExpress.XtraPrinting.Preview.PrintPreviewFormEx vPreview = null;
        Until(() => (vPreview = Application.OpenForms.OfType<DevExpress.XtraPrinting.Preview.PrintPreviewFormEx>().FirstOrDefault(f => f.Visible)) != null);
        string vText = Path.Combine(Path.GetTempPath(), "aim_report.txt");
        OnUI(() => vPreview.PrintingSystem.ExportToText(vText));
        // The summary and one row per statement: each uses the index, its plan cost cut by 60%.
        string[] vLines = File.ReadAllLines(vText);
        Assert.Contains(vLines, l => l.Contains("Analyzed SQL: 3   Affected SQL: 3"));
        Assert.Equal(3, vLines.Count(l => l.Contains("\tStructure Change\t") && l.EndsWith("\t" + SQLWorkloadString.PercentString(0.6))));
        // Closing the preview goes back to the page the report was opened from (J6's statement page).
        OnUI(() => vPreview.Close());
        Until(() => Field<ucAIMImpactDetailSQLMidUI>(Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI"), "ucAIMImpactDetailSQLMidUI1").Visible);
    }

    [Fact]
    public void J8_A_check_hits_while_the_process_its_rule_lists_runs_on_the_set()
    {
        // The module's rule: CheckRestartAnalyze hits while RestartAnalyze runs on the set (here a set of its own).
        Func<bool> vRestarting = () => (bool)Call(MainMid, "ConcurrentHit", "J8", Processing.CheckRestartAnalyze);
        Assert.False(OnUI(vRestarting));
        Assert.True(OnUI(() => (bool)Call(MainMid, "ConcurrentAdd", "J8", Processing.RestartAnalyze)));
        Assert.True(OnUI(vRestarting));
        OnUI(() => Call(MainMid, "ConcurrentRemove", "J8", Processing.RestartAnalyze));
        Assert.False(OnUI(vRestarting));
    }
}

/// <summary>Runs the job tests in the order of their names.</summary>
public class AIMJobOrder : Xunit.Sdk.ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> aCases) where T : Xunit.Abstractions.ITestCase
    {
        return aCases.OrderBy(c => c.TestMethod.Method.Name);
    }
}

/// <summary>What the UI thread runs while AnalyzeImpactJobTests' static constructor waits (so not in that class).</summary>
static class JobUI
{
    public static IEnumerable<Control> All(Control aParent)
    {
        foreach (Control c in aParent.Controls)
        {
            yield return c;
            foreach (Control d in All(c))
                yield return d;
        }
    }
}
