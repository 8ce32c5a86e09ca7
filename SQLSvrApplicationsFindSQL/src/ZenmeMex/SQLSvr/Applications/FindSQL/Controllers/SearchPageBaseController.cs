/*
 * Drives the list page that shows the searches of one source type on one server, and starts or
 * aborts collection runs for them. The constructor resolves a view model exported under the source
 * type's name, the services and the commands. Initialize binds the page-level commands and
 * registers the view, and Run loads a server's searches into a synchronized list of data models.
 * Creating a search runs concurrency and privilege checks and an optional criteria dialog, then
 * sends an engine command whose callbacks are moved onto the UI thread. Run must come before
 * NewSet or any navigation, since FCurrentGroup and FSearchPageSetCollection are only set there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Waf.Foundation;
using ZenmeMex.Common.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using CriteriaValueList = ZenmeMex.SQLSvr.SQLWorkload.CriteriaValueList;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Foundation.Utils;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// Holds per-page state for a single source type; several instances can coexist, each resolving
    /// its own view model by source type name.
    /// </summary>
    class SearchPageBaseController : Controller
    {
        #region Private

        /// <summary>
        /// Selects the view model export, the criteria controller export and the searches listed,
        /// all through its ToString name or value.
        /// </summary>
        private readonly SourceType FSourceType;
        private readonly Lazy<SearchPageBaseViewModel> FSearchPageBaseViewModel;
        private readonly ISearchHomeService FSearchHomeService;
        private readonly CompositionContainer FContainer;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;
        /// <summary>
        /// Server group last passed to Run; NewSet, the breadcrumb builders and StartSearch's new
        /// set all depend on it being set.
        /// </summary>
        private Group FCurrentGroup = null;
        private readonly DelegateCommand FNewSetCommand;
        private readonly DelegateCommand FDeleteSetCommand;
        private readonly DelegateCommand FShowRenameSetCommand;
        private readonly DelegateCommand FHideRenameSetCommand;
        private readonly DelegateCommand FLoadSetDetailCommand;
        /// <summary>
        /// Bound to the context menu's open event so the delete command re-evaluates whenever the
        /// menu appears.
        /// </summary>
        private readonly DelegateCommand FShowContextMutextCommand;
        private readonly DelegateCommand FAbortCollectCommand;
        private readonly DelegateCommand FShowAllSessionsInSearchPage;
        /// <summary>
        /// Mirrors the Set list as SetDataModel wrappers; a new instance replaces it on each Run.
        /// </summary>
        private SynchronizingCollection<SetDataModel, Set> FSearchPageSetCollection = null;
        private readonly ISearchService FSearchService = null;
        private Lazy<ISynchronizationService> FISynchronizationService = null;
        /// <summary>
        /// Search last created by NewSet; the Complete callback reads this field instead of the
        /// callback data, so it always refers to the most recently started search.
        /// </summary>
        private Set FNewSet = null;
        
        #endregion

        #region Construct

        /// <summary>
        /// Only stores dependencies, resolves exports and builds commands; nothing is bound to the
        /// view until Initialize is called.
        /// </summary>
        public SearchPageBaseController(CompositionContainer aContainer,
            ISearchService aSearchService, SourceType aSourceType, ISearchHomeService aSearchHomeService)
        {
            this.FContainer = aContainer;
            this.FSourceType = aSourceType;
            this.FSearchHomeService = aSearchHomeService;
            this.FSearchService = aSearchService;
            //ViewModel.
            this.FSearchPageBaseViewModel = aContainer.GetExport<SearchPageBaseViewModel>(aSourceType.ToString());
           
            //Services.
            this.FShowMessageSerive = aContainer.GetExport<IShowMessageService>();

            //Commands.
            this.FShowRenameSetCommand = new DelegateCommand(ShowRename);
            // Rename, load and abort commands are not put on the view model;
            // RenewSearchPageSetCollection hands them to each SetDataModel instead.
            this.FHideRenameSetCommand = new DelegateCommand(HideRename);
            this.FLoadSetDetailCommand = new DelegateCommand(this.OpenSetFromSourceList);
            this.FAbortCollectCommand = new DelegateCommand(this.AbortCollect);
            this.FDeleteSetCommand = new DelegateCommand(DeleteSet);
            this.FNewSetCommand = new DelegateCommand(NewSet);
            // Runs RaiseCanDeleteSetCommand when the context menu opens.
            this.FShowContextMutextCommand = new DelegateCommand(RaiseCanDeleteSetCommand);
            this.FShowAllSessionsInSearchPage = new DelegateCommand(ShowAllSearchesInsearchPageCommand);
            // Used by EngineRequestSync to run engine callbacks on the UI thread.
            this.FISynchronizationService = aContainer.GetExport<ISynchronizationService>();

            //For Help
            if (aSourceType == SourceType.SQLProfiler)
                FSearchPageBaseViewModel.Value.HelpTopic = "Start_finding_SQL_from_SQL_Trace";
            else
                FSearchPageBaseViewModel.Value.HelpTopic = "Create_Find_SQL_Session";
        }

        #endregion

        #region Public

        /// <summary>
        /// Must be called once after construction; until then the view has no page-level commands
        /// and is not known to the home service.
        /// </summary>
        public void Initialize()
        {
            FSearchPageBaseViewModel.Value.NewSetCommand = this.FNewSetCommand;
            FSearchPageBaseViewModel.Value.DeleteSetCommand = this.FDeleteSetCommand;
            FSearchPageBaseViewModel.Value.ContextMenuOpenCommand = FShowContextMutextCommand;
            FSearchPageBaseViewModel.Value.ShowAllSessionsOfCurrentGroup = this.FShowAllSessionsInSearchPage;
            this.FSearchHomeService.AddSearchPageView(this.FSearchPageBaseViewModel.Value.View);
        }

        /// <summary>
        /// Builds a breadcrumb for all searches of this source type on the current group and pushes
        /// it through the main service, with the item and its path both produced by
        /// BreadcrumbUtils.
        /// </summary>
        private void ShowAllSearchesInsearchPageCommand()
        {
            IFindSQLMainService lFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            ObservableCollection<BreadcrumbItemHost> lBreadcrumbItems = null;
            BreadcrumbItemHost lBreadcrumbItem = null;
            BreadcrumbUtils.ViewAllSearchesOfASourceOfAServer(new GroupDataModel(this.FCurrentGroup), this.FSourceType, out lBreadcrumbItem, out lBreadcrumbItems);
            lFindSQLMainService.AddBreadcrumbItem.Invoke(lBreadcrumbItem, false, lBreadcrumbItems);
        }

        /// <summary>
        /// Arguments that are not a SetDataModel are ignored, so the command is harmless when bound
        /// without a parameter.
        /// </summary>
        private void ShowRename(object aData)
        {
            SetDataModel lSet = aData as SetDataModel;
            if (lSet != null)
            {
                lSet.IsRenameMode = true;
            }
        }

        /// <summary>
        /// Leaving rename mode either restores or saves the name; any non-empty name, even
        /// unchanged, is passed to RenameSearch.
        /// </summary>
        private void HideRename(object aData)
        {
            SetDataModel lSet = aData as SetDataModel;
            if (lSet != null)
            {
                lSet.IsRenameMode = false;
               
                //Check The SetName
                if (string.IsNullOrEmpty(lSet.SetName))
                {
                    IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                    this.FShowMessageSerive.Value.ShowWarning(lShellService.ShellView, "Warning", rcString.SearchNameEmpty);
                    lSet.SetName = lSet.Set.BackUpSetName;
                }
                else
                {
                   FSearchService.RenameSearch(lSet.Set);
                }

               
            }
        }

        /// <summary>
        /// Detaches the listener from the old collection before replacing it, so the old one stops
        /// changing IsShowDescPage for a server no longer shown.
        /// </summary>
        private void RenewSearchPageSetCollection(IEnumerable<Set> aSearches)
        {
            if (this.FSearchPageSetCollection != null)
            {
                RemoveWeakEventListener(this.FSearchPageSetCollection, this.FSearchPageSetCollection_CollectionChanged);
            }
            // Every wrapper shares the same command instances, so a command's parameter tells it
            // which search it acts on.
            this.FSearchPageSetCollection = new SynchronizingCollection<SetDataModel, Set>(aSearches, (i) =>
            {
                return new SetDataModel(i, FShowRenameSetCommand, FHideRenameSetCommand, FLoadSetDetailCommand, this.FAbortCollectCommand);
            });
        }


        /// <summary>
        /// Does nothing when no home service was supplied, leaving the previous group and list in
        /// place.
        /// </summary>
        public void Run(Group aGroupModel)
        {
            if (this.FSearchHomeService != null)
            {
                this.FCurrentGroup = aGroupModel;
                ReadOnlyObservableCollection<Set> lSearches = FSearchService.GetSearchesOfServer(aGroupModel, this.FSourceType);
                RenewSearchPageSetCollection(lSearches);
                FSearchPageBaseViewModel.Value.SetList = this.FSearchPageSetCollection;
                // With no searches the description page is shown instead of the list; for example,
                // a server with zero searches gives true.
                this.FSearchPageBaseViewModel.Value.IsShowDescPage = !CollectionUtils.HasElement(this.FSearchPageSetCollection);

                // The listener is attached after the list is assigned, so later additions or
                // deletions keep the description flag current.
                AddWeakEventListener(this.FSearchPageSetCollection, this.FSearchPageSetCollection_CollectionChanged);
                // Selects the first search, or clears the selection to null when the list is
                // empty.
                FSearchPageBaseViewModel.Value.SelectSetDataModel = FSearchPageBaseViewModel.Value.SetList.FirstOrDefault();

            }
        }

        /// <summary>
        /// Only Add, Remove and Reset change the item count, so Move and Replace leave the flag as
        /// it is.
        /// </summary>
        private void FSearchPageSetCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // Flag becomes true only when the collection exists and is empty; removing the
                    // last of two searches drops the count from 1 to 0 and shows the description
                    // page again.
                    FSearchPageBaseViewModel.Value.IsShowDescPage = this.FSearchPageSetCollection == null || this.FSearchPageSetCollection.Count > 0 ? false : true;
                    break;
            }
        }

        /// <summary>
        /// Aborts a running collection after a yes/no confirmation by sending TraceFileStop for
        /// that search to the engine.
        /// </summary>
        private void AbortCollect(object Data)
        {
            SetDataModel lSet = Data as SetDataModel;
            if (lSet != null)
            {
                // The message service is resolved separately here and released in the finally
                // block, even if the dialog or the command throws.
                Lazy<IShowMessageService> lShowMessageService = FContainer.GetExport<IShowMessageService>();
                try
                {
                    IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                    if (lShowMessageService.Value.ShowYesNoQuestion(lShellService.ShellView, "Confirm Abort Searching", "Aborting the collection process will result in all SQL discarded. Are you sure you want to abort it now?"))
                    {
                        ObservableCollection<Set> lSets = new ObservableCollection<Set>();
                        // The engine receives a clone in a new collection, which GetXMLHandle
                        // serializes through its Set collection branch.
                        lSets.Add(lSet.Set.Clone());

                        FindSQLCommandStructure lCommand = new FindSQLCommandStructure()
                        {
                            Command = FindSQLCommand.TraceFileStop,
                            CommandData = lSets,
                            IsDispatcher = false,
                            GetXML = GetXMLHandle,
                            EngineRequest = EngineRequestHandle
                        };
                        IEngineControllerService lEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                        if (lEngineControllerService != null)
                        {
                            // The command is skipped without notice when no engine controller
                            // service is exported.
                            lEngineControllerService.ExecuteCommnad(lCommand);
                        }
                    }
                }
                finally
                {
                    FContainer.ReleaseExport<IShowMessageService>(lShowMessageService);
                }
            }

        }

        /// <summary>
        /// Checks every server in FSearchService.Servers, not just the current one; a single server
        /// that disallows NewSet blocks creation, and with no current group it returns true.
        /// </summary>
        private bool CanNewSet()
        {
            bool lHasConcurrent = true;
            if (this.FCurrentGroup != null)
            {
                foreach (Group lGroup in FSearchService.Servers)
                {
                    if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.NewSet, lGroup.ConnecitonProfile))
                    {
                        lHasConcurrent = false;
                        break;
                    }
                }

            }
            return lHasConcurrent;
        }

        /// <summary>
        /// When blocked, the warning names the first search that is collecting or detecting; if
        /// none is in those states the method returns without any message.
        /// </summary>
        private void NewSet()
        {
            IShellService lShellService = FContainer.GetExportedValue<IShellService>();
            if (!CanNewSet())
            {
                foreach (Set lSet in FSearchService.Searches)
                {
                    if (lSet.State == SetState.Collecting || lSet.State == SetState.Detecting)
                    {
                        string lServerFullName = TConnectionManager.ReverseConnectionServerNameString(lSet.SourceConnectioonProfile);
                        this.FShowMessageSerive.Value.ShowWarning(lShellService.ShellView, rcString.CheckConcurrentError_Head, string.Format(rcString.ConcurrentCreateNewSearch, lServerFullName, FindSQLString.SourceTypeToDisplayName(lSet.SSourceType), lSet.SetName));
                        break;
                    }
                }
                return;
            }

            string lErrMsg;
            ConnectionPrivilege? lPriv;
            //Check privilege.
            if (TConnectionManager.CheckConnProfile(this.FCurrentGroup.ConnecitonProfile))
            {
                lErrMsg = "";
                if (TConnectionManager.GetPrivilege(this.FCurrentGroup.ConnecitonProfile, out lErrMsg, out lPriv))
                {
                    if (!lPriv.Value.ServerRolePriv.HasPriv_ViewServerState)
                    {
                        this.FShowMessageSerive.Value.ShowWarning(lShellService.ShellView, rcString.CheckFindSQLPriv_Head, rcString.CheckFindSQLPriv_Content);
                        return;
                    }
                }
                else
                {
                    // A failed privilege lookup with an empty error message is not treated as an
                    // error, and the flow continues to the criteria dialog.
                    if (lErrMsg != "")
                    {
                        this.FShowMessageSerive.Value.ShowError(lShellService.ShellView, lErrMsg);
                        return;
                    }
                }


                //Run Criteria Dialog
                BaseCollectCriteria lCollectCriteria = null;
                bool lIsOk = false;
                // The criteria controller is exported under the source type's name; a null
                // criteria result from the dialog means the user cancelled, so no search is
                // created.
                Lazy<ICollectCriteriaController> lCollectC = FContainer.GetExport<ICollectCriteriaController>(this.FSourceType.ToString());
                if (lCollectC != null)
                {
                    //Always Show
                    lCollectCriteria = lCollectC.Value.RunCollectCriteria(this.FCurrentGroup);
                    if (lCollectCriteria != null)
                    {
                        lIsOk = true;
                    }
                }
                else
                {
                    //NoShow.
                    lIsOk = true;
                }

                if (lIsOk)
                {
                    Set lNewSet = new Set();
                    lNewSet.SSourceType = this.FSourceType;
                    lNewSet.SourceConnectioonProfile = this.FCurrentGroup.ConnecitonProfile;
                    // An empty name in the criteria is replaced by a generated default name.
                    lNewSet.SetName = string.IsNullOrEmpty(lCollectCriteria.SetName) ? FindSQLString.GeneateSetDefaultName() : lCollectCriteria.SetName;
                    // Saved so HideRename can restore the name if the user clears it.
                    lNewSet.BackUpSetName = lNewSet.SetName;
                    lNewSet.Criteria = lCollectCriteria;
                    lNewSet.OriginalPassWord = TConnectionManager.GetPassword(lNewSet.SourceConnectioonProfile);
                    // The instance returned by AddSearch, not lNewSet, is kept and started, so
                    // later merges and the Complete check act on the stored search.
                    this.FNewSet = this.FSearchService.AddSearch(lNewSet);
                    StartSearch(FNewSet);
                }
            }
        }

        /// <summary>
        /// Serializes command data by its runtime type, trying Group collections, then Set
        /// collections, then CriteriaValueList, and otherwise using ToString; the result is wrapped
        /// with the command by AttachtoXMLCommand.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string lXML = string.Empty;
            string lCommandXML = string.Empty;
            if (aCommandData is ObservableCollection<Group>)
            {
                lCommandXML = FindSQLXML.Write((ObservableCollection<Group>)aCommandData);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                lCommandXML = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }
            else if (aCommandData is CriteriaValueList)
            {
                lCommandXML = FindSQLXML.Write((CriteriaValueList)aCommandData);
            } else
            {
                lCommandXML=aCommandData.ToString();
            }
            lXML = FindSQLUtil.AttachtoXMLCommand(aCommand, lCommandXML);
            return lXML;
        }

        /// <summary>
        /// Handles engine callbacks on the UI thread; an error reported by HasError shows a
        /// message, and otherwise each returned message is processed.
        /// </summary>
        private void DoEngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            string lErrorMessage = string.Empty;

            // The First time do callback.
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, out lErrorMessage))
            {
                //ReturnMessage is the Tryget or Operate result.
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    ObservableCollection<Set> lSets = null;
                    TMessageType lType = aType;

                    switch (aCommandData.Command)
                    {
                        // Only SetProcess_NewSet results are acted on; every other command falls
                        // through to the default case and is ignored.
                        case FindSQLCommand.SetProcess_NewSet:
                            #region SetProcess_NewSet
                            switch (lType)
                            {
                                // Each Content message carries a serialized Set collection whose
                                // first entry is matched against stored searches with IndexOf and
                                // merged into that search; unreadable or unmatched messages are
                                // skipped.
                                case TMessageType.Content:
                                    //Deserialize XMl.
                                    FindSQLXML.Read(aReturnMessage[i], out lSets);
                                    if (lSets == null)
                                        continue;
                                    int lindex;
                                    lindex = this.FSearchService.Searches.IndexOf(lSets[0]);
                                    if (lindex < 0)
                                        continue;
                                    else
                                        FSearchService.Searches[lindex].Merge(lSets[0]);
                                    continue;

                                // Completion undoes the two concurrency markers that StartSearch
                                // added, which lets later NewSet, delete and open checks pass for
                                // that search and server.
                                case TMessageType.Complete:
                                    FindSQLMainService lFindSQLMainService = FContainer.GetExportedValue<FindSQLMainService>();
                                    lFindSQLMainService.ConcurrentRemove(this.FNewSet.ID, Processing.SingleSet);
                                    lFindSQLMainService.ConcurrentRemove(this.FNewSet.SourceConnectioonProfile, Processing.SingleServer);

                                    // The finished search is opened only if its server is still
                                    // current, the breadcrumb still shows all searches of a
                                    // server, and it completed with collected SQL.
                                    if (FSearchService.CurrentServer.ConnecitonProfile == this.FNewSet.SourceConnectioonProfile)
                                    {
                                        IFindSQLMainService FindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
                                        BreadcrumbItemType lBreadcrumbItemType = FindSQLCommon.StringToBreadcrumbItemType(FindSQLMainService.CurrentBreadcrumbItem().BreadcrumbType);
                                        if (lBreadcrumbItemType == BreadcrumbItemType.AllSearchesOfAServer)
                                        {
                                            if (FindSQLUtil.IsSearchComplete(this.FNewSet.State) && FindSQLUtil.IsCollectedSQL(this.FNewSet.SQLCounters))
                                            {
                                                // GetDataModelFromSourceList can return null, in
                                                // which case OpenSetFromSourceList passes CanOpenSet
                                                // but then opens nothing.
                                                OpenSetFromSourceList(GetDataModelFromSourceList(this.FNewSet));
                                            }
                                        }
                                    }
                                    break;
                            }

                            continue;
                            #endregion

                        default:
                            continue;
                    }
                }
            }
            else
            {
                //Engne Error. Show Message.
                IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                this.FShowMessageSerive.Value.ShowError(lShellService, lErrorMessage);
            }
        }

        /// <summary>
        /// Finds the wrapper in the current page list by comparing a temporary SetDataModel with
        /// Equals; returns null when the search is not in the shown list.
        /// </summary>
        private SetDataModel GetDataModelFromSourceList(Set aNewSet)
        {
            SetDataModel lResult = null;
            SetDataModel lDataModel = new SetDataModel(aNewSet);
            foreach (SetDataModel lSource in this.FSearchPageSetCollection)
            {
                if (lSource.Equals(lDataModel))
                {
                    lResult = lSource;
                    break;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Runs the handler directly when already on the synchronization service's thread, and
        /// otherwise hands it to Invoke.
        /// </summary>
        private void EngineRequestSync(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (this.FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                this.FISynchronizationService.Value.Invoke(new Action(() =>
                {
                    DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
                }));
            }
        }

        /// <summary>
        /// Delegate passed as EngineRequest in both StartSearch and AbortCollect.
        /// </summary>
        private void EngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }


        /// <summary>
        /// Marks the search and the current server as busy before sending SetProcess_NewSet;
        /// DoEngineRequestHandle clears both markers on Complete, and a null set sends nothing.
        /// </summary>
        private void StartSearch(Set searcheSet)
        {
            if (searcheSet != null)
            {
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentAdd(searcheSet.ID, Processing.SingleSet);
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentAdd(FSearchService.CurrentServer.ConnecitonProfile, Processing.SingleServer);

                ObservableCollection<Set> lSets = new ObservableCollection<Set>();
                // A clone is sent, so the engine works on a copy; results come back through
                // Content callbacks and are merged into the stored search.
                lSets.Add(searcheSet.Clone());
                FindSQLCommandStructure lCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.SetProcess_NewSet,
                    CommandData = lSets,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                IEngineControllerService lEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                lEngineControllerService.ExecuteCommnad(lCommand);
            }
        }

        /// <summary>
        /// With no selected search it returns true, and DeleteSet then finds no selection and does
        /// nothing.
        /// </summary>
        private bool CanDeleteSet()
        {
            SetDataModel lSetDataModel = FSearchPageBaseViewModel.Value.SelectSetDataModel;
            return lSetDataModel == null ? true : FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.SetProcess_Delete, lSetDataModel.Set.ID);
        }

        /// <summary>
        /// Shows a concurrency warning if the main service forbids deleting the selected search;
        /// otherwise it asks for confirmation before calling DeleteSearch.
        /// </summary>
        private void DeleteSet()
        {
            if (!CanDeleteSet())
            {
                IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                this.FShowMessageSerive.Value.ShowWarning(lShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
                return;
            }

            SetDataModel lSetDataModel = FSearchPageBaseViewModel.Value.SelectSetDataModel;
            if (lSetDataModel != null)
            {
                IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                if (FShowMessageSerive.Value.ShowYesNoQuestion(lShellService.ShellView, "Delete Selected Search", "The selected search will be deleted. Do you want to continue?"))
                {
                    //Delete When to sure

                    FSearchService.DeleteSearch(lSetDataModel.Set);
                }

            }
        }

        /// <summary>
        /// A non-SetDataModel argument counts as allowed, and OpenSetFromSourceList then ignores
        /// it.
        /// </summary>
        private bool CanOpenSet(object arg)
        {
            SetDataModel lSetDataModel = arg as SetDataModel;
            return lSetDataModel == null ? true : FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.SetOpen, lSetDataModel.Set.ID);
        }

        /// <summary>
        /// Opens a search's dashboard once the concurrency check and CheckWetherAllowOpenSearch
        /// both pass, building the breadcrumb path from the current group, the page list and the
        /// chosen search.
        /// </summary>
        private void OpenSetFromSourceList(object aData)
        {
            if (!CanOpenSet(aData))
            {
                IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                this.FShowMessageSerive.Value.ShowWarning(lShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentOpenSearch);
                return;
            }

            SetDataModel lSetDataModel = aData as SetDataModel;
            if (lSetDataModel != null && FindSQLCommon.CheckWetherAllowOpenSearch(lSetDataModel, FContainer))
            {
                IFindSQLMainService FindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
                BreadcrumbItemHost[] lPramentsBreadcrumb = null;
                ObservableCollection<BreadcrumbItemHost> lBreadcrumbItems = null;

                BreadcrumbUtils.ViewDashboard(BreadcrumbItemType.AllSearchesOfASourceAServer, null, new GroupDataModel(this.FCurrentGroup),this.FSearchPageSetCollection, lSetDataModel, out lPramentsBreadcrumb, out lBreadcrumbItems);
                FindSQLMainService.AddRangeBreadcrumbItem.Invoke(lPramentsBreadcrumb, false, lBreadcrumbItems);
            }
        }

        /// <summary>
        /// Raises CanExecuteChanged on the delete command, asking bound controls to query it again
        /// when the context menu opens.
        /// </summary>
        private void RaiseCanDeleteSetCommand()
        {
            FDeleteSetCommand.RaiseCanExecuteChanged();
        }


        #endregion
    }
}
