/*
 * Drives one search page of the FindSQL tool for a single source type. It lists the saved searches
 * of the selected server group, and it lets the user create, rename, delete, abort and open those
 * searches. The constructor builds the commands, and Initialize binds the page-level commands into
 * the view model and registers the view. Run is then called for each group shown; it sets
 * FCurrentGroup and rebuilds FSearchPageSetCollection, and later actions and breadcrumbs depend on
 * both. New searches and aborts are sent to the engine controller as command structures.
 * GetXMLHandle serializes their data, and the engine's replies come back through
 * EngineRequestHandle, which moves them onto the synchronization service's thread before
 * DoEngineRequestHandle merges results and updates progress. Concurrency marks added in
 * StartSearch are what the Can* checks consult, and they are released when the engine reports the
 * Exception message for that search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using System.Waf.Applications.Services;
using System.Windows;
using Torritix.Tuning.Common.Applications;
using Torritix.Tuning.Common.Applications.Interfaces;
using Torritix.Tuning.Common.Applications.Services;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.StatusBar;
using Torritix.Tuning.Common.Foundation.Utils;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Services;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// Page controller parameterized by FSourceType; the view model and the collect-criteria
    /// controller are both looked up under that source type's string name.
    /// </summary>
    internal class SearchPageBaseController : Controller
    {
        private readonly CompositionContainer FContainer;
        private readonly ISearchService FSearchService;
        private readonly ISearchHomeService FSearchHomeService;
        private Lazy<ISynchronizationService> FISynchronizationService;
        private Lazy<IShowMessageService> FShowMessageSerive;
        private IFindSQLMainService FMainService;
        private readonly Lazy<SearchPageBaseViewModel> FSearchPageBaseViewModel;
        private readonly SourceType FSourceType;
        /// <summary>
        /// Group last passed to Run; it is null until the first Run, and NewSet, breadcrumbs and
        /// progress keys all read it.
        /// </summary>
        private Group FCurrentGroup;
        private readonly DelegateCommand FNewSetCommand, FDeleteSetCommand, FShowRenameSetCommand, FHideRenameSetCommand, FLoadSetDetailCommand,
        FShowContextMutextCommand, FAbortCollectCommand, FShowAllSessionsInSearchPage;
        /// <summary>
        /// Rows shown on the page, each wrapping one Set; the collection is replaced whenever Run
        /// switches to a different group.
        /// </summary>
        private SynchronizingCollection<SetDataModel, Set> FSearchPageSetCollection;
        /// <summary>
        /// Search most recently created by NewSet; the engine's Exception reply reads it to release
        /// the concurrency marks and to decide whether to open the finished search.
        /// </summary>
        private Set FNewSet;
        /// <summary>
        /// Status bar sink supplied by Run and used for the total-searches message.
        /// </summary>
        private IDataInformationNotification FStatusBarDataInfo;

        public SearchPageBaseController(CompositionContainer aContainer,
            ISearchService aSearchService, SourceType aSourceType, ISearchHomeService aSearchHomeService)
        {
            this.FContainer = aContainer;
            this.FSourceType = aSourceType;
            this.FSearchHomeService = aSearchHomeService;
            this.FSearchService = aSearchService;
            // The export's contract name is the source type's string, so the view model is
            // resolved per source type and created lazily on first Value access.
            FSearchPageBaseViewModel = aContainer.GetExport<SearchPageBaseViewModel>(aSourceType.ToString());
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
            FMainService = aContainer.GetExportedValue<IFindSQLMainService>();

            // Commands that take an object receive the row's SetDataModel as their parameter;
            // rename, load and abort are handed to every row in RenewSearchPageSetCollection, the
            // rest are bound to the page in Initialize.
            FShowRenameSetCommand = new DelegateCommand(ShowRename);
            FHideRenameSetCommand = new DelegateCommand(HideRename);
            FLoadSetDetailCommand = new DelegateCommand(OpenSetFromSourceList);
            FAbortCollectCommand = new DelegateCommand(AbortCollect);
            FDeleteSetCommand = new DelegateCommand(DeleteSet);
            FNewSetCommand = new DelegateCommand(NewSet);
            FShowContextMutextCommand = new DelegateCommand(RaiseCanDeleteSetCommand);
            FShowAllSessionsInSearchPage = new DelegateCommand(ShowAllSearchesInsearchPageCommand);
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
        }

        /// <summary>
        /// Call once after construction; binds the page-level commands to the view model and hands
        /// its view to the home service so the page can be displayed.
        /// </summary>
        public void Initialize()
        {
            FSearchPageBaseViewModel.Value.NewSetCommand = FNewSetCommand;
            FSearchPageBaseViewModel.Value.DeleteSetCommand = FDeleteSetCommand;
            FSearchPageBaseViewModel.Value.ContextMenuOpenCommand = FShowContextMutextCommand;
            FSearchPageBaseViewModel.Value.ShowAllSessionsOfCurrentGroup = FShowAllSessionsInSearchPage;
            FSearchHomeService.AddSearchPageView(FSearchPageBaseViewModel.Value.View);
        }

        #region All search page processing
        /// <summary>
        /// Adds a breadcrumb for all searches of this source type on FCurrentGroup, so it assumes
        /// Run has already set the group.
        /// </summary>
        private void ShowAllSearchesInsearchPageCommand()
        {
            IFindSQLMainService aIFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            ObservableCollection<BreadcrumbItemHost> aParentList = null;
            BreadcrumbItemHost aLeafBreadItem = null;
            BreadcrumbUtils.ViewAllSearchesOfASourceOfAServer(new GroupDataModel(FCurrentGroup), FSourceType, out aLeafBreadItem, out aParentList);
            aIFindSQLMainService.AddBreadcrumbItem(aLeafBreadItem, false, aParentList);
        }
        #endregion

        /// <summary>
        /// This function process One is in Rename mode action
        /// </summary>
        private void ShowRename(object aData)
        {
            // Arguments that are not a SetDataModel are ignored.
            SetDataModel aSetDataModel = aData as SetDataModel;
            if (aSetDataModel != null)
            {
                aSetDataModel.IsRenameMode = true;
            }
        }

        /// <summary>
        /// This function process one is not in rename mode action
        /// </summary>
        private void HideRename(object aData)
        {
            // Leaving rename mode either commits or reverts the edit; nothing is sent to the
            // search service when the name is empty.
            SetDataModel aSetDataModel = aData as SetDataModel;
            if (aSetDataModel != null)
            {
                aSetDataModel.IsRenameMode = false;
                // Example: the user clears "Search 1" and leaves the box; a warning is shown and
                // SetName is restored from Set.BackUpSetName, the value NewSet stored at creation.
                if (string.IsNullOrEmpty(aSetDataModel.SetName))
                {
                    IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                    FShowMessageSerive.Value.ShowWarning(aShellService.ShellView, "Warning", rcString.SearchNameEmpty);
                    aSetDataModel.SetName = aSetDataModel.Set.BackUpSetName;
                }
                else
                {
                    FSearchService.RenameSearch(aSetDataModel.Set);
                }
            }
        }

        /// <summary>
        /// Resume collection from persistence data
        /// </summary>
        private IEnumerable<SetDataModel> RenewSearchPageSetCollection(IEnumerable<Set> aSearches)
        {
            // The old collection is detached before it is replaced so its change events no longer
            // update this page; Run attaches the listener to the new collection after this
            // returns.
            if (FSearchPageSetCollection != null)
            {
                RemoveWeakEventListener(FSearchPageSetCollection, FSearchPageSetCollection_CollectionChanged);
            }
            // Each Set is wrapped with the four row commands; the WAF SynchronizingCollection
            // keeps these wrappers in step with the source list as it raises collection changes.
            FSearchPageSetCollection = new SynchronizingCollection<SetDataModel, Set>(aSearches, b => new SetDataModel(b, FShowRenameSetCommand, FHideRenameSetCommand, FLoadSetDetailCommand, FAbortCollectCommand));
            return FSearchPageSetCollection;
        }

        /// <summary>
        /// This is a key function read local repository data and draw UI
        /// </summary>
        public void Run(Group aGroupModel, IDataInformationNotification aStatusBarDataInfo)
        {
            // The sink is stored before anything else because ShowTotalSearchesMessage, which can
            // run before Run returns, uses it.
            FStatusBarDataInfo = aStatusBarDataInfo;

            // Progress keys are the command name joined to the group ID, the same form StartSearch
            // uses, so a search or delete still running for this group shows its progress again
            // when the page is revisited.
            ProgressKey aMarqueeKey = ProgressKey.Parse(FindSQLCommand.FindSQLSearch.ToString() + aGroupModel.ID);
            FMainService.StatusBarNotificationService.ResumeProgress(aMarqueeKey);
            aMarqueeKey = ProgressKey.Parse(FindSQLCommand.DeleteSQLSet.ToString() + aGroupModel.ID);
            FMainService.StatusBarNotificationService.ResumeProgress(aMarqueeKey);

            // The list is fetched on every call, even for the group already shown, so the loading
            // check below always runs.
            ReadOnlySearchList aReadOnlySearchList = FSearchService.GetSearchesOfServer(aGroupModel, FSourceType);
            // The rows are rebuilt only when the group changes; calling Run again with the same
            // group keeps the existing rows and selection.
            if (FSearchHomeService != null && FCurrentGroup != aGroupModel)
            {
                FCurrentGroup = aGroupModel;
                FSearchPageBaseViewModel.Value.SetList = RenewSearchPageSetCollection(aReadOnlySearchList);
                // The description page is shown in place of the list when the group has no
                // searches.
                FSearchPageBaseViewModel.Value.IsShowDescPage = !CollectionUtils.HasElement(FSearchPageBaseViewModel.Value.SetList);
                AddWeakEventListener(FSearchPageSetCollection, FSearchPageSetCollection_CollectionChanged);
                // Selects the first row, or null when the list is empty.
                FSearchPageBaseViewModel.Value.SelectSetDataModel = FSearchPageBaseViewModel.Value.SetList.FirstOrDefault();
            }
            // A list still loading is watched until it finishes; an already loaded list is handled
            // at once, with null event arguments since the handler does not read them.
            if (!aReadOnlySearchList.AllItemLoaded)
            {
                AddWeakEventListener(aReadOnlySearchList, AllSearches_PropertyChanged);
            }
            else
            {
                AllSearches_PropertyChanged(aReadOnlySearchList, null);
            }
        }

        /// <summary>
        /// Any property change triggers the check; the handler unsubscribes once AllItemLoaded is
        /// true, so the total message is sent once per load.
        /// </summary>
        private void AllSearches_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ReadOnlySearchList aReadOnlySearchList = (ReadOnlySearchList)sender;
            if (aReadOnlySearchList.AllItemLoaded)
            {
                RemoveWeakEventListener((INotifyPropertyChanged)sender, AllSearches_PropertyChanged);
                ShowTotalSearchesMessage();
            }
        }

        private void ShowTotalSearchesMessage()
        {
            // The count comes from the group's loaded info, not from the page rows, and nothing is
            // sent until the group reports everything loaded.
            if (FCurrentGroup.LoadedInfo.IsAllLoaded)
            {
                FStatusBarDataInfo.SendTotalDataInformation(
                       string.Format(rcString.StatusBar_NumberOfTotalSearch, FCurrentGroup.LoadedInfo.GetSearches().Count));
            }
        }

        /// <summary>
        /// Only Add, Remove and Reset refresh the empty-page flag and the total; Replace and Move
        /// leave both as they are.
        /// </summary>
        private void FSearchPageSetCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    FSearchPageBaseViewModel.Value.IsShowDescPage = FSearchPageSetCollection == null || FSearchPageSetCollection.Count == 0;
                    ShowTotalSearchesMessage();
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends AbortSearching for the row's search; unlike
        /// StartSearch it sets IsDispatcher to false and attaches no progress.
        /// </summary>
        private void AbortCollect(object Data)
        {
            SetDataModel aSetDataModel = Data as SetDataModel;
            if (aSetDataModel != null)
            {
                // A separate message service export is taken here and released in the finally
                // block, whether the user answers yes or no and also if the call throws.
                Lazy<IShowMessageService> aShowMessageService = FContainer.GetExport<IShowMessageService>();
                try
                {
                    IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                    if (aShowMessageService.Value.ShowYesNoQuestion(aShellService.ShellView, "Confirm Abort Searching",
                        "Aborting the collection process will result in all SQL discarded. Are you sure you want to abort it now?"))
                    {
                        ObservableCollection<Set> aSetCollection = new ObservableCollection<Set>();
                        // The set goes as Clone() in a one-item collection, the shape GetXMLHandle
                        // serializes as a set list.
                        aSetCollection.Add(aSetDataModel.Set.Clone());

                        FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
                        {
                            Command = FindSQLCommand.AbortSearching,
                            CommandData = aSetCollection,
                            IsDispatcher = false,
                            GetXML = GetXMLHandle,
                            EngineRequest = EngineRequestHandle
                        };
                        IEngineControllerService aEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                        // When no engine controller is exported, the abort is silently not sent.
                        if (aEngineControllerService != null)
                        {
                            aEngineControllerService.ExecuteCommnad(aStructure);
                        }
                    }
                }
                finally
                {
                    FContainer.ReleaseExport(aShowMessageService);
                }
            }
        }

        /// <summary>
        /// True when no group is selected yet; otherwise false as soon as any server in
        /// FSearchService.Servers disallows NewSearch for its profile, so with three servers and a
        /// search running on the second, the check stops there and returns false.
        /// </summary>
        private bool CanNewSet()
        {
            bool aResult = true;
            if (FCurrentGroup != null)
            {
                foreach (Group aGroup in FSearchService.Servers)
                {
                    if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.NewSearch, aGroup.ConnecitonProfile))
                    {
                        aResult = false;
                        break;
                    }
                }
            }
            return aResult;
        }

        /// <summary>
        /// Runs through five steps in order: the concurrency check, the connection profile check,
        /// the VIEW SERVER STATE privilege check, the collect-criteria dialog, and finally creating
        /// the search and starting it; each failure returns early.
        /// </summary>
        private void NewSet()
        {
            IShellService aShellService = FContainer.GetExportedValue<IShellService>();
            if (!CanNewSet())
            {
                string serverName;
                // Names the first searching or pausing set found; if none is in that state the
                // method returns without a message.
                foreach (Set aSet in FSearchService.Searches)
                {
                    if (aSet.State == SetState.Searching || aSet.State == SetState.Pausing)
                    {
                        serverName = TConnectionManager.ReverseConnectionServerNameString(aSet.SourceConnectioonProfile);
                        this.FShowMessageSerive.Value.ShowWarning(aShellService.ShellView, rcString.CheckConcurrentError_Head,
                            string.Format(rcString.ConcurrentCreateNewSearch, serverName, FindSQLString.SourceTypeToDisplayName(aSet.SSourceType), aSet.SetName));
                        return;
                    }
                }
                return;
            }

            // Filled by GetPrivilege; Value is read only when that call returns true.
            ConnectionPrivilege? lPrivilege = null;
            string lExceptionMessage = "";
            if (!TConnectionManager.CheckConnProfile(FCurrentGroup.ConnecitonProfile))
            {
                return;
            }
            // When GetPrivilege fails with an empty message, no error is shown and creation goes
            // on to the criteria step.
            if (TConnectionManager.GetPrivilege(FCurrentGroup.ConnecitonProfile, ref lExceptionMessage, ref lPrivilege))
            {
                if (!lPrivilege.Value.ServerRolePriv.HasPriv_ViewServerState)
                {
                    FShowMessageSerive.Value.ShowWarning(aShellService.ShellView, rcString.CheckFindSQLPriv_Head, rcString.CheckFindSQLPriv_Content);
                    return;
                }
            }
            else if (lExceptionMessage != "")
            {
                FShowMessageSerive.Value.ShowError(aShellService.ShellView, lExceptionMessage);
                return;
            }

            BaseCollectCriteria aBaseCollectCriteria = null;
            bool aIsContinue = false;
            // The criteria controller is resolved under the source type's string, like the view
            // model.
            Lazy<ICollectCriteriaController> aCollectCriteria = FContainer.GetExport<ICollectCriteriaController>(FSourceType.ToString());
            if (aCollectCriteria != null)
            {
                aBaseCollectCriteria = aCollectCriteria.Value.RunCollectCriteria(FCurrentGroup);
                // A null result from the criteria dialog means the user cancelled, so no search is
                // created.
                if (aBaseCollectCriteria != null)
                {
                    aIsContinue = true;
                }
            }
            else
            {
                aIsContinue = true;
            }
            if (aIsContinue)
            {
                Set aNewSet = new Set();
                aNewSet.SSourceType = FSourceType;
                aNewSet.SourceConnectioonProfile = FCurrentGroup.ConnecitonProfile;
                // A blank criteria name is replaced by a generated default name, and BackUpSetName
                // keeps this value for HideRename to restore.
                aNewSet.SetName = (string.IsNullOrEmpty(aBaseCollectCriteria.SetName)) ? FindSQLString.GeneateSetDefaultName() : aBaseCollectCriteria.SetName;
                aNewSet.BackUpSetName = aNewSet.SetName;
                aNewSet.Criteria = aBaseCollectCriteria;
                // The connection password is stored on the search together with its profile.
                aNewSet.OriginalPassWord = TConnectionManager.GetPassword(aNewSet.SourceConnectioonProfile);

                // The Set returned by AddSearch, not the local aNewSet, is remembered and started.
                this.FNewSet = FSearchService.AddSearch(aNewSet);
                StartSearch(FNewSet);
            }
        }

        /// <summary>
        /// Serializes command data by its runtime type: group lists, set lists and criteria lists
        /// use FindSQLXML, and anything else uses ToString; the result is wrapped with the command
        /// by AttachtoXMLCommand.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, Object aCommandData)
        {
            string aResult = string.Empty;
            string aData = string.Empty;
            if (aCommandData is ObservableCollection<Domain.FindSQL.Models.Group>)
            {
                aData = FindSQLXML.Write((ObservableCollection<Domain.FindSQL.Models.Group>)aCommandData);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                aData = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }
            else if (aCommandData is CriteriaValueList)
            {
                aData = FindSQLXML.Write((CriteriaValueList)aCommandData);
            }
            else
            {
                aData = aCommandData.ToString();
            }
            aResult = FindSQLUtil.AttachtoXMLCommand(aCommand, aData);
            return aResult;
        }

        /// <summary>
        /// Runs on the synchronization service's thread through EngineRequestSync. Error replies
        /// show an error; otherwise every returned message is handled, and only FindSQLSearch
        /// replies change state.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            string aErrorMessage = string.Empty;

            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, ref aErrorMessage))
            {
                for (int aIndex = 0; aIndex < aReturnMessage.Length; aIndex++)
                {
                    // Reset for each message so a message that does not parse is skipped instead
                    // of reusing the previous result.
                    ObservableCollection<Set> aResultData = null;
                    TMessageType lMessageType = aType;
                    switch (aCommandData.Command)
                    {
                        case FindSQLCommand.FindSQLSearch:
                            switch (lMessageType)
                            {
                                // The start notice is sent once for each message in the reply
                                // array.
                                case TMessageType.ExecuteStart:
                                    aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                    break;
                                case TMessageType.Normal:
                                    FindSQLXML.Read(aReturnMessage[aIndex], ref aResultData);
                                    if (aResultData == null)
                                    {
                                        continue;
                                    }
                                    // Only the first parsed set is used; it is matched to the
                                    // cloned search by IndexOf, and replies for searches no longer
                                    // in the list are skipped.
                                    int aIndexInSource = FSearchService.Searches.IndexOf(aResultData[0]);
                                    if (aIndexInSource < 0)
                                    {
                                        continue;
                                    }
                                    FSearchService.Searches[aIndexInSource].Merge(aResultData[0]);
                                    //This is a hack because of Merge function will not merge statisticDictionary back
                                    if (CollectionUtils.HasElement(aResultData[0].ServerStatsDictionary))
                                    {
                                        // Merge is followed by copying ServerStatsDictionary, but
                                        // only when the reply's dictionary has entries, so an
                                        // empty reply keeps the existing statistics.
                                        FSearchService.Searches[aIndexInSource].ServerStatsDictionary = aResultData[0].ServerStatsDictionary;
                                    }
                                    //End hack
                                    aCommandData.CommandProgress.SendProgressMessage(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                    break;
                                case TMessageType.Exception:
                                    // Undoes both ConcurrentAdd calls made in StartSearch, the set
                                    // ID for Modify and the server profile for Search, so the Can*
                                    // checks permit new searches and edits again.
                                    FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FNewSet.ID, Processing.Modify);
                                    FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(FNewSet.SourceConnectioonProfile, Processing.Search);

                                    // The finished search is opened automatically only when the
                                    // user is still on its server, the current breadcrumb is
                                    // AllSearchesOfAServer, the search is complete and it
                                    // collected SQL.
                                    if (FSearchService.CurrentServer.ConnecitonProfile == FNewSet.SourceConnectioonProfile)
                                    {
                                        IFindSQLMainService aFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
                                        if (FindSQLCommon.StringToBreadcrumbItemType(aFindSQLMainService.CurrentBreadcrumbItem().BreadcrumbType) == BreadcrumbItemType.AllSearchesOfAServer
                                            && FindSQLUtil.IsSearchComplete(FNewSet.State) && FindSQLUtil.IsCollectedSQL(FNewSet.SQLCounters))
                                        {
                                            // If no row matches, null is passed, CanOpenSet
                                            // returns true for it and the null check in
                                            // OpenSetFromSourceList skips opening.
                                            OpenSetFromSourceList(GetDataModelFromSourceList(FNewSet));
                                        }
                                    }

                                    aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                    break;
                            }
                            break;
                    }
                }
            }
            else
            {
                IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowError(aShellService, aErrorMessage);
            }
        }

        /// <summary>
        /// Looks up the page row equal to a fresh wrapper of the set, so it relies on
        /// SetDataModel.Equals; it returns null when no row matches.
        /// </summary>
        private SetDataModel GetDataModelFromSourceList(Set aNewSet)
        {
            SetDataModel aResult = null;
            SetDataModel aDataModel = new SetDataModel(aNewSet);
            foreach (SetDataModel aTemp in FSearchPageSetCollection)
            {
                if (aTemp.Equals(aDataModel))
                {
                    aResult = aTemp;
                    break;
                }
            }
            return aResult;
        }

        /// <summary>
        /// Calls the handler directly when already on the synchronization service's thread, and
        /// otherwise passes it through the service's Invoke.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FISynchronizationService.Value.Invoke(new Action(() =>
                {
                    DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
                }));
            }
        }

        /// <summary>
        /// Callback given to the engine as EngineRequest for both search and abort commands.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// A null set is ignored. Before the command is sent, the set ID is marked for Modify and
        /// the current server for Search; these marks block conflicting actions until the Exception
        /// reply removes them.
        /// </summary>
        private void StartSearch(Set searcheSet)
        {
            if (searcheSet != null)
            {
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentAdd(searcheSet.ID, Processing.Modify);
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentAdd(FSearchService.CurrentServer.ConnecitonProfile, Processing.Search);
                
                ObservableCollection<Set> aSetCollection = new ObservableCollection<Set>();
                aSetCollection.Add(searcheSet.Clone());

                FindSQLCommandStructure aStructure = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.FindSQLSearch,
                    CommandData = aSetCollection,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse(FindSQLCommand.FindSQLSearch.ToString() + FCurrentGroup.ID)),
                    EngineRequest = EngineRequestHandle
                };
                IEngineControllerService aEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                aEngineControllerService.ExecuteCommnad(aStructure);
            }
        }

        /// <summary>
        /// Deletion is checked against the set ID of the selected row; with no selection it returns
        /// true, and DeleteSet then does nothing.
        /// </summary>
        private bool CanDeleteSet()
        {
            SetDataModel aSetDataModel = FSearchPageBaseViewModel.Value.SelectSetDataModel;
            if (aSetDataModel != null)
            {
                return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.Delete, aSetDataModel.Set.ID);
            }
            return true;
        }

        /// <summary>
        /// Warns when the selected search is busy; otherwise it asks for confirmation and deletes
        /// through the search service.
        /// </summary>
        private void DeleteSet()
        {
            if (!CanDeleteSet())
            {
                IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(aShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentdeleteSearch);
                return;
            }
            SetDataModel aSetDataModel = FSearchPageBaseViewModel.Value.SelectSetDataModel;
            if (aSetDataModel != null)
            {
                IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                if (FShowMessageSerive.Value.ShowYesNoQuestion(aShellService.ShellView, "Delete Selected Search",
                    "The selected search will be deleted. Do you want to continue?"))
                {
                    FSearchService.DeleteSearch(aSetDataModel.Set);
                }
            }
        }

        /// <summary>
        /// Asks whether the set ID may be loaded; an argument that is not a SetDataModel passes the
        /// check.
        /// </summary>
        private bool CanOpenSet(object arg)
        {
            SetDataModel aSetDataModel = arg as SetDataModel;
            if (aSetDataModel != null)
            {
                return FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.LoadSet, aSetDataModel.Set.ID);
            }
            return true;
        }

        /// <summary>
        /// An outdated search is converted first, and the callback re-enters this method with the
        /// converted set so every check runs again. A current search opens its dashboard, with
        /// breadcrumbs built from the group, all page rows and the chosen row.
        /// </summary>
        private void OpenSetFromSourceList(object aData)
        {
            if (!CanOpenSet(aData))
            {
                IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowWarning(aShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentOpenSearch);
                return;
            }

            SetDataModel aSetDataModel = aData as SetDataModel;
            if (aSetDataModel != null && FindSQLCommon.CheckWetherAllowOpenSearch(aSetDataModel, FContainer))
            {
                if (aSetDataModel.Set.OutDated == true)
                {
                    this.FContainer.GetExportedValue<IConversionService>().Convert(aSetDataModel, null, (set, childlist) => OpenSetFromSourceList(set));
                }
                else
                {
                    IFindSQLMainService aFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
                    BreadcrumbItemHost[] aLeafItem = null;
                    ObservableCollection<BreadcrumbItemHost> aParentItems = null;
                    BreadcrumbUtils.ViewDashboard(BreadcrumbItemType.AllSearchesOfASourceAServer, null, new GroupDataModel(FCurrentGroup),
                        FSearchPageSetCollection, aSetDataModel, out aLeafItem, out aParentItems);
                    aFindSQLMainService.AddRangeBreadcrumbItem(
                        aLeafItem,
                        false,
                        aParentItems);
                }
            }
        }
        #region Process property change
        /// <summary>
        /// Bound as the page's ContextMenuOpenCommand, so opening the context menu asks controls
        /// bound to the delete command to query its CanExecute again.
        /// </summary>
        private void RaiseCanDeleteSetCommand()
        {
            FDeleteSetCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
