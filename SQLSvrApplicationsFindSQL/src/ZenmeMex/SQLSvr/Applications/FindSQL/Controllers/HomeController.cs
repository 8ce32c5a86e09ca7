/*
 * Runs the FindSQL home screen. It builds commands and hands them to the home, all-servers,
 * all-searches and description view models. It also mirrors the search service's server, search
 * and recent lists into data-model collections that those views bind to. Initialize must run
 * before Run, because Initialize creates those collections, and Run, the open commands and the
 * lookups all read them. Opening a server or a search becomes breadcrumb items passed to the main
 * service. Deletes, renames and new servers go to the search service, and deletes first pass a
 * permission check on the main service and a yes/no question.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.Common.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Applications.Services;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
	/// <summary>
	/// Non-shared MEF part, so every import gets its own controller, with its own commands and
	/// mirrored collections.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	internal class HomeController : Controller
	{
		/// <summary>
		/// Resolved lazily from the container in the constructor; EngineRequestSync uses it to tell
		/// whether the caller is on the UI thread.
		/// </summary>
		private Lazy<ISynchronizationService> FISynchronizationService;
		private readonly CompositionContainer FContainer;
		private readonly ISearchService FSearchService;
		private readonly Lazy<HomeViewModel> FHomeViewModel;
		private readonly Lazy<FindSQLAllServersViewModel> FALLServerViewModel;
		private readonly Lazy<FindSQLAllSessionsViewModel> FHomePageAllSessionsViewModel;
		private readonly Lazy<FindSQLDescViewModel> FFindSQLDescViewModel;
	   

		private const string C_Prop_AllSessions = "All Searches in ";
		/// <summary>
		/// Written by OpenSearchUI with the search that was just opened.
		/// </summary>
		private SetDataModel FCurrentSetDataModel;
		/// <summary>
		/// Built in Initialize from the search service's Servers; null until Initialize has run, so
		/// Run, OpenSearchUI and FindGroupDataModel need Initialize first.
		/// </summary>
		private SynchronizingCollection<GroupDataModel, Group> FGroupDataModels;
		/// <summary>
		/// Mirror of the search service's Searches, shown in the all-searches view and searched by
		/// ModifySetName and GetDataModelFromToltalList.
		/// </summary>
		private SynchronizingCollection<SetDataModel, Set> FTotalSetDataModels;
		/// <summary>
		/// Mirror of the search service's RecentList; Initialize subscribes to its changes to keep
		/// the home view's recent-list visibility current.
		/// </summary>
		private SynchronizingCollection<SetDataModel, Set> FRecenetCollection;
		private readonly Lazy<IShowMessageService> FShowMessageSerive;

		/// <summary>
		/// Each command is built with an execute action only; the permission checks run inside the
		/// actions, which show a warning and stop when an action is refused.
		/// </summary>
		private readonly DelegateCommand FRequestProfileCmd;
		private readonly DelegateCommand FOpenSessionCommand;

		private readonly DelegateCommand FDeleteSetCommand;
		private readonly DelegateCommand FDeleteGroupCommand;
		private readonly DelegateCommand FShowRenameSetCommand;
		private readonly DelegateCommand FHideRenameSetCommand;
		private readonly DelegateCommand FOpenSetCommand;
		private readonly DelegateCommand FShowAllServerCommand;
		private readonly DelegateCommand FShowAllSessionsInHomePage;
		private readonly DelegateCommand FShowContextMutextCommand;
		private readonly DelegateCommand FServerContextMuteOpeningCommand;

		//commands in new version
		private readonly DelegateCommand FDeleteSelectedGroupFromAllServerView;
		private readonly DelegateCommand FOpenSelectedGroupFromAllServersView;
		private readonly DelegateCommand FDeleteSelectedSessionFromAllSessionsView;
		private readonly DelegateCommand FOpenSelectedSessionFromAllSessionsView;

		/// <summary>
		/// Only stores the imports and creates commands; the view models are Lazy and not read
		/// here, so building the controller does not create any views.
		/// </summary>
		[ImportingConstructor]
		public HomeController(CompositionContainer aContainer, ISearchService aSearchService,
							Lazy<HomeViewModel> aHomeViewModel, Lazy<FindSQLAllServersViewModel> aAllServerViewModel,
							Lazy<FindSQLAllSessionsViewModel> aHomePageAllSessionsViewModel, Lazy<FindSQLDescViewModel> aDescViewModel)
		{
			FContainer = aContainer;
			FSearchService = aSearchService;
			FHomeViewModel = aHomeViewModel;
			FALLServerViewModel = aAllServerViewModel;
			FHomePageAllSessionsViewModel = aHomePageAllSessionsViewModel;
			FFindSQLDescViewModel = aDescViewModel;


			FHideRenameSetCommand = new DelegateCommand(HideRename);
			FShowRenameSetCommand = new DelegateCommand(ShowRename);
			FOpenSetCommand = new DelegateCommand(OpenSetFromRecentList);
			FRequestProfileCmd = new DelegateCommand(RequestProfile);
			FOpenSessionCommand = new DelegateCommand(OpenServer);
			FDeleteSetCommand = new DelegateCommand(DeleteSet);
			FShowAllSessionsInHomePage = new DelegateCommand(ShowAllSearchesInHomePageCommand);
			FDeleteGroupCommand = new DelegateCommand(DeleteGroup);
			FShowAllServerCommand = new DelegateCommand(ShowAllServersCommand);
			FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
			FShowContextMutextCommand = new DelegateCommand(RaiseCanDeleteSetCommand);
			FServerContextMuteOpeningCommand = new DelegateCommand(MenuContextOpeningCommand);

			FISynchronizationService = aContainer.GetExport<ISynchronizationService>();

			//handle commands in news view.
			FDeleteSelectedGroupFromAllServerView = new DelegateCommand(DeleteSelectGroups);
			FDeleteSelectedSessionFromAllSessionsView = new DelegateCommand(DeleteSelectedSessions);
			// Shares the OpenServer(object) overload with FOpenSessionCommand, so both the home
			// view and the all-servers view open a server the same way.
			FOpenSelectedGroupFromAllServersView = new DelegateCommand(OpenServer);
			FOpenSelectedSessionFromAllSessionsView = new DelegateCommand(OpenSetFromAllSessionsView);
		}

		#region CommandFunctions
		/// <summary>
		/// A null or non-SetDataModel argument counts as allowed, leaving the null check to the
		/// caller; otherwise the main service decides by the search's ID.
		/// </summary>
		private bool CanOpenSet(object arg)
		{
			SetDataModel model = arg as SetDataModel;
			if (model == null)
			{
				return true;
			}

			return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.cmdOpenSearch, model.Set.ID);
		}

		private bool CanOpenSetFromAllSessionsView(object arg)
		{
			return CanOpenSet(FHomePageAllSessionsViewModel.Value.FocusSetDataModel);
		}

		/// <summary>
		/// Bound in Initialize as the context-menu opening command, so opening the menu makes the
		/// delete-search command raise CanExecuteChanged.
		/// </summary>
		private void RaiseCanDeleteSetCommand()
		{
			FDeleteSetCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Null counts as allowed; otherwise the main service must allow a delete for this search's
		/// ID.
		/// </summary>
		private bool CanDeleteSet(SetDataModel selectItem)
		{
			if (selectItem == null)
			{
				return true;
			}
			return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.cmdDeleteSearch, selectItem.Set.ID);
		}

        /// <summary>
        /// A null or empty list passes; a single search that may not be deleted fails the whole
        /// list, so nothing is deleted.
        /// </summary>
        private bool CanDeleteSelectedSessions(ObservableCollection<SetDataModel> aSessionList)
        {
            if (aSessionList != null && aSessionList.Count > 0)
            {
                foreach (SetDataModel item in aSessionList)
                {
                    if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.cmdDeleteSearch, item.Set.ID))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

		private void Endisable()
        {

			FOpenSetCommand.RaiseCanExecuteChanged();
        }

		/// <summary>
		/// Wait-cursor pair; callers call HideWaitCursor in a finally block so the cursor is
		/// restored even when a service call throws.
		/// </summary>
		private void ShowWaitCursor()
		{
			var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
			cursorService.ShowWaitCursor(true);
		}

		private void HideWaitCursor()
		{
			var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
			cursorService.HideWaitCursor();
		}
        #endregion
		private void MenuContextOpeningCommand(object aData)
		{
		}

        /// <summary>
        /// A list passes only if the main service allows a disconnect for every group's connection
        /// profile, and an empty list passes. A single GroupDataModel is checked the same way, and
        /// any other argument, null included, passes.
        /// </summary>
        private bool CanDeleteGroup(object arg)
        {
        	var selectedItems = arg as System.Collections.Generic.IList<GroupDataModel>;
        	if(selectedItems != null)
				{
            var selectedGroups = arg as ObservableCollection<GroupDataModel>;
            foreach (var group in selectedGroups)
            {
                if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.cmdDisConnect, group.Group.ConnecitonProfile))
                {
                    return false;
                }
            }
					return true;
				}
            GroupDataModel model = arg as GroupDataModel;
            if (model != null)
            {
                return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.cmdDisConnect, model.Group.ConnecitonProfile);
            }
            return true;
        }

		#region Show All Views

		
		/// <summary>
		/// Swaps the main content to the all-servers view and gives it the mirrored group
		/// collection.
		/// </summary>
		public void ShowAllServers()
		{
			var mainService = FContainer.GetExportedValue<IFindSQLMainService>();
			mainService.ContentView = FALLServerViewModel.Value.View;
			FALLServerViewModel.Value.Groups = FGroupDataModels;
		}

		/// <summary>
		/// Swaps the main content to the all-searches view, then asks the search service to load
		/// every search.
		/// </summary>
		public void ShowAllSearchesInHomePage()
		{
			var mainService = FContainer.GetExportedValue<IFindSQLMainService>();
			mainService.ContentView = FHomePageAllSessionsViewModel.Value.View;
			FSearchService.LoadAllSearches();
		}

		/// <summary>
		/// Does not change the content itself; it adds an All Servers breadcrumb whose drop-down
		/// offers both view-all entries.
		/// </summary>
		private void ShowAllServersCommand()
		{
			var mainService = FContainer.GetExportedValue<IFindSQLMainService>();

			var allServersItem = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllServers),
				BreadcrumbItemType.AllServers.ToString());
			mainService.AddBreadcrumbItem(allServersItem, false, BreadcrumbChildListForViewAll());
		}

		private void ShowAllSearchesInHomePageCommand()
		{
			var mainService = FContainer.GetExportedValue<IFindSQLMainService>();

			var allSessionItem = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllSearches),
				BreadcrumbItemType.AllSearches.ToString());
			mainService.AddBreadcrumbItem(allSessionItem, false, BreadcrumbChildListForViewAll());
		}

		/// <summary>
		/// Returns a new list each call, holding the All Searches item and then the All Servers
		/// item, used as the drop-down for both view-all breadcrumbs.
		/// </summary>
		private ObservableCollection<BreadcrumbItemHost> BreadcrumbChildListForViewAll()
		{
			var allDummyList = new ObservableCollection<BreadcrumbItemHost>();
			var allServer = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllSearches), BreadcrumbItemType.AllSearches.ToString());
			var allSessions = new BreadcrumbItemHost(new SimpleBreadcrumbItem(rcString.Breadcrumb_AllServers), BreadcrumbItemType.AllServers.ToString());

			allDummyList.Add(allServer);
			allDummyList.Add(allSessions);

			return allDummyList;
		}

		#endregion

		#region HomeControllerAction

		#region RenameSet
		/// <summary>
		/// Turns on in-place editing of a search's name; non-SetDataModel arguments are ignored.
		/// </summary>
		private void ShowRename(object aData)
		{
			SetDataModel model = aData as SetDataModel;
			if (model != null)
			{
				model.IsRenameMode = true;
			}
		}

		/// <summary>
		/// Ends editing. An empty name shows a warning and restores the set's backup name without
		/// calling the service; any other name is saved through RenameSearch.
		/// </summary>
		private void HideRename(object aData )
		{
			SetDataModel setModel = aData as SetDataModel;
			if (setModel != null)
			{
				setModel.IsRenameMode = false;
				if (string.IsNullOrEmpty(setModel.SetName))
				{//error name and rest it to back up name
					var shellService = FContainer.GetExportedValue<IShellService>();
					FShowMessageSerive.Value.ShowWarning(shellService.ShellView, "Warning", rcString.SearchNameEmpty);
					
					setModel.SetName = setModel.Set.BackUpSetName;
				}
				else
				{
					FSearchService.RenameSearch(setModel.Set);
				}
			}
		} 
		#endregion

		#region Delete Group And Search Methods
		/// <summary>
		/// Refused groups get a warning before any question is asked. After the check only a single
		/// GroupDataModel is deleted, so a list argument stops here.
		/// </summary>
		private void DeleteGroup(object aData)
		{
            var shellService = FContainer.GetExportedValue<IShellService>();
            if (!CanDeleteGroup(aData))
            {
                FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentDeleteServer);
                return;
            }
			if (aData is GroupDataModel)
			{
				if (FShowMessageSerive.Value.ShowYesNoQuestion(shellService.ShellView,
					"Delete Selected Server", "The selected server will be deleted. Do you want to continue?"))
				{
					// The finally block hides the wait cursor even if DeleteServer throws.
					try
					{
						ShowWaitCursor();
						
						FSearchService.DeleteServer((aData as GroupDataModel).Group);


					}
					finally
					{
						HideWaitCursor();
					}
				}
			}
		}

		/// <summary>
		/// Deletes several servers from the all-servers view with one confirmation; a null or empty
		/// selection passes the permission check and then does nothing.
		/// </summary>
		private void DeleteSelectGroups(object aData)
		{
            var shellService = FContainer.GetExportedValue<IShellService>();
            var deleteGroups = aData as ObservableCollection<GroupDataModel>;
            if (!CanDeleteGroup(deleteGroups))
            {
                FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentDeleteServer);
                return;
            }
			

			if (deleteGroups != null && deleteGroups.Count > 0)
			{
				// The {0} placeholder gets a plural suffix when more than one server is selected
				// and an empty string otherwise.
				string selectedServerString = "The selected server{0} will be deleted. Do you want to continue?";
				string selectedServerStringHead = "Delete Selected Server{0}";
				selectedServerString = deleteGroups.Count > 1 ? string.Format(selectedServerString, "es") : string.Format(selectedServerString, "");
				selectedServerStringHead = deleteGroups.Count > 1 ? string.Format(selectedServerStringHead, "es") : string.Format(selectedServerStringHead, "");
				if (FShowMessageSerive.Value.ShowYesNoQuestion(shellService.ShellView, selectedServerStringHead, selectedServerString))
				{
					// Clones each group before deleting, so the loop runs over a list this method
					// owns rather than the view's selection, which removing servers may change.
					ObservableCollection<Group> groupds = new ObservableCollection<Group>();
					foreach (var groupModel in deleteGroups)
					{
						groupds.Add(groupModel.Group.Clone());
					}
					try
					{
						ShowWaitCursor();
						foreach (var groupModel in groupds)
						{
							FSearchService.DeleteServer(groupModel);
						}
					}
					finally
					{
						HideWaitCursor();
					}

				}
			}
		}

		/// <summary>
		/// Permission is checked before the null test; a null argument passes the check and then
		/// does nothing.
		/// </summary>
		private void DeleteSet(object aData)
        {
            SetDataModel setModel = aData as SetDataModel;
			if (!CanDeleteSet(setModel))
			{
				var shellService = FContainer.GetExportedValue<IShellService>();
				FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
				return;
			}
			if (setModel != null)
			{
				var shellService = FContainer.GetExportedValue<IShellService>();
				if (FShowMessageSerive.Value.ShowYesNoQuestion(shellService.ShellView,
					"Delete Selected Search", "The selected search will be deleted. Do you want to continue?"))
				{
					try
					{
						ShowWaitCursor();
						FSearchService.DeleteSearch(setModel.Set);
					}
					finally
					{
						HideWaitCursor();
					}
				}
			}
        }

		/// <summary>
		/// Deletes several searches with one confirmation. For example, three selected searches
		/// give the heading "Delete Selected Searches", and one gives "Delete Selected Search".
		/// </summary>
		private void DeleteSelectedSessions(object aData)
		{
			var shellService = FContainer.GetExportedValue<IShellService>();
			var deleteSessions = aData as ObservableCollection<SetDataModel>;
			if (!CanDeleteSelectedSessions(deleteSessions))
			{
				FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
				return;
			}

			if (deleteSessions != null && deleteSessions.Count > 0)
			{
				string selectedSessionString = "The selected search{0} will be deleted. Do you want to continue?";
				string selectedSessionStringHead = "Delete Selected Search{0}";
				selectedSessionString = deleteSessions.Count > 1 ? string.Format(selectedSessionString, "es") : string.Format(selectedSessionString, "");
				selectedSessionStringHead = deleteSessions.Count > 1 ? string.Format(selectedSessionStringHead, "es") : string.Format(selectedSessionStringHead, "");
				if (FShowMessageSerive.Value.ShowYesNoQuestion(shellService.ShellView, selectedSessionStringHead, selectedSessionString))
				{
					// Clones the sets first, so deleting does not run over the view's own
					// selection while the mirrored collections update.
					ObservableCollection<Set> sessionsds = new ObservableCollection<Set>();
					foreach (var sessionModel in deleteSessions)
					{
						sessionsds.Add(sessionModel.Set.Clone());
					}
					try
					{
						ShowWaitCursor();
						foreach (var model in sessionsds)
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
		#endregion
  
		#region Enter into a Search(Recent List)(Open)
		private void OpenSetFromRecentList(object aData)
		{
			//using a temp model due to when a session modal is opening, the focus statu of Recent List changed!
			var tempSearch = aData as SetDataModel;
			// Single throws if the recent list holds no match or more than one, so the argument
			// must be an item of FRecenetCollection.
			SetDataModel focusSearch = FRecenetCollection.Single(search => search == tempSearch);

			// The recent list is passed as the sibling list, so the breadcrumb drop-down shows
			// recent searches.
			OpenSearchUI(focusSearch, FRecenetCollection);
		} 
		#endregion
        
		#region Enter into a Search(All Sessions View)(Open)
		/// <summary>
		/// Opens the search focused in the all-searches view, with every search as the sibling
		/// list.
		/// </summary>
		private void OpenSetFromAllSessionsView(object aData)
		{
			OpenSearchUI(FHomePageAllSessionsViewModel.Value.FocusSetDataModel, FTotalSetDataModels);
		} 
		#endregion





		/// <summary>
		/// Opens a search by building the breadcrumb path from its server down to the search, with
		/// aSubSearchList as the searches listed beside it.
		/// </summary>
		private void OpenSearchUI(SetDataModel aSelectItem, IEnumerable<SetDataModel> aSubSearchList)
		{
			if (!CanOpenSet(aSelectItem))
			{
				var shellService = FContainer.GetExportedValue<IShellService>();
				FShowMessageSerive.Value.ShowWarning(shellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentOpenSearch);
				return;
			}

			// A null item passes CanOpenSet, so it is rejected here; FindSQLCommon gets the last
			// word on whether the search may open.
			if (aSelectItem != null
				&& FindSQLCommon.CheckWetherAllowOpenSearch(aSelectItem, FContainer))
			{
				FCurrentSetDataModel = aSelectItem;
				var mainService = FContainer.GetExportedValue<IFindSQLMainService>();

				BreadcrumbItemHost[] focusServerItem = null;
				ObservableCollection<BreadcrumbItemHost> childList = null;
				// Single throws unless exactly one server owns the search, so the search's server
				// must be present in FGroupDataModels.
				var group = FGroupDataModels.Single(group_ => FindSQLCommon.IsSearchBelongToServer(group_.Group, aSelectItem.Set));

				BreadcrumbUtils.ViewSearch(BreadcrumbItemType.AllSearchesOfAServer, FGroupDataModels, group, aSubSearchList, aSelectItem, out focusServerItem, out childList);
				// Adds the whole server-to-search path at once; the true flag is also passed by
				// OpenServer, which lands on the server.
				mainService.AddRangeBreadcrumbItem(focusServerItem, true, childList);
			}
		}



		/// <summary>
		/// Looks the group up again in the service's Servers by ID, so the opened Group is the
		/// service's instance, not the one held by the data model.
		/// </summary>
		private void OpenServer(object aData)
		{
			GroupDataModel selectGroup = aData as GroupDataModel;
			if (selectGroup != null)
			{
				OpenServer(CollectionUtils.Single<Group>(FSearchService.Servers, selectGroup.Group.ID));
			}

		}

		#region Entrance Search
        /// <summary>
        /// Opens a server's search list as one breadcrumb whose drop-down lists the other servers;
        /// a null group does nothing.
        /// </summary>
        private void OpenServer(Group aGroup)
        {
            if (aGroup != null)
            {
            	var mainService = FContainer.GetExportedValue<IFindSQLMainService>();

				BreadcrumbItemHost focusServerItem = null;
				ObservableCollection<BreadcrumbItemHost> childList = null;
				
				BreadcrumbUtils.ViewAllSearchesOfAServer(FGroupDataModels, FindGroupDataModel(aGroup), out focusServerItem,
				                                         out childList);

				mainService.AddBreadcrumbItem(focusServerItem, true, childList);
            }
        }
		#endregion


		#region Request Profile
		/// <summary>
		/// Shows the connection-selection dialog. If the chosen profile already has a server, that
		/// server opens; otherwise a new server is added and then opened.
		/// </summary>
		private void RequestProfile()
		{
			Lazy<SelectConntionController> selectConnectionCtr = FContainer.GetExport<SelectConntionController>();
			try
			{
				if(selectConnectionCtr.Value.Run())
				{
					Group focusGroup = null;
					if (FSearchService.Servers != null)
					{
						foreach (var group in FSearchService.Servers)
						{
							// Matches by connection profile equality, not by ID; the first match
							// wins.
							if (group.ConnecitonProfile.Equals(selectConnectionCtr.Value.SelectedProfile))
							{
								focusGroup = group;
								break;
							}
						}
					}
					if (focusGroup != null)
					{
						OpenServer(focusGroup);
					}
					else
					{
						// AddServer's return value replaces the local group, and the cast picks
						// the object overload, which looks the server up by ID. If the mirrored
						// collection has no model for the new group, nothing opens.
						Group tmpGroup = new Group(selectConnectionCtr.Value.SelectedProfile);
						tmpGroup = FSearchService.AddServer(tmpGroup);
						OpenServer((object)FindGroupDataModel(tmpGroup));
					}
				}
			}
			finally
			{
				// The dialog controller is released in finally, so the container does not keep it
				// even when the dialog or the add throws.
				FContainer.ReleaseExport(selectConnectionCtr);
			}  }
		#endregion

		#endregion

		/// <summary>
		/// Wires the commands into the view models and creates the mirrored collections; it must
		/// run before Run or any command executes.
		/// </summary>
		public void Initialize()
		{
			FHomeViewModel.Value.RequestProfileCmd = FRequestProfileCmd;
			FHomeViewModel.Value.OpenGroupCommand = FOpenSessionCommand;
			FHomeViewModel.Value.DeleteSetCommand = FDeleteSetCommand;
			FHomeViewModel.Value.DeleteGroupCommand = FDeleteGroupCommand;
			FHomeViewModel.Value.ShowRenameCommand = FShowRenameSetCommand;
			FHomeViewModel.Value.OpenSetCommmad = FOpenSetCommand;
			FHomeViewModel.Value.OpenAllServerCommand = FShowAllServerCommand;
			FHomeViewModel.Value.ContextMenuOpenCommand = FShowContextMutextCommand;
			FHomeViewModel.Value.ServerContextMenuOpeningCommand = FServerContextMuteOpeningCommand;
			FHomeViewModel.Value.ShowAllRecentSessions = FShowAllSessionsInHomePage;
			FALLServerViewModel.Value.DeleteSelectedGroup = FDeleteSelectedGroupFromAllServerView;
			FALLServerViewModel.Value.OpenSelectedGroupFromAllServersView = FOpenSelectedGroupFromAllServersView;
			FHomePageAllSessionsViewModel.Value.DeleteSelectedSession = FDeleteSelectedSessionFromAllSessionsView;
			FHomePageAllSessionsViewModel.Value.OpenSelectedSession = FOpenSelectedSessionFromAllSessionsView;

			FHomePageAllSessionsViewModel.Value.HeaderTitle = rcString.Breadcrumb_AllSearches;

			FFindSQLDescViewModel.Value.StartFindSQLComand = FRequestProfileCmd;
			FHomePageAllSessionsViewModel.Value.HelpTopic = "Find_SQL_Homepage";

			// Each SynchronizingCollection follows its source collection and builds a data model
			// for every item. Search models get the rename and open commands, so they can run them
			// themselves.
			FGroupDataModels = new SynchronizingCollection<GroupDataModel, Group>(FSearchService.Servers,
				serverModel => new GroupDataModel(serverModel));
			FTotalSetDataModels = new SynchronizingCollection<SetDataModel, Set>(FSearchService.Searches,
				searchModel => new SetDataModel(searchModel, FShowRenameSetCommand, FHideRenameSetCommand, FOpenSetCommand));
			FRecenetCollection = new SynchronizingCollection<SetDataModel, Set>(FSearchService.RecentList,
				searchModel => new SetDataModel(searchModel, FShowRenameSetCommand, FHideRenameSetCommand, FOpenSetCommand));
			// A weak listener keeps the recent collection from holding this controller alive.
			AddWeakEventListener(FRecenetCollection, FRecenetCollection_CollectionChanged);

			FHomeViewModel.Value.Groups = FGroupDataModels;
			FHomeViewModel.Value.RecentList = FRecenetCollection;
			FHomePageAllSessionsViewModel.Value.AllSessions = FTotalSetDataModels;

		}


		#region XML Command

		/// <summary>
		/// Serializes command data by its runtime type: servers, searches and criteria lists go
		/// through FindSQLXML, and anything else uses ToString. The text is then wrapped by
		/// AttachtoXMLCommand.
		/// </summary>
		private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
		{
			string strReturn = string.Empty;
			string dataString = string.Empty;
			if (aCommandData is ObservableCollection<ZenmeMex.SQLSvr.Domain.FindSQL.Models.Group>)
			{
				dataString = FindSQLXML.Write(aCommandData as ObservableCollection<ZenmeMex.SQLSvr.Domain.FindSQL.Models.Group>);
			}
			else if (aCommandData is ObservableCollection<ZenmeMex.SQLSvr.Domain.FindSQL.Models.Set>)
			{
				dataString = FindSQLXML.Write(aCommandData as ObservableCollection<ZenmeMex.SQLSvr.Domain.FindSQL.Models.Set>);
			}
			else if (aCommandData is CriteriaValueList)
			{
				dataString = FindSQLXML.Write(aCommandData as CriteriaValueList);
			}
			else
			{
				dataString = aCommandData.ToString();
			}
			strReturn = FindSQLUtil.AttachtoXMLCommand(aCommand, dataString);
			return strReturn;
		}
		#endregion

		#region Common Methods

		/// <summary>
		/// Finds the mirrored model for a group by comparing it with a new GroupDataModel through
		/// Equals; returns null when none matches.
		/// </summary>
		private GroupDataModel FindGroupDataModel(Group aModel)
		{
			GroupDataModel modelReturn = null;
			GroupDataModel newDataModel = new GroupDataModel(aModel);
			foreach (var model in FGroupDataModels)
			{
				if (model.Equals(newDataModel))
				{
					modelReturn = model;
					break;
				}
			}
			return modelReturn;
		}

		/// <summary>
		/// Copies a set's new name onto its model in the total list; a set without a model (index
		/// -1) is ignored.
		/// </summary>
		private void ModifySetName(Set aModel)
		{
			int ok = FTotalSetDataModels.IndexOf(new SetDataModel(aModel));
			if (ok >= 0)
			{
				FTotalSetDataModels[ok].SetName = aModel.SetName;
			}
		}

		//In short, while using Waf, the event should be invoked in main dislidare.
		private void EngineRequestSync(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
		{
			// CheckAccess is true on the UI thread, where the handler runs directly; from any
			// other thread, Invoke marshals the call to the UI thread.
			if (FISynchronizationService.Value.CheckAccess())
			{
				this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
			}
			else
			{
				FISynchronizationService.Value.Invoke((Action)(() => { this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType); }));
			}
		}

		/// <summary>
		/// Finds the total-list model for a set by Equals against a new wrapper; returns null when
		/// none matches.
		/// </summary>
		private SetDataModel GetDataModelFromToltalList(Set aSetModel)
		{
			SetDataModel dataReturn = null;
			var model = new SetDataModel(aSetModel);
			foreach (SetDataModel item in FTotalSetDataModels)
			{
				if (item.Equals(model))
				{
					dataReturn = item;
					break;
				}
			}
			return dataReturn;
		}
		#region Engine Call to UI Methods
		private void DoEngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
		{
		}
		#endregion
		#endregion
		private void EngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
		{
			this.EngineRequestSync(aCommandData, aReturnMessage, aType);
		}

		#region Sync
		/// <summary>
		/// Only Add, Remove and Reset can change the count, so only they recompute the home view's
		/// recent-list visibility.
		/// </summary>
		private void FRecenetCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Reset:
					FHomeViewModel.Value.IsRecentListVisible = FRecenetCollection != null && FRecenetCollection.Count > 0;
					break;
				default:
					break;
			}
		}
		#endregion
		/// <summary>
		/// Shows the home view when at least one server exists, with the recent list visible only
		/// if it has items; with no servers it shows the description view, whose start command
		/// opens the connection dialog.
		/// </summary>
		public void Run()
		{
			var frameworkService = FContainer.GetExportedValue<IFindSQLMainService>();
			if (CollectionUtils.HasElement(FGroupDataModels))
			{
				frameworkService.ContentView = FHomeViewModel.Value.View;
				FHomeViewModel.Value.IsRecentListVisible = CollectionUtils.HasElement(FRecenetCollection);
			}
			else
			{
				frameworkService.ContentView = FFindSQLDescViewModel.Value.View;
			}
		}

		/// <summary>
		/// Releases the lazily exported home view model back to the container.
		/// </summary>
		public void Shutdown()
		{
			FContainer.ReleaseExport(FHomeViewModel);

		}
	}
}
