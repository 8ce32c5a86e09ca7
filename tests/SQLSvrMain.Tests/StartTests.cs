using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.TabComponent;
using ZenmeMex.Main;
using ZenmeMex.Preferences;
#if ORACLE
using Edition = ZenmeMex.Oracle.Main.Program;
#else
using Edition = ZenmeMex.SQLSvr.Main.Program;
#endif

/// <summary>
/// The edition's own start, run once in this process as the program runs it. Shared by
/// tests/SQLSvrMain.Tests and tests/OracleMain.Tests (ORACLE), one process per edition since the start sets
/// process-wide state. Closing the window, which ends the start, comes last (StartOrder).
/// </summary>
[TestCaseOrderer("StartOrder", StartTests.TestAssembly)]
public class StartTests
{
#if ORACLE
    const TMessageLocation ModuleLocation = TMessageLocation.Analyzer;
    const string ModuleName = "Analyzer";
    public const string TestAssembly = "OracleMain.Tests";
#else
    const TMessageLocation ModuleLocation = TMessageLocation.SQLsvr_UIA;
    const string ModuleName = "UIAMS";
    public const string TestAssembly = "SQLSvrMain.Tests";
#endif
    static readonly frmMain Form;
    static readonly Thread FUI;
    static string FModuleReceived, FHandedOver;
    static readonly ManualResetEventSlim FHandedOverEvent = new ManualResetEventSlim();

    static StartTests()
    {
        // A module of the edition, as a part joins it when it comes into the build.
        Edition.Edition.Modules.Add(new TModule(ModuleName, "Module", () =>
        {
            Control vView = new Panel();
            new TMessageQueue(ModuleLocation, (c, s, m) => { FModuleReceived = m; return "done"; }, (c, o) => null);
            return vView;
        }));
        // The decoder that the edition's integration part hands in.
        TCmdLineProcessor.DecodeCmdLineXML = aFile => { FHandedOver = File.ReadAllText(aFile); FHandedOverEvent.Set(); return TCmdLineProcessor.LABOPT_PREFIX + ModuleName; };

        // Not yet answered: the launch asks the user-experience question.
        TBaseCommon.DatabaseType = Edition.Edition.DatabaseType;
        TParaBase.InitReg();
        TParaBase.ShowUserExperienceFeedbackOnNextStartup = "";
        // The product icon is read beside Application.ExecutablePath, which is the test host here.
        typeof(TCommon).GetField("FProductIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, System.Drawing.SystemIcons.Application);

        // The edition's own Main, on a UI thread of its own; ExecuteAssembly also makes it the entry assembly.
        Exception vError = null;
        Thread vUI = FUI = new Thread(() =>
        {
            try { AppDomain.CurrentDomain.ExecuteAssembly(typeof(Edition).Assembly.Location); }
            catch (Exception e) { vError = e; }
        });
        vUI.SetApartmentState(ApartmentState.STA);
        vUI.IsBackground = true;
        vUI.Start();
        // The test domain is unloaded after the run: the UI thread's message loop ends first, as a thread waiting in the
        // X server's poll may miss the unload's abort and hang it.
        AppDomain.CurrentDomain.DomainUnload += (s, e) => { if (vUI.IsAlive) { MainChildForm.Form?.BeginInvoke((Action)Application.ExitThread); vUI.Join(10000); } };
        Assert.True(SpinWait.SpinUntil(() => vError != null || MainChildForm.Form != null && MainChildForm.Form.Visible, 60000));
        if (vError != null)
            ExceptionDispatchInfo.Capture(vError).Throw();
        Form = (frmMain)MainChildForm.Form;
        // The user answers No.
        frmUserExperience vAsk = null;
        Assert.True(SpinWait.SpinUntil(() => (vAsk = OnUI(() => Application.OpenForms.OfType<frmUserExperience>().FirstOrDefault(f => f.Visible))) != null, 30000));
        // (On the UI thread nothing may call into this class while its static constructor runs.)
        Func<string, object> vControl = aName => vAsk.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vAsk);
        OnUI(() => { ((CheckBox)vControl("chkNo")).Checked = true; ((Button)vControl("btnOK")).PerformClick(); return 0; });
    }

    static T OnUI<T>(Func<T> aFunc) { return (T)Form.Invoke(aFunc); }

