/*
 * Drives the search home screen and the list of all searches for a chosen server group. Initialize
 * wires the list view model's open and delete commands and its selection listener, and creates one
 * page controller per source type; it must run before either Run overload. Run(Group) gives the
 * group to the search service and to every page controller, then shows the home view. Run(Group,
 * SourceType) loads that type's searches into the list view model and shows it. Each Run fetches
 * the status-bar notifier that the count messages write to, and both commands check per-set
 * permissions through the main service before acting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Business.StatusBar;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// NonShared creation gives every importer its own controller, with its own page controllers
    /// and notifier.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class SearchHomeController : Controller, ISearchHomeService
    {
        /// <summary>
        /// Header title format; Run(Group, SourceType) fills it with the display name of the source
        /// type.
        /// </summary>
        private const string C_AllSearches = "{0} Searches";

        private CompositionContainer FContainer;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;
        private readonly ISearchService FSearchService;

        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;

        /// <summary>
        /// Filled once in Initialize with one controller per source type, then run in order by
        /// Run(Group).
        /// </summary>
        private ObservableCollection<SearchPageBaseController> FPageControllerList;
        private Lazy<SearchHomeViewModel> FSearchHomeViewModel;
        private Lazy<FindSQLAllSessionsViewModel> FAllSessionViewModel;
        private readonly DelegateCommand FDeleteSelectedSessionFromAllSessionsView;
        private readonly DelegateCommand FOpenSelectedSessionFromAllSessionsView;
        /// <summary>
        /// Null until a Run overload assigns it, so the total and selection count messages must not
        /// fire before Run.
        /// </summary>
        private IDataInformationNotification FStatusBarDataInfo;

        [ImportingConstructor]
        public SearchHomeController(CompositionContainer aContainer, ISearchService aSearchService,
            Lazy<SearchHomeViewModel> aSearchHomeViewModel, Lazy<FindSQLAllSessionsViewModel> aSearchPageAllSessionViewModel)
        {
            FContainer = aContainer;
            FSearchService = aSearchService;
            FSearchHomeViewModel = aSearchHomeViewModel;
            FAllSessionViewModel = aSearchPageAllSessionViewModel;
            FPageControllerList = new ObservableCollection<SearchPageBaseController>();


            FDeleteSelectedSessionFromAllSessionsView = new DelegateCommand(DeleteSelectedSessions);
            FOpenSelectedSessionFromAllSessionsView = new DelegateCommand(OpenSetFromAllSessionsView);
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
        }

        /// <summary>
        /// The argument is not read; the focused set of the list view model is checked instead.
        /// With no focused set it returns true, and OpenSetFromAllSessionsView then skips the open
        /// because of its own null test.
        /// </summary>
        private bool CanOpenSetFromAllSessionsView(Object arg)
        {
            var lSetModel = FAllSessionViewModel.Value.FocusSetDataModel;
            if (lSetModel == null)
            {
                return true;
            }

            // Resolved as the concrete FindSQLMainService, whose IsActionAllowed decides whether
            // the dashboard may be viewed for this set ID.
            var lMainService = FContainer.GetExportedValue<FindSQLMainService>();

            return lMainService.IsActionAllowed(Processing.ViewDashboard, lSetModel.Set.ID);
        }

        /// <summary>
        /// aData is never read; each call, including the one made after conversion, takes the set
        /// from FocusSetDataModel.
        /// </summary>
        private void OpenSetFromAllSessionsView(Object aData)
        {

            var lSetModel = FAllSessionViewModel.Value.FocusSetDataModel;

            if (!CanOpenSetFromAllSessionsView(lSetModel))
            {
                var lShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(
                    lShellService.ShellView,
                    rcString.CheckConcurrentError_Head,
                    rcString.ConcurrentOpenSearch);
                return;
            }

            // Opening needs both a focused set and the FindSQLCommon check to pass; otherwise the
            // method returns without any message.
            if (lSetModel != null && FindSQLCommon.CheckWetherAllowOpenSearch(lSetModel, FContainer))
            {
                // OutDated is nullable, so only an explicit true takes the conversion path; false
                // or null go straight to the dashboard.
                if (lSetModel.Set.OutDated.GetValueOrDefault() && lSetModel.Set.OutDated != null)
                {
                    var lConver = FContainer.GetExportedValue<IConversionService>();
                    // The callback re-enters this method, so the permission checks run again and
                    // the focused set is read again before the dashboard opens.
                    lConver.Convert(lSetModel, null, (set, childlist) =>
                    {
                        OpenSetFromAllSessionsView(set);
                    });
                }
                else
                {
                    var lMainService = FContainer.GetExportedValue<IFindSQLMainService>();
                    BreadcrumbItemHost[] lBreadcrumbPath = null;
                    ObservableCollection<BreadcrumbItemHost> lSetMenu = null;
                    // Builds the breadcrumb path and set menu for the focused set's dashboard
                    // under the current server, drawing on every loaded session; the main service
                    // then adds them.
                    BreadcrumbUtils.ViewDashboard(BreadcrumbItemType.Dashboard, (IEnumerable<GroupDataModel>)null, new GroupDataModel(FSearchService.CurrentServer),
                        FAllSessionViewModel.Value.AllSessions, lSetModel, out lBreadcrumbPath, out lSetMenu);
                    lMainService.AddRangeBreadcrumbItem(lBreadcrumbPath, false, lSetMenu);
                }
            }
        }

        /// <summary>
        /// Null or empty lists return true, letting DeleteSelectedSessions carry on to its own
        /// count test, where nothing happens. One refused set fails the whole batch: with three
        /// sets where the second may not be deleted, it returns false and no set is deleted.
        /// </summary>
        private bool CanDeleteSelectedSessions(ObservableCollection<SetDataModel> aSessionList)
        {
            if (aSessionList != null && aSessionList.Count > 0)
            {
                foreach (var set in aSessionList)
                {
                    var lFindSQLmainService = FContainer.GetExportedValue<FindSQLMainService>();
                    var lRet = lFindSQLmainService.IsActionAllowed(Processing.Delete, set.Set.ID);
                    if (!lRet)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The command argument is cast with as, so anything other than an
        /// ObservableCollection&lt;SetDataModel&gt; becomes null and deletes nothing, though the
        /// total search count is still refreshed.
        /// </summary>
        private void DeleteSelectedSessions(object aSessionList)
        {
            var lShellService = FContainer.GetExportedValue<IShellService>();
            var lSetList = aSessionList as ObservableCollection<SetDataModel>;

            if (!CanDeleteSelectedSessions(lSetList))
            {
                FShowMessageSerive.Value.ShowWarning(lShellService.ShellView,
                    rcString.CheckConcurrentError_Head,
                    rcString.ConcurrentdeleteSearch);
                return;
            }

            if (lSetList != null && lSetList.Count > 0)
            {
                string lmsg = "The selected search{0} will be deleted. Do you want to continue?";
                string ltitle = "Delete Selected Search{0}";

                // One selected search gives "search" and "Delete Selected Search"; two or more
                // give "searches" and "Delete Selected Searches".
                lmsg = lSetList.Count > 1 ? string.Format(lmsg, "es") : string.Format(lmsg, "");
                ltitle = lSetList.Count > 1 ? string.Format(ltitle, "es") : string.Format(ltitle, "");

                if (FShowMessageSerive.Value.ShowYesNoQuestion(lShellService.ShellView, ltitle, lmsg))
                {
                    // The loop below deletes from this separate list of cloned domain sets, not
                    // from lSetList.
                    var lSearchDomainList = new ObservableCollection<Set>();
                    foreach (SetDataModel lsm in lSetList)
                    {
                        lSearchDomainList.Add(lsm.Set.Clone());
                    }

                    // The finally block restores the cursor even when a DeleteSearch call throws;
                    // any sets after the failing one are then not deleted.
                    try
                    {
                        ShowWaitCursor();
                        foreach (Set setDomain in lSearchDomainList)
                        {
                            FSearchService.DeleteSearch(setDomain);
                        }
                    }
                    finally
                    {
                        HideWaitCursor();
                    }
                }
            }
            // Runs on every path past the permission check, including a No answer, so the status
            // bar total is refreshed each time.
            ShowTotalSearchesMessage();
        }

        private void ShowWaitCursor()
        {
            var lSynchroniseCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lSynchroniseCursorService.ShowWaitCursor(true);
        }

        private void HideWaitCursor()
        {
            var lSynchroniseCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lSynchroniseCursorService.HideWaitCursor();
        }

        /// <summary>
        /// Called for any property change on the search list, but acts only once AllItemLoaded is
        /// true. It then unsubscribes, so the total is posted once for each list.
        /// </summary>
        void AllSearches_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var lSearchList = (ReadOnlySearchList)sender;
            if (lSearchList.AllItemLoaded)
            {
                RemoveWeakEventListener((System.ComponentModel.INotifyPropertyChanged)sender, AllSearches_PropertyChanged);
                ShowTotalSearchesMessage();
            }
        }

        void ShowTotalSearchesMessage()
        {
            // The total counts every item in AllSessions, whatever is selected.
            FStatusBarDataInfo.SendTotalDataInformation(string.Format(rcString.StatusBar_NumberOfTotalSearch, FAllSessionViewModel.Value.AllSessions.Count()));
        }

        /// <summary>
        /// Creates the page collection on first use, so pages may be added before anything else has
        /// set it.
        /// </summary>
        public void AddSearchPageView(object aPage)
        {
            if (FSearchHomeViewModel.Value.SearchPages == null)
            {
                FSearchHomeViewModel.Value.SearchPages = new ObservableCollection<object>();
            }
            FSearchHomeViewModel.Value.SearchPages.Add(aPage);
        }

        public void Initialize()
        {

            var lAllSessionViewModel = FAllSessionViewModel.Value;
            lAllSessionViewModel.DeleteSelectedSession = FDeleteSelectedSessionFromAllSessionsView;
            lAllSessionViewModel.OpenSelectedSession = FOpenSelectedSessionFromAllSessionsView;
            lAllSessionViewModel.HelpTopic = "Create_Find_SQL_Session";

            // Each change to the selection posts the new selected count to the status bar.
            AddWeakEventListener((System.Collections.Specialized.INotifyCollectionChanged)FAllSessionViewModel.Value.SelectSetDataModels,
                            AllSessionViewModel_SelectedSearches_CollectionChanged);
            // Each controller is added before its own Initialize runs.
            foreach (var lType in FindSQLUtil.AllSourceType())
            {
                var lController = new SearchPageBaseController(FContainer, FSearchService, lType, this);
                FPageControllerList.Add(lController);
                lController.Initialize();
            }
        }

        void AllSessionViewModel_SelectedSearches_CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var lSetDataModelList = (ObservableCollection<SetDataModel>)sender;
            FStatusBarDataInfo.SendSelectedDataInformation(string.Format(rcString.StatusBar_NumberOfSelectedSearch, lSetDataModelList.Count));
        }

        /// <summary>
        /// Shows all searches of one source type for the group, instead of the home page.
        /// </summary>
        public void Run(Group aGroupModel, SourceType aType)
        {
            FSearchService.CurrentServer = aGroupModel;
            FStatusBarDataInfo = FMainService.StatusBarNotificationService.RequestCurrentDataInformation();

            var lList = FSearchService.GetSearchesOfServer(FSearchService.CurrentServer, aType);

            //transfer domainModel to datamodel
            var lSetDataModels = new SynchronizingCollection<SetDataModel, Set>(lList, aSet => new SetDataModel(aSet));

            // SynchronizingCollection wraps each domain Set in a SetDataModel, and the view model
            // gets that collection.
            FAllSessionViewModel.Value.AllSessions = lSetDataModels;
            FAllSessionViewModel.Value.HeaderTitle = string.Format(C_AllSearches, FindSQLString.SourceTypeToDisplayName(aType));
            FMainService.ContentView = FAllSessionViewModel.Value.View;

            // A list that has finished loading gets the handler called directly with a null
            // argument, so the total appears at once; otherwise the total waits until loading
            // completes.
            if (!lList.AllItemLoaded)
            {
                AddWeakEventListener((System.ComponentModel.INotifyPropertyChanged)lList, AllSearches_PropertyChanged);
            }
            else
            {
                AllSearches_PropertyChanged(lList, null);
            }
        }

        /// <summary>
        /// Every page controller is run with the group before the home view is set as the content
        /// view.
        /// </summary>
        public void Run(Group aGroupModel)
        {
            FSearchService.CurrentServer = aGroupModel;
            FStatusBarDataInfo = FMainService.StatusBarNotificationService.RequestCurrentDataInformation();

            foreach (var lSearchPage in FPageControllerList)
            {
                lSearchPage.Run(aGroupModel);
            }
            FMainService.ContentView = FSearchHomeViewModel.Value.View;
        }

        /// <summary>
        /// The field is cleared after its export is released, so AddSearchPageView or Run(Group)
        /// called after Shutdown would fail on the null field.
        /// </summary>
        public void Shutdown()
        {
            FContainer.ReleaseExport(FSearchHomeViewModel);
            FSearchHomeViewModel = null;
        }

    }
}
