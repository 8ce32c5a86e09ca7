/*
 * Wires the home, all-servers and all-searches view models to delegate commands and keeps
 * synchronized data-model collections that mirror the search service's servers, searches and
 * recent list. Run has to be called before RunToServersPage and RunToSearchesPage, because only
 * Run creates those collections. Every Run entry point first calls DefineSettingsWhenRun, which
 * clears the previous page's weak listeners and fetches the status-bar object that the total and
 * selection messages write to. Delete and open handlers ask the main service whether the action is
 * allowed, warn if it is not, confirm with the user, then call the search service or add
 * breadcrumb items to the main service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using System.Waf.Applications.Services;

using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using System.Collections.Specialized;

using Group = ZenmeMex.SQLSvr.Domain.FindSQL.Models.Group;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// With the MEF NonShared creation policy, every import or GetExport of this controller gets
    /// its own instance.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class HomeController : Controller
    {
        #region Fields
        /// <summary>
        /// Listeners are registered weakly, so they do not keep the sources they watch alive;
        /// DefineSettingsWhenRun clears them all on each page entry.
        /// </summary>
        private readonly WeakEventHelper FWeakEventHelper = new WeakEventHelper();

        /// <summary>
        /// The container resolves services each time they are needed, so handlers always use the
        /// current exported instance.
        /// </summary>
        private readonly CompositionContainer FContainer;
        private readonly ISearchService FSearchService;
        private Lazy<ISynchronizationService> FISynchronizationService;

        /// <summary>
        /// MEF fills this import after construction, so it cannot be used in the constructor; the
        /// Run methods read it.
        /// </summary>
        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;
        /// <summary>
        /// Lazy view models are created on first access to Value; Initialize is the first method
        /// that forces them.
        /// </summary>
        private readonly Lazy<HomeViewModel> FHomeViewModel;
        private readonly Lazy<FindSQLAllServersViewModel> FAllServerViewModel;
        private readonly Lazy<FindSQLAllSessionsViewModel> FAllSearchesViewModel;

        private readonly Lazy<FindSQLDescViewModel> FFindSQLDescViewModel;

        //Keep SetDataModel which user selects while open Search.
        private SetDataModel FCurrentSetDataModel;

        /// <summary>
        /// Set by DefineSettingsWhenRun; the total and selection status messages depend on it, so
        /// they only work after a Run entry point.
        /// </summary>
        private IDataInformationNotification FStatusBarDataInfo;

        /// <summary>
        /// Each synchronizing collection wraps the Group or Set items of a search-service
        /// collection in data models through a factory; all three are created once, on the first
        /// Run.
        /// </summary>
        private SynchronizingCollection<GroupDataModel, Group> FGroupDataModels;
        private SynchronizingCollection<SetDataModel, Set> FTotalSetDataModels;
        private SynchronizingCollection<SetDataModel, Set> FRecenetCollection;

        /// <summary>
        /// The message service is resolved lazily, the first time a warning or question is shown.
        /// </summary>
        private readonly Lazy<IShowMessageService> FShowMessageSerive;

        /// <summary>
        /// None of these commands is given a can-execute delegate, so they are always enabled and
        /// each handler checks permissions itself.
        /// </summary>
        private readonly DelegateCommand FRequestProfileCmd;
        private readonly DelegateCommand FOpenSessionCommand;
        private readonly DelegateCommand FDeleteSetCommand;
        private readonly DelegateCommand FDeleteGroupCommand;
        private readonly DelegateCommand FShowRenameSetCommand;
        private readonly DelegateCommand FHideRenameSetCommand;
        private readonly DelegateCommand FOpenSetCommand;
        private readonly DelegateCommand FShowAllServersCommand;
        private readonly DelegateCommand FShowAllSearchesCommand;
        //friendly name context mutex 
        private readonly DelegateCommand FShowContextMutextCommand;

        private readonly DelegateCommand FServerContextMuteOpeningCommand; //For ContextMenuOpening  

        private readonly DelegateCommand FDeleteSelectedGroupFromAllServerView;
        private readonly DelegateCommand FOpenSelectedGroupFromAllServersView;
        private readonly DelegateCommand FDeleteSelectedSessionFromAllSessionsView;
        private readonly DelegateCommand FOpenSelectedSessionFromAllSessionsView;
        #endregion
        /// <summary>
        /// Stores the injected dependencies and creates all commands. The open-server commands bind
        /// to the object overload of OpenServer, because only that overload fits a command handler
        /// taking one argument.
        /// </summary>
        [ImportingConstructor]
        public HomeController(CompositionContainer aContainer, ISearchService aSearchService,
            Lazy<HomeViewModel> aHomeViewModel,
            Lazy<FindSQLAllServersViewModel> aAllServerViewModel,
            Lazy<FindSQLAllSessionsViewModel> aHomePageAllSessionsViewModel,
            Lazy<FindSQLDescViewModel> aDescViewModel)
        {
            FContainer = aContainer;
            FSearchService = aSearchService;
            FHomeViewModel = aHomeViewModel;
            FAllServerViewModel = aAllServerViewModel;
            FAllSearchesViewModel = aHomePageAllSessionsViewModel;
            FFindSQLDescViewModel = aDescViewModel;

            FHideRenameSetCommand = new DelegateCommand(HideRename);
            FShowRenameSetCommand = new DelegateCommand(ShowRename);
            FOpenSetCommand = new DelegateCommand(OpenSetFromRecentList);

            FRequestProfileCmd = new DelegateCommand(RequestProfile);
            FOpenSessionCommand = new DelegateCommand(OpenServer);
            FDeleteSetCommand = new DelegateCommand(DeleteSet);
            FShowAllSearchesCommand = new DelegateCommand(ShowAllSearchesInHomePageCommand);
            FDeleteGroupCommand = new DelegateCommand(DeleteGroup);
            FShowAllServersCommand = new DelegateCommand(ShowAllServersCommand);

            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
            FShowContextMutextCommand = new DelegateCommand(RaiseCanDeleteSetCommand);
            FServerContextMuteOpeningCommand = new DelegateCommand(MenuContextOpeningCommand);
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
            FDeleteSelectedGroupFromAllServerView = new DelegateCommand(DeleteSelectGroups);
            FDeleteSelectedSessionFromAllSessionsView = new DelegateCommand(DeleteSelectedSessions);
            FOpenSelectedGroupFromAllServersView = new DelegateCommand(OpenServer);
            FOpenSelectedSessionFromAllSessionsView = new DelegateCommand(OpenSetFromAllSessionsView);
        }

        #region Private Methods

       
        /// <summary>
        /// A null argument is allowed so that callers can handle null themselves; otherwise the
        /// concrete FindSQLMainService decides from the set's ID whether OpenSearch is allowed.
        /// </summary>
        private bool CanOpenSet(object arg)
        {
            SetDataModel model = arg as SetDataModel;
            return model == null || FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.OpenSearch, ((BaseSet)model.Set).ID);
        }

        /// <summary>
        /// Ignores its argument and checks the item that currently has focus in the all-searches
        /// view.
        /// </summary>
        private bool CanOpenSetFromAllSessionsView(object arg)
        {
            return CanOpenSet(FAllSearchesViewModel.Value.FocusSetDataModel);
        }

        /// <summary>
        /// Bound to the context-menu opening command, so the delete command's can-execute state is
        /// re-queried each time the menu opens.
        /// </summary>
        private void RaiseCanDeleteSetCommand()
        {
           FDeleteSetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Same rule as CanOpenSet: null passes, and any other item is checked for DeleteSearch
        /// against its set ID.
        /// </summary>
        private bool CanDeleteSet(SetDataModel selectItem)
        {
           return selectItem == null || FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.DeleteSearch, ((BaseSet)selectItem.Set).ID);
        }

        /// <summary>
        /// A null or empty list returns true. Otherwise it stops at the first denied search: with
        /// three selected and the second denied, it returns false without checking the third.
        /// </summary>
        private bool CanDeleteSelectedSessions(ObservableCollection<SetDataModel> aSessionList)
        {
           if (aSessionList != null && aSessionList.Count > 0)
           {
              foreach (SetDataModel t in aSessionList)
              {
                 if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.DeleteSearch, ((BaseSet)t.Set).ID))
                 {
                    return false;
                 }
              }
           }
           return true;
        }

        /// <summary>
        /// According to whether search UI opened, endisable search UIs open
        /// </summary>
        private void Endisable()
        {
            // Makes bound controls re-query whether the open-set command can run.
            FOpenSetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Show wait cursor 
        /// </summary>
        private void ShowWaitCursor()
        {
           // The cursor service is resolved on each call instead of being cached.
           ISynchroniseCursorService exportedValue = FContainer.GetExportedValue<ISynchroniseCursorService>();
           exportedValue.ShowWaitCursor(true);
        }

        /// <summary>
        /// Hide wait cursor  
        /// </summary>
        private void HideWaitCursor()
        {
            ISynchroniseCursorService exportedValue = FContainer.GetExportedValue<ISynchroniseCursorService>();
            exportedValue.HideWaitCursor();
        }

        /// <summary>
        /// For open Friendly name context menu
        /// </summary>
        /// <param name="aData"></param>
        private void MenuContextOpeningCommand(object aData)
        {
        }

        /// <summary>
        /// A list is checked item by item and fails at the first server whose connection profile is
        /// denied DeleteServerGroup. A single GroupDataModel is checked alone. Any other argument,
        /// including null, returns true, so the caller decides what to do with it.
        /// </summary>
        private bool CanDeleteGroup(object arg)
        {
            if (arg is IList<GroupDataModel>)
            {
                ObservableCollection<GroupDataModel> list = arg as ObservableCollection<GroupDataModel>;
                foreach (GroupDataModel model in list)
                {
                    if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.DeleteServerGroup, model.Group.ConnecitonProfile))
                    {
                        return false;
                    }
                }
                return true;
            }
            GroupDataModel model1 = arg as GroupDataModel;
            if (model1 != null)
            {
                return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.DeleteServerGroup, model1.Group.ConnecitonProfile);
            }
            return true;
        }

        /// <summary>
        /// Show all servers
        /// </summary>
        private void ShowAllServersCommand()
        {

            // Add a BreadcrumbItemHost for All Servers.
            IFindSQLMainService aMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            // The breadcrumb is keyed by the enum name of its type, and the shared two-item child
            // list lets the user switch between the two view-all pages.
            BreadcrumbItemHost wItemHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllServers), BreadcrumbItemType.AllServers.ToString());
            aMainService.AddBreadcrumbItem(wItemHost, false, BreadcrumbChildListForViewAll());
        }

        /// <summary>
        /// Show all searches.
        /// </summary>
        private void ShowAllSearchesInHomePageCommand()
        {
            // Add a BreadcrumbItemHost for All Searches.
            IFindSQLMainService aMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            // Same as ShowAllServersCommand except for the title and type key, and it uses the
            // same child list.
            BreadcrumbItemHost wItemHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllSearches), BreadcrumbItemType.AllSearches.ToString());
            aMainService.AddBreadcrumbItem(wItemHost, false, BreadcrumbChildListForViewAll());
        }

        /// <summary>
        /// A new collection is built on every call, so no two breadcrumbs share a child list
        /// instance.
        /// </summary>
        private ObservableCollection<BreadcrumbItemHost> BreadcrumbChildListForViewAll()
        {
            // Both of the AllSearches and AllServers should add child bread crmb item host.
            return new ObservableCollection<BreadcrumbItemHost> 
            {
                new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllSearches), BreadcrumbItemType.AllSearches.ToString()),
                new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllServers), BreadcrumbItemType.AllServers.ToString())
            };
        }

        /// <summary>
        /// Set rename mode to show textbox
        /// </summary>
        /// <param name="aData"></param>
        private void ShowRename(object aData)
        {
            // Only a SetDataModel turns on rename mode; any other argument is ignored.
            SetDataModel data = aData as SetDataModel;
            if (data != null)
            {
                data.IsRenameMode = true;
            }
        }

        /// <summary>
        /// Hide textbox and save new set name
        /// </summary>
        /// <param name="aData"></param>
        private void HideRename(object aData)
        {
            // Rename mode ends before validation, so the text box closes even when the name is
            // refused. An empty name triggers a warning and is restored from BackUpSetName, and
            // the search service is not called.
            SetDataModel data = aData as SetDataModel;
            if (data != null)
            {
                data.IsRenameMode = false;

                if (string.IsNullOrEmpty(data.SetName))
                {
                    IShellService exportedValue = FContainer.GetExportedValue<IShellService>();
                    FShowMessageSerive.Value.ShowWarning(exportedValue.ShellView, "Warning", rcString.SearchNameEmpty);
                    data.SetName = ((BaseSet)data.Set).BackUpSetName;
                    return;
                }
                FSearchService.RenameSearch(data.Set);
            }
        }

        /// <summary>
        /// Delete server 
        /// </summary>
        /// <param name="aData"></param>
        private void DeleteGroup(object aData)
        {
            // The permission check comes before the confirmation, so a denied delete never asks
            // the user anything. The server total is refreshed even when the user answers No or
            // the argument is not a GroupDataModel.
            IShellService exportedValue = FContainer.GetExportedValue<IShellService>();
            if (!CanDeleteGroup(aData))
            {
                FShowMessageSerive.Value.ShowWarning(exportedValue.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentDeleteServer);
                return;
            }
            if ((aData is GroupDataModel) && FShowMessageSerive.Value.ShowYesNoQuestion(exportedValue.ShellView, "Delete Selected Server", "The selected server will be deleted. Do you want to continue?"))
            {
                try
                {
                    // The wait cursor is shown inside try, and finally hides it even if
                    // DeleteServer throws.
                    ShowWaitCursor();
                    FSearchService.DeleteServer(((GroupDataModel)aData).Group);
                }
                finally
                {
                    HideWaitCursor();
                }
            }
            ShowTotalServicesMessage();
        }

        /// <summary>
        /// Multi-select delete from the all-servers view. A denied server anywhere in the selection
        /// cancels the whole batch with a warning, and the total is only refreshed when the batch
        /// was not refused.
        /// </summary>
        private void DeleteSelectGroups(object aData)
        {
           IShellService exportedValue = FContainer.GetExportedValue<IShellService>();
           ObservableCollection<GroupDataModel> aGroupList = aData as ObservableCollection<GroupDataModel>;
           if (!CanDeleteGroup(aGroupList))
           {
              FShowMessageSerive.Value.ShowWarning(exportedValue.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentDeleteServer);
           }
           else
           {
              if (aGroupList != null && aGroupList.Count > 0)
              {
                 string wMessage = "The selected server{0} will be deleted. Do you want to continue?";
                 string wCaption = "Delete Selected Server{0}";
                 // A count of two or more inserts the suffix, and one item inserts an empty
                 // string.
                 wMessage = aGroupList.Count > 1 ? string.Format(wMessage, "es") : string.Format(wMessage, "");
                 wCaption = aGroupList.Count > 1 ? string.Format(wCaption, "es") : string.Format(wCaption, "");
                 if (FShowMessageSerive.Value.ShowYesNoQuestion(exportedValue.ShellView, wCaption, wMessage))
                 {
                    // Clones are gathered into a separate list before deleting, so the delete loop
                    // never iterates the selection collection itself while deletions run.
                    ObservableCollection<Group> wGroupList = new ObservableCollection<Group>();
                    foreach (GroupDataModel group in aGroupList)
                    {
                       wGroupList.Add(group.Group.Clone());
                    }
                    try
                    {
                       ShowWaitCursor();
                       foreach (Group t in wGroupList)
                       {
                          FSearchService.DeleteServer(t);
                       }
                    }
                    finally
                    {
                       HideWaitCursor();
                    }
                 }
              }
              ShowTotalServicesMessage();
           }
        }

        /// <summary>
        /// Delete set 
        /// </summary>
        /// <param name="aData"></param>
        private void DeleteSet(object aData)
        {
            // A null or non-SetDataModel argument passes CanDeleteSet, skips the delete and only
            // refreshes the search total.
            SetDataModel data = aData as SetDataModel; 

            if (!CanDeleteSet(data))
            {
                IShellService exportedValue = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(exportedValue.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
                return;
            }
            if (data != null)
            {
                IShellService wServie = FContainer.GetExportedValue<IShellService>();
                if (FShowMessageSerive.Value.ShowYesNoQuestion(wServie.ShellView, "Delete Selected Search", "The selected search will be deleted. Do you want to continue?"))
                {
                    try
                    {
                        // Hiding the cursor in finally keeps it from staying in wait mode if
                        // DeleteSearch throws.
                        ShowWaitCursor();
                        FSearchService.DeleteSearch(data.Set);
                    }
                    finally
                    {
                        HideWaitCursor();
                    }
                }
            }
            ShowTotalSearchesMessage();
        }


        /// <summary>
        /// Multi-select delete from the all-searches view; it returns early, without refreshing the
        /// total, when any selected search is denied.
        /// </summary>
        private void DeleteSelectedSessions(object aData)
        {
           IShellService wServie = FContainer.GetExportedValue<IShellService>();
           ObservableCollection<SetDataModel> aSessionList = aData as ObservableCollection<SetDataModel>;
           if (!CanDeleteSelectedSessions(aSessionList))
           {
              FShowMessageSerive.Value.ShowWarning(wServie.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
              return;
           }
           if (aSessionList != null && aSessionList.Count > 0)
           {
              string wMessage = "The selected search{0} will be deleted. Do you want to continue?";
              string wCaption = "Delete Selected Search{0}";
              // With two selected searches, the message reads "The selected searches will be
              // deleted..." and the caption reads "Delete Selected Searches".
              wMessage = aSessionList.Count > 1 ? string.Format(wMessage, "es") : string.Format(wMessage, "");
              wCaption = aSessionList.Count > 1 ? string.Format(wCaption, "es") : string.Format(wCaption, "");
              if (FShowMessageSerive.Value.ShowYesNoQuestion(wServie.ShellView, wCaption, wMessage))
              {
                 // The sets are cloned into their own list first, so deleting does not iterate the
                 // selection collection as it changes.
                 ObservableCollection<Set> wTempList = new ObservableCollection<Set>();
                 foreach (SetDataModel t in aSessionList)
                 {
                    wTempList.Add(t.Set.Clone());
                 }
                 try
                 {
                    ShowWaitCursor();
                    foreach (Set t in wTempList)
                    {
                       FSearchService.DeleteSearch(t);
                    }
                 }
                 finally
                 {
                    HideWaitCursor();
                 }
              }
           }
           ShowTotalSearchesMessage();
        }

        private void OpenSetFromRecentList(object aData)
        {
            SetDataModel tempSearch = aData as SetDataModel;
            // Finds the recent-list entry that is the same instance as the argument. Single throws
            // if no entry matches, which also happens for a null argument, because every entry is
            // built by the factory in Run.
            SetDataModel wSearchModel = FRecenetCollection.Single((SetDataModel search) => object.ReferenceEquals(search, tempSearch));
            // The recent list goes along as the sibling list for the breadcrumb path.
            OpenSearchUI(wSearchModel, FRecenetCollection);
        }


        private void OpenSetFromAllSessionsView(object aData)
        {
           // Opens whichever search has focus, ignores the command argument, and uses the full
           // search list as the siblings.
           OpenSearchUI(FAllSearchesViewModel.Value.FocusSetDataModel, FTotalSetDataModels);
        }

        /// <summary>
        /// Open search UI
        /// </summary>
        /// <param name="aSelectItem"></param>
        /// <param name="aSubSearchList"></param>
        private void OpenSearchUI(SetDataModel aSelectItem, IEnumerable<SetDataModel> aSubSearchList)
        {
            // A denied open shows a concurrency warning and stops; a null item passes this check
            // and is stopped by the null test below.
            if (!CanOpenSet(aSelectItem))
            {
                IShellService exportedValue = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(exportedValue.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentOpenSearch);
                return;
            }
            if ((aSelectItem != null) && FindSQLCommon.CheckWetherAllowOpenSearch(aSelectItem, FContainer))
            {
                bool? nullable = aSelectItem.Set.OutDated;
                // Equivalent to OutDated == true: both null and false take the normal open path.
                if ((nullable.GetValueOrDefault() == true) && nullable.HasValue)
                {
                    IConversionService exportedValue = FContainer.GetExportedValue<IConversionService>();
                    // Outdated searches go to the conversion service, which gets this method as
                    // the callback, so the service can re-enter the open path once it is done.
                    exportedValue.Convert(aSelectItem, aSubSearchList, new Action<SetDataModel, IEnumerable<SetDataModel>>(OpenSearchUI));
                }
                else
                {
                    // Remembers which search the user opened.
                    FCurrentSetDataModel = aSelectItem;
                    // Add all breadcrumb items for current search.
                    IFindSQLMainService f = FContainer.GetExportedValue<IFindSQLMainService>();
                    BreadcrumbItemHost[] wItemHosts = null;
                    ObservableCollection<BreadcrumbItemHost> wChildList = null;
                    // Exactly one server must own the search; Single throws if none or more than
                    // one match.
                    GroupDataModel group = FGroupDataModels.Single(g => FindSQLCommon.IsSearchBelongToServer(g.Group, aSelectItem.Set));
                    // Builds the breadcrumb chain and its child list through out parameters and
                    // adds them as one range.
                    BreadcrumbUtils.ViewDashboard(BreadcrumbItemType.AllSearchesOfAServer, FGroupDataModels, group, aSubSearchList, aSelectItem, out wItemHosts, out wChildList);
                    f.AddRangeBreadcrumbItem(wItemHosts, true, wChildList);
                }
            }
        }

        /// <summary>
        /// Open server, show selected server's all sessions.
        /// </summary>
        /// <param name="aData">Selected GroupDataModel.</param>
        private void OpenServer(object aData)
        {
            GroupDataModel groupDataModel = aData as GroupDataModel;
            if (groupDataModel != null)
            {
                // The live Group is looked up from the search service by ID, not taken from the
                // data model's own Group.
                OpenServer(CollectionUtils.Single(FSearchService.Servers, groupDataModel.Group.ID));
            }
        }

        /// <summary>
        /// Open server, show selected server's all sessions.
        /// </summary>
        /// <param name="aGroup">Selected searchgroup.</param>
        private void OpenServer(Group aGroup)
        {
            // A null group is ignored. FindGroupDataModel can return null when the group is not in
            // the synchronized server list.
            if (aGroup != null)
            {
                IFindSQLMainService aMainService = FContainer.GetExportedValue<IFindSQLMainService>();

                BreadcrumbItemHost wItemHost = null;
                ObservableCollection<BreadcrumbItemHost> wChildList = null;
                BreadcrumbUtils.ViewAllSearchesOfAServer(FGroupDataModels, FindGroupDataModel(aGroup), out wItemHost, out wChildList);
                aMainService.AddBreadcrumbItem(wItemHost, true, wChildList);
            }
        }

        /// <summary>
        /// Request a new profile to create a new connection
        /// </summary>
        private void RequestProfile()
        {
            // The selection controller is created inside try, and the export is released in
            // finally whether the dialog is cancelled, confirmed or throws.
            Lazy<SelectConntionController> wLazySelectConntionController = FContainer.GetExport<SelectConntionController>();
            try
            {
                SelectConntionController wSelectConntionController = wLazySelectConntionController.Value;

                // Only a true result from Run, the confirmed dialog, goes on to open or create a
                // server.
                if (wSelectConntionController.Run())
                {
                    Group wSelectGroup = null;
                    if (FSearchService.Servers != null)
                    {
                        // The first existing server whose connection profile equals the selected
                        // one is reused instead of being added again.
                        foreach (Group group in FSearchService.Servers)
                        {
                            if (group.ConnecitonProfile.Equals(wSelectConntionController.SelectedProfile))
                            {
                                wSelectGroup = group;
                                break;
                            }
                        }
                    }

                    if (wSelectGroup != null)
                    {
                        OpenServer(wSelectGroup);
                    }
                    else
                    {
                        // A new server is added and the group returned by AddServer is used. If
                        // the synchronized list does not hold its data model yet,
                        // FindGroupDataModel gives null and the object overload of OpenServer does
                        // nothing.
                        Group wTempGroup = new Group(wSelectConntionController.SelectedProfile);
                        wTempGroup = FSearchService.AddServer(wTempGroup);
                        OpenServer((object)FindGroupDataModel(wTempGroup));
                    }
                }
            }
            finally
            {
                FContainer.ReleaseExport(wLazySelectConntionController);
            }
        }

        /// <summary>
        /// Find group data model in dashboard.
        /// </summary>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private GroupDataModel FindGroupDataModel(Group aModel)
        {
            // Linear search using GroupDataModel.Equals against a probe wrapped around the group;
            // returns null when nothing matches.
            GroupDataModel tempDataModel = null;
            var wSearchGroupDataModel = new GroupDataModel(aModel);
            foreach (GroupDataModel groupDataModel in FGroupDataModels)
            {
                if (groupDataModel.Equals(wSearchGroupDataModel))
                {
                    tempDataModel = groupDataModel;
                    break;
                }
            }
            return tempDataModel;
        }

        /// <summary>
        /// Set total session data model when session name was modified
        /// </summary>
        /// <param name="aModel"></param>
        private void ModifySetName(Set aModel)
        {
            // IndexOf matches through a probe data model; -1, meaning not present, leaves the list
            // unchanged.
            int TempIndex = FTotalSetDataModels.IndexOf(new SetDataModel(aModel));
            if (TempIndex >= 0)
            {
                FTotalSetDataModels[TempIndex].SetName = aModel.SetName;
            }
        }

        /// <summary>
        /// According  set  to get set data model from total session list for rename
        /// </summary>
        /// <param name="aSetModel"></param>
        /// <returns></returns>
        private SetDataModel GetDataModelFromToltalList(Set aSetModel)
        {
            // Same probe-and-Equals lookup as FindGroupDataModel, over the full search list;
            // returns null if absent.
            SetDataModel tempDataModel = null;
            SetDataModel wSearchSetDataModel = new SetDataModel(aSetModel);
            foreach (SetDataModel wSetDataModel in FTotalSetDataModels)
            {
                if (wSetDataModel.Equals(wSearchSetDataModel))
                {
                    tempDataModel = wSetDataModel;
                    break;
                }
            }
            return tempDataModel;
        }

        /// <summary>
        /// Update RecenetCollection property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FRecenetCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add, Remove and Reset can change the count, so only these update the visibility
            // of the recent list.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    HomeViewModel homeViewModel = FHomeViewModel.Value;
     
                    // Visible only when at least one recent search exists; an empty or missing
                    // collection hides the list.
                    homeViewModel.IsRecentListVisible = (FRecenetCollection != null && FRecenetCollection.Count > 0);
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }

        private void ShowTotalServicesMessage()
        {
            // HasElement guards the count, so an empty or missing server list reports 0; with four
            // servers the formatted message gets 4.
            int totalServer = CollectionUtils.HasElement(FGroupDataModels) ? FGroupDataModels.Count : 0;
            FStatusBarDataInfo.SendTotalDataInformation(string.Format(rcString.StatusBar_NumberOfTotalServer, totalServer));
        }

        void AllSearches_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           // Once every search has loaded, the handler unsubscribes itself and posts the final
           // total. RunToSearchesPage also calls it directly with null event args, which are never
           // read.
           if (FSearchService.Searches.AllItemLoaded)
           {
               FWeakEventHelper.RemoveWeakEventListener(((INotifyPropertyChanged)sender), AllSearches_PropertyChanged);

              ShowTotalSearchesMessage();
           }
        }

        private void ShowTotalSearchesMessage()
        {
           // Reports 0 when the list is empty or missing; otherwise it counts through LINQ.
           int totalSearch = CollectionUtils.HasElement(FAllSearchesViewModel.Value.AllSessions) ? FAllSearchesViewModel.Value.AllSessions.Count() : 0;
           FStatusBarDataInfo.SendTotalDataInformation(string.Format(rcString.StatusBar_NumberOfTotalSearch, totalSearch));
        }

        #endregion
        #region IController Members

        public void Initialize()
        {
            // Each command instance is handed to the view models that display it, and
            // FRequestProfileCmd also backs the description page's start command.
            FHomeViewModel.Value.RequestProfileCmd = FRequestProfileCmd;
            FHomeViewModel.Value.OpenGroupCommand = FOpenSessionCommand;
            FHomeViewModel.Value.DeleteSetCommand = FDeleteSetCommand;
            FHomeViewModel.Value.DeleteGroupCommand = FDeleteGroupCommand;
            FHomeViewModel.Value.ShowRenameCommand = FShowRenameSetCommand;
            FHomeViewModel.Value.OpenSetCommmad = FOpenSetCommand;
            FHomeViewModel.Value.OpenAllServerCommand = FShowAllServersCommand;
            FHomeViewModel.Value.ContextMenuOpenCommand = FShowContextMutextCommand;
            FHomeViewModel.Value.ServerContextMenuOpeningCommand = FServerContextMuteOpeningCommand;
            FHomeViewModel.Value.ShowAllRecentSessions = FShowAllSearchesCommand;

            FAllServerViewModel.Value.DeleteSelectedGroup = FDeleteSelectedGroupFromAllServerView;
            FAllServerViewModel.Value.OpenSelectedGroupFromAllServersView = FOpenSelectedGroupFromAllServersView;

            FAllSearchesViewModel.Value.DeleteSelectedSession = FDeleteSelectedSessionFromAllSessionsView;
            FAllSearchesViewModel.Value.OpenSelectedSession = FOpenSelectedSessionFromAllSessionsView;

            FAllSearchesViewModel.Value.HeaderTitle = rcString.Breadcrumb_AllSearches;
            // Help topic key used for the all-searches page.
            FAllSearchesViewModel.Value.HelpTopic = "Find_SQL_Homepage";

            FFindSQLDescViewModel.Value.StartFindSQLComand = FRequestProfileCmd;
        }

        private void DefineSettingsWhenRun()
        {
           // Clearing the listeners before each page registers its own keeps handlers from an
           // earlier page from firing.
           FWeakEventHelper.Clear();
            // Fetches the status-bar information object again each time a page is entered.
            FStatusBarDataInfo = FMainService.StatusBarNotificationService.RequestCurrentDataInformation();
        }

        public void RunToServersPage()
        {
            DefineSettingsWhenRun();

            FMainService.ContentView = FAllServerViewModel.Value.View;
            // The all-servers view shares the same synchronized server collection as the home
            // page.
            FAllServerViewModel.Value.Groups = FGroupDataModels;
            // The selected-server count in the status bar follows changes to the selection.
            FWeakEventHelper.AddWeakEventListener(FAllServerViewModel.Value.SelectGroupDataModels, AllServerViewModel_SelectedServers_CollectionChanged);
            ShowTotalServicesMessage();
        }

        public void RunToSearchesPage()
        {
            DefineSettingsWhenRun();

            //Resume progress bar, others sessions will keep suspend state. 
            FMainService.StatusBarNotificationService.ResumeProgress(ProgressKey.Parse(FindSQLCommand.ViewAllSessions.ToString()));
            // Setting null first makes the next assignment a change from null, not a repeat of the
            // same collection.
            FAllSearchesViewModel.Value.AllSessions = null;
            FAllSearchesViewModel.Value.AllSessions = FTotalSetDataModels;
            FMainService.ContentView = FAllSearchesViewModel.Value.View;

            // Starts loading all searches. If loading has not finished when the call returns, the
            // total is posted later by the property-changed listener.
            FSearchService.LoadAllSearches();
            FWeakEventHelper.AddWeakEventListener(FAllSearchesViewModel.Value.SelectSetDataModels, AllSessionsViewModel_SelectedSearches_CollectionChanged);

            if (!FSearchService.Searches.AllItemLoaded)
            {
                FWeakEventHelper.AddWeakEventListener(FSearchService.Searches, AllSearches_PropertyChanged);
            }
            else
            {
                // Already loaded, so the total is posted at once through the same handler.
                AllSearches_PropertyChanged(FSearchService.Searches, null);
            }
        }
        public void Run()
        {
            DefineSettingsWhenRun();
       
            //Create the synchronized collections for servers, searches and recent searches
            if (FGroupDataModels == null)
            {
                FGroupDataModels = new SynchronizingCollection<GroupDataModel, Group>(FSearchService.Servers,
                    serverModel => new GroupDataModel(serverModel));

                FTotalSetDataModels = new SynchronizingCollection<SetDataModel, Set>(FSearchService.Searches,
                                                                                    searchModel => new SetDataModel(searchModel, FShowRenameSetCommand, FHideRenameSetCommand, FOpenSetCommand));
                FRecenetCollection = new SynchronizingCollection<SetDataModel, Set>(FSearchService.RecentList,
                                                                                    searchModel => new SetDataModel(searchModel, FShowRenameSetCommand, FHideRenameSetCommand, FOpenSetCommand));
                FHomeViewModel.Value.Groups = FGroupDataModels;
                FHomeViewModel.Value.RecentList = FRecenetCollection;

                FAllSearchesViewModel.Value.AllSessions = FTotalSetDataModels;
            }
            // Re-registered on every Run because DefineSettingsWhenRun has just cleared all
            // listeners.
            FWeakEventHelper.AddWeakEventListener(FRecenetCollection, FRecenetCollection_CollectionChanged);
          
            // With no servers the description page is shown instead of the home page, and its
            // start command requests a profile.
            if (CollectionUtils.HasElement(FGroupDataModels))
            {
                FMainService.ContentView = FHomeViewModel.Value.View;
                FHomeViewModel.Value.IsRecentListVisible = CollectionUtils.HasElement(FRecenetCollection);
            }
            else
            {
                FMainService.ContentView = FFindSQLDescViewModel.Value.View;
            }
        }

        private void AllServerViewModel_SelectedServers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
           // Posts the current count of selected servers whenever the selection changes.
           FStatusBarDataInfo.SendSelectedDataInformation(string.Format(rcString.StatusBar_NumberOfSelectedServer, FAllServerViewModel.Value.SelectGroupDataModels.Count));
        }

        private void AllSessionsViewModel_SelectedSearches_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
           // Posts the current count of selected searches whenever the selection changes.
           FStatusBarDataInfo.SendSelectedDataInformation(string.Format(rcString.StatusBar_NumberOfSelectedSearch, FAllSearchesViewModel.Value.SelectSetDataModels.Count));
        }

        public void Shutdown()
        {
            // Releases the export of the home view model back to the container.
            FContainer.ReleaseExport(FHomeViewModel);
        }
        #endregion
    }
}
