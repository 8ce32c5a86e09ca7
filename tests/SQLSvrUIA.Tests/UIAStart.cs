using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Main;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.UIA;
using Edition = ZenmeMex.SQLSvr.Main.Program;

/// <summary>The SQL Server edition's own start, run once in this process, with Optimize Indexes opened in its tab.</summary>
public static class UIAStart
{
    public static readonly frmMain Main;
    public static readonly ucUIABaseUI UIA;

    static UIAStart()
    {
        TBaseCommon.DatabaseType = Edition.Edition.DatabaseType;
        TParaBase.InitReg();
        TParaBase.ShowUserExperienceFeedbackOnNextStartup = "F";
        // The fonts and classification rules an installed program starts from (the parameter store has no defaults
        // and the default rule text is not in the source), as tests/016 seeds them.
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonSQLTextFontName, "Courier New");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonSQLTextFontSize, "10");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonDataGridFontName, "Tahoma");
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonDataGridFontSize, "8.25");
        // The module's data directory (where the engine keeps its sets), empty for this run; the user's is put back after it.
        string vDataDirectory = TConnectionManager.GetStrParameterValue(TParaBase.SSParameterKey.SSCommonUIADataDirectory);
        TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonUIADataDirectory, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "uia-data-" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar);
        AppDomain.CurrentDomain.DomainUnload += (s, e) => TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSCommonUIADataDirectory, vDataDirectory);
        TParaBase.regHKCUParameter.CreateSubKey("General").CreateSubKey("SQL Classification").CreateSubKey("Rules").SetValue("R006_1",
            "<Rule RuleID=\"R006_1\" Type=\"R006\" Enabled=\"True\" Classification=\"complex\"><Name>Big sorts</Name><Operation>Sort</Operation><Size>5000</Size></Rule>");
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
        Assert.True(SpinWait.SpinUntil(() => vError != null || MainChildForm.Form != null && MainChildForm.Form.Visible, 60000));
        if (vError != null)
            ExceptionDispatchInfo.Capture(vError).Throw();
        frmMain vMain = (frmMain)MainChildForm.Form;
        Main = vMain;
        // (Nothing run on the UI thread may read this class's fields while its static constructor runs.)
        // Another part asks the Main window to open the module, as TMessageQueue does for the location SQLsvr_UIA.
        Assert.Equal(MessageQueueConsts.OpenModuleCompleteOpenModule, OnUI(() => (string)typeof(frmMain).GetMethod("OnStringMessage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(vMain, new object[] { null, null, MessageQueueConsts.OpenModuleUIAMSOpenModule })));
        // The engine library is looked for beside Application.ExecutablePath, which is the test host here: it is
        // pointed at the copy in this test's folder.
        object vEngine = typeof(UIAController).GetField("CurrentUIAEngine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UIAController.GetInstance(null));
        typeof(TSQLTuningBaseCOMWrapper).GetField("FPathedEngine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vEngine, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UIALib.dll"));
        UIA = OnUI(() => vMain.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Panel>()).SelectMany(p => p.Controls.OfType<Panel>()).SelectMany(p => p.Controls.OfType<ucUIABaseUI>()).Single());
    }

    public static T OnUI<T>(Func<T> aFunc) { return (T)MainChildForm.Form.Invoke(aFunc); }

    /// <summary>A private field of a control.</summary>
    public static T Field<T>(object aOwner, string aName)
    {
        for (Type t = aOwner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(aOwner);
        }
        throw new MissingFieldException(aName);
    }
}
