using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Main;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Main;

/// <summary>
/// Find SQL as the SQL Server start composes it over its main window (TFindSQLModule), on a UI thread of its own, with
/// the engine's stand-in loaded through the program's engine host; the WPF views are plain fakes (FakeViews).
/// </summary>
public partial class FindSQLTests
{
    const string Profile = "FindSQLTests server";
    /// <summary>A server on a local named pipe that nothing serves: no network is used.</summary>
    const string NoServer = @"np:\\.\pipe\FindSQLTests";
    static readonly frmMain Form;
    static readonly CompositionContainer Container;

    static FindSQLTests()
    {
        // The program runs from its folder, where TFindSQLEngine finds .\FindSQLLib.dll.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        TBaseCommon.DatabaseType = TDatabaseType.SQL_Server;
        // The user-experience question was answered before.
        TParaBase.InitReg();
        TParaBase.ShowUserExperienceFeedbackOnNextStartup = "F";
        // (On the UI thread nothing may touch this class while its static constructor runs.)
        Exception lError = null;
        frmMain lForm = null;
        CompositionContainer lContainer = null;
        var lReady = new ManualResetEventSlim();
        var lUI = new Thread(() =>
        {
            try
            {
                // The test host is not the program's folder: its product icon is missing there (TCommon.GetProductIcon), which
                // the dialogs' Load reports; any other error fails the tests that run into it.
                Application.ThreadException += (s, e) => { if (!(e.Exception is System.IO.FileNotFoundException)) UIErrors.Add(e.Exception); };
                lForm = new frmMain(new List<TModule> { new TModule("Other", "Other", () => new Panel()) });
                IntPtr lHandle = lForm.Handle;
                lContainer = TFindSQLModule.Compose(lForm, new FakeViews(typeof(PlanCacheDialog), typeof(ProfilerDialog)));
                lForm.Show();
            }
            catch (Exception e) { lError = e; }
            lReady.Set();
            if (lError == null) Application.Run();
        });
        lUI.SetApartmentState(ApartmentState.STA);
        lUI.IsBackground = true;
        lUI.Start();
        // The test domain is unloaded after the run: the UI thread's message loop ends first, as a thread waiting in the
        // X server's poll may miss the unload's abort and hang it.
        AppDomain.CurrentDomain.DomainUnload += (s, e) => { lForm?.BeginInvoke((Action)Application.ExitThread); lUI.Join(10000); };
        Assert.True(lReady.Wait(60000));
        if (lError != null) throw lError;
        Form = lForm;
        Container = lContainer;
    }

    static readonly List<Exception> UIErrors = new List<Exception>();

    static T OnUI<T>(Func<T> aFunc)
    {
        IAsyncResult lCall = Form.BeginInvoke(aFunc);
        Assert.True(lCall.AsyncWaitHandle.WaitOne(60000), "the UI thread is blocked");
        return (T)Form.EndInvoke(lCall);
    }

    static int FindSQLPage() => OnUI(() => Enumerable.Range(0, 10).First(i => Form.Tabs.GetPage(i)?.Text == "Find SQL"));

    /// <summary>Selects the Find SQL tab, which starts the module the first time.</summary>
    static object OpenFindSQL()
    {
        int lPage = FindSQLPage();
        return OnUI(() => { Form.Tabs.ShowPage(lPage); return Container.GetExportedValue<IShellService>().ContentView; });
    }

    [Fact]
    public void The_start_adds_the_Find_SQL_tab_and_selecting_it_starts_the_module()
    {
        // Another test of the class may have opened Find SQL already: start from the first tab.
        OnUI(() => { Form.Tabs.ShowPage(0); return 0; });
        Assert.NotEqual("Find SQL", OnUI(() => Form.Tabs.SelectedPage?.Text));
        object lView = OpenFindSQL();
        // The module gave the shell its main view (which Mono cannot host: no WPF) and routes engine commands.
        Assert.IsType<FindSQLMainViewModel>(((System.Waf.Applications.IView)lView).DataContext);
        Assert.Equal("Find SQL", OnUI(() => Form.Tabs.SelectedPage.Text));
        Assert.NotNull(Container.GetExportedValue<ZenmeMex.SQLSvr.Applications.FindSQL.Services.EngineControllerService>().ExecuteCommnad);
        // Leaving and coming back shows the same module view again.
        OnUI(() => { Form.Tabs.ShowPage(0); return 0; });
        Assert.Same(lView, OpenFindSQL());
    }

    [Fact]
    public void A_plan_cache_search_runs_in_the_engine_and_reports_its_servers_answer()
    {
        OpenFindSQL();
        var lSearch = Container.GetExportedValue<ISearchService>();
        Set lNew = OnUI(() =>
        {
            lSearch.AddServer(new Group(Profile + " 2") { ServerName = NoServer, LoginName = "sa" });
            return lSearch.AddSearch(new Set { SSourceType = SourceType.PlanCache, SourceConnectioonProfile = Profile + " 2", SetName = "All SQL", Criteria = new PlanCacheCriteria() });
        });
        var lReplies = new BlockingCollection<Tuple<TMessageType, string>>();
        var lCommand = new FindSQLCommandStructure
        {
            Command = FindSQLCommand.SetProcess_NewSet, IsDispatcher = true, CommandData = new ObservableCollection<Set> { lNew.Clone() },
            GetXML = (c, d) => FindSQLUtil.AttachtoXMLCommand(c, FindSQLXML.Write((ObservableCollection<Set>)d)),
            EngineRequest = (c, m, t) => lReplies.Add(Tuple.Create(t, m[0]))
        };
        OnUI(() => Container.GetExportedValue<IEngineControllerService>().ExecuteCommnad(lCommand));
        var lStates = new List<Set>();
        Tuple<TMessageType, string> lReply;
        // The dispatcher's own notices (Wait) come first; the engine's progress follows, then its end.
        while (lReplies.TryTake(out lReply, 60000) && lReply.Item1 != TMessageType.Complete)
        {
            ObservableCollection<Set> lSets;
            FindSQLXML.Read(lReply.Item2, out lSets);
            if (lReply.Item1 == TMessageType.Content) lStates.Add(lSets.Single());
        }
        Assert.Equal(TMessageType.Complete, lReply?.Item1);
        Assert.Equal(new[] { SetState.Collecting, SetState.Failed }, lStates.Select(s => s.State).ToArray());
        // No SQL Server answers on the pipe: the search fails with the connection's error and collects nothing.
        Assert.False(string.IsNullOrEmpty(lStates[1].Error.ErrorMessage));
        Assert.Equal(0, lStates[1].SQLCounters.ALL);
        Assert.Equal(lNew, lStates[1]);
    }

    [Fact]
    public void The_plan_cache_criteria_refuse_OK_while_no_rows_are_asked_for()
    {
        var lCriteria = Container.GetExportedValue<PlanCacheCollectCriteriaViewModel>();
        Assert.True(OnUI(() =>
        {
            lCriteria.Criteria = new PlanCacheCriteria();
            bool lRefused = !lCriteria.OpenCloseDataModel.OKCommand.CanExecute(null);
            lCriteria.RetrieveRows = 50;
            bool lAllowed = lCriteria.OpenCloseDataModel.OKCommand.CanExecute(null);
            lCriteria.OpenCloseDataModel.OKCommand.Execute(null);
            return lRefused && lAllowed && lCriteria.OpenCloseDataModel.WindowCloseResult == true;
        }));
    }
}