    [Fact]
    public void Start_makes_the_main_form_and_its_registrations()
    {
        Assert.Equal(Edition.Edition.DatabaseType, TBaseCommon.DatabaseType);
        Assert.True(MessageEventLink.IsMessageHandlerExists(TMessageLocation.Main));
        Assert.NotNull(UserStatisticsCollector.Instance);
        Assert.True(OnUI(() => Form.Controls.OfType<ucCommonTabControl>().Any() && Form.Controls.OfType<ucStatusBar>().Any()));
        // InitSingleton left the window's handle where a second start looks for it.
        Assert.Equal(OnUI(() => Form.Handle.ToString()), File.ReadAllText(TCommon.GetApplicationPathFromRegedit() + TBaseSingleton.HANDLE_FILE));
        // The launch asked the user-experience question and recorded the answer.
        Assert.False(TParaBase.ShowUserExperienceCheck());
        Assert.Equal(TParaBase.TUserExperienceFeedback.No, TParaBase.CollectUserExperienceCheck());
    }
#if ORACLE

    [Fact]
    public void The_Options_button_of_the_tab_bar_opens_the_editions_preferences()
    {
        Form.BeginInvoke((Action)(() => ((Button)typeof(ucCommonTabControl).GetField("btnOptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form.Tabs)).PerformClick()));
        ZenmeMex.Oracle.SQLab.frmSQLabPreference vDialog = null;
        Assert.True(SpinWait.SpinUntil(() => (vDialog = OnUI(() => Application.OpenForms.OfType<ZenmeMex.Oracle.SQLab.frmSQLabPreference>().FirstOrDefault(f => f.Visible))) != null, 30000));
        Assert.True(OnUI(() => vDialog.Modal && vDialog.Owner == Form && vDialog.TreeNav.FocusedNode.Tag is ucPrefBase));
        OnUI(() => { vDialog.Close(); return 0; });
        Assert.True(SpinWait.SpinUntil(() => OnUI(() => vDialog.IsDisposed), 30000));
    }
#else

    [Fact]
    public void A_first_run_shows_the_database_settings_that_Reset_To_Default_chooses()
    {
        string[] vBoxes = { "cmbAnsiNullOption", "cmbQuotedIdOption", "cbbSetAnsiPadding", "cbbSetAnsiWarnings", "cbbSetAnsiNullDeftOn", "cbbSetCursorCloseOnCommit" };
        ZenmeMex.SQLSvr.Common.ucPrefDBSetting vPage = OnUI(() => new ZenmeMex.SQLSvr.Common.ucPrefDBSetting());
        Func<string[]> vShown = () => OnUI(() => vBoxes.Select(b => ((Control)typeof(ZenmeMex.SQLSvr.Common.ucPrefDBSetting).GetField(b, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vPage)).Text).ToArray());
        string vError = null;
        Assert.True(OnUI(() => vPage.LoadSetting(out vError)), vError);
        string[] vLoaded = vShown();
        OnUI(() => { ((Button)typeof(ZenmeMex.SQLSvr.Common.ucPrefDBSetting).GetField("btnResetToDefault", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vPage)).PerformClick(); return 0; });
        string[] vReset = vShown();
        Assert.DoesNotContain("", vReset);
        Assert.Equal(vReset, vLoaded);
    }
#endif

    [Fact]
    public void A_profile_added_in_the_manager_opened_by_the_choosers_button_is_listed_and_chosen_in_the_chooser()
    {
#if ORACLE
        var vChooser = OnUI(() => new ZenmeMex.Oracle.Common.ucChooseConnection());
        string[] vLogin = { "standin", "SCOTT", "tiger" };
        const string vProfile = "SCOTT@standin";
#else
        var vChooser = OnUI(() => new ZenmeMex.SQLSvr.Common.ucChooseConnection());
        string[] vLogin = { "nosuchserver", "SQL Server Authentication", "sa", "secret", "" };
        const string vProfile = "ConnectionProfile_sa@nosuchserver(SQLNative)";
#endif
        OnUI(() => { Form.Controls.Add(vChooser); vChooser.BringToFront(); return 0; });
        // The chooser's manager button (Buttons[1], after the drop-down's).
        Form.BeginInvoke((Action)(() => vChooser.lkpConnection.PerformClick(vChooser.lkpConnection.Properties.Buttons[1])));
        frmConnectionManager vManager = null;
        Assert.True(SpinWait.SpinUntil(() => (vManager = OnUI(() => Application.OpenForms.OfType<frmConnectionManager>().FirstOrDefault(f => f.Visible))) != null, 30000));
        OnUI(() =>
        {
            Control[] vFields = vManager.Controls.Cast<Control>().Where(c => c.Name.StartsWith("edt")).ToArray();
            for (int i = 0; i < vFields.Length; i++)
                vFields[i].Text = vLogin[i];
            ((Button)vManager.Controls["btnAdd"]).PerformClick();
            ((Button)vManager.Controls["btnClose"]).PerformClick();
            return 0;
        });
        Assert.True(SpinWait.SpinUntil(() => OnUI(() => vManager.IsDisposed), 30000));
        Assert.Equal(vProfile, OnUI(() => vChooser.lkpConnection.EditValue));
        Assert.Contains(vProfile, OnUI(() => ((DataTable)vChooser.lkpConnection.Properties.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["ProfileString"]).ToList()));
    }

    [Fact]
    public void The_manager_refuses_a_profile_its_layer_cannot_list_and_says_why()
    {
#if ORACLE
        string[] vEmpty = { "", "", "" };
        string[] vLogin = { "removed", "SCOTT", "tiger" };
        const string vIni = "CONNPOOL_ORA.INI";
#else
        string[] vEmpty = { "", "Windows Authentication", "emptysrv", "", "Warehouse" };
        string[] vLogin = { "removedserver", "SQL Server Authentication", "sa", "secret", "" };
        const string vIni = "CONNPOOL.INI";
#endif
        Form vManager = OnUI(() => { Form vForm = Form.Tabs.CreateConnectionManager(); vForm.Show(Form); return vForm; });
        Control[] vFields = OnUI(() => vManager.Controls.Cast<Control>().Where(c => c.Name.StartsWith("edt")).ToArray());
        Func<string[], string> vAdd = aValues => OnUI(() =>
        {
            for (int i = 0; i < vFields.Length; i++)
                vFields[i].Text = aValues[i];
            ((Button)vManager.Controls["btnAdd"]).PerformClick();
            return vManager.Controls["lblResult"].Text;
        });
        ListBox vList = OnUI(() => (ListBox)vManager.Controls["lstProfiles"]);
        int vListed = OnUI(() => vList.Items.Count);

        string vWhy = vAdd(vEmpty);
        Assert.Contains("not saved", vWhy);
        Assert.Equal(vListed, OnUI(() => vList.Items.Count));
        string vPath = TBaseCommon.GetApplicationData() + vIni;
        Assert.DoesNotContain(File.Exists(vPath) ? File.ReadAllLines(vPath) : new string[0], l => l.Contains("@(") || l.Contains("@]") || l.StartsWith("[@"));

        // A saved profile removed: its fields and the refusal's text go with it.
        vAdd(vLogin);
        OnUI(() => { ((Button)vManager.Controls["btnRemove"]).PerformClick(); return 0; });
        Assert.Equal(vListed, OnUI(() => vList.Items.Count));
        Assert.Equal("", OnUI(() => vManager.Controls["lblResult"].Text + string.Concat(vFields.OfType<TextBox>().Select(t => t.Text))));
        OnUI(() => { vManager.Close(); return 0; });
    }

    [Fact]
    public void Each_module_has_its_tab_from_the_start_and_a_click_on_the_tab_opens_it()
    {
        var vModules = Edition.Edition.Modules;
        Assert.Equal(vModules.Select(m => m.Text), OnUI(() => vModules.Select((m, i) => Form.Tabs.GetPage(i).Text).ToArray()));
        Assert.False(MessageEventLink.IsMessageHandlerExists(ModuleLocation));

        // The click selects the module's tab, which makes the module; its messages then reach it.
        OnUI(() => { Form.Tabs.ShowPage(vModules.FindIndex(m => m.Name == ModuleName)); return 0; });
        Assert.True(MessageEventLink.IsMessageHandlerExists(ModuleLocation));
        Assert.Equal("done", Form.Queue.SendMessageImmediately(ModuleLocation, null, null, "<Hello/>"));
        Assert.Equal("<Hello/>", FModuleReceived);
        Assert.Equal("Module", OnUI(() => Form.Tabs.SelectedPage.Text));

        // A module the edition lacks gets no Complete, so the queue refuses the message.
        Assert.ThrowsAny<Exception>(() => Form.Queue.SendMessageImmediately(TMessageLocation.BatchOptimizer, null, null, "<Hello/>"));
    }

    [Fact]
    public void An_unexpected_exception_offers_the_support_bundle_and_Yes_opens_it()
    {
        Form.BeginInvoke((Action)(() => ZenmeMex.Common.DebugLog.TLogMessage.HandleException(ZenmeMex.Common.Business.DebugLog.LogCategory.Unknown, new Exception("boom"))));
        ZenmeMex.MessageBox.frmMessageDialog vBox = null;
        Assert.True(SpinWait.SpinUntil(() => (vBox = OnUI(() => Application.OpenForms.OfType<ZenmeMex.MessageBox.frmMessageDialog>().FirstOrDefault(f => f.Visible))) != null, 30000));
        Func<Control, System.Collections.Generic.IEnumerable<Control>> vAll = null;
        vAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(vAll(x)));
        OnUI(() => { vAll(vBox).OfType<Button>().First(b => b.DialogResult == DialogResult.Yes).PerformClick(); return 0; });
        Form vSupport = null;
        Assert.True(SpinWait.SpinUntil(() => (vSupport = OnUI(() => Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Controls.OfType<ucSupportBundle>().Any()))) != null, 30000));
        Assert.True(ZenmeMex.Common.Business.DebugLog.TBaseLogMessage.IsSupportBundleON());
        OnUI(() => { vSupport.Close(); return 0; });
    }

    [Fact]
    public void A_second_start_hands_its_parameter_file_to_the_running_one()
    {
        string vFile = Path.GetTempFileName();
        File.WriteAllText(vFile, "<Command Name=\"Test\"/>");
        ProcessStartInfo vInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" 1 \"{1}\"", typeof(Edition).Assembly.Location, vFile)) { UseShellExecute = false };
        using (Process vSecond = Process.Start(vInfo))
        {
            bool vExited = vSecond.WaitForExit(60000);
            if (!vExited)
                vSecond.Kill();
            Assert.True(vExited);
            Assert.Equal(0, vSecond.ExitCode);
        }
        Assert.True(FHandedOverEvent.Wait(30000));
        Assert.Equal("<Command Name=\"Test\"/>", FHandedOver);
        Assert.False(File.Exists(vFile));
    }

