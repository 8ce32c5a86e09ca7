/*
 * Drives the search home screen and its all-searches list as a MEF part, one instance per import.
 * Initialize must run first: it gives the open and delete commands to the all-sessions view model
 * and creates and initializes one SearchPageBaseController per source type. Run(Group) sets the
 * current server, runs each page controller and shows the home view. Run(Group, SourceType)
 * instead loads that server's searches of one type and shows the all-sessions view. Open and
 * delete both ask the main service for permission first and show a warning over the shell when it
 * refuses.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.SQLSvr.Applications.Common.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    class SearchHomeController : Controller, ISearchHomeService
    {
        private const string C_AllSearches = "{0} Searches";
        private Lazy<SearchHomeViewModel> FSearchHomeViewModel;
        private CompositionContainer FContainer;
        /// <summary>
        /// Holds one page controller per source type, filled by Initialize; until then Run(Group)
        /// has no pages to run.
        /// </summary>
        private ObservableCollection<SearchPageBaseController> FPageController;
        private Lazy<FindSQLAllSessionsViewModel> FSearchPageAllSessionViewModel;
        readonly ISearchService FSearchService;
        readonly DelegateCommand FDeleteSelectedSessionFromAllSessionsView;
        readonly DelegateCommand FOpenSelectedSessionFromAllSessionsView;
        readonly Lazy<IShowMessageService> FShowMessageSerive;
        /// <summary>
        /// Only stores dependencies and builds the commands; the view models are Lazy, so neither
        /// is created here.
        /// </summary>
        [ImportingConstructor]
        public SearchHomeController(CompositionContainer aContainer, ISearchService aSearchService, Lazy<SearchHomeViewModel> aSearchHomeViewModel, Lazy<FindSQLAllSessionsViewModel> aSearchPageAllSessionViewModel)
        {
            FContainer = aContainer;
            FSearchService = aSearchService;
            FSearchHomeViewModel = aSearchHomeViewModel;
            FSearchPageAllSessionViewModel = aSearchPageAllSessionViewModel;
            FPageController = new ObservableCollection<SearchPageBaseController>();

            FDeleteSelectedSessionFromAllSessionsView = new DelegateCommand(DeleteSelectedSessions);
            FOpenSelectedSessionFromAllSessionsView = new DelegateCommand(OpenSetFromAllSessionsView);
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
        }

        
       
        /// <summary>
        /// Returns true when nothing has focus, so that case reaches the null check in
        /// OpenSetFromAllSessionsView and nothing opens; arg is not read, and the focused search is
        /// fetched again instead.
        /// </summary>
        private bool CanOpenSetFromAllSessionsView(object arg)
        {
            SetDataModel currentSearch = FSearchPageAllSessionViewModel.Value.FocusSetDataModel;
            return currentSearch == null || FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.Open, currentSearch.Set.ID);
        }
        private void OpenSetFromAllSessionsView(object aData)
        {
            SetDataModel currentSearch = FSearchPageAllSessionViewModel.Value.FocusSetDataModel;

            if (!CanOpenSetFromAllSessionsView(currentSearch))
            {
                var shellService= FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(shellService.ShellView,rcString.CheckConcurrentError_Head , rcString.ConcurrentOpenSearch);
                return;
            }

            // Opens the focused search only if it also passes
            // FindSQLCommon.CheckWetherAllowOpenSearch.
            if (currentSearch != null && FindSQLCommon.CheckWetherAllowOpenSearch(currentSearch, FContainer))
            {
                IFindSQLMainService fsMainService = FContainer.GetExportedValue<IFindSQLMainService>();

                BreadcrumbItemHost[] host;
                ObservableCollection<BreadcrumbItemHost> parentChildList;

                // Beginning at Summary builds only the search level, so the null server list is
                // never read; the siblings are the searches in AllSessions that share the current
                // search's source type and connection profile.
                BreadcrumbUtils.ViewSearch(BreadcrumbItemType.Summary, null,
                                                      new GroupDataModel(FSearchService.CurrentServer),
                                                      FSearchPageAllSessionViewModel.Value.AllSessions, currentSearch,
                                                      out host, out parentChildList);

                fsMainService.AddRangeBreadcrumbItem(host, false, parentChildList);
            }
        }

        /// <summary>
        /// Returns true for a null or empty list, and false as soon as any selected search is
        /// refused Delete.
        /// </summary>
        private bool CanDeleteSelectedSessions(ObservableCollection<SetDataModel> aSessionList)
        {
            if (aSessionList != null&& aSessionList.Count >0)
            {
                foreach (SetDataModel set in aSessionList)
                {
                    if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.Delete, set.Set.ID))
                    {
                        return false;
                    }
                }
            }
            
            return true;

        }

        private void DeleteSelectedSessions(object aSessionList)
        {
            var shellService = FContainer.GetExportedValue<IShellService>();
            // A command parameter of any other type becomes null here; null passes
            // CanDeleteSelectedSessions and then the count check below skips all work.
            var sessionList = aSessionList as ObservableCollection<SetDataModel>;
           
            if (!CanDeleteSelectedSessions(sessionList))
            {
                FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
                return;
            }

            if (sessionList != null && sessionList.Count > 0)
            {
                string questioin = "The selected search{0} will be deleted. Do you want to continue?";
                string caption = "Delete Selected Search{0}";
                // Pluralizes both texts for more than one search: two selected give "The selected
                // searches will be deleted..." with caption "Delete Selected Searches", while one
                // gives "search".
                questioin = (sessionList.Count > 1 ? string.Format(questioin, "es") : string.Format(questioin, ""));
                caption = (sessionList.Count > 1 ? string.Format(caption , "es") : string.Format(caption , ""));

                if (FShowMessageSerive.Value.ShowYesNoQuestion(shellService.ShellView, caption, questioin))
                {
                    // The results of model.Set.Clone() go into a separate collection before any
                    // delete, so the delete loop walks its own list and not the caller's
                    // selection.
                    var sessions = new ObservableCollection<Set>();
                    foreach (SetDataModel model in sessionList)
                    {
                        sessions.Add(model.Set.Clone());
                    }
                    // The finally block restores the cursor even if DeleteSearch throws; the
                    // exception still propagates, and later searches in the batch are not deleted.
                    try
                    {
                        ShowWaitCursor();

                        foreach (Set model in sessions)
                        {
                            FSearchService.DeleteSearch(model);
                        }
                    }
                    finally
                    {
                        HideWaitCursor();
                    }
                }
                
            }
        }

        private void ShowWaitCursor()
        {
            var aCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            aCursorService.ShowWaitCursor(true);
        }

        private void HideWaitCursor()
        {
            var aCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            aCursorService.HideWaitCursor();
        }

        /// <summary>
        /// Creates the SearchPages collection on first use, then appends aPage.
        /// </summary>
        public void AddSearchPageView(object aPage)
        {
            if (FSearchHomeViewModel.Value.SearchPages == null)
            {
                FSearchHomeViewModel.Value.SearchPages = new ObservableCollection<object>() ;
            }
            FSearchHomeViewModel.Value.SearchPages.Add(aPage);
        }
     
        public void Initialize()
        {          
            FSearchPageAllSessionViewModel.Value.DeleteSelectedSession = FDeleteSelectedSessionFromAllSessionsView;
            FSearchPageAllSessionViewModel.Value.OpenSelectedSession = FOpenSelectedSessionFromAllSessionsView;
            FSearchPageAllSessionViewModel.Value.HelpTopic = "Create_Find_SQL_Session";
            foreach (SourceType type in FindSQLUtil.AllSourceType())
            {
                SearchPageBaseController controller = new SearchPageBaseController(FContainer, FSearchService, type,this);
                FPageController.Add(controller);
                controller.Initialize();
            }
        }
        public void Run(Group aGroupModel, SourceType aType)
        {
            FSearchService.CurrentServer = aGroupModel;
            var allSessions = FSearchService.GetSearchesOfServer(FSearchService.CurrentServer,aType);
            // The WAF SynchronizingCollection mirrors allSessions and builds a SetDataModel for
            // each Set.
            var sessionsDataModel = new SynchronizingCollection<SetDataModel, Set>(allSessions, (set) => { return new SetDataModel(set); });

            FSearchPageAllSessionViewModel.Value.AllSessions = sessionsDataModel;
            FSearchPageAllSessionViewModel.Value.HeaderTitle = string.Format(C_AllSearches , FindSQLString.SourceTypeToDisplayName(aType));
            var mainService = FContainer.GetExportedValue<IFindSQLMainService>();
            // Setting ContentView is what puts the all-sessions list on screen.
            mainService.ContentView = FSearchPageAllSessionViewModel.Value.View;
        }

        public void Run(Group aGroupModel)
        {
            FSearchService.CurrentServer = aGroupModel;
            foreach (SearchPageBaseController pageController in FPageController)
            {
                pageController.Run(aGroupModel);
            }
            var mainService = FContainer.GetExportedValue<IFindSQLMainService>();
            mainService.ContentView = FSearchHomeViewModel.Value.View;
        }

        /// <summary>
        /// Releases the home view model export and clears the field; any call to AddSearchPageView
        /// or Run(Group) after this dereferences null.
        /// </summary>
        public void Shutdown()
        {
            FContainer.ReleaseExport(FSearchHomeViewModel);
            FSearchHomeViewModel = null;
        }
    }
}
