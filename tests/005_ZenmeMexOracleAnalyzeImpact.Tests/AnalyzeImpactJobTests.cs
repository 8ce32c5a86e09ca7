using System;
using System.Collections.Generic;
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
using Edition = ZenmeMex.Oracle.Main.Program;

/// <summary>Analyze Impact's jobs through the module as the Oracle start joins it (the start runs once in this process).</summary>
public class AnalyzeImpactJobTests
{
    static readonly frmMain Form;
    static readonly ucAIMBaseUI Module;

    static AnalyzeImpactJobTests()
    {
        TBaseCommon.DatabaseType = Edition.Edition.DatabaseType;
        TParaBase.InitReg();
        TParaBase.ShowUserExperienceFeedbackOnNextStartup = "F";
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
        Assert.True(SpinWait.SpinUntil(() => vError != null || MainChildForm.Form != null && MainChildForm.Form.Visible && MainChildForm.Form.IsHandleCreated, 60000));
        Thread.Sleep(500);
        if (vError != null)
            ExceptionDispatchInfo.Capture(vError).Throw();
        frmMain vMain = (frmMain)MainChildForm.Form;
        Form = vMain;
        // (Nothing run on the UI thread may read this class's fields while its static constructor runs.)
        // Another part asks the Main window to open the module, as TMessageQueue does for the location AIM.
        OpenReply = OnUI(vMain, () => (string)typeof(frmMain).GetMethod("OnStringMessage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(vMain, new object[] { null, null, "<OpenModule>AIM</OpenModule>" }));
        Module = OnUI(vMain, () => JobUI.All(vMain).OfType<ucAIMBaseUI>().FirstOrDefault());
    }

    static readonly string OpenReply;


    static T OnUI<T>(Control aForm, Func<T> aFunc) { return (T)aForm.Invoke(aFunc); }

    static T OnUI<T>(Func<T> aFunc) { return (T)Form.Invoke(aFunc); }

    [Fact]
    public void The_module_opens_in_a_tab_of_the_Oracle_start()
    {
        Assert.Equal(MessageQueueConsts.OpenModuleCompleteOpenModule, OpenReply);
        Assert.NotNull(Module);
        Assert.Equal("Analyze Impact", OnUI(Form, () => Form.Tabs.SelectedPage.Text));
        Assert.True(MessageEventLink.IsMessageHandlerExists(TMessageLocation.AIM));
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