    /// <summary>The names of this process's threads (Linux keeps the first 15 characters).</summary>
    static string[] ThreadNames() { return Directory.GetDirectories("/proc/self/task").Select(d => File.ReadAllText(d + "/comm").Trim()).ToArray(); }

    [Fact]
    public void Closing_the_window_after_an_engine_ran_ends_its_copy_data_thread()
    {
        // The edition's engine host, as its module inits it, runs its engine; the answers pass through the queue's
        // foreground thread.
#if ORACLE
        TBasePRIVILIA vHost = PRIVILIA.Host;
        string vEngine = "AIMLib.dll", vCommand = "<Command Name=\"AIMLoadSetList\"/>";
#else
        TBasePRIVILIA vHost = PRIVILIA.UIAHost;
        string vEngine = "UIALib.dll", vCommand = "<Command Name=\"UIALoadSetList\"/>";
#endif
        ManualResetEventSlim vComplete = new ManualResetEventSlim();
        OnUI(() =>
        {
            if (vHost.Parent == null)
                vHost.InitDirect(0, string.Empty, string.Empty, 0, 0, Form);
            IntPtr vHandle = vHost.LoadEngine(TBaseCommon.ProductModule.Default, Path.Combine(Path.GetDirectoryName(typeof(Edition).Assembly.Location), vEngine), x => { }, x => vComplete.Set(), x => { });
            return vHost.Execute(vHandle, vCommand);
        });
        Assert.True(vComplete.Wait(30000));
        Assert.Contains("CopyData.Thread", ThreadNames());

        // The close box: the start's Run returns and the program's Main ends, leaving no copy-data thread.
        Form.BeginInvoke((Action)Form.Close);
        Assert.True(FUI.Join(60000));
        Assert.True(SpinWait.SpinUntil(() => !ThreadNames().Contains("CopyData.Thread"), 10000));
    }
}

/// <summary>Runs the test that closes the main window after the others, which use it.</summary>
public class StartOrder : Xunit.Sdk.ITestCaseOrderer
{
    public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> aCases) where T : Xunit.Abstractions.ITestCase
    {
        return aCases.OrderBy(c => c.TestMethod.Method.Name == nameof(StartTests.Closing_the_window_after_an_engine_ran_ends_its_copy_data_thread));
    }
}
