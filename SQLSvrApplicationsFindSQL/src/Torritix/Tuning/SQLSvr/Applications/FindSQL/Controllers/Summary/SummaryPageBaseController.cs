/*
 * Loads one set's collected statements, batches or objects from an engine service, ranks them by a
 * selected statistic, and feeds a chart, a stat panel and a grid from that ranking. Requests go
 * out as FindSQLCommandStructure objects through IEngineControllerService. Replies come back as
 * Start, Content and Complete messages to EngineRequestHandle, which drops superseded commands and
 * sends each reply kind to its own handler; UI work goes through ISynchronizationService. Chart
 * options are stored per page in the current set's SetChartOptionDictionary: edits in the chart
 * title view model are written there and sent with ModifySetting, and UpdateChartSetting copies
 * them back. Two nesting counters detach the property-changed listeners during such copies.
 * Initialize must run before Run, which switches sets, starts loads and shows either the summary
 * grid or a lazily created detail controller; Shutdown releases the exports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    /// <summary>
    /// Derived pages supply the page kind, the data type, the detail list command, the collected
    /// count and the hooks over their own source list. The base class owns all engine traffic and
    /// all view model wiring.
    /// </summary>
    internal abstract class SummaryPageBaseController : BaseSQLResultController, ISummaryPageController, IDetailPageInterface
    {
        #region Fields
        /// <summary>
        /// Fallback for percentages and bar values when no statistic or data is available; Clear
        /// also resets the stat bar to it.
        /// </summary>
        private const double C_Default_Double = 0.0;
        /// <summary>
        /// Marks "not found" and an unset green line. It equals the -1 that List.FindIndex returns,
        /// which LocateSQLIndexConsumeSpecifiedSource relies on.
        /// </summary>
        private const int C_Default_Int = -1;

        /// <summary>
        /// Fetched on the first switch to the detail page and reused after that; Shutdown releases
        /// it only if its value was created.
        /// </summary>
        private Lazy<FSDetailController> FFSDetailControler;
        /// <summary>
        /// Chosen per source type in OnCurrentSetChanged and null until the first set is shown, so
        /// every stat calculation needs a current set first.
        /// </summary>
        protected IFindSQLBaseStatUtil FStatisticsUtil;

        /// <summary>
        /// Buffer for the statements returned by GetSelectedSQLsText. It is cleared when the reply
        /// starts, filled by each content message, and sent on completion.
        /// </summary>
        private WorkloadSQLs FSelectSQLsToUIA;

        /// <summary>
        /// Every service and view model is resolved from here, including services fetched inside
        /// handlers at the moment of use.
        /// </summary>
        protected readonly CompositionContainer FContainer;
        protected readonly Lazy<IEngineControllerService> FEngSvr;
        protected readonly Lazy<ISynchronizationService> FSyncSvr;
        protected readonly Lazy<IShellService> FShellSvr;

        /// <summary>
        /// Snapshot list of the last item inside the top N. It feeds the stat bar and the progress
        /// bar list, and it keeps its old value when the top N is empty.
        /// </summary>
        private List<StatInfo> FTopNSumStatList;

        /// <summary>
        /// Current split of the ranked list at TopN, rebuilt by UpdateTopSQLData and handed to the
        /// chart view commands.
        /// </summary>
        protected BaseSQLs FTopSQLs;
        protected BaseSQLs FBottomSQLs;
        protected Lazy<SummaryPageService> FSummaryPageService;
        protected Lazy<FSSummaryPageViewModel> FSummaryPageViewModel;
        private Lazy<FSSummaryChartAllViewModel> FChartAllViewModel;
        private Lazy<FSSummaryChartDetailViewModel> FChartDetailViewModel;
        private Lazy<FSSummaryChartTitleViewModel> FChartTitleViewModel;
        private Lazy<FSSummaryStatViewModel> FStatViewModel;
        protected Lazy<SQLListViewModel> FSQLListViewModel;

		/// <summary>
		/// As a field import it is filled after the importing constructor has run, so only later
		/// methods may use its status bar service.
		/// </summary>
		[Import(typeof(IFindSQLMainService))]
		protected IFindSQLMainService FMainService;
        
       
        /// <summary>
        /// Reset when the source type changes, so the grid's stat columns are built again for the
        /// new statistics.
        /// </summary>
        protected OnetimeMarker<bool> FIsGirdStatColumnBuilded = new OnetimeMarker<bool>(false);
        private readonly DelegateCommand FShowServerDetailCommand;
        private readonly DelegateCommand FShowServerInfoCommand;
        private readonly DelegateCommand FSendToUIACommand;
        private readonly DelegateCommand FChartZoomOutCommand;
        private readonly DelegateCommand FChartZoomInCommand;
        private readonly DelegateCommand FViewDetailCommmand;
        private FindSQLZoomHelper FZoomHelper;
        /// <summary>
        /// Latest request of each load kind. Before a new one is sent, the previous one is marked
        /// out of date, and EngineRequestHandle then ignores its late replies.
        /// </summary>
        private FindSQLCommandStructure FCurrentLoadSQLListCommand;
        private FindSQLCommandStructure FCurrentLoadSetCommand;

        /// <summary>
        /// One-shot settings from a dashboard cell. They are applied once, after the load or by
        /// UpdateChartSettingByClickChart, and then set back to null.
        /// </summary>
        private DashboardCellBaseDataModel FDashboardCellBaseDataModel;

        /// <summary>
        /// Nesting counters for the Begin/End pairs below; while a counter is not zero, the
        /// matching listeners are detached.
        /// </summary>
        private int FUpdatingChartData;
        private int FUpdatingSQLListViewModel;
       
        #endregion

        


        #region Properties

        /// <summary>
        /// Key into the set's per-page dictionaries: SetChartOptionDictionary,
        /// TotalCountInServerDictionary and SummaryRecommendPointsDict.
        /// </summary>
        public abstract SummaryPage SQLPage { get; }
        /// <summary>
        /// Data type requested by SendCommandLoadSet.
        /// </summary>
        protected abstract DataType SQLDataType { get; }
        /// <summary>
        /// Command used for detail requests of the top items. In EngineRequestHandle it is the only
        /// command outside the listed cases that is handled; any other command throws.
        /// </summary>
        protected abstract FindSQLCommand LoadSQLListCommand { get; }
        /// <summary>
        /// Used to convert between TopN and the TopN percentage, as the range of the zoom helper,
        /// and as the spin value for the "all" option.
        /// </summary>
        protected abstract int CollectedSQLCount { get; } 
        protected IFindSQLBaseStatUtil StatisticsUtil { get { return FStatisticsUtil; } }
        #endregion

        


        /// <summary>
        /// Cell picked on the dashboard for the pending Run. It is consumed by
        /// LoadSetReturnComplete or by UpdateChartSettingByClickChart.
        /// </summary>
        public DashboardCellBaseDataModel CurrentCellBaseDataModel
        {
            get
            {
                return FDashboardCellBaseDataModel;
            }
            set
            {
                FDashboardCellBaseDataModel = value;
            }
        }

        /// <summary>
        /// GetExport only yields Lazy wrappers, so most view models are not created here. Reading
        /// FSummaryPageService.Value at the end does create the service.
        /// </summary>
        [ImportingConstructor]
        public SummaryPageBaseController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
        {
            FContainer = aContainer;
            FSyncSvr = FContainer.GetExport<ISynchronizationService>();
            FEngSvr = FContainer.GetExport<IEngineControllerService>();
            FShellSvr = FContainer.GetExport<IShellService>();
            FSummaryPageViewModel = aViewModel;
            FChartAllViewModel = FContainer.GetExport<FSSummaryChartAllViewModel>();
            FChartDetailViewModel = FContainer.GetExport<FSSummaryChartDetailViewModel>();
            FChartTitleViewModel = FContainer.GetExport<FSSummaryChartTitleViewModel>();
            FStatViewModel = FContainer.GetExport<FSSummaryStatViewModel>();
            FSQLListViewModel = FContainer.GetExport<SQLListViewModel>();
            FSummaryPageService = FContainer.GetExport<SummaryPageService>();
            FShowServerDetailCommand = new DelegateCommand(ShowServerDetailCommandHandle);
            FShowServerInfoCommand = new DelegateCommand(ShowServerInfoCommandHandle);
            FSendToUIACommand = new DelegateCommand(PrepareSendToUIA);
            FChartZoomOutCommand = new DelegateCommand(SummaryChartZoomOut, CanSummaryChartZoomOut);
            FChartZoomInCommand = new DelegateCommand(SummaryChartZoomIn, CanSummaryChartZoomIn);
            FViewDetailCommmand = new DelegateCommand(ViewDetailOrSummary);
            FSelectSQLsToUIA = new WorkloadSQLs();
            FZoomHelper = new FindSQLZoomHelper();
            // CreatePageMetadata is abstract and runs while the base constructor is still
            // executing, so an override cannot rely on fields set in the derived constructor body.
            FSummaryPageService.Value.PageMetadata = CreatePageMetadata();
        }

        #region message handle
        
        #region common handle 
        /// <summary>
        /// Serializes command data for the engine. A single Set or a collection of sets goes
        /// through FindSQLXML, and anything else through ToString, so the data must not be null in
        /// that case. With FindSQLCommand.None no command wrapper is built and the empty string is
        /// returned.
        /// </summary>
        protected string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string xml = string.Empty;
            string data = string.Empty;
            if (aCommandData is Set)
            {
                data = FindSQLXML.Write((Set)aCommandData);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                data = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }
            else
            {
                data = aCommandData.ToString();
            }

            if (aCommand != FindSQLCommand.None)
            {
                xml = FindSQLUtil.AttachtoXMLCommand(aCommand, data);
            }
            return xml;
        }

        /// <summary>
        /// Callback for every engine reply. Each reply carries a Start, Content or Complete type,
        /// and every message string in the array is passed in order to the handler of the command
        /// that produced it.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            FindSQLCommandStructure lCommand = (FindSQLCommandStructure)aCommandData;
            // Set when a newer request of the same kind was sent, so the results of a superseded
            // load never touch the current page.
            if (lCommand.IsOutOfDate)
            {
                return;
            }
            
            string lErrMsg = string.Empty;

            // On error nothing is dispatched, and the engine's message is shown instead.
            if (!FindSQLUtil.HasError(lCommand.Command, aReturnMessage, out lErrMsg))
            {
                switch (lCommand.Command)
                {
                    // Saving chart options needs no result handling.
                    case FindSQLCommand.ModifySetting:
                        break;
                    case FindSQLCommand.LoadSetting:
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSetReturn(lCommand, aReturnMessage[i], aType);
                        }
                        break;
                    case FindSQLCommand.GetSelectedSQLsText:
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSelectedSQLsTextReturn(lCommand, aReturnMessage[i], aType);
                        }
                        break;
                    case FindSQLCommand.GetSQLText:
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSQLQueryTextDetailReturn(lCommand, aReturnMessage[i], aType);
                        }
                        break;
                    case FindSQLCommand.GetBatchText:
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadBatchQueryTextDetailReturn(lCommand, aReturnMessage[i], aType);
                        }
                        break;
                    case FindSQLCommand.GetObjectText:
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadObjectQueryTextDetailReturn(lCommand, aReturnMessage[i], aType);
                        }
                        break;
                    default:
                        //If console user the prevoius command to execution he would received the same result from engine temporarily, so must validate the command
                        // be careful to handle them to not caused a infinitive loop.
                        if (aCommandData.Command == LoadSQLListCommand)
                        {
                            for (int i = 0; i < aReturnMessage.Length; i++)
                            {
                                LoadObjListReturn(lCommand, aReturnMessage[i], aType);
                            }
                        }
                        else 
                        {
                            // Any command this controller does not issue ends up here and throws.
                            throw new NotImplementedException();
                        }
                        
                        break;
                }
            }
            else
            {
                // The message service is fetched at the moment of use rather than held in a field.
                IShowMessageService lShowMessageSvr = FContainer.GetExportedValue<IShowMessageService>();

                lShowMessageSvr.ShowError(null, lErrMsg);
            }
            
        }

        
        /// <summary>
        /// Returns the first set of a collection, the set itself, or null for any other data. The
        /// load callbacks read its ID directly, so their command data must be a Set or a non-empty
        /// collection.
        /// </summary>
        private Set GetCommandData(FindSQLCommandStructure aCommand)
        {
            Set lCommandData = null;
            if (aCommand.CommandData is ObservableCollection<Set>)
            {
                lCommandData = (aCommand.CommandData as ObservableCollection<Set>)[0];
            }
            else if (aCommand.CommandData is Set)
            {
                lCommandData = aCommand.CommandData as Set;
            }
            return lCommandData;

        }

        /// <summary>
        /// Handles the LoadSetting reply stream. Start and Complete move to the UI thread through
        /// FSyncSvr, while Content merges the returned values directly on the thread that delivers
        /// the message.
        /// </summary>
        private void LoadSetReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {

                case TMessageType.Start:
                    {
                        aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                        FSyncSvr.Value.Invoke(new Action<FindSQLCommandStructure>(LoadSetReturnWait), aCommand);
                    }
                    break;
                case TMessageType.Content:
                    {
                        FindSQLXML.Read(aMsg, out rtnSet);
                        // A reply for a set other than the current one is ignored, which covers a
                        // user switching sets during a load.
                        if (CollectionUtils.HasElement(rtnSet)
                            && rtnSet[0].ID == CurrentSet.Set.ID)
                        {
                            // The subclass first copies its own statement, batch or object source;
                            // the stat dictionaries are merged after that.
                            UpdateSQLSource(rtnSet[0], CurrentSet.Set);
                            #region Update statInfo
                            if (CollectionUtils.HasElement(rtnSet[0].CollectedStatsDictnary))
                            {
                                // Merged key by key, so entries already in the current set for
                                // other keys are kept and only the returned keys are overwritten.
                                foreach (var lKey in rtnSet[0].CollectedStatsDictnary.Keys)
                                {
                                    CurrentSet.Set.CollectedStatsDictnary[lKey] = rtnSet[0].CollectedStatsDictnary[lKey];
                                }
                            }
                            if (CollectionUtils.HasElement(rtnSet[0].TotalCountInServerDictionary))
                            {
                                foreach (var lKey in rtnSet[0].TotalCountInServerDictionary.Keys)
                                {
                                    CurrentSet.Set.TotalCountInServerDictionary[lKey] = rtnSet[0].TotalCountInServerDictionary[lKey];
                                }
                            }
                            if (CollectionUtils.HasElement(rtnSet[0].ServerStatsDictionary))
                            {
                                // Server totals are replaced as a whole rather than merged.
                                CurrentSet.Set.ServerStatsDictionary = rtnSet[0].ServerStatsDictionary;
                            }
                            if (rtnSet[0].SetChartOptionDictionary != null && rtnSet[0].SetChartOptionDictionary.Count > 0)
                            {
                                CurrentSet.Set.MergeChartOptionDictionary(rtnSet[0].SetChartOptionDictionary);
                            }

                            if (rtnSet[0].SummaryRecommendPointsDict != null)
                            {
                                CurrentSet.Set.MergeSummaryRecommendPoints(rtnSet[0].SummaryRecommendPointsDict);
                            }

                            #endregion
                        }
                    }
                    break;
                case TMessageType.Complete:
                    {
                        // Removes this set's LoadSQLCollection entry before the UI completion step
                        // is queued.
                        FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(CurrentSet.Set.ID, Processing.LoadSQLCollection);
                        FSyncSvr.Value.Invoke(new Action<FindSQLCommandStructure>(LoadSetReturnComplete), aCommand);
                        aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread at the start of a set load. It shows the wait cursor and, when the
        /// load is for the current set, empties the old source, charts and grid.
        /// </summary>
        private void LoadSetReturnWait(FindSQLCommandStructure aCommand)
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor(true);
            Set lCommandData = GetCommandData(aCommand);
            if (lCommandData.ID == CurrentSet.Set.ID)
            {

                FStatViewModel.Value.TotalSQLInServer = 0;
                ClearSQLSource(CurrentSet);
                Clear();
            }
        }

        /// <summary>
        /// Runs on the UI thread when the set load completes. For the current set it applies any
        /// pending dashboard cell, copies the stored options to the view models, recomputes
        /// percentages, and rebuilds chart and grid. The wait cursor shown by LoadSetReturnWait is
        /// hidden in every case.
        /// </summary>
        private void LoadSetReturnComplete(FindSQLCommandStructure aCommand)
        {
            Set lCommandData = GetCommandData(aCommand);
            if (lCommandData.ID == CurrentSet.Set.ID)
            {
                if (CurrentCellBaseDataModel != null)
                {
                    try
                    {
                        //only handle Stat chart cell click event.
                        if (CurrentCellBaseDataModel is DashboardStatChartCellDataModel)
                        {
                            var lStatChartDataModel = CurrentCellBaseDataModel as DashboardStatChartCellDataModel;

                            // A stat chart cell carries a number of items and the statistic to
                            // show; both become this page's chart options.
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = lStatChartDataModel.TotalSQL;
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName = lStatChartDataModel.StatName;
                            InitChartDisplayRange(); 

                            // Persists the options taken from the dashboard cell.
                            ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });

                            FindSQLCustomUsageStatistics.CurrentActiveDashboardCell = CurrentCellBaseDataModel;
                            FindSQLCustomUsageStatistics.CurrentSet = CurrentSet.Set;
                            UsageStatistics_Custom_FindSQL_GoalType_SummaryView();
                        }
                    }
                    finally
                    {
                        // Cleared in finally, so the cell is applied only once even if one of the
                        // steps throws.
                        CurrentCellBaseDataModel = null;
                    }
                    
                }

                // With true, the listeners are detached while the stored options are copied, so
                // this copy does not run ChartTitlePropertyChanged or PageMetadataPropertyChanged.
                UpdateChartSetting(true); 
                UpdateChartTitleHeaderAndMidString();
                CalculateAllStatPercentageInServer();
                // Re-sorts by the selected statistic, and derives TopN from the stored mode with
                // the page metadata listener detached.
                UpdateData(true, true, true);
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
                FSummaryPageService.Value.IsLoading = false;
                // Runs after UpdateData because it reads the last snapshot of the collected list
                // that UpdateData has just rebuilt.
                CalculateAllCollectedStatPercentageInServer();
            }
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.HideWaitCursor();
        }

        /// <summary>
        /// Handles replies to LoadSQLListCommand, the detail request for unloaded top items. Each
        /// content message for the current set is handed to the subclass on the UI thread.
        /// </summary>
        private void LoadObjListReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {

                case TMessageType.Start:
                    FSyncSvr.Value.Invoke(new Action(LoadObjListReturnWait));
                    aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                    break;
                case TMessageType.Content:
                    {
                        FindSQLXML.Read(aMsg, out rtnSet);

                        if (CollectionUtils.HasElement(rtnSet)
                            && rtnSet[0].ID == CurrentSet.Set.ID)
                        {
                            // rtnSet is a local of this call, so the queued lambda works on this
                            // message's result.
                            FSyncSvr.Value.Invoke(new Action(() =>
                                {
                                    UpdateWorkLoadObjDetailInfos(rtnSet[0]);
                                }
                            ));
                        }
                    }
                    break;
                case TMessageType.Complete:
                    FSyncSvr.Value.Invoke(new Action<FindSQLCommandStructure>(LoadObjListReturnComplete), aCommand);
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    break;
                default:
                    break;
            }
        }

        private void LoadObjListReturnWait()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor(true);
        }
        
        /// <summary>
        /// Percentage columns are restyled only for the current set, but the grid is refreshed and
        /// the cursor hidden for any completed reply.
        /// </summary>
        private void LoadObjListReturnComplete(FindSQLCommandStructure aCommand)
        {
            Set lCommandData = GetCommandData(aCommand);
            if (lCommandData.ID == CurrentSet.Set.ID)
            {
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
            }

            RefreshGridData();
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.HideWaitCursor();
        }

        /// <summary>
        /// Handles GetSQLText replies. The text of the first returned statement is written to the
        /// item that has focus in the grid when the content arrives.
        /// </summary>
        private void LoadSQLQueryTextDetailReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {

                case TMessageType.Start:
                    aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                    FSyncSvr.Value.Invoke(new Action(LoadQuryTextReturnWait));
                    break;
                case TMessageType.Content:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        BaseSQL lSQLDetail = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BaseSQL;
                        if (lSQLDetail == null)
                        {
                            // With no focused item the text is dropped; this return leaves the
                            // whole method.
                            return;
                        }
                        FSyncSvr.Value.Invoke(new Action(() =>
                            {
                                lSQLDetail.SQLText = ((WorkloadSQL)rtnSet[0].SQLs[0]).SQLText;
                            }
                        ));
                    }
                    break;
                case TMessageType.Complete:    
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));               
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same flow as the statement handler, but it reads the first returned batch.
        /// </summary>
        private void LoadBatchQueryTextDetailReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {

                case TMessageType.Start:
                    aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                    FSyncSvr.Value.Invoke(new Action(LoadQuryTextReturnWait));
                    break;
                case TMessageType.Content:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        BaseSQL lSQLDetail = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BaseSQL;
                        if (lSQLDetail == null)
                        {
                            return;
                        }
                        FSyncSvr.Value.Invoke(new Action(() =>
                        {
                            
                            lSQLDetail.SQLText = ((BatchSQL)rtnSet[0].Batchs[0]).SQLText;
                        }
                        ));
                    }
                    break;
                case TMessageType.Complete:
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same flow again, for the first returned database object.
        /// </summary>
        private void LoadObjectQueryTextDetailReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {

                case TMessageType.Start:
                    aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                    FSyncSvr.Value.Invoke(new Action(LoadQuryTextReturnWait));
                    break;
                case TMessageType.Content:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        BaseSQL lSQLDetail = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BaseSQL;
                        if (lSQLDetail == null)
                        {
                            return;
                        }
                        FSyncSvr.Value.Invoke(new Action(() =>
                        {
                            lSQLDetail.SQLText = ((DBObject)rtnSet[0].DBObjs[0]).SQLText;
                        }
                        ));
                    }
                    break;
                case TMessageType.Complete:
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shown at Start and hidden by LoadQueryTextReturnComplete at Complete of each text
        /// request.
        /// </summary>
        private void LoadQuryTextReturnWait()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor(true);
        }

        private void LoadQueryTextReturnComplete()
        { 
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.HideWaitCursor();
        }

       
            
        #endregion

        #region loading SQL source text
        /// <summary>
        /// Requests source text for one grid item only while its SQLText is still null, so focusing
        /// an item that is already loaded sends nothing. The request set carries only the set ID
        /// and one item ID.
        /// </summary>
        protected void LoadQueryTextDetail(object aSQL, SQLDetailType aType)
        {
            ObservableCollection<Set> lSetList = new ObservableCollection<Set>();

            var lSQL = aSQL as BaseSQL;
            if (lSQL != null && lSQL.SQLText == null)
            {
                Set lLoadSet = new Set();
                lLoadSet.ID = CurrentSet.Set.ID;
                // CommandData refers to lSetList, which is still empty here. The set is added
                // before the command is executed, so the engine receives it.
                FindSQLCommandStructure lCommand = new FindSQLCommandStructure
                {
                    CommandData = lSetList,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadSQLText" + lSQL.ID)),
                    EngineRequest = EngineRequestHandle
                };

                // Statement pages always ask for statement text. On batch and object pages an item
                // that is a WorkloadSQL still asks for statement text, and only other item types
                // ask for batch or object text. Any other detail type leaves Command unset.
                switch (aType)
                {
                    case SQLDetailType.SQL:
                        lCommand.Command = FindSQLCommand.GetSQLText;
                        lLoadSet.SQLs.Add(new WorkloadSQL() { ID = lSQL.ID });
                        break;
                    case SQLDetailType.Batch:
                        if (lSQL is WorkloadSQL)
                        {
                            lCommand.Command = FindSQLCommand.GetSQLText;
                            lLoadSet.SQLs.Add(new WorkloadSQL() { ID = lSQL.ID });
                        }
                        else 
                        {
                            lCommand.Command = FindSQLCommand.GetBatchText;
                            lLoadSet.Batchs.Add(new BatchSQL() { ID = lSQL.ID });
                        }
                        break;
                    case SQLDetailType.Object:
                        if (lSQL is WorkloadSQL)
                        {
                            lCommand.Command = FindSQLCommand.GetSQLText;
                            lLoadSet.SQLs.Add(new WorkloadSQL() { ID = lSQL.ID });
                        }
                        else
                        {
                            lCommand.Command = FindSQLCommand.GetObjectText;
                            lLoadSet.DBObjs.Add(new DBObject() { ID = lSQL.ID });
                        }
                        break;
                }


                lSetList.Add(lLoadSet);
                FEngSvr.Value.ExecuteCommnad(lCommand);
            }

            
        }
        #endregion

        #endregion

        #region command handle
        #region zoom
        private bool CanSummaryChartZoomIn()
        {
            return FZoomHelper.CanZoomIn();
        }

        /// <summary>
        /// Asks the zoom helper for the next smaller range. Setting the chart title properties runs
        /// ChartTitlePropertyChanged, which stores and sends the new range.
        /// </summary>
        private void SummaryChartZoomIn()
        {
            int lNumber;
            if (FZoomHelper.TryZoomIn(out lNumber))
            {
                // At the smallest zoom level the chart shows every item, so the "all" option and
                // the collected count are selected instead of a custom range.
                if (FZoomHelper.IsZoomMinLevel(lNumber))
                {
                    FChartTitleViewModel.Value.ChartOptionAllCheck = true;
                    FChartTitleViewModel.Value.ChartOptionSpinEditValue = FSummaryPageService.Value.PageMetadata.CollectedSQLCount;
                }
                else
                {
                    FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = true;
                    FChartTitleViewModel.Value.ChartOptionSpinEditValue = lNumber;
                }
            }
            RaiseCanZoom();
        }

        /// <summary>
        /// The zoom buttons query their can-execute state again after any zoom change or reset.
        /// </summary>
        private void RaiseCanZoom()
        {
            FChartZoomInCommand.RaiseCanExecuteChanged();
            FChartZoomOutCommand.RaiseCanExecuteChanged();
        }

        private bool CanSummaryChartZoomOut()
        {
            return FZoomHelper.CanZoomOut();
        }

        /// <summary>
        /// Zooming out always selects a custom range of the size the helper returns.
        /// </summary>
        private void SummaryChartZoomOut()
        {
            int lNumber;
            if (FZoomHelper.TryZoomOut(out lNumber))
            {
                FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = true;
                FChartTitleViewModel.Value.ChartOptionSpinEditValue = lNumber;
            }
            RaiseCanZoom();
        }
        #endregion

        /// <summary>
        /// Switches to the summary chart, gives it the current top and bottom split, and sets the
        /// height for that view.
        /// </summary>
        private void ShowServerInfoCommandHandle()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor();
            FSummaryPageService.Value.SummayView = SummaryView.SummaryChart;
            FChartAllViewModel.Value.TopSQLs = FTopSQLs;
            FChartAllViewModel.Value.BottomSQLs = FBottomSQLs;
            FSummaryPageViewModel.Value.ChartView = FChartAllViewModel.Value.View;
            UpdateChartViewMinHeight();
        }

        /// <summary>
        /// Switches to the compared chart, which receives only the top items; its height depends on
        /// the bar check boxes.
        /// </summary>
        private void ShowServerDetailCommandHandle()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor();
            FSummaryPageService.Value.SummayView = SummaryView.ComparedChart;
            FChartDetailViewModel.Value.TopSQLs = FTopSQLs;
            FSummaryPageViewModel.Value.ChartView = FChartDetailViewModel.Value.View;
            UpdateChartViewMinHeight();
        }
        #region SendToUIA
       
        /// <summary>
        /// The default returns an empty list, which makes PrepareSendToUIA do nothing; pages
        /// override it to supply their selection.
        /// </summary>
        protected virtual ObservableCollection<WorkloadSQL> GetSelectedSQLToUIA()
        {
            ObservableCollection<WorkloadSQL> lSQLList = new ObservableCollection<WorkloadSQL>();
            return lSQLList;
        }


        /// <summary>
        /// Receives the ID of the first statement returned; the default is an empty database name.
        /// </summary>
        protected virtual string GetSelectedDatabaseToUIA(string aSQLID)
        {
            return string.Empty;
        }
        
        /// <summary>
        /// Starts the send chain. The selected IDs go to the engine as GetSelectedSQLsText, and the
        /// reply handler calls SendToUIA on completion.
        /// </summary>
        private void PrepareSendToUIA()
        {
            ObservableCollection<WorkloadSQL> lSQLList = GetSelectedSQLToUIA();
            if (!CollectionUtils.HasElement(lSQLList))
            {
                return;
            }
            SendCommandLoadSelectedSQLsText(lSQLList);
        }


        /// <summary>
        /// Called on the UI thread after all text replies have arrived. It serializes the collected
        /// statements together with the set's connection profile and schema and hands them to the
        /// integration service; an empty buffer sends nothing.
        /// </summary>
        private void SendToUIA()
        {
            if (CollectionUtils.HasElement(FSelectSQLsToUIA))
            {
                // A value type whose fields are filled one by one before it is passed on.
                WFSJobToUIA lToUIAObj;
                lToUIAObj.StatsXML = FindSQLXML.Write(FSelectSQLsToUIA, string.Empty);
                lToUIAObj.ConProfile = CurrentSet.Set.SourceConnectioonProfile;
                lToUIAObj.ParsingDatabase = GetSelectedDatabaseToUIA(FSelectSQLsToUIA[0].ID);
                lToUIAObj.ParsingUser = CurrentSet.Set.SourceSchema;
                lToUIAObj.SourceModule = TBaseCommon.ProductModule.FindSQL;
                IntegrationService.Instance.Integrate(WorkflowControllerCommandType.SendToUIA, lToUIAObj);
            }
        }

        /// <param name="aSQLList">ID should be set correct.</param>
        private void SendCommandLoadSelectedSQLsText(ObservableCollection<WorkloadSQL> aSQLList)
        {
            // Only IDs are copied into the request; the engine returns the texts that later fill
            // FSelectSQLsToUIA.
            if (CurrentSet != null && CollectionUtils.HasElement(aSQLList))
            {
                ObservableCollection<Set> lSetList = new ObservableCollection<Set>();
                Set lLoadSet = new Set();
                lLoadSet.ID = CurrentSet.Set.ID;
                lLoadSet.SQLs = new WorkloadSQLs();
                
                foreach (var lSQL in aSQLList)
                {
                    lLoadSet.SQLs.Add(new WorkloadSQL(){ID=lSQL.ID});
                }

                lSetList.Add(lLoadSet);
                {
                    FindSQLCommandStructure lCommand = new FindSQLCommandStructure
                    {
                        Command = FindSQLCommand.GetSelectedSQLsText,
                        CommandData = lSetList,
                        IsDispatcher = true,
                        GetXML = GetXMLHandle,
                        CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("PrepareSQLToSend" + CurrentSet.Set.ID)),
                        EngineRequest = EngineRequestHandle
                    };
                    FEngSvr.Value.ExecuteCommnad(lCommand);
                }

            }
        }


        /// <summary>
        /// Start clears the buffer on the UI thread, each content message appends the returned
        /// statements, and Complete triggers SendToUIA, so the buffer holds only this request's
        /// results.
        /// </summary>
        private void LoadSelectedSQLsTextReturn(FindSQLCommandStructure aCommand, string aMsg, TMessageType aType)
        {
            ObservableCollection<Set> rtnSet = null;
            object lCommandData = (object)aCommand.CommandData;
            switch (aType)
            {
                case TMessageType.Start:
                    FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnWait));
                    aCommand.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommand.Command));
                    
                    break;
                case TMessageType.Content:
                    {
                        FindSQLXML.Read(aMsg, out rtnSet);
                        if (CollectionUtils.HasElement(rtnSet) && CollectionUtils.HasElement(rtnSet[0].SQLs))
                        {
                            FSelectSQLsToUIA.AddRange(rtnSet[0].SQLs);
                        }
                    }
                    break;
                case TMessageType.Complete:
                    FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnComplete));
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                    break;
                default:
                    break;
            }
        }
        
        private void LoadSelectedSQLsTextReturnWait()
        {
            FSelectSQLsToUIA.Clear();
        }

        private void LoadSelectedSQLsTextReturnComplete()
        {
            SendToUIA();
        }
        #endregion

        #region Updating chart data
        private bool IsUpdatingChartData
        {
            get
            {
                return FUpdatingChartData != 0;
            }
        }

        /// <summary>
        /// Detaches the chart title and page metadata listeners on the outer call only. Nesting
        /// works like this: Begin, Begin gives a count of 2 with one detach; the first End leaves 1
        /// and stays detached; the second End reattaches.
        /// </summary>
        private void BeginUpdatingChartData()
        {
            if (FUpdatingChartData == 0)
            {
                RemoveWeakEventListener(FChartTitleViewModel.Value, ChartTitlePropertyChanged);
                RemoveWeakEventListener(FSummaryPageService.Value.PageMetadata, PageMetadataPropertyChanged);
            }
            FUpdatingChartData++;
        }

        /// <summary>
        /// Must pair with BeginUpdatingChartData. An extra End drives the counter below zero and
        /// throws.
        /// </summary>
        private void EndUpdatingChartData()
        {
            FUpdatingChartData--;
            if (FUpdatingChartData == 0)
            {
                AddWeakEventListener(FSummaryPageService.Value.PageMetadata, PageMetadataPropertyChanged);
                AddWeakEventListener(FChartTitleViewModel.Value, ChartTitlePropertyChanged);
            }
            else if (FUpdatingChartData < 0)
            {
                throw new InvalidOperationException();
            }
        }

        private bool IsUpdatingSQLListViewModel
        {
            get
            {
                return FUpdatingSQLListViewModel != 0;
            }
        }

        /// <summary>
        /// Same nesting rule for the grid view model's listener, used when UpdateChartSetting also
        /// sets the selected percentage view.
        /// </summary>
        private void BeginUpdatingSQLListViewModel()
        {
            if (FUpdatingSQLListViewModel == 0)
            {
                RemoveWeakEventListener(FSQLListViewModel.Value, SQLListViewModelPropertyChanged);
            }
            FUpdatingSQLListViewModel++;
        }

        private void EndUpdatingSQLListViewModel()
        {
            FUpdatingSQLListViewModel--;
            if (FUpdatingSQLListViewModel == 0)
            {
                AddWeakEventListener(FSQLListViewModel.Value, SQLListViewModelPropertyChanged);
            }
            else if (FUpdatingSQLListViewModel < 0)
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        /// <summary>
        /// Saves the grid layout of the set being left. When the source type changes, it rebuilds
        /// everything that depends on it: the statistics utility, the extra metadata, the list of
        /// stats to choose from, the percentage views and the default grid columns.
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();

            // Saved only when the grid has items.
            if (PreviousSet != null && CollectionUtils.HasElement(FSQLListViewModel.Value.SQLList))
            {
                FSQLListViewModel.Value.SaveLayout();
            }

            // With the same source type, the current stat lists and columns are kept.
            if (PreviousSet == null || PreviousSet.SSourceType != CurrentSet.SSourceType)
            {
                FStatisticsUtil = FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(CurrentSet.SourceType).StatisticsUtil;

                // The listeners are off, so filling TopStats and the percentage views does not run
                // the chart handlers on partial data.
                BeginUpdatingChartData();
                try
                {
                    FSummaryPageService.Value.PageMetadata.ExtraSourceMetadata = FContainer.GetExportedValue<ISummaryPageExtraSourceMetadata>(CurrentSet.SourceType);
                    FChartTitleViewModel.Value.TopStats = new ObservableCollection<StatInfoDataModel>();

                    foreach (StatInfo lStat in StatisticsUtil.FullGoalList)
                    {
                        FChartTitleViewModel.Value.TopStats.Add(new StatInfoDataModel(lStat));
                    }

                    FSQLListViewModel.Value.PercentageViewList.Clear();
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.PercentageOfMax], PercentageViewType.PercentageOfMax));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.ComparedPercentageOfMax], PercentageViewType.ComparedPercentageOfMax));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.PercentageInServer], PercentageViewType.PercentageInServer));
                    // The grid listener stays attached, but its handler ignores a null selection,
                    // so nothing is sent.
                    FSQLListViewModel.Value.SelectedPercentageView = null;
                }
                finally
                {
                    EndUpdatingChartData();
                }

                // Reset so the grid's stat columns are built again for the new source.
                FIsGirdStatColumnBuilded.Reset();
                InitializeDefaultTopColumns();
            }
        }

        protected virtual void RefreshGridData()
        {
 
        }

        #region ModifyChartSetting
        /// <summary>
        /// Sends the whole set so the engine can store its chart options. No progress is shown and
        /// the reply needs no handling; null or empty input sends nothing.
        /// </summary>
        private void ModifyChartSetting(ObservableCollection<Set> aSetList)
        {
            if (aSetList != null && aSetList.Count > 0)
            {
                FindSQLCommandStructure lCommand = new FindSQLCommandStructure
                {
                    Command = FindSQLCommand.ModifySetting,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };
                FEngSvr.Value.ExecuteCommnad(lCommand);
            }
        }

        #endregion

		#region Chart Options
        /// <summary>
        /// Copies the range choice and the spin value to the service that scales the chart axis;
        /// skipped while nothing has been collected.
        /// </summary>
        private void ChartDisplayOptionChanged()
        {
            if (FSummaryPageService.Value.PageMetadata.CollectedSQLCount == 0)
            {
                return;
            }


            FSummaryPageService.Value.ChartOptionCustomRangeEnable = FChartTitleViewModel.Value.ChartOptionCustomRangeCheck;
            FSummaryPageService.Value.AxisRangeMaxValue = Convert.ToDouble(FChartTitleViewModel.Value.ChartOptionSpinEditValue);
        }
        #endregion



        #region SQLListViewModelPropertyChanged
        /// <summary>
        /// Acts only on a non-null SelectedPercentageView: it restyles the percentage columns,
        /// stores the mode under this page and sends it to the engine.
        /// </summary>
        private void SQLListViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPercentageView")
            {
                if (CurrentSet != null && FSQLListViewModel.Value.SelectedPercentageView != null)
                {
                    FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].SummaryGridDisplayMode = FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                    ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                }
            }
        }
        #endregion

        #region PageMetadataPropertyChanged
        /// <summary>
        /// Reacts to page metadata changes, of which only TopN matters. The listeners are detached
        /// for the whole call, and the early return sits inside try, so finally still balances the
        /// counter.
        /// </summary>
        private void PageMetadataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            BeginUpdatingChartData();
            try
            {
                if (CurrentSet == null || !CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
                {
                    return;
                }
                if (e.PropertyName.Equals("TopN"))
                {
                    // TopN mode stores the number as it is.
                    if (FChartTitleViewModel.Value.RadioTwoCheck)
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = FSummaryPageService.Value.PageMetadata.TopN;
                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                        UpdateChartTitleHeaderAndMidString();
                        UpdateChartSetting(false);
                        UpdateData(false, false, false);
                    }
                    else if (FChartTitleViewModel.Value.RadioThreeCheck)
                    {
                        // Percentage mode stores the share rounded up: TopN 8 with 50 collected
                        // gives ceil(16.0) = 16, and 8 of 51 gives ceil(15.69) = 16.
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue = (int)Math.Ceiling(FSummaryPageService.Value.PageMetadata.TopN * 100.0 / CollectedSQLCount);
                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                        UpdateChartTitleHeaderAndMidString();
                        UpdateChartSetting(false);
                        UpdateData(false, false, false);
                    }
                    else if (FChartTitleViewModel.Value.RadioFourCheck)
                    {
                        // Consumption mode keeps its stored threshold and only refreshes the
                        // split.
                        UpdateData(false, false, false);
                    }
                }
            }
            finally
            {
                EndUpdatingChartData();
            }
        }
        #endregion

        #region FChartTitleViewModel property chanagd handle
        #region UpdateDetailBarSeriesTooltip
        /// <summary>
        /// Keeps at least one bar in the compared chart: if all four check boxes are cleared, bar
        /// one is checked again. The chart height is then recalculated.
        /// </summary>
        private void UpdateDetailBarSeriesTooltip()
        {
            int lCheckBoxCheckCount = 0;
            if (FChartTitleViewModel.Value.BarOneCheck)
            {
                lCheckBoxCheckCount++;
            }
            if (FChartTitleViewModel.Value.BarTwoCheck)
            {
                lCheckBoxCheckCount++;
            }
            if (FChartTitleViewModel.Value.BarThreeCheck)
            {
                lCheckBoxCheckCount++;
            }
            if (FChartTitleViewModel.Value.BarFourCheck)
            {
                lCheckBoxCheckCount++;
            }
            if (lCheckBoxCheckCount <= 0)
            {
                FChartTitleViewModel.Value.BarOneCheck = true;
                lCheckBoxCheckCount++;
            }

            UpdateChartViewMinHeight();
        }

        #endregion
        /// <summary>
        /// Handles chart title edits. The first group changes how TopN is chosen or which stat
        /// ranks the items, the second changes the displayed range, and the third changes the
        /// compared bars. Each group writes this page's option into the set, sends it, and
        /// refreshes the views with the listeners detached.
        /// </summary>
        private void ChartTitlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Returns before BeginUpdatingChartData, so no End is needed on this path.
            if (CurrentSet == null || !CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
            {
                return;
            }
            BeginUpdatingChartData();
            try
            {
                if (e.PropertyName.Equals("TopN")
                    || e.PropertyName.Equals("TopNPercentage")
                    || e.PropertyName.Equals("TopNConsumption")
                    || e.PropertyName.Equals("RadioTwoCheck")
                    || e.PropertyName.Equals("RadioThreeCheck")
                    || e.PropertyName.Equals("RadioFourCheck")
                    || e.PropertyName.Equals("AggregationMode"))
                {
                    bool lIsNeedSendCommand = false;
                    if (e.PropertyName.Equals("TopN"))
                    {
                        if (FChartTitleViewModel.Value.RadioTwoCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = FChartTitleViewModel.Value.TopN;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("TopNPercentage"))
                    {
                        if (FChartTitleViewModel.Value.RadioThreeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue = FChartTitleViewModel.Value.TopNPercentage;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("TopNConsumption"))
                    {
                        if (FChartTitleViewModel.Value.RadioFourCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = FChartTitleViewModel.Value.TopNConsumption;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioTwoCheck"))
                    {
                        // Only a radio button that became true writes the mode; a notification for
                        // one that was cleared sends nothing.
                        if (FChartTitleViewModel.Value.RadioTwoCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopN;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioThreeCheck"))
                    {
                        if (FChartTitleViewModel.Value.RadioThreeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopNPercentage;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioFourCheck"))
                    {
                        if (FChartTitleViewModel.Value.RadioFourCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopNConsumption;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("AggregationMode"))
                    {
                        // A null AggregationMode leaves the options unchanged, but the views below
                        // are still refreshed.
                        if (FChartTitleViewModel.Value.AggregationMode != null)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName = FChartTitleViewModel.Value.AggregationMode.StatName;
                            lIsNeedSendCommand = true;
                        }
                    }
                    if (lIsNeedSendCommand)
                    {
                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                    }

                    // These calls copy options back into the view models; because the listeners
                    // are detached, those writes do not come back here.
                    UpdateChartSetting(false);
                    UpdateSummaryServiceTopN(false);
                    UpdateChartTitleHeaderAndMidString();
                    // A new ranking stat needs a re-sort and new collected percentages; the other
                    // changes only move the TopN split.
                    if (e.PropertyName.Equals("AggregationMode"))
                    {
                        UpdateData(true, false, true);
                        CalculateAllCollectedStatPercentageInServer();
                    }
                    else
                    {
                        UpdateData(false, false, true);
                    }
                }
                else if (e.PropertyName.Equals("ChartOptionAllCheck")
                    || e.PropertyName.Equals("ChartOptionCustomRangeCheck")
                    || e.PropertyName.Equals("ChartOptionSpinEditValue"))
                {
                    bool lIsNeedSendCommand = false;
                    if (e.PropertyName.Equals("ChartOptionAllCheck"))
                    {
                        if (FChartTitleViewModel.Value.ChartOptionAllCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.All;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("ChartOptionCustomRangeCheck"))
                    {
                        if (FChartTitleViewModel.Value.ChartOptionCustomRangeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.CustomRange;
                            lIsNeedSendCommand = true;
                        }
                    }
                    else if (e.PropertyName.Equals("ChartOptionSpinEditValue"))
                    {
                        // The spin value is stored whichever range option is checked.
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber = FChartTitleViewModel.Value.ChartOptionSpinEditValue;
                        lIsNeedSendCommand = true;
                    }
                    if (lIsNeedSendCommand)
                    {
                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                    }

                    UpdateChartSetting(false);
                    UpdateSummaryServiceTopN(false);
                    // Passes the new range to the chart axis.
                    ChartDisplayOptionChanged();
                }
                else if (e.PropertyName.Equals("BarOneCheck")
                    || e.PropertyName.Equals("BarTwoCheck")
                    || e.PropertyName.Equals("BarThreeCheck")
                    || e.PropertyName.Equals("BarFourCheck"))
                {
                    // Stores all four bar flags together, whichever one changed.
                    if (CurrentSet != null && CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionOneCheck = FChartTitleViewModel.Value.BarOneCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTwoCheck = FChartTitleViewModel.Value.BarTwoCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionThreeCheck = FChartTitleViewModel.Value.BarThreeCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionFourCheck = FChartTitleViewModel.Value.BarFourCheck;
                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                    }

                    UpdateChartSetting(false);
                    UpdateDetailBarSeriesTooltip();
                }
            }
            finally
            {
                EndUpdatingChartData();
            }
        }

        private void UsageStatistics_Custom_FindSQL_GoalType_SummaryView()
        {
        }

        #endregion
        #endregion

        #region Initialize & Run & Shutdown & Save Settings

        #region Initialize
        /// <summary>
        /// Must run before Run. It attaches the three listeners, sets up the grid for multi-select
        /// summary use, gives every chart view model the shared SummaryPageService and selection
        /// service, and places the summary chart as the first chart view. DoInitialize runs last,
        /// so a subclass sees the finished wiring.
        /// </summary>
        public void Initialize()
        {
            AddWeakEventListener(FSQLListViewModel.Value, SQLListViewModelPropertyChanged);
            AddWeakEventListener(FChartTitleViewModel.Value, ChartTitlePropertyChanged);
            AddWeakEventListener(FSummaryPageService.Value.PageMetadata, PageMetadataPropertyChanged);

            FSQLListViewModel.Value.ShowRootIndent = false;
            FSQLListViewModel.Value.IsMultiSelected = true;
            FSQLListViewModel.Value.SQLGridType = SQLGridType.SummaryGrid;
            FSQLListViewModel.Value.SentToUIACommand = FSendToUIACommand;
            FSQLListViewModel.Value.BaseSQLSelectionService = FContainer.GetExportedValue<IBaseSQLSelectionService>();
            FSQLListViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();

            FChartTitleViewModel.Value.IsChartHeader = true;
            FChartTitleViewModel.Value.ChartTitleLoadingText = rcString.ChartTitle_LoadingText;
            FChartTitleViewModel.Value.ZoomInCommand = FChartZoomInCommand;
            FChartTitleViewModel.Value.ZoomOutCommand = FChartZoomOutCommand;
            FChartTitleViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartTitleViewModel.Value.ViewSummaryChartCommand = FShowServerInfoCommand;
            FChartTitleViewModel.Value.ViewDetailChartCommand = FShowServerDetailCommand;
            FChartTitleViewModel.Value.ChartTitleSummaryStatLinkHints = rcString.ChartTitle_Summary_StatHints;
            FChartTitleViewModel.Value.DetailChartOptionHints = rcString.ChartTitle_DetailChartOptionHints;

            FChartAllViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartAllViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            ((IFSSummaryChartAllView)FChartAllViewModel.Value.View).BaseSQLSelectionService = FSQLListViewModel.Value.BaseSQLSelectionService;
            // Empty lists, so the charts and UpdateData can read them before any set is loaded.
            FChartAllViewModel.Value.TopSQLs = new BaseSQLs();
            FChartAllViewModel.Value.BottomSQLs = new BaseSQLs();
            FChartAllViewModel.Value.CollectedAllSQLList = new List<BaseSQL>();

            FChartDetailViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartDetailViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            ((IFSSummaryChartDetailView)FChartDetailViewModel.Value.View).BaseSQLSelectionService = FSQLListViewModel.Value.BaseSQLSelectionService;
            FChartDetailViewModel.Value.TopSQLs = new BaseSQLs();

            FStatViewModel.Value.SummaryPageService = FSummaryPageService.Value;

            FSummaryPageViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FSummaryPageViewModel.Value.ChartHeaderView = FChartTitleViewModel.Value.View;
            FSummaryPageViewModel.Value.ChartView = FChartAllViewModel.Value.View;
            FSummaryPageViewModel.Value.StatView = FStatViewModel.Value.View;
            FSummaryPageViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            FSummaryPageViewModel.Value.ChartDockingTitle = string.Format(rcString.Summary_ChartDockingTitle, FSummaryPageService.Value.PageMetadata.PageNamePlural);
            FSummaryPageViewModel.Value.GridDockingTitle = string.Format(rcString.Summary_GridDockingTitle, FSummaryPageService.Value.PageMetadata.PageNamePlural);
           
            FSummaryPageViewModel.Value.ViewDetailCommand = FViewDetailCommmand;
            UpdateChartViewMinHeight();
            DoInitialize();
        }
        protected abstract void DoInitialize();
        #endregion

        #region Run
        /// <summary>
        /// Shows a set on this page. A different set saves the old set's chart options, clears its
        /// source and starts a new load. The same set reloads only when its source is gone.
        /// Otherwise the dashboard cell is applied to the data already in memory.
        /// </summary>
        public void Run(SetDataModel aLoadSet, DashboardCellBaseDataModel aCellDataModel)
        {
            bool lIsNeedSendCmd = false;
            CurrentCellBaseDataModel = aCellDataModel;
            // These progress keys match the ones SendCommandLoadSet and SendCommandLoadSetObjList
            // request for the same set ID.
            FMainService.StatusBarNotificationService.ResumeProgress(ProgressKey.Parse("LoadMostExpensiveSessionDetail" + aLoadSet.Set.ID));
            FMainService.StatusBarNotificationService.ResumeProgress(ProgressKey.Parse("LoadMostExpensiveSQLList" + aLoadSet.Set.ID));
            if (CurrentSet == null || !CurrentSet.Equals(aLoadSet))
            {
                if (CurrentSet != null)
                {
                    // Chart options of a deleted set are not sent.
                    if (CurrentSet.Set != null && !CurrentSet.Set.IsDeleted)  SaveChartSetting();
                    // ClearSQLSource and the switch of CurrentSet happen under one lock, taken on
                    // the set being left.
                    lock (CurrentSet)
                    {
                        if(CurrentSet != null) ClearSQLSource(CurrentSet);
                        CurrentSet = aLoadSet; 
                    }
                }
                else
                {
                    CurrentSet = aLoadSet;
                }
                FSummaryPageService.Value.Source = CurrentSet.SSourceType;
                lIsNeedSendCmd = true;
            }
            else if (!HasSQLSource(CurrentSet))
            {
                lIsNeedSendCmd = true;
            }

            if (lIsNeedSendCmd)
            {
                // Empties the old charts and grid before the load starts; IsLoading stays true
                // until LoadSetReturnComplete.
                Clear();
                FSummaryPageService.Value.IsLoading = true;
                FSummaryPageService.Value.IsDetailPage = false;
                SendCommandLoadSet();
            }
            else 
            {
                UpdateChartSettingByClickChart();
                // No load is sent, so the LoadSQLCollection entry for this set is removed here
                // instead of by a Complete reply.
                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(CurrentSet.Set.ID, Processing.LoadSQLCollection);
            }
            // IsDetailPage decides between the summary grid and the detail page; it is false after
            // a new load.
            ViewDetailOrSummary();
            IFindSQLMainService lMainWindow = FContainer.GetExportedValue<IFindSQLMainService>();
            lMainWindow.ContentView = FSummaryPageViewModel.Value.View;
        }

        /// <summary>
        /// Subclass hooks over the page's own source list. SendCommandLoadSetObjList passes each
        /// unloaded item and the request set to UpdateSQLSource(BaseSQL, Set), and
        /// GetOrderByTopStatList supplies the ranking that TopN cuts.
        /// </summary>
        protected abstract void ClearSQLSource(SetDataModel aSet);
        protected abstract void UpdateSQLSource(Set aNewSetSource, Set aCurrentSetSource);
        protected abstract void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource);
        protected abstract bool HasSQLSource(SetDataModel aSet);
        protected abstract void UpdateWorkLoadObjDetailInfos(Set aSet);
        protected abstract IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet);
        protected abstract SummaryPageMetadataBase CreatePageMetadata();
        #endregion

        /// <summary>
        /// Detaches the listeners before releasing the view models. After this the lazy fields are
        /// null, so no other member may be called.
        /// </summary>
        public void Shutdown()
        {
            RemoveWeakEventListener(FSQLListViewModel.Value, SQLListViewModelPropertyChanged);
            RemoveWeakEventListener(FChartTitleViewModel.Value, ChartTitlePropertyChanged);
            RemoveWeakEventListener(FSummaryPageService.Value.PageMetadata, PageMetadataPropertyChanged);

            FContainer.ReleaseExport<FSSummaryChartAllViewModel>(FChartAllViewModel);
            FChartAllViewModel = null;
            FContainer.ReleaseExport<FSSummaryChartDetailViewModel>(FChartDetailViewModel);
            FChartDetailViewModel = null;
            FContainer.ReleaseExport<FSSummaryChartTitleViewModel>(FChartTitleViewModel);
            FChartTitleViewModel = null;
            FContainer.ReleaseExport<FSSummaryStatViewModel>(FStatViewModel);
            FStatViewModel = null;
            FContainer.ReleaseExport<FSSummaryPageViewModel>(FSummaryPageViewModel);
            FSummaryPageViewModel = null;

            // The detail controller is shut down only if it was ever created.
            if (FFSDetailControler != null && FFSDetailControler.IsValueCreated)
            {
                FFSDetailControler.Value.Shutdown();
                FContainer.ReleaseExport<FSDetailController>(FFSDetailControler);
                FFSDetailControler = null;
            }
        }

        /// <summary>
        /// Sends the current options unless the set has been deleted.
        /// </summary>
        public void SaveChartSetting()
        {
            if (CurrentSet != null && !CurrentSet.Set.IsDeleted) 
            ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
        }

        #region ViewDetail & Summary page caller
        /// <summary>
        /// One grid view model is shared between this page and the detail controller. The detail
        /// branch hands the grid to the detail controller, and the summary branch takes it back.
        /// The wait cursor is hidden in finally even when the page kind is not supported.
        /// </summary>
        public void ViewDetailOrSummary()
        {
            ShowWaitCursor();
            try
            {
                if (FSummaryPageService.Value.IsDetailPage)
                {
                    // Removed from the summary page first, because the detail controller uses the
                    // same grid view model.
                    FSummaryPageViewModel.Value.SQLListViewModel = null;


                    bool lIsNewController = false;
                    if (FFSDetailControler == null)
                    {
                        lIsNewController = true;
                        FFSDetailControler = FContainer.GetExport<FSDetailController>();
                        FFSDetailControler.Value.Initialize(FSQLListViewModel);
                    }
                    // Statement pages show a flat list; batch and object pages show child rows
                    // under an indent. Any other page kind throws.
                    switch (SQLPage)
                    {
                        case SummaryPage.SQL:
                            FSQLListViewModel.Value.ShowRootIndent = false;
                            break;
                        case SummaryPage.Batch:
                        case SummaryPage.Object:
                            FSQLListViewModel.Value.ShowRootIndent = true;
                            break;
                        default:
                            throw new System.NotSupportedException("Not supported case from ViewDetailOrSummary function");
                    }
                    FSQLListViewModel.Value.SentToUIAVisibility = true;
                    FSQLListViewModel.Value.IsMultiSelected = false;
                    var lSQLListView = FSQLListViewModel.Value.View as ISQLListView;
                    lSQLListView.CollopseAllNode();

                    // The first node is expanded only when the controller was just created; later
                    // visits keep the tree collapsed.
                    if (lIsNewController)
                    {
                        lSQLListView.ExpandFirstNode();
                    }

                    // This controller is passed as IDetailPageInterface, so the detail page can
                    // call back SetContentView and DoSaveLayout.
                    FFSDetailControler.Value.Run(CurrentSet, SQLPage, this);

                }

                else
                {
                    // DetailPage has been displayed.just show the summaryPage
                    if (FFSDetailControler != null && FFSDetailControler.IsValueCreated)
                    {
                        
                        // Stops the detail controller from acting on the grid and the selection
                        // service, which the summary page now uses.
                        FFSDetailControler.Value.DisconnectSQLListView();
                        FFSDetailControler.Value.DisconnectSQLSelectionService();
                    }

                    // Batch and object pages hide send-to-UIA in the summary view; the statement
                    // page keeps its current visibility.
                    switch (SQLPage)
                    {
                        case SummaryPage.Batch:
                        case SummaryPage.Object:
                            FSQLListViewModel.Value.SentToUIAVisibility = false;
                            break;
                    }
                    FSQLListViewModel.Value.IsMultiSelected = true;
                    FSQLListViewModel.Value.ShowRootIndent = false;
                    var lSQLListView = FSQLListViewModel.Value.View as ISQLListView;
                    lSQLListView.CollopseAllNode();
                    FSummaryPageViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
                }
            }
            finally
            {
                HideWaitCursor();
            }
            
        }
        #endregion

        #region SQL Text Loading
        /// <summary>
        /// True when any child statement already has short text; a batch with no children counts as
        /// not loaded.
        /// </summary>
        protected bool IsLoadDetailBefore(BatchSQL loadSQL)
        {
            bool lResult = false;
            if (CollectionUtils.HasElement(loadSQL.SQLsList))
            {
                foreach (var lSQL in loadSQL.SQLsList)
                {
                    if (IsLoadDetailBefore(lSQL))
                    {
                        lResult = true;
                        break;
                    }
                }
            }
            return lResult;
        }
        /// <summary>
        /// Non-empty short text counts as loaded. Overloads are picked by the static type, so an
        /// argument typed as BaseSQL uses this overload even for a batch.
        /// </summary>
        protected bool IsLoadDetailBefore(BaseSQL aSQL)
        {
            return !string.IsNullOrEmpty(aSQL.SQLTextShort);
        }


        #endregion

        #region Build GridLayout

        /// <summary>
        /// Columns are built first, so the saved layout is applied to the new columns.
        /// </summary>
        protected void BuildGridLayout(BaseSQL aSQL)
        {
            FSQLListViewModel.Value.SQLGridColumns = BuildGridColumns(aSQL);
            FSQLListViewModel.Value.LoadLayout();
        }

        /// <summary>
        /// Without a current set the source type is unknown, so no columns are made.
        /// </summary>
        protected virtual ObservableCollection<ColumnDataModel> CreateColumnForBaseSQL(BaseSQL aSQL, SQLDetailType aSQLType)
        {
            if (CurrentSet != null)
            {
                return FindSQLCommon.CreateColumnForBaseSQL(aSQL, aSQLType, CurrentSet.Set.SSourceType);
            }
            else
            {
                return new ObservableCollection<ColumnDataModel>();
            }
        }
        protected abstract ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL);
        #endregion

        #region Chart loading

        #region Chart setting
        /// <summary>
        /// Sets the displayed range from the dashboard cell. The zoom helper maps the collected
        /// count and the cell's item count to a display number; when that equals the collected
        /// count the range is "all", otherwise a custom range of that size. The zoom helper then
        /// restarts from that number.
        /// </summary>
        private void InitChartDisplayRange()
        {
            if (CurrentCellBaseDataModel != null && CurrentCellBaseDataModel is DashboardStatChartCellDataModel)
            {
                var lStatChartDataModel = CurrentCellBaseDataModel as DashboardStatChartCellDataModel;
                int lDisplayNumber = FZoomHelper.ZoomToDisplayNumber(CollectedSQLCount, lStatChartDataModel.TotalSQL);
                if (lDisplayNumber != CollectedSQLCount)
                {
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.CustomRange;
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber = lDisplayNumber;
                }
                else
                {
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.All;
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber = lDisplayNumber;
                }
                FZoomHelper.Reset(CollectedSQLCount, lDisplayNumber);
                RaiseCanZoom();
            }
        }

        /// <summary>
        /// Handles a dashboard cell when the set is already loaded. It forces TopN mode with the
        /// cell's count and statistic, persists the options, and rebuilds chart and grid at once;
        /// the cell is cleared in finally.
        /// </summary>
        private void UpdateChartSettingByClickChart()
        {
            if (CurrentCellBaseDataModel != null)
            {
                try
                {
                    //only handle Stat chart cell click event.
                    if (CurrentCellBaseDataModel is DashboardStatChartCellDataModel)
                    {
                        var lStatChartDataModel = CurrentCellBaseDataModel as DashboardStatChartCellDataModel;

                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopN;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = lStatChartDataModel.TotalSQL;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName = lStatChartDataModel.StatName;
                        InitChartDisplayRange();

                        ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
                        UpdateChartSetting(false);
                        UpdateSummaryServiceTopN(false);
                        UpdateData(true, true, true);
                        FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);

                        FindSQLCustomUsageStatistics.CurrentActiveDashboardCell = CurrentCellBaseDataModel;
                        FindSQLCustomUsageStatistics.CurrentSet = CurrentSet.Set;
                        UsageStatistics_Custom_FindSQL_GoalType_SummaryView();
                    }
                }
                finally
                {
                    CurrentCellBaseDataModel = null;
                }
            }
        }

        /// <summary>
        /// The summary chart has a fixed minimum height of 309. The compared chart gets 140 per
        /// checked bar plus 150, so two checked bars give 2*140+150 = 430.
        /// </summary>
        private void UpdateChartViewMinHeight()
        {
            switch (FSummaryPageService.Value.SummayView)
            {
                case SummaryView.SummaryChart:
                    FSummaryPageService.Value.ChartViewMinHeight = 309;
                    break;
                case SummaryView.ComparedChart:
                    int lCheckedBarCount = 0;
                    if (FChartTitleViewModel.Value.BarOneCheck)
                    {
                        lCheckedBarCount++;
                    }
                    if (FChartTitleViewModel.Value.BarTwoCheck)
                    {
                        lCheckedBarCount++;
                    }
                    if (FChartTitleViewModel.Value.BarThreeCheck)
                    {
                        lCheckedBarCount++;
                    }
                    if (FChartTitleViewModel.Value.BarFourCheck)
                    {
                        lCheckedBarCount++;
                    }
                    FSummaryPageService.Value.ChartViewMinHeight = lCheckedBarCount * 140 + 150;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Derives PageMetadata.TopN from the stored mode. With true the listeners are detached
        /// while it is set; with false the caller must already have them detached, or
        /// PageMetadataPropertyChanged runs.
        /// </summary>
        private void UpdateSummaryServiceTopN(bool isRemoveEvent)
        {
            if (CurrentSet != null && CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
            {
                try
                {
                    if (isRemoveEvent)
                    {
                        BeginUpdatingChartData();
                    }
                    switch (CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode)
                    {
                        case ChartTopNSettingMode.TopNPercentage:
                            // Count rounded up from the stored percentage: 15% of 50 gives
                            // ceil(7.5) = 8.
                            FSummaryPageService.Value.PageMetadata.TopN = (int)Math.Ceiling(CollectedSQLCount * CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue / 100.0);
                            break;
                        case ChartTopNSettingMode.TopNConsumption:
                            // Consumption mode uses the number of items needed to reach the stored
                            // share; when no item reaches it, TopN stays as it was.
                            int lIndex = LocateSQLIndexConsumeSpecifiedSource();
                            if (lIndex != C_Default_Int)
                            {
                                FSummaryPageService.Value.PageMetadata.TopN = lIndex;
                            }
                            break;
                        case ChartTopNSettingMode.TopN:
                        default:
                            FSummaryPageService.Value.PageMetadata.TopN = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue;
                            break;
                    }
                }
                finally
                {
                    if (isRemoveEvent)
                    {
                        EndUpdatingChartData();
                    }
                }
            }
        }

        /// <summary>
        /// The compare list is the full goal list without the given statistic; null leaves it
        /// unchanged.
        /// </summary>
        private void UpdateCompareStatList(StatInfoDataModel aStat)
        {
            if (aStat != null)
            {
                List<StatInfo> lCompareStatList = StatisticsUtil.GetComparedGoalListExcludeCurrent(aStat.Stat);
                FSummaryPageService.Value.CompareStatList = lCompareStatList;
            }
        }

        /// <summary>
        /// Copies this page's stored options into the chart title, stat panel, page metadata and
        /// grid view models. When the flag is true both listener groups are detached, because every
        /// assignment here would otherwise run a handler.
        /// </summary>
        private void UpdateChartSetting(bool isRemoveEvent)
        {
            if (CurrentSet != null && CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
            {
                if (isRemoveEvent)
                {
                    BeginUpdatingChartData();
                    BeginUpdatingSQLListViewModel();
                }
                try
                {
                    FChartTitleViewModel.Value.RadioTwoCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopN;
                    FChartTitleViewModel.Value.RadioThreeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNPercentage;
                    FChartTitleViewModel.Value.RadioFourCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNConsumption;
                    FChartTitleViewModel.Value.ChartOptionAllCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange == ChartDisplaySQLRange.All;
                    FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange == ChartDisplaySQLRange.CustomRange;
                    FChartTitleViewModel.Value.ChartOptionSpinEditValue = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber;
                    FChartTitleViewModel.Value.TopN = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue;
                    FChartTitleViewModel.Value.TopNPercentage = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue;
                    FChartTitleViewModel.Value.TopNConsumption = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption;
                    // Pages without a server total leave the panel's value as it was.
                    if (CurrentSet.Set.TotalCountInServerDictionary.ContainsKey(SQLPage))
                    {
                        FStatViewModel.Value.TotalSQLInServer = CurrentSet.Set.TotalCountInServerDictionary[SQLPage];
                    }
                    FSummaryPageService.Value.PageMetadata.CollectedSQLCount = CollectedSQLCount;
                    FChartTitleViewModel.Value.TopNTrackCount = CollectedSQLCount;
                    // The zoom helper and the axis range are set up once per load. Clear resets
                    // the helper, so the first copy after a new load starts it again.
                    if (!FZoomHelper.Initialized)
                    {
                        FSummaryPageService.Value.ChartOptionCustomRangeEnable = FChartTitleViewModel.Value.ChartOptionCustomRangeCheck;
                        FSummaryPageService.Value.AxisRangeMaxValue = FChartTitleViewModel.Value.ChartOptionSpinEditValue;
                        FZoomHelper.Initialize(FSummaryPageService.Value.PageMetadata.CollectedSQLCount, FChartTitleViewModel.Value.ChartOptionSpinEditValue);
                        RaiseCanZoom();
                    }
                    FChartTitleViewModel.Value.BarOneCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionOneCheck;
                    FChartTitleViewModel.Value.BarTwoCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTwoCheck;
                    FChartTitleViewModel.Value.BarThreeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionThreeCheck;
                    FChartTitleViewModel.Value.BarFourCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionFourCheck;

                    // The statistic whose name matches the stored DisplayGoalName becomes the
                    // aggregation mode; with no match the previous one stays.
                    foreach (StatInfoDataModel lStat in FChartTitleViewModel.Value.TopStats)
                    {
                        if (lStat.StatName == CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName)
                        {
                            FChartTitleViewModel.Value.AggregationMode = lStat;
                            UpdateCompareStatList(FSummaryPageService.Value.AggregationMode);
                            break;
                        }
                    }

                    // First throws if no percentage view has the stored mode, so
                    // OnCurrentSetChanged must have filled PercentageViewList.
                    FSQLListViewModel.Value.SelectedPercentageView = FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == CurrentSet.Set.SetChartOptionDictionary[SQLPage].SummaryGridDisplayMode);
                }
                finally
                {
                    if (isRemoveEvent)
                    {
                        EndUpdatingChartData();
                        EndUpdatingSQLListViewModel();
                    }
                }
            }
        }
        #endregion

        #region Chart title
        /// <summary>
        /// Builds the two text pieces placed around the TopN value. For a page name X, TopN mode
        /// gives "Top" and "X with highest", percentage mode gives "Top" and "of X with highest",
        /// and consumption mode gives "X that consume Top" and "of". With no radio checked the
        /// texts stay as they were.
        /// </summary>
        private void UpdateChartTitleHeaderAndMidString()
        {
            if (FChartTitleViewModel.Value.RadioTwoCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = "Top";
                FChartTitleViewModel.Value.TopNMidString = string.Format("{0} with highest", FSummaryPageService.Value.PageMetadata.CurrentPageName);
            }
            else if (FChartTitleViewModel.Value.RadioThreeCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = "Top";
                FChartTitleViewModel.Value.TopNMidString = string.Format("of {0} with highest", FSummaryPageService.Value.PageMetadata.CurrentPageName);
            }
            else if (FChartTitleViewModel.Value.RadioFourCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = string.Format("{0} that consume Top", FSummaryPageService.Value.PageMetadata.CurrentPageName);
                FChartTitleViewModel.Value.TopNMidString = "of";
            }
        }

        private void UpdatePageLabel()
        {
            UpdateChartTitleText();
            UpdateStatPanelLabel();
        }

        /// <summary>
        /// The tooltip follows the kind of selected statistic; a stat that is neither average nor
        /// total leaves it as it was.
        /// </summary>
        private void UpdateStatPanelLabel()
        {
            if (FSummaryPageService.Value.AggregationMode == null)
            {
                return;
            }
            if (StatisticsUtil.IsAverageStat(FSummaryPageService.Value.AggregationMode.Stat))
            {
                FStatViewModel.Value.ResouceConsumpionTooltip = FSummaryPageService.Value.PageMetadata.ResouceConsumption_Average;
            }
            else if (StatisticsUtil.IsTotalStat(FSummaryPageService.Value.AggregationMode.Stat))
            {
                FStatViewModel.Value.ResouceConsumpionTooltip = FSummaryPageService.Value.PageMetadata.ResouceConsumption_Total;
            }
        }

        /// <summary>
        /// Formats the hint texts from resource strings with the page names; the view-detail hint
        /// also gets the current TopN and the stat name. Nothing changes without an aggregation
        /// mode.
        /// </summary>
        private void UpdateChartTitleText()
        {
            if (FChartTitleViewModel.Value.AggregationMode != null)
            {
                string lStatDisplayName = FChartTitleViewModel.Value.AggregationMode.DisplayName;
                SummaryPageMetadataBase lPageMetadata = FSummaryPageService.Value.PageMetadata;
                FChartTitleViewModel.Value.TopNLinkHints = string.Format(rcString.ChartTitle_Summary_TopNHints, lPageMetadata.PageNameOdd);
                FChartTitleViewModel.Value.SummaryZoomOutHints = string.Format(rcString.ChartTitle_Summary_ZoomOutHints, lPageMetadata.PageNameOdd);
                FChartTitleViewModel.Value.SummaryZoomInHints = string.Format(rcString.ChartTitle_Summary_ZoomInHints, lPageMetadata.PageNameOdd);
                FChartTitleViewModel.Value.ViewDetailChartLinkHints = string.Format(rcString.ChartTitle_ViewDetailLinkHints, lPageMetadata.TopN, lPageMetadata.CurrentPageName, lStatDisplayName);
                FChartTitleViewModel.Value.ViewSummaryChartLinkHints = string.Format(rcString.ChartTitle_ViewSummaryLinkHints, lPageMetadata.PageNameOdd);
            }
        }
        #endregion

        #region Send load commands
        /// <summary>
        /// Starts a full load of the current set for this page's data type, with NumOfEachReturn
        /// set to 50. The previous load request is marked out of date first, so its replies are
        /// skipped.
        /// </summary>
        private void SendCommandLoadSet()
        {
            if (CurrentSet != null)
            {
                if (FCurrentLoadSetCommand != null)
                {
                    FCurrentLoadSetCommand.IsOutOfDate = true;
                }
                ObservableCollection<Set> lSetList = new ObservableCollection<Set>();
                Set lLoadSet = new Set();
                lLoadSet.ID = CurrentSet.Set.ID;
                ObservableCollection<DataTypeInfo> lDataTypes = new ObservableCollection<DataTypeInfo>();
                lDataTypes.Add(new DataTypeInfo() { CurrentDataType = SQLDataType, NumOfEachReturn = 50 });
                lLoadSet.DataTypes = lDataTypes;
                lSetList.Add(lLoadSet);

                FCurrentLoadSetCommand = new FindSQLCommandStructure
                {
                    Command = FindSQLCommand.LoadSetting,
                    CommandData = lSetList,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadMostExpensiveSessionDetail" + CurrentSet.Set.ID)),
                    EngineRequest = EngineRequestHandle
                };
                FEngSvr.Value.ExecuteCommnad(FCurrentLoadSetCommand);
            }
        }

        /// <summary>
        /// Requests detail only for top items that have not been loaded. A TopN larger than
        /// CollectedAllSQLList.Count is limited to the collected items. The argument is not used.
        /// </summary>
        private void SendCommandLoadSetObjList(bool aBeforeSendCmdSorted)
        {
            if (CurrentSet != null)
            {
                Set lLoadSet = new Set();
                lLoadSet.ID = CurrentSet.Set.ID;
                bool lHasSQLToLoad = false;
                // Checks only the first TopN items, bounded by the list length: TopN 10 with 6
                // collected checks 6.
                for (int i = 0; i < FSummaryPageService.Value.PageMetadata.TopN && i < FChartAllViewModel.Value.CollectedAllSQLList.Count; i++)
                {
                    BaseSQL lSQL = FChartAllViewModel.Value.CollectedAllSQLList[i];
                    if (!IsLoadDetailBefore(lSQL))
                    {
                        UpdateSQLSource(lSQL, lLoadSet);
                        lHasSQLToLoad = true;
                    }
                }

                if (lHasSQLToLoad)
                {
                    // The earlier detail request is marked out of date only when a new one
                    // replaces it.
                    if (FCurrentLoadSQLListCommand != null)
                    {
                        FCurrentLoadSQLListCommand.IsOutOfDate = true;
                    }
                    ObservableCollection<Set> lSetList = new ObservableCollection<Set>();
                    lSetList.Add(lLoadSet);
                    FCurrentLoadSQLListCommand = new FindSQLCommandStructure
                    {
                        Command = LoadSQLListCommand,
                        CommandData = lSetList,
                        IsDispatcher = true,
                        GetXML = GetXMLHandle,
                        CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadMostExpensiveSQLList" + CurrentSet.Set.ID)),
                        EngineRequest = EngineRequestHandle
                    };
                    FEngSvr.Value.ExecuteCommnad(FCurrentLoadSQLListCommand);
                }
            }
        }
        #endregion

        #region Clear
        /// <summary>
        /// Empties both charts inside one init bracket and resets the green line value to
        /// C_Default_Int.
        /// </summary>
        private void ClearChartData()
        {
            FChartAllViewModel.Value.BeginInitChart();
            if (FChartAllViewModel.Value.TopSQLs != null)
            {
                FChartAllViewModel.Value.TopSQLs.Clear();
                FChartAllViewModel.Value.TopSQLs = null;
            }
            if (FChartAllViewModel.Value.BottomSQLs != null)
            {
                FChartAllViewModel.Value.BottomSQLs.Clear();
                FChartAllViewModel.Value.BottomSQLs = null;
            }
            if (FChartDetailViewModel.Value.TopSQLs != null)
            {
                FChartDetailViewModel.Value.TopSQLs.Clear();
                FChartDetailViewModel.Value.TopSQLs = null;
            }
            if (FChartAllViewModel.Value.RecommendPoints != null)
            {
                FChartAllViewModel.Value.RecommendPoints = null;
            }
            FChartAllViewModel.Value.TopNGreenLineValue = C_Default_Int;
            FChartAllViewModel.Value.EndInitChart();
        }
        /// <summary>
        /// Resets the charts, stat bar, grid, selection and zoom helper; does nothing without a
        /// current set. The outer init bracket spans all the steps.
        /// </summary>
        private void Clear()
        {
            if (CurrentSet == null)
            {
                return;
            }


            FChartAllViewModel.Value.BeginInitChart();
            try
            {
                ClearChartData();

                FStatViewModel.Value.CurrentBarValue = C_Default_Double;
                if (FStatViewModel.Value.TopSQLStatsSumList != null)
                {
                    FStatViewModel.Value.TopSQLStatsSumList.Clear();
                    FStatViewModel.Value.TopSQLStatsSumList = null;
                }

                FSQLListViewModel.Value.SQLList = null;
                FSQLListViewModel.Value.BaseSQLSelectionService.BaseSQLSelection.Clear();
                FZoomHelper.Clear();
            }
            finally
            {
                FChartAllViewModel.Value.EndInitChart();
            }
        }
        #endregion

        #region ResetTopNConsumptionRange
        /// <summary>
        /// Sets the consumption range from the ranked list. The minimum is the first item's
        /// snapshot percentage for the current stat and the maximum is the last item's, both scaled
        /// by 100 and rounded to two places (0.1234 gives 12.34); missing data gives 0. The minimum
        /// becomes the stored threshold, which is sent and copied back to the view models.
        /// </summary>
        private void ResetTopNConsumptionRange()
        {
            if (FChartTitleViewModel.Value.AggregationMode == null)
            {
                return;
            }

            BaseSQL lFirstSQL = null;
            BaseSQL lLastSQL = null;
            if (CollectionUtils.HasElement(FChartAllViewModel.Value.CollectedAllSQLList))
            {
                lFirstSQL = FChartAllViewModel.Value.CollectedAllSQLList[0];
                lLastSQL = FChartAllViewModel.Value.CollectedAllSQLList[FChartAllViewModel.Value.CollectedAllSQLList.Count - 1];
            }

            if (lFirstSQL != null)
            {
                // SingleOrDefault throws when more than one stat is marked current, so each
                // snapshot must mark at most one.
                StatInfo lFirstStat = lFirstSQL.TopNConsumedStatList.SingleOrDefault(s => s.IsCurrentStat);
                if (lFirstStat != null)
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMinValue = Math.Round(lFirstStat.Percentage * 100.0, 2);
                }
                else
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMinValue = C_Default_Double;
                }
            }
            else
            {
                FChartTitleViewModel.Value.TopNConsumedPercentMinValue = C_Default_Double;
            }

            if (lLastSQL != null)
            {
                StatInfo lLastStat = lLastSQL.TopNConsumedStatList.SingleOrDefault(s => s.IsCurrentStat);
                if (lLastStat != null)
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMaxValue = Math.Round(lLastStat.Percentage * 100.0, 2);
                }
                else
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMaxValue = C_Default_Double;
                }
            }
            else
            {
                FChartTitleViewModel.Value.TopNConsumedPercentMaxValue = C_Default_Double;
            }

            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = FChartTitleViewModel.Value.TopNConsumedPercentMinValue;
            ModifyChartSetting(new ObservableCollection<Set> { CurrentSet.Set });
            UpdateChartSetting(true);
        }
        #endregion

        #region UpdateData
        
        /// <summary>
        /// Rebuilds the ranking and the split for the current set. It stops when there is no set,
        /// no ranking stat, no server totals or no loaded source. A re-sort is forced when there
        /// are no top items yet, and the middle flag is passed on to UpdateSummaryServiceTopN.
        /// </summary>
        private void UpdateData(bool aReSortData, bool IsRemoveSummaryServerEvent, bool isUpdateServerTopN)
        {
            if (CurrentSet == null || FSummaryPageService.Value.AggregationMode == null || !CollectionUtils.HasElement(CurrentSet.Set.ServerStatsDictionary))
            {
                return;
            }

            if (!HasSQLSource(CurrentSet))
            {
                return;
            }
			ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
			lCursorService.ShowWaitCursor();

            bool lIsReSortData = aReSortData || !CollectionUtils.HasElement(FChartAllViewModel.Value.TopSQLs);
            if (lIsReSortData)
            {
                // The order matters: CalcTopNConsumption builds the snapshots in rank order,
                // ResetTopNConsumptionRange and the recommended points read those snapshots, and
                // TopN is derived before the list is split.
                var lSortedList = GetOrderByTopStatList(CurrentSet);
                FChartAllViewModel.Value.CollectedAllSQLList.Clear();
                FChartAllViewModel.Value.CollectedAllSQLList.AddRange(lSortedList);

                CalcTopNConsumption(lSortedList);
                ResetTopNConsumptionRange();
                FChartAllViewModel.Value.RecommendPoints = GetTopNBySystemAlgorithm(lSortedList);
                if (isUpdateServerTopN)
                {
                    UpdateSummaryServiceTopN(IsRemoveSummaryServerEvent);
                }

                UpdateTopSQLData(lSortedList, lIsReSortData, isUpdateServerTopN);
            }
            else
            {
              
                // Without a re-sort, the previous ranking and snapshots are reused and only the
                // split moves.
                UpdateTopSQLData(FChartAllViewModel.Value.CollectedAllSQLList, lIsReSortData, isUpdateServerTopN);
            }

            UpdatePageLabel();
            UpdateChartTitleHeaderAndMidString();
            if (lIsReSortData)
            {
                // After a re-sort, the grid's column sorting is cleared so the rows follow the new
                // rank.
                ClearColumnSorting();
            }
            // Asks the engine for details of the top items that still lack text.
            SendCommandLoadSetObjList(lIsReSortData);



        }

        private void ClearColumnSorting()
        {
            foreach (var lColumn in FSQLListViewModel.Value.SQLGridColumns)
            {
                lColumn.SortOrder = "None";
            }
        }
        #endregion

        #region CalcTopNConsumption
        /// <summary>
        /// Gives each item its rank and its values for the selected statistic. The chart maximum is
        /// the first item's value, so the list must not be empty.
        /// </summary>
        private void CalcTopNConsumption(IEnumerable<BaseSQL> aSourceList)
        {
            StatInfo lSelectedStat = FSummaryPageService.Value.AggregationMode.Stat;
            double lMaxValue = aSourceList.First().SQLActaulStatList[lSelectedStat.StatName].Value;
            FChartAllViewModel.Value.MaxValue = lMaxValue;
            int lIndex = 0;
            // One accumulator list is shared by all items and is updated through ref, once per
            // item in rank order.
            List<StatInfo> lTempSumStatList = StatisticsUtil.GetComparedGoalList(lSelectedStat); //we need to refresh the sum for total/avg conflic.
            foreach (var lSQL in aSourceList)
            {
                lSQL.Index = lIndex;
                CalcTopNConsumption(lSQL, lSelectedStat, lMaxValue, lIndex,ref lTempSumStatList);
                lIndex++;
            }
        }

		/// <summary>
		/// For one item this builds its display stats, takes the selected stat's value and the
		/// other stats' values in display order, records the chart maximum, and sets a 1-based TopN
		/// (index 0 gives 1). It then updates the shared accumulator with the item's stats and
		/// stores the list returned by CloneStatList as the item's snapshot.
		/// </summary>
		private void CalcTopNConsumption(BaseSQL aSQL, StatInfo aSelectedStat, double aMaxValue, int aIndex, ref List<StatInfo> tempSumStatList)
		{
            //Update stat display property
            UpdateDisplayStatList(aSQL, aSelectedStat);
			List<double> lCompareValueList = new List<double>();
			foreach (StatInfo lStat in aSQL.DisplayStatList)
			{
				if (lStat.StatName.Equals(aSelectedStat.StatName))
				{
					aSQL.DisplayStatValue = lStat.Value;
					aSQL.DisplayStatDateTimeValue = lStat.DateTimeValue;
				}
				else
				{
					lCompareValueList.Add(lStat.Value);
				}
			}
			aSQL.CompareDisplayValueList = lCompareValueList;

			aSQL.MaxStatValue = aMaxValue;
			aSQL.MaxStatDateTimeValue = CalcMaxStatDateTimeValue(aMaxValue, aSelectedStat);

            aSQL.TopN = aIndex + 1;
            StatisticsUtil.CalculateEachStatValue(ref tempSumStatList, aSQL.SQLActaulStatList, CurrentSet.Set.ServerStatsDictionary);
            aSQL.TopNConsumedStatList = StatisticsUtil.CloneStatList(tempSumStatList);
        }



        /// <summary>
        /// Picks the current ranking stat if the service exists and has one; otherwise it passes
        /// null, which leaves the item untouched. IsValueCreated avoids creating the service just
        /// for this check.
        /// </summary>
        protected void UpdateDisplayStatList(BaseSQL aSQL)
        {
            if (aSQL == null)
            {
                return;
            }
            StatInfo lSelectedStat = null;
            if (FSummaryPageService != null && FSummaryPageService.IsValueCreated && FSummaryPageService.Value.AggregationMode != null)
            {
                lSelectedStat = FSummaryPageService.Value.AggregationMode.Stat;
            }
            UpdateDisplayStatList(aSQL, lSelectedStat);
        }
        /// <summary>
        /// Converts the chart maximum to a time value: duration stats are read as milliseconds, CPU
        /// stats are divided by 1000 first, and other stats give zero ticks. A CPU value of
        /// 2,500,000 gives 2,500 ms, shown as 00:00:02.500.
        /// </summary>
        private DateTime CalcMaxStatDateTimeValue(double aValue, StatInfo aSelectedStat)
        {
            DateTime lValue = DateTime.Now;
            StatValueType lType = GetStatValueType(aSelectedStat.StatName);
            double lTicks = 0;
            switch (lType)
            {
                case StatValueType.Duration:
                    lTicks = aValue;
                    break;
                case StatValueType.CPU:
                    lTicks = aValue / 1000;
                    break;
                default:
                    break;
            }
            lValue = new DateTime(TimeSpan.FromMilliseconds(lTicks).Ticks);
            return lValue;
        }

        /// <summary>
        /// Without a current set every stat is treated as Simple.
        /// </summary>
        private StatValueType GetStatValueType(string aStatName)
        {
            StatValueType lValue = StatValueType.Simple;
            if (CurrentSet != null)
            {
                lValue = FindSQLCommon.GetStatValueType(aStatName, CurrentSet.SSourceType);
            }
            return lValue;
        }
        /// <summary>
        /// Builds the item's display list in the order of the compared goal names for the selected
        /// stat, marks the selected one as current, and formats each value. Simple becomes a
        /// grouped integer in the current culture (12345.6 shows as 12,346 in en-US), Duration is
        /// read as milliseconds (83456 gives 00:01:23.456), and CPU is divided by 1000 first. The
        /// StatInfo objects from SQLActaulStatList are changed in place.
        /// </summary>
        private void UpdateDisplayStatList(BaseSQL aSQL, StatInfo aSelectedStat)
        {
            if (aSQL == null || aSelectedStat == null)
            {
                return;
            }

            List<StatInfo> lDisplayStatList = new List<StatInfo>();
            var lStatNameList = StatisticsUtil.GetComparedGoalNameList(aSelectedStat);
            for (int lCounter = 0; lCounter < lStatNameList.Count; lCounter++)
            {
                var lStatName = lStatNameList[lCounter];
                StatInfo lStat = aSQL.SQLActaulStatList[lStatName];
                lStat.DisplayName = StatisticsUtil.ColumnInfo.GetColumnDisplayName(lStat.StatName);
                lStat.IsCurrentStat = lStat.StatName.Equals(aSelectedStat.StatName);
				StatValueType lType = GetStatValueType(lStat.StatName);
                switch (lType)
                {
                    case StatValueType.Simple:
						lStat.DisplayValue = lStat.Value.ToString("N0", CultureInfo.CurrentCulture);
                        break;
                    case StatValueType.Duration:
						lStat.DateTimeValue = new DateTime(TimeSpan.FromMilliseconds(lStat.Value).Ticks);
						lStat.DisplayValue = lStat.DateTimeValue.ToString("HH:mm:ss.fff");
                        break;
                    case StatValueType.CPU:
						lStat.DateTimeValue = new DateTime(TimeSpan.FromMilliseconds(lStat.Value / 1000.0).Ticks);
						lStat.DisplayValue = lStat.DateTimeValue.ToString("HH:mm:ss.fff");
                        break;
                }
                lDisplayStatList.Add(lStat);
            }
            aSQL.DisplayStatList = lDisplayStatList;
        }
        #endregion


        #region UpdateTopSQLData

        /// <summary>
        /// Splits the ranked items at PageMetadata.TopN: with TopN 3 and five items, positions 0-2
        /// go to the top list and the grid, and 3-4 go to the bottom list. Only the chart now shown
        /// receives the new lists.
        /// </summary>
        private void UpdateTopSQLData(IEnumerable<BaseSQL> aSource, bool aReSortData, bool isUpdateServerTopN)
        {
            FChartAllViewModel.Value.BeginInitChart();
            try
            {
                string lSelectedSummaryStatName = FSummaryPageService.Value.AggregationMode.StatName;

                ObservableRangeCollection<object> lSQLList = new ObservableRangeCollection<object>();
                FTopSQLs = new BaseSQLs();
                FBottomSQLs = new BaseSQLs();

                int lIndex = 0;
                foreach (BaseSQL lSQL in aSource)
                {
                    lSQL.Index = lIndex;

                    if (lIndex < FSummaryPageService.Value.PageMetadata.TopN)
                    {
                        FTopSQLs.Add(lSQL);
                        lSQLList.Add(lSQL);
                    }
                    else
                    {
                        FBottomSQLs.Add(lSQL);
                    }

                    lIndex++;

                }

                FSQLListViewModel.Value.SQLList = lSQLList;

                if (FSummaryPageService.Value.SummayView == SummaryView.SummaryChart)
                {
                    FChartAllViewModel.Value.TopSQLs = FTopSQLs;
                    FChartAllViewModel.Value.BottomSQLs = FBottomSQLs;
                }
                else
                {
                    FChartDetailViewModel.Value.TopSQLs = FTopSQLs;
                }

                if (FTopSQLs.Count > 0)
                {
                    // The last top item's snapshot stands for the whole top N.
                    FTopNSumStatList = FTopSQLs[FTopSQLs.Count - 1].TopNConsumedStatList;
                }

                {
                    double lDetailTotalValue = StatisticsUtil.GetStatValue(FTopNSumStatList, lSelectedSummaryStatName);

                    // Share of the server total consumed by the top N.
                    FStatViewModel.Value.CurrentBarValue = MathUtils.GetPercent(lDetailTotalValue, CurrentSet.Set.ServerStatsDictionary[lSelectedSummaryStatName].Value);
                    // In consumption mode, when TopN was not just derived, the stored threshold
                    // follows the actual share: 0.4567 is stored as 45.67 and copied to the view
                    // models.
                    if (!isUpdateServerTopN && CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNConsumption)
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = Math.Round(FStatViewModel.Value.CurrentBarValue * 100.0, 2);
                        UpdateChartSetting(false);
                    }
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartCurrentConsumption = FStatViewModel.Value.CurrentBarValue;
                    UpdateStatProgressBarList();
                    FChartAllViewModel.Value.RefreshGreenLinePosition();
                }
            }
            finally
            {
                FChartAllViewModel.Value.EndInitChart();
            }
        }

        /// <summary>
        /// Shows the top N totals as progress bars; with no snapshot the old list stays.
        /// </summary>
        private void UpdateStatProgressBarList()
        {
            if (CollectionUtils.HasElement(FTopNSumStatList))
            {
                ObservableCollection<StatInfoDataModel> lTopSQLStatsSumList = new ObservableCollection<StatInfoDataModel>();
                foreach (StatInfo lStat in FTopNSumStatList)
                {
                    lTopSQLStatsSumList.Add(new StatInfoDataModel(lStat));
                }
                FStatViewModel.Value.TopSQLStatsSumList = lTopSQLStatsSumList;
            }
        }
        #endregion
        #region GetTopNBySystemAlgorithm
        /// <summary>
        /// Builds the recommended points stored for this page and the selected stat. Each point's
        /// SQLID is used as a zero-based position in the ranked list, and SQLID + 1 is used for the
        /// page name, so SQLID 4 picks the fifth item and the name for 5. With no stored points the
        /// result is empty.
        /// </summary>
        private List<RecommendSQLDataModel> GetTopNBySystemAlgorithm(IEnumerable<BaseSQL> aSQLList)
        {
            List<RecommendSQLDataModel> lResult = new List<RecommendSQLDataModel>();

            string lSelectedSummaryStatName = FSummaryPageService.Value.AggregationMode.StatName;
            if (CurrentSet.Set.SummaryRecommendPointsDict != null
                && CurrentSet.Set.SummaryRecommendPointsDict.ContainsKey(SQLPage)
                && CurrentSet.Set.SummaryRecommendPointsDict[SQLPage].ContainsKey(lSelectedSummaryStatName))
            {
                ObservableCollection<RecommendPointItem> lRecommendedPoints = CurrentSet.Set.SummaryRecommendPointsDict[SQLPage][lSelectedSummaryStatName];
                foreach (var lRecommendedPoint in lRecommendedPoints)
                { 
                    BaseSQL lBaseSQL = aSQLList.ElementAt(lRecommendedPoint.SQLID);
                    string lBaseSQLType = FSummaryPageService.Value.PageMetadata.GetPageName(lRecommendedPoint.SQLID + 1);
                    double lActualVal = StatisticsUtil.GetStatPercentage(lBaseSQL.TopNConsumedStatList, lSelectedSummaryStatName);
                    RecommendSQLDataModel lRecommendSQLDataModel = new RecommendSQLDataModel();
                    lRecommendSQLDataModel.TopNBaseSQLType = lBaseSQLType;
                    lRecommendSQLDataModel.CurrentStat = StatisticsUtil.ColumnInfo.GetColumnDisplayName(lSelectedSummaryStatName);
                    lRecommendSQLDataModel.SQL = lBaseSQL;
                    lResult.Add(lRecommendSQLDataModel);
                }
            }
            return lResult;
        }

        #endregion
        #region LocateTopNByCustomRange

        /// <summary>
        /// Finds how many ranked items are needed to reach the stored consumption share. The first
        /// snapshot whose rounded percentage reaches the threshold sets the count: a threshold of
        /// 40.00 over 25.00, 38.00, 45.00 finds index 2 and returns 3. When none reaches it, -1 is
        /// returned unchanged.
        /// </summary>
        private int LocateSQLIndexConsumeSpecifiedSource()
        {
            int lIndex = C_Default_Int;
            if (FSummaryPageService.Value.AggregationMode != null && CollectionUtils.HasElement(FChartAllViewModel.Value.CollectedAllSQLList))
            {
                double lRangeMaxValue = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption;
                int lStatIndex = StatisticsUtil.GetStatSourceIndex(FSummaryPageService.Value.AggregationMode.Stat);
                int lFindIndex = FChartAllViewModel.Value.CollectedAllSQLList.FindIndex(s => Math.Round(s.TopNConsumedStatList[lStatIndex].Percentage * 100, 2) >= lRangeMaxValue);

                lIndex = lFindIndex == C_Default_Int ? lFindIndex : lFindIndex + 1;
            }

            return lIndex;
        }
        #endregion
        #region CalculateAllStatPercentageInServer

        /// <summary>
        /// Recomputes server percentages for every collected item of this page's kind. SQLPage must
        /// be SQL, Batch or Object, otherwise the list stays null.
        /// </summary>
        private void CalculateAllStatPercentageInServer()
        {

            IEnumerable<BaseSQL> lCollectedSQLs = null;
            switch (SQLPage)
            {
                case SummaryPage.SQL:
                    lCollectedSQLs = CurrentSet.SQLs;
                    break;
                case SummaryPage.Batch:
                    lCollectedSQLs = (IEnumerable<BaseSQL>)CurrentSet.Batchs;
                    break;
                case SummaryPage.Object:
                    lCollectedSQLs = (IEnumerable<BaseSQL>)CurrentSet.DBObjs;
                    break;
            }

            foreach (var lSQL in lCollectedSQLs)
            {
                FindSQLCommon.CalculateAllStatPercentageInServer(lSQL, CurrentSet.Set);
            }
        }

        /// <summary>
        /// Share of the server total covered by all collected items, read from the last snapshot;
        /// with no items it is computed from 0. The selected stat must appear in the server totals.
        /// </summary>
        private void CalculateAllCollectedStatPercentageInServer()
        {
            if (CurrentSet == null || FSummaryPageService.Value.AggregationMode == null
                || CurrentSet.Set.ServerStatsDictionary == null
                || !CurrentSet.Set.ServerStatsDictionary.ContainsKey(FSummaryPageService.Value.AggregationMode.StatName))
            {
                return;
            }
            double lCollectedStatValue = C_Default_Double;
            if (FChartAllViewModel.Value.CollectedAllSQLList.Count > 0)
            {
                var lCollectedSumStatList = FChartAllViewModel.Value.CollectedAllSQLList[FChartAllViewModel.Value.CollectedAllSQLList.Count - 1].TopNConsumedStatList;
                lCollectedStatValue = StatisticsUtil.GetStatValue(lCollectedSumStatList, FSummaryPageService.Value.AggregationMode.StatName);
            }
			FStatViewModel.Value.CollectedConsumedInServer = MathUtils.GetPercent(lCollectedStatValue, CurrentSet.Set.ServerStatsDictionary[FSummaryPageService.Value.AggregationMode.StatName].Value);
        }

        #endregion

        #endregion

        #region Wait Ctype

        /// <summary>
        /// Used by ViewDetailOrSummary around its try/finally.
        /// </summary>
        private void ShowWaitCursor()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.ShowWaitCursor(true);
        }

        private void HideWaitCursor()
        {
            ISynchroniseCursorService lCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            lCursorService.HideWaitCursor();
        }
        #endregion

        #region update default sql list
        /// <summary>
        /// A placeholder item gives the grid its columns before any data has arrived.
        /// </summary>
        private void InitializeDefaultTopColumns()
        {
            BuildGridLayout(FindSQLCommon.DummySQLForGenerateColumn);
        }
        #endregion

        #endregion

        #region Detail page interface
        /// <summary>
        /// Called back by the detail controller to place its view on this page.
        /// </summary>
        public void SetContentView(object aView)
        {
            FSummaryPageService.Value.DetailView = aView;
        }

        /// <summary>
        /// Called back by the detail controller to save the shared grid's layout.
        /// </summary>
        public void DoSaveLayout()
        {
            FSQLListViewModel.Value.SaveLayout();
        }
        #endregion

        // Moved from the other version's copy of this controller: the page's tab in the summary.
        public void HidePageInTab()
        {
            FContainer.GetExportedValue<IFSSummaryService>().SetModuleVisibility(this.SQLPage, false);
        }

        /// <summary>
        /// Shows this page's tab again through the summary service; HidePageInTab does the reverse.
        /// </summary>
        public void ShowPageInTab()
        {
            FContainer.GetExportedValue<IFSSummaryService>().SetModuleVisibility(this.SQLPage, true);
        }
    }
}
