/*
 * Drives one summary page: it requests a set's rows from the engine service, ranks them by the
 * chosen statistic, splits them at PageMetadata.TopN into a top and a bottom group, and feeds the
 * chart, stat panel and grid view models. Each request is a FindSQLCommandStructure whose replies
 * come back to EngineRequestHandle as Begin, Data and End messages. Per-page chart options in
 * CurrentSet.Set.SetChartOptionDictionary are edited through property-changed handlers and saved
 * with SetChartOption. Code that writes those properties detaches the handlers first. Initialize
 * must come before Run, and Shutdown must come last.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    using ZenmeMex.Common.Applications.Interfaces;
    using ZenmeMex.Common.Applications.Services;
    using ZenmeMex.Common.Applications.Tab;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Foundation;
    using ZenmeMex.Common.Foundation.Collections;
    using ZenmeMex.Common.Foundation.Utils;
    using ZenmeMex.SQLSvr.Business.Common;
    using DataModels;
    using Domain.FindSQL;
    using Domain.FindSQL.Models;
    using Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Globalization;
    using System.Linq;
    using System.Waf.Applications;
    using ViewModels;
    using ViewModels.Summary;

    /// <summary>
    /// Defines the <see cref="SummaryPageBaseController" />
    /// </summary>
    internal abstract class SummaryPageBaseController : BaseSQLResultController, ISummaryPageController
    {
        /// <summary>
        /// Defines the C_Default_Double
        /// </summary>
        private const double C_Default_Double = default(double);

        /// <summary>
        /// Defines the C_Default_Int
        /// </summary>
        private const int C_Default_Int = -1;

        /// <summary>
        /// Defines the FContainer
        /// </summary>
        protected readonly CompositionContainer FContainer;

        /// <summary>
        /// Defines the FEngSvr
        /// </summary>
        private readonly Lazy<IEngineControllerService> FEngSvr;

        /// <summary>
        /// Defines the FIsGirdStatColumnBuilded
        /// </summary>
        protected OnetimeMarker<bool> FIsGirdStatColumnBuilded = new OnetimeMarker<bool>(false);

        /// <summary>
        /// Defines the FSyncSvr
        /// </summary>
        protected readonly Lazy<ISynchronizationService> FSyncSvr;

        /// <summary>
        /// Defines the FShellSvr
        /// </summary>
        private readonly Lazy<ZenmeMex.SQLSvr.Applications.Common.Services.IShellService> FShellSvr;

        /// <summary>
        /// Defines the FSummaryPageService
        /// </summary>
        protected Lazy<Services.SummaryPageService> FSummaryPageService;

        /// <summary>
        /// Defines the FSummaryService
        /// </summary>
        protected Lazy<IFSSummaryService> FSummaryService;

        /// <summary>
        /// Defines the FSummaryPageViewModel
        /// </summary>
        protected Lazy<FSSummaryPageViewModel> FSummaryPageViewModel;

        /// <summary>
        /// Defines the FChartAllViewModel
        /// </summary>
        private Lazy<FSSummaryChartAllViewModel> FChartAllViewModel;

        /// <summary>
        /// Defines the FChartDetailViewModel
        /// </summary>
        private Lazy<FSSummaryChartDetailViewModel> FChartDetailViewModel;

        /// <summary>
        /// Defines the FChartTitleViewModel
        /// </summary>
        private Lazy<FSSummaryChartTitleViewModel> FChartTitleViewModel;

        /// <summary>
        /// Defines the FStatViewModel
        /// </summary>
        private Lazy<FSSummaryStatViewModel> FStatViewModel;

        /// <summary>
        /// Defines the FSQLListViewModel
        /// </summary>
        protected Lazy<SQLListViewModel> FSQLListViewModel;

        /// <summary>
        /// Defines the FStatisticsUtil
        /// </summary>
        private IFindSQLBaseStatUtil FStatisticsUtil;

        /// <summary>
        /// Defines the FSelectSQLsToUIA
        /// </summary>
        private WorkloadSQLs FSelectSQLsToUIA = new WorkloadSQLs();

        /// <summary>
        /// Defines the FTopNSumStatList
        /// </summary>
        private List<StatInfo> FTopNSumStatList;

        /// <summary>
        /// Defines the FTopSQLs
        /// </summary>
        protected BaseSQLs FTopSQLs;

        /// <summary>
        /// Defines the FBottomSQLs
        /// </summary>
        protected BaseSQLs FBottomSQLs;

        /// <summary>
        /// Defines the FShowServerDetailCommand
        /// </summary>
        private readonly DelegateCommand FShowServerDetailCommand;

        /// <summary>
        /// Defines the FShowServerInfoCommand
        /// </summary>
        private readonly DelegateCommand FShowServerInfoCommand;

        /// <summary>
        /// Defines the FSendToUIACommand
        /// </summary>
        private readonly DelegateCommand FSendToUIACommand;

        /// <summary>
        /// Defines the FChartZoomOutCommand
        /// </summary>
        private readonly DelegateCommand FChartZoomOutCommand;

        /// <summary>
        /// Defines the FChartZoomInCommand
        /// </summary>
        private readonly DelegateCommand FChartZoomInCommand;

        /// <summary>
        /// Defines the FZoomHelper
        /// </summary>
        private FindSQLZoomHelper FZoomHelper = new FindSQLZoomHelper();

        /// <summary>
        /// Defines the FWorkLoadObjDetailInfos
        /// </summary>
        private ObservableRangeCollection<BaseSQL> FWorkLoadObjDetailInfos;

        /// <summary>
        /// Defines the FCurrentLoadSQLListCommand
        /// </summary>
        private FindSQLCommandStructure FCurrentLoadSQLListCommand;

        /// <summary>
        /// Defines the FCurrentLoadSetCommand
        /// </summary>
        private FindSQLCommandStructure FCurrentLoadSetCommand;

        /// <summary>
        /// MEF calls this constructor. Every dependency except the page view model is pulled from
        /// the container as a Lazy export, so none of them is created until its Value is first
        /// read.
        /// </summary>
        [ImportingConstructor]
        public SummaryPageBaseController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
        {
            // The container is kept because later code resolves more exports from it on demand
            // (cursor and message services, the database chooser, stats utilities) and releases
            // several of them in Shutdown.
            FContainer = aContainer;
            FSyncSvr = FContainer.GetExport<ISynchronizationService>();
            FEngSvr = FContainer.GetExport<IEngineControllerService>();
            FShellSvr = FContainer.GetExport<ZenmeMex.SQLSvr.Applications.Common.Services.IShellService>();

            FSummaryPageViewModel = aViewModel;
            FChartAllViewModel = FContainer.GetExport<FSSummaryChartAllViewModel>();
            FChartDetailViewModel = FContainer.GetExport<FSSummaryChartDetailViewModel>();
            FChartTitleViewModel = FContainer.GetExport<FSSummaryChartTitleViewModel>();
            FStatViewModel = FContainer.GetExport<FSSummaryStatViewModel>();

            FSQLListViewModel = FContainer.GetExport<SQLListViewModel>();

            FSummaryService = FContainer.GetExport<IFSSummaryService>();
            FSummaryPageService = FContainer.GetExport<Services.SummaryPageService>();

            // Each command wraps a private handler. The two zoom commands also take a can-execute
            // predicate, which CanZoom re-queries after each zoom step and after the zoom helper
            // is seeded.
            FShowServerDetailCommand = new DelegateCommand(ShowServerDetailCommandHandle);
            FShowServerInfoCommand = new DelegateCommand(ShowServerInfoCommandHandle);
            FSendToUIACommand = new DelegateCommand(SendSQLToUIACommandHandle);
            FChartZoomOutCommand = new DelegateCommand(SummaryChartZoomOut, CanSummaryChartZoomOut);
            FChartZoomInCommand = new DelegateCommand(SummaryChartZoomIn, CanSummaryChartZoomIn);

            // CreatePageMetadata is abstract and runs inside the base constructor. A subclass
            // override therefore executes before the subclass constructor body and cannot rely on
            // state that body sets. Reading FSummaryPageService.Value here also creates that
            // service immediately rather than lazily.
            FSummaryPageService.Value.PageMetadata = CreatePageMetadata();
        }

        /// <summary>
        /// Gets the page of the current <see cref="SummaryPageBaseController"/>
        /// </summary>
        public abstract SummaryPage SQLPage { get; }

        /// <summary>
        /// Gets the SQLDataType
        /// </summary>
        protected abstract DataType SQLDataType { get; }

        /// <summary>
        /// Gets the LoadSQLListCommand
        /// </summary>
        protected abstract FindSQLCommand LoadSQLListCommand { get; }

        /// <summary>
        /// Gets the StatisticsUtil
        /// </summary>
        protected IFindSQLBaseStatUtil StatisticsUtil => FStatisticsUtil;

        /// <summary>
        /// Gets the CollectedSQLCount
        /// </summary>
        protected abstract int CollectedSQLCount { get; }

        /// <summary>
        /// The DoInitialize
        /// </summary>
        protected abstract void DoInitialize();

        /// <summary>
        /// The ClearSQLSource
        /// </summary>
        /// <param name="aSet">The aSet<see cref="SetDataModel"/></param>
        protected abstract void ClearSQLSource(SetDataModel aSet);

        /// <summary>
        /// The UpdateSQLSource
        /// </summary>
        /// <param name="aNewSetSource">The aNewSetSource<see cref="Set"/></param>
        /// <param name="aCurrentSetSource">The aCurrentSetSource<see cref="Set"/></param>
        protected abstract void UpdateSQLSource(Set aNewSetSource, Set aCurrentSetSource);

        /// <summary>
        /// The UpdateSQLSource
        /// </summary>
        /// <param name="aNewSQL">The aNewSQL<see cref="BaseSQL"/></param>
        /// <param name="aCurrentSetSource">The aCurrentSetSource<see cref="Set"/></param>
        protected abstract void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource);

        /// <summary>
        /// The HasSQLSource
        /// </summary>
        /// <param name="aSet">The aSet<see cref="SetDataModel"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected abstract bool HasSQLSource(SetDataModel aSet);

        /// <summary>
        /// The UpdateWorkLoadObjDetailInfos
        /// </summary>
        /// <param name="aSet">The aSet<see cref="Set"/></param>
        protected abstract void UpdateWorkLoadObjDetailInfos(Set aSet);

        /// <summary>
        /// The BuildGridColumns
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        /// <returns>The <see cref="ObservableCollection{ColumnDataModel}"/></returns>
        protected abstract ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL);

        /// <summary>
        /// The GetOrderByTopStatList
        /// </summary>
        /// <param name="aSet">The aSet<see cref="SetDataModel"/></param>
        /// <returns>The <see cref="IOrderedEnumerable{BaseSQL}"/></returns>
        protected abstract IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet);

        /// <summary>
        /// The CreatePageMetadata
        /// </summary>
        /// <returns>The <see cref="SummaryPageMetadataBase"/></returns>
        protected abstract SummaryPageMetadataBase CreatePageMetadata();

        /// <summary>
        /// The GetXMLHandle
        /// </summary>
        /// <param name="aCommand">The aCommand<see cref="FindSQLCommand"/></param>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            // Serves as the GetXML callback of every command built in this class. Only an
            // ObservableCollection<Set> payload is serialized; any other payload leaves the data
            // string empty. The command is attached only when it isn't the enum's default value,
            // otherwise an empty string is returned.
            var returnString = string.Empty;
            var dataInXML = string.Empty;
            if (aCommandData is ObservableCollection<Set>)
            {
                dataInXML = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }

            if (aCommand != default(FindSQLCommand))
            {
                returnString = FindSQLUtil.AttachtoXMLCommand(aCommand, dataInXML);
            }

            return returnString;
        }

        /// <summary>
        /// The EngineRequestHandle
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="WPFCommandData{FindSQLCommand}"/></param>
        /// <param name="aReturnMessage">The aReturnMessage<see cref="string[]"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void EngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            // Engine reply callback shared by all commands. A command whose IsOutOfDate flag was
            // set when a newer LoadSet or list request went out is ignored, so late replies of a
            // superseded request can't overwrite the page.
            var currentCommand = (FindSQLCommandStructure)aCommandData;
            if (currentCommand.IsOutOfDate)
            {
                return;
            }

            string errorMessage;
            // HasError checks the reply messages for the given command. On failure its text is
            // shown in an error dialog and none of the reply handlers below run.
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, out errorMessage))
            {
                switch (aCommandData.Command)
                {
                    // One reply can carry several messages. Each one is passed, with the same
                    // message type, to the handler that matches the command.
                    case FindSQLCommand.LoadSet:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSetReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                    case FindSQLCommand.GetSelectedSQLText:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSelectedSQLsTextReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                    case FindSQLCommand.GetQueryTextDetail:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSQLQueryTextDetailReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                    case FindSQLCommand.GetBatchTextDetail:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadBatchQueryTextDetailReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                    case FindSQLCommand.GetObjTextDetail:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadObjectQueryTextDetailReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                    // The subclass list command is a property, not a constant, so it can't be a
                    // case label and is matched by a guard instead. Because this case is checked
                    // last, a value equal to one of the cases above would be handled by that case.
                    case var _ when aCommandData.Command == LoadSQLListCommand:
                        for (var i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadObjListReturn(aCommandData, aReturnMessage[i], aType);
                        }

                        break;
                }
            }
            else
            {
                var showMessageService = FContainer.GetExportedValue<IShowMessageService>();
                showMessageService.ShowError(null, errorMessage);
            }
        }

        /// <summary>
        /// The GetCommandData
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <returns>The <see cref="Set"/></returns>
        private Set GetCommandData(object aCommandData)
        {
            // Unwraps a command structure to its payload, then returns the first Set of a
            // collection or the Set itself. Any other payload gives null, and an empty collection
            // throws on the [0] index.
            Set set = null;

            if (aCommandData is FindSQLCommandStructure)
            {
                aCommandData = ((FindSQLCommandStructure)aCommandData).CommandData;
            }

            if (aCommandData is ObservableCollection<Set>)
            {
                set = (aCommandData as ObservableCollection<Set>)[0];
            }
            else if (aCommandData is Set)
            {
                set = aCommandData as Set;
            }

            return set;
        }

        /// <summary>
        /// The LoadSetReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadSetReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // The Begin and End steps go through FSyncSvr.Invoke, because they update view models.
            // The Data step runs on the calling thread and only merges the reply into
            // CurrentSet.Set.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadSetReturnWait), aCommandData);
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    // A reply for a set other than the current one is dropped, which covers a
                    // switch of sets while a load is still running.
                    if (CollectionUtils.HasElement(rtnSet) && rtnSet[0].ID == CurrentSet.Set.ID)
                    {
                        // The subclass first moves the returned rows into the current set. Below,
                        // the per-page dictionaries are merged key by key, so pages missing from
                        // this reply keep their earlier values. Server stats are replaced as a
                        // whole whenever the reply has any.
                        UpdateSQLSource(rtnSet[0], CurrentSet.Set);

                        // Collected Stats
                        if (CollectionUtils.HasElement(rtnSet[0].CollectedStatsDictnary))
                        {
                            foreach (var page in rtnSet[0].CollectedStatsDictnary.Keys)
                            {
                                CurrentSet.Set.CollectedStatsDictnary[page] = rtnSet[0].CollectedStatsDictnary[page];
                            }
                        }

                        // Total SQL
                        if (CollectionUtils.HasElement(rtnSet[0].TotalCountInServerDictionary))
                        {
                            foreach (var page in rtnSet[0].TotalCountInServerDictionary.Keys)
                            {
                                CurrentSet.Set.TotalCountInServerDictionary[page] = rtnSet[0].TotalCountInServerDictionary[page];
                            }
                        }

                        // Server Stats
                        if (CollectionUtils.HasElement(rtnSet[0].ServerStatsDictionary))
                        {
                            CurrentSet.Set.ServerStatsDictionary = rtnSet[0].ServerStatsDictionary;
                        }

                        // Set Chart Option
                        if (rtnSet[0].SetChartOptionDictionary != null && rtnSet[0].SetChartOptionDictionary.Count > 0)
                        {
                            CurrentSet.Set.SetChartOptionDictionary = rtnSet[0].SetChartOptionDictionary;
                        }
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadSetReturnComplete), aCommandData);
                    break;
            }
        }

        /// <summary>
        /// The LoadSetReturnWait
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        private void LoadSetReturnWait(object aCommandData)
        {
            // Shows the wait cursor. For the current set only, it then resets the server total to
            // 0 and empties the subclass SQL source and all chart, stat and grid state before the
            // Data messages arrive.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor(true);

            var rtnSet = GetCommandData(aCommandData);
            if (rtnSet.ID == CurrentSet.Set.ID)
            {
                FStatViewModel.Value.TotalSQLInServer = 0;
                ClearSQLSource(CurrentSet);
                Clear();
            }
        }

        /// <summary>
        /// The LoadSetReturnComplete
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        private void LoadSetReturnComplete(object aCommandData)
        {
            // The order of these steps matters. UpdateChartSetting(true) copies the stored options
            // into the title view model with the handlers detached, so the writes don't come back
            // as edits. Percentages in server are filled before UpdateData ranks and splits the
            // rows. The collected-in-server figure comes last because it reads
            // CollectedAllSQLList, which UpdateData fills.
            var rtnSet = GetCommandData(aCommandData);
            if (rtnSet.ID == CurrentSet.Set.ID)
            {
                UpdateChartSetting(true);
                UpdateChartTitleHeaderAndMidString();

                CalculateAllStatPercentageInServer();
                UpdateData(true, true, true);
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
                // IsLoading was raised by Run just before SendCommandLoadSet.
                FSummaryPageService.Value.IsLoading = false;

                // set chart bottom labels to All SQL info.
                CalculateAllCollectedStatPercentageInServer();
            }

            // The cursor is hidden even when the reply belonged to another set, matching the show
            // in LoadSetReturnWait.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.HideWaitCursor();
        }

        /// <summary>
        /// The LoadObjListReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadObjListReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // Handles replies to the subclass list command sent by SendCommandLoadSetObjList.
            // Unlike in LoadSetReturn, the Data step here is also marshalled through FSyncSvr. The
            // lambda captures rtnSet, so UpdateWorkLoadObjDetailInfos gets the parsed set when it
            // runs.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadObjListReturnWait), aCommandData);
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet) && rtnSet[0].ID == CurrentSet.Set.ID)
                    {
                        FSyncSvr.Value.Invoke(new Action(() =>
                        {
                            UpdateWorkLoadObjDetailInfos(rtnSet[0]);
                        }));
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadObjListReturnComplete), aCommandData);
                    break;
            }
        }

        /// <summary>
        /// The LoadObjListReturnWait
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        private void LoadObjListReturnWait(object aCommandData)
        {
            // Only shows the wait cursor; LoadObjListReturnComplete hides it.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor(true);
        }

        /// <summary>
        /// The LoadObjListReturnComplete
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        private void LoadObjListReturnComplete(object aCommandData)
        {
            // After the details arrive, the percentage column styles are reapplied, but only when
            // the reply is for the current set. The cursor is hidden in either case.
            var rtnSet = GetCommandData(aCommandData);
            if (rtnSet.ID == CurrentSet.Set.ID)
            {
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
            }

            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.HideWaitCursor();
        }

        /// <summary>
        /// The LoadSQLQueryTextDetailReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadSQLQueryTextDetailReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // Handles the reply to GetQueryTextDetail sent by LoadQueryTextDetail. The text of the
            // first returned SQL is written to whichever grid row is selected when the Data
            // message is handled. The reply's ID is not compared with that row.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadQuryTextReturnWait), aCommandData);
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        // A null or non-BaseSQL selection drops the text.
                        var currentSQL = FSQLListViewModel.Value.SelectedSQL as BaseSQL;
                        if (currentSQL != null)
                        {
                            currentSQL.SQLText = rtnSet[0].SQLs[0].SQLText;
                        }
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));
                    break;
            }
        }

        /// <summary>
        /// The LoadBatchQueryTextDetailReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadBatchQueryTextDetailReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // Same flow as the query-text reply, but for GetBatchTextDetail, reading the first
            // entry of Batchs.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadQuryTextReturnWait), aCommandData);
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        var currentSQL = FSQLListViewModel.Value.SelectedSQL as BaseSQL;
                        if (currentSQL != null)
                        {
                            currentSQL.SQLText = rtnSet[0].Batchs[0].SQLText;
                        }
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));
                    break;
            }
        }

        /// <summary>
        /// The LoadObjectQueryTextDetailReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadObjectQueryTextDetailReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // Same flow again, but for GetObjTextDetail, reading the first entry of DBObjs.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action<object>(LoadQuryTextReturnWait), aCommandData);
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    if (CollectionUtils.HasElement(rtnSet))
                    {
                        var currentSQL = FSQLListViewModel.Value.SelectedSQL as BaseSQL;
                        if (currentSQL != null)
                        {
                            currentSQL.SQLText = rtnSet[0].DBObjs[0].SQLText;
                        }
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action(LoadQueryTextReturnComplete));
                    break;
            }
        }

        /// <summary>
        /// The LoadQuryTextReturnWait
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        private void LoadQuryTextReturnWait(object aCommandData)
        {
            // Shared Begin step of the three text-detail replies; LoadQueryTextReturnComplete
            // hides the cursor again.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor(true);
        }

        /// <summary>
        /// The LoadQueryTextReturnComplete
        /// </summary>
        private void LoadQueryTextReturnComplete()
        {
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.HideWaitCursor();
        }

        /// <summary>
        /// The LoadQueryTextDetail
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aType">The aType<see cref="SQLDetailType"/></param>
        protected void LoadQueryTextDetail(object aCommandData, SQLDetailType aType)
        {
            // Fetches a row's text lazily. A request goes out only when the argument is a BaseSQL
            // whose SQLText is still null. Once a reply has filled the text, later calls for that
            // row send nothing.
            var rtnSet = new ObservableCollection<Set>();
            var sql = aCommandData as BaseSQL;
            if (sql != null
                && sql.SQLText == null)
            {
                // The request set carries only the current set's ID and one child that holds the
                // row ID. The detail type decides both the command and which child list of the set
                // receives that child.
                var set = new Set();
                set.ID = CurrentSet.Set.ID;
                var currentCommand = new FindSQLCommandStructure()
                {
                    CommandData = rtnSet,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                switch (aType)
                {
                    case SQLDetailType.SQL:
                        currentCommand.Command = FindSQLCommand.GetQueryTextDetail;
                        set.SQLs.Add(new WorkloadSQL { ID = sql.ID });
                        break;
                    case SQLDetailType.Batch:
                        currentCommand.Command = FindSQLCommand.GetBatchTextDetail;
                        set.Batchs.Add(new BatchSQL { ID = sql.ID });
                        break;
                    case SQLDetailType.Object:
                        currentCommand.Command = FindSQLCommand.GetObjTextDetail;
                        set.DBObjs.Add(new DBObject { ID = sql.ID });
                        break;
                }

                // The set is added to the collection the command already references before
                // ExecuteCommnad, so the serialized request contains it.
                rtnSet.Add(set);
                FEngSvr.Value.ExecuteCommnad(currentCommand);
            }
        }

        /// <summary>
        /// The LoadSelectedSQLsTextReturn
        /// </summary>
        /// <param name="aCommandData">The aCommandData<see cref="object"/></param>
        /// <param name="aMsg">The aMsg<see cref="string"/></param>
        /// <param name="aType">The aType<see cref="TMessageType"/></param>
        private void LoadSelectedSQLsTextReturn(object aCommandData, string aMsg, TMessageType aType)
        {
            // Collects the texts for the send-to command. Begin clears FSelectSQLsToUIA, every
            // Data message appends its SQLs, and End hands the whole accumulated list to
            // LoadSelectedSQLsTextReturnComplete.
            ObservableCollection<Set> rtnSet = null;
            switch (aType)
            {
                case TMessageType.Begin:
                    FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnWait));
                    break;
                case TMessageType.Data:
                    FindSQLXML.Read(aMsg, out rtnSet);
                    // Data is appended on the calling thread, while Begin and End run through
                    // FSyncSvr.
                    if (CollectionUtils.HasElement(rtnSet) && CollectionUtils.HasElement(rtnSet[0].SQLs))
                    {
                        FSelectSQLsToUIA.AddRange(rtnSet[0].SQLs);
                    }

                    break;
                case TMessageType.End:
                    FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnComplete));
                    break;
            }
        }

        /// <summary>
        /// The LoadSelectedSQLsTextReturnWait
        /// </summary>
        private void LoadSelectedSQLsTextReturnWait()
        {
            FSelectSQLsToUIA.Clear();
        }

        /// <summary>
        /// The LoadSelectedSQLsTextReturnComplete
        /// </summary>
        private void LoadSelectedSQLsTextReturnComplete()
        {
            // Nothing is sent when no text arrived. Otherwise the accumulated SQLs are serialized
            // into the job, together with the set's connection profile and source schema.
            if (CollectionUtils.HasElement(FSelectSQLsToUIA))
            {
                var aWFSJobToUIA = new WFSJobToUIA();
                aWFSJobToUIA.StatsXML = FindSQLXML.Write(FSelectSQLsToUIA);
                aWFSJobToUIA.ConProfile = CurrentSet.Set.SourceConnectioonProfile;

                // The parsing database comes from the first returned SQL, looked up by ID in
                // CurrentSet.SQLs. SendCommandLoadSelectedSQLsText only requests rows of one
                // database, so the first row stands for all of them. If no row is found, an empty
                // string is used.
                var currentSQLInfo = CurrentSet.SQLs.FirstOrDefault(s => s.ID == FSelectSQLsToUIA[0].ID);
                if (currentSQLInfo != null)
                {
                    aWFSJobToUIA.ParsingDatabase = currentSQLInfo.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
                else
                {
                    aWFSJobToUIA.ParsingDatabase = string.Empty;
                }

                aWFSJobToUIA.ParsingUser = CurrentSet.Set.SourceSchema;
                aWFSJobToUIA.SourceModule = TBaseCommon.ProductModule.FindSQLAnalyzer;

                // send
                var currentCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.GetPathName,
                    CommandData = aWFSJobToUIA,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                // The job object is the payload of a GetPathName command. GetXMLHandle serializes
                // only set collections, so it builds no data XML for this payload type.
                FEngSvr.Value.ExecuteCommnad(currentCommand);
            }
        }

        /// <summary>
        /// The CanSummaryChartZoomIn
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        private bool CanSummaryChartZoomIn()
        {
            // Can-execute check of the zoom-in command, passed on to the zoom helper. The answer
            // is read again only when CanZoom raises CanExecuteChanged.
            return FZoomHelper.CanZoomIn();
        }

        /// <summary>
        /// The SummaryChartZoomIn
        /// </summary>
        private void SummaryChartZoomIn()
        {
            // When the helper yields a next level, the chart title options change. Reaching the
            // minimum level selects the "all" range and sets the spin value to the collected
            // count; any other level selects the custom range with that level. These writes reach
            // ChartTitlePropertyChanged, which stores and sends the range and updates the axis.
            int nextZoom;
            if (FZoomHelper.TryZoomIn(out nextZoom))
            {
                if (FZoomHelper.IsZoomMinLevel(nextZoom))
                {
                    FChartTitleViewModel.Value.ChartOptionAllCheck = true;
                    FChartTitleViewModel.Value.ChartOptionSpinEditValue = FSummaryPageService.Value.PageMetadata.CollectedSQLCount;
                }
                else
                {
                    FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = true;
                    FChartTitleViewModel.Value.ChartOptionSpinEditValue = nextZoom;
                }
            }

            // Re-evaluates both zoom commands, since one step can enable or disable either button.
            this.CanZoom();
        }

        /// <summary>
        /// The CanZoom
        /// </summary>
        private void CanZoom()
        {
            this.FChartZoomInCommand.RaiseCanExecuteChanged();
            this.FChartZoomOutCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The CanSummaryChartZoomOut
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        private bool CanSummaryChartZoomOut()
        {
            return FZoomHelper.CanZoomOut();
        }

        /// <summary>
        /// The SummaryChartZoomOut
        /// </summary>
        private void SummaryChartZoomOut()
        {
            // A successful zoom-out step selects the custom range with the helper's next value.
            // Unlike zoom-in, it has no branch that switches to the "all" range.
            int nextZoom;
            if (FZoomHelper.TryZoomOut(out nextZoom))
            {
                FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = true;
                FChartTitleViewModel.Value.ChartOptionSpinEditValue = nextZoom;
            }

            this.CanZoom();
        }

        /// <summary>
        /// The SendSQLToUIACommandHandle
        /// </summary>
        private void SendSQLToUIACommandHandle()
        {
            // Runs only with a current set and at least one selected row. The distinct database
            // names of the selected WorkloadSQL rows decide the target: no name ends here, one
            // name is used directly, and several names open a chooser.
            if (CurrentSet != null && CollectionUtils.HasElement(FSQLListViewModel.Value.SelectedSQLs))
            {
                var sQLInfoDBsInSelectSQL = new List<string>();

                // Rows that aren't WorkloadSQL add no name, and Contains keeps each name once. For
                // example, rows in databases A, B and A give the list [A, B].
                foreach (var row in FSQLListViewModel.Value.SelectedSQLs)
                {
                    var currentSQLInfo = row as WorkloadSQL;
                    if (currentSQLInfo != null)
                    {
                        if (!sQLInfoDBsInSelectSQL.Contains(currentSQLInfo.SQLInfoList[FStatisticsUtil.DatabaseColumn]))
                        {
                            sQLInfoDBsInSelectSQL.Add(currentSQLInfo.SQLInfoList[FStatisticsUtil.DatabaseColumn]);
                        }
                    }
                }

                if (sQLInfoDBsInSelectSQL.Count == 0)
                {
                    return;
                }

                // Starts from the set's source database. The chooser preselects it when it is in
                // the list; when it is blank or missing, the first listed name is preselected
                // instead.
                var defaultDBName = CurrentSet.Set.SourceDatabase;
                if (sQLInfoDBsInSelectSQL.Count > 1)
                {
                    var dbSelectPageService = FContainer.GetExport<DBSelectViewModel>();
                    var dialogService = FContainer.GetExport<IDialogService>();
                    try
                    {
                        dbSelectPageService.Value.DBList = sQLInfoDBsInSelectSQL;
                        dbSelectPageService.Value.SelectedDB = string.IsNullOrWhiteSpace(defaultDBName)
                            || !sQLInfoDBsInSelectSQL.Contains(defaultDBName) ? sQLInfoDBsInSelectSQL[0] : CurrentSet.Set.SourceDatabase;

                        // The choice is taken only when the dialog closes with a true result. On
                        // any other close, defaultDBName stays the set's source database. The
                        // chooser's view model export is released in finally, even if showing the
                        // dialog throws.
                        dialogService.Value.ShowDialog(FShellSvr.Value.ShellView as IView, dbSelectPageService.Value);
                        if (dbSelectPageService.Value.OpenCloseDataModel.WindowCloseResult == true)
                        {
                            defaultDBName = dbSelectPageService.Value.SelectedDB;
                        }
                    }
                    finally
                    {
                        FContainer.ReleaseExport<DBSelectViewModel>(dbSelectPageService);
                    }
                }
                else
                {
                    defaultDBName = sQLInfoDBsInSelectSQL[0];
                }

                // Only the selected rows whose database equals this name are requested.
                this.SendCommandLoadSelectedSQLsText(defaultDBName);
            }
        }

        /// <summary>
        /// The ShowServerInfoCommandHandle
        /// </summary>
        private void ShowServerInfoCommandHandle()
        {
            // Switches the chart area to the all-SQL chart and gives it the top and bottom lists
            // built by the last UpdateTopSQLData. The minimum chart height is then recalculated
            // for that view.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor();

            FSummaryPageService.Value.SummayView = SummaryView.ViewServerInfo;
            FChartAllViewModel.Value.TopSQLs = FTopSQLs;
            FChartAllViewModel.Value.BottomSQLs = FBottomSQLs;
            FSummaryPageViewModel.Value.ChartView = FChartAllViewModel.Value.View;

            UpdateChartViewMinHeight();
        }

        /// <summary>
        /// The ShowServerDetailCommandHandle
        /// </summary>
        private void ShowServerDetailCommandHandle()
        {
            // Switches to the detail chart, which takes only the top list, and recalculates the
            // minimum height from the bar checkboxes.
            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor();

            FSummaryPageService.Value.SummayView = SummaryView.ViewServerDetails;
            FChartDetailViewModel.Value.TopSQLs = FTopSQLs;
            FSummaryPageViewModel.Value.ChartView = FChartDetailViewModel.Value.View;

            UpdateChartViewMinHeight();
        }

        /// <summary>
        /// The UpdateChartViewMinHeight
        /// </summary>
        private void UpdateChartViewMinHeight()
        {
            // The summary chart uses a fixed minimum of 309. The detail chart adds 140 for each
            // checked bar to a base of 150: two checked bars give 2 × 140 + 150 = 430, and four
            // give 710.
            switch (FSummaryPageService.Value.SummayView)
            {
                case SummaryView.ViewServerInfo:
                    FSummaryPageService.Value.ChartViewMinHeight = 309;
                    break;
                case SummaryView.ViewServerDetails:
                    var numOfCheck = 0;
                    if (FChartTitleViewModel.Value.BarOneCheck)
                    {
                        numOfCheck++;
                    }

                    if (FChartTitleViewModel.Value.BarTwoCheck)
                    {
                        numOfCheck++;
                    }

                    if (FChartTitleViewModel.Value.BarThreeCheck)
                    {
                        numOfCheck++;
                    }

                    if (FChartTitleViewModel.Value.BarFourCheck)
                    {
                        numOfCheck++;
                    }

                    FSummaryPageService.Value.ChartViewMinHeight = (numOfCheck * 140) + 150;
                    break;
            }
        }

        /// <summary>
        /// The UpdateSummaryServiceTopN
        /// </summary>
        /// <param name="isRemoveEvent">The isRemoveEvent<see cref="bool"/></param>
        private void UpdateSummaryServiceTopN(bool isRemoveEvent)
        {
            // Derives PageMetadata.TopN from this page's stored chart option; without a current
            // set or an entry for this page, nothing changes. With isRemoveEvent, the title and
            // metadata handlers are detached around the write, so the new TopN doesn't trigger
            // PageMetadataPropertyChanged. In this class, callers that pass false have already
            // detached them.
            if (CurrentSet != null && CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
            {
                try
                {
                    if (isRemoveEvent)
                    {
                        this.BeginUpdatingChartData();
                    }

                    switch (CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode)
                    {
                        // Custom mode copies the stored count directly.
                        case ChartTopNSettingMode.TopNCustom:
                            FSummaryPageService.Value.PageMetadata.TopN = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue;
                            break;
                        // Percent-of-SQL mode takes that percentage of the collected count and
                        // rounds it up with Ceiling. For example, 200 collected SQLs at 15 give
                        // 30.
                        case ChartTopNSettingMode.TopNPercentOfSQL:
                            FSummaryPageService.Value.PageMetadata.TopN = (int)Math.Ceiling(CollectedSQLCount * CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue / 100);
                            break;
                        // Percent-of-consumed mode uses the 1-based position where consumption
                        // first reaches the stored percentage. When no row reaches it, -1 comes
                        // back and TopN keeps its previous value.
                        case ChartTopNSettingMode.TopNPercentOfConsumed:
                            var index = LocateSQLIndexConsumeSpecifiedSource();
                            if (index != C_Default_Int)
                            {
                                FSummaryPageService.Value.PageMetadata.TopN = index;
                            }

                            break;
                    }
                }
                finally
                {
                    if (isRemoveEvent)
                    {
                        this.EndUpdatingChartData();
                    }
                }
            }
        }

        /// <summary>
        /// The UpdateCompareStatList
        /// </summary>
        /// <param name="aStat">The aStat<see cref="StatInfoDataModel"/></param>
        private void UpdateCompareStatList(StatInfoDataModel aStat)
        {
            // Fills the page's comparison list with the stats to compare against the given one,
            // leaving that stat out. A null argument leaves the list unchanged.
            if (aStat != null)
            {
                var aCompareStatInfoList = StatisticsUtil.GetComparedGoalListExcludeCurrent(aStat.Stat);
                FSummaryPageService.Value.CompareStatList = aCompareStatInfoList;
            }
        }

        /// <summary>
        /// The UpdateChartSetting
        /// </summary>
        /// <param name="isRemoveEvent">The isRemoveEvent<see cref="bool"/></param>
        private void UpdateChartSetting(bool isRemoveEvent)
        {
            // Copies this page's stored chart options into the chart title, stat and page-service
            // view models. With isRemoveEvent, all three property handlers are detached first and
            // reattached in finally, so the writes below aren't taken as user edits. Without a
            // current set, nothing happens.
            if (CurrentSet != null)
            {
                if (isRemoveEvent)
                {
                    this.RemoveWeakEventListener(FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
                    this.RemoveWeakEventListener(FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);
                    this.RemoveWeakEventListener(FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
                }

                if (CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
                {
                    try
                    {
                        // Each mode radio is set by comparing the stored mode with it, so exactly
                        // one radio ends up checked for a known mode. The all/custom range pair
                        // below works the same way.
                        FChartTitleViewModel.Value.RadioTwoCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNCustom;
                        FChartTitleViewModel.Value.RadioThreeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNPercentOfSQL;
                        FChartTitleViewModel.Value.RadioFourCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNPercentOfConsumed;
                        FChartTitleViewModel.Value.ChartOptionAllCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange == ChartDisplaySQLRange.ChartDisplaySQLAll;
                        FChartTitleViewModel.Value.ChartOptionCustomRangeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange == ChartDisplaySQLRange.ChartDisplaySQLCustom;
                        FChartTitleViewModel.Value.ChartOptionSpinEditValue = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber;
                        FChartTitleViewModel.Value.TopN = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue;
                        FChartTitleViewModel.Value.TopNPercentage = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue;
                        FChartTitleViewModel.Value.TopNConsumption = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption;
                        // The server total is copied only when the reply reported one for this
                        // page. Otherwise the stat panel keeps its earlier value, such as the 0
                        // set in LoadSetReturnWait.
                        if (CurrentSet.Set.TotalCountInServerDictionary.ContainsKey(this.SQLPage))
                        {
                            FStatViewModel.Value.TotalSQLInServer = CurrentSet.Set.TotalCountInServerDictionary[this.SQLPage];
                        }

                        // The collected count is written both to PageMetadata and to the title's
                        // TopNTrackCount.
                        FSummaryPageService.Value.PageMetadata.CollectedSQLCount = this.CollectedSQLCount;
                        FChartTitleViewModel.Value.TopNTrackCount = this.CollectedSQLCount;

                        // The helper is seeded only while it reports itself uninitialized; Clear
                        // calls FZoomHelper.Clear between loads. The custom-range flag and the
                        // axis maximum are also primed here from the title. CanZoom then refreshes
                        // the zoom buttons for the new helper state.
                        if (!FZoomHelper.Initialized)
                        {
                            FSummaryPageService.Value.ChartOptionCustomRangeEnable = FChartTitleViewModel.Value.ChartOptionCustomRangeCheck;
                            FSummaryPageService.Value.AxisRangeMaxValue = FChartTitleViewModel.Value.ChartOptionSpinEditValue;
                            FZoomHelper.Initialize(FSummaryPageService.Value.PageMetadata.CollectedSQLCount, FChartTitleViewModel.Value.ChartOptionSpinEditValue);
                            CanZoom();
                        }

                        FChartTitleViewModel.Value.BarOneCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionOneCheck;
                        FChartTitleViewModel.Value.BarTwoCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTwoCheck;
                        FChartTitleViewModel.Value.BarThreeCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionThreeCheck;
                        FChartTitleViewModel.Value.BarFourCheck = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionFourCheck;

                        // The aggregation stat is chosen by matching the stored goal name against
                        // TopStats. With no match, the previous AggregationMode stays and the
                        // comparison list is not rebuilt.
                        foreach (var stat in FChartTitleViewModel.Value.TopStats)
                        {
                            if (stat.StatName == CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName)
                            {
                                FChartTitleViewModel.Value.AggregationMode = stat;
                                this.UpdateCompareStatList(FSummaryPageService.Value.AggregationMode);
                                break;
                            }
                        }

                        // First throws InvalidOperationException when no percentage view has the
                        // stored grid mode. PercentageViewList is filled in OnCurrentSetChanged.
                        FSQLListViewModel.Value.SelectedPercentageView = FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == CurrentSet.Set.SetChartOptionDictionary[SQLPage].SummaryGridDisplayMode);
                    }
                    finally
                    {
                        if (isRemoveEvent)
                        {
                            this.AddWeakEventListener(FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
                            this.AddWeakEventListener(FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);
                            this.AddWeakEventListener(FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The UpdateChartTitleHeaderAndMidString
        /// </summary>
        private void UpdateChartTitleHeaderAndMidString()
        {
            // Builds the phrase pieces around the TopN input for the selected mode, inserting the
            // page name. Custom mode gives the header "Top " and the middle " {page} with highest
            // ". Percent-of-SQL gives "Top " and "of {page} with highest ". Percent-of-consumed
            // puts the page name in the header and " of " in the middle. With no radio checked,
            // the strings stay as they were.
            if (FChartTitleViewModel.Value.RadioTwoCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = "Top ";
                FChartTitleViewModel.Value.TopNMidString = String.Format(" {0} with highest ", FSummaryPageService.Value.PageMetadata.CurrentPageName);
            }
            else if (FChartTitleViewModel.Value.RadioThreeCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = "Top ";
                FChartTitleViewModel.Value.TopNMidString = String.Format("of {0} with highest ", FSummaryPageService.Value.PageMetadata.CurrentPageName);
            }
            else if (FChartTitleViewModel.Value.RadioFourCheck)
            {
                FChartTitleViewModel.Value.TopNHeaderString = String.Format("{0} that consume Top ", FSummaryPageService.Value.PageMetadata.CurrentPageName);
                FChartTitleViewModel.Value.TopNMidString = " of ";
            }
        }

        /// <summary>
        /// The UpdatePageLabel
        /// </summary>
        private void UpdatePageLabel()
        {
            // Refreshes both label groups that depend on the aggregation stat and on TopN.
            UpdateChartTitleText();
            UpdateStatPanelLabel();
        }

        /// <summary>
        /// The UpdateStatPanelLabel
        /// </summary>
        private void UpdateStatPanelLabel()
        {
            // Picks the consumption tooltip by the kind of aggregation stat. Average is tested
            // first, and a stat that is neither average nor total leaves the tooltip unchanged.
            if (FSummaryPageService.Value.AggregationMode == null)
            {
                return;
            }

            if (this.StatisticsUtil.IsAverageStat(FSummaryPageService.Value.AggregationMode.Stat))
            {
                FStatViewModel.Value.ResouceConsumpionTooltip = FSummaryPageService.Value.PageMetadata.ResouceConsumption_Average;
                return;
            }

            if (this.StatisticsUtil.IsTotalStat(FSummaryPageService.Value.AggregationMode.Stat))
            {
                FStatViewModel.Value.ResouceConsumpionTooltip = FSummaryPageService.Value.PageMetadata.ResouceConsumption_Total;
            }
        }

        /// <summary>
        /// The UpdateChartTitleText
        /// </summary>
        private void UpdateChartTitleText()
        {
            // Formats the title's hint texts from resource templates. Only the detail-chart hint
            // includes TopN and the stat's display name, so it must be rebuilt after either of
            // them changes; UpdateData does this through UpdatePageLabel.
            if (FChartTitleViewModel.Value.AggregationMode != null)
            {
                var goalDisplayName = FChartTitleViewModel.Value.AggregationMode.DisplayName;
                var metadata = FSummaryPageService.Value.PageMetadata;
                FChartTitleViewModel.Value.TopNLinkHints = String.Format(rcString.ChartTitle_Summary_TopNHints, metadata.PageNameOdd);
                FChartTitleViewModel.Value.SummaryZoomOutHints = String.Format(rcString.ChartTitle_Summary_ZoomOutHints, metadata.PageNameOdd);
                FChartTitleViewModel.Value.SummaryZoomInHints = String.Format(rcString.ChartTitle_Summary_ZoomInHints, metadata.PageNameOdd);
                FChartTitleViewModel.Value.ViewDetailChartLinkHints = String.Format(rcString.ChartTitle_ViewDetailLinkHints, metadata.TopN, metadata.CurrentPageName, goalDisplayName);
                FChartTitleViewModel.Value.ViewSummaryChartLinkHints = String.Format(rcString.ChartTitle_ViewSummaryLinkHints, metadata.PageNameOdd);
            }
        }

        /// <summary>
        /// The SendCommandLoadSet
        /// </summary>
        private void SendCommandLoadSet()
        {
            // Requests the whole current set for this page. Marking the previous load request out
            // of date makes EngineRequestHandle discard its remaining replies before the new
            // request is sent.
            if (CurrentSet != null)
            {
                // stop previous command
                if (FCurrentLoadSetCommand != null)
                {
                    FCurrentLoadSetCommand.IsOutOfDate = true;
                }

                var rtnSet = new ObservableCollection<Set>();
                var set = new Set();
                set.ID = CurrentSet.Set.ID;
                // Only this page's data type is requested, with 50 rows per return message.
                var aDataTypeInfo = new ObservableCollection<DataTypeInfo>();
                aDataTypeInfo.Add(new DataTypeInfo() { CurrentDataType = SQLDataType, NumOfEachReturn = 50 });
                set.DataTypes = aDataTypeInfo;
                rtnSet.Add(set);

                this.FCurrentLoadSetCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.LoadSet,
                    CommandData = rtnSet,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                FEngSvr.Value.ExecuteCommnad(FCurrentLoadSetCommand);
            }
        }

        /// <summary>
        /// The SendCommandLoadSetObjList
        /// </summary>
        /// <param name="aBeforeSendCmdSorted">The aBeforeSendCmdSorted<see cref="bool"/></param>
        private void SendCommandLoadSetObjList(bool aBeforeSendCmdSorted)
        {
            if (CurrentSet != null)
            {

                // Collects the rows to fetch into a new set that carries only the current set's
                // ID. The subclass hook UpdateSQLSource(BaseSQL, Set) places each row in it.
                var aSet = new Set();
                aSet.ID = CurrentSet.Set.ID;
                var aNeedSaveSet = false;

                // Walks the first TopN rows of CollectedAllSQLList, or all of them when fewer
                // were collected. Rows already in FWorkLoadObjDetailInfos are skipped.
                var rowCount = Math.Min(FSummaryPageService.Value.PageMetadata.TopN, this.FChartAllViewModel.Value.CollectedAllSQLList.Count);
                for (var i = 0; i < rowCount; i++)
                {
                    var aRowData = this.FChartAllViewModel.Value.CollectedAllSQLList[i];
                    if (!this.IsLoadDetailBefore(aRowData))
                    {
                        this.UpdateSQLSource(aRowData, aSet);
                        aNeedSaveSet = true;
                    }
                }

                // Nothing is sent when every top row already has its details. Otherwise any
                // pending list request is marked stale first, as in SendCommandLoadSet. For
                // example, with TopN 10 and rows 0–5 already loaded, only rows 6–9 are requested.
                if (aNeedSaveSet)
                {
                    // stop previous command
                    if (FCurrentLoadSQLListCommand != null)
                    {
                        FCurrentLoadSQLListCommand.IsOutOfDate = true;
                    }

                    var rtnSet = new ObservableCollection<Set>();

                    rtnSet.Add(aSet);
                    this.FCurrentLoadSQLListCommand = new FindSQLCommandStructure()
                    {
                        Command = this.LoadSQLListCommand,
                        CommandData = rtnSet,
                        IsDispatcher = true,
                        GetXML = this.GetXMLHandle,
                        EngineRequest = this.EngineRequestHandle,
                    };

                    FEngSvr.Value.ExecuteCommnad(FCurrentLoadSQLListCommand);
                }
            }
        }

        /// <summary>
        /// The SendCommandLoadSelectedSQLsText
        /// </summary>
        /// <param name="aSelectedDB">The aSelectedDB<see cref="string"/></param>
        private void SendCommandLoadSelectedSQLsText(string aSelectedDB)
        {
            // Builds one request set holding the IDs of the selected BaseSQL rows whose database
            // column equals aSelectedDB. For example, if the selected rows are in A, B and A and A
            // was chosen, the two A rows are requested. Replies go to LoadSelectedSQLsTextReturn.
            if (CurrentSet != null
                && CollectionUtils.HasElement(FSQLListViewModel.Value.SelectedSQLs))
            {
                var rtnSet = new ObservableCollection<Set>();
                var set = new Set();
                set.ID = CurrentSet.Set.ID;
                set.SQLs = new WorkloadSQLs();

                foreach (var row in FSQLListViewModel.Value.SelectedSQLs)
                {
                    var rowData = row as BaseSQL;
                    if (rowData != null
                        && aSelectedDB == rowData.SQLInfoList[FStatisticsUtil.DatabaseColumn])
                    {
                        set.SQLs.Add(new WorkloadSQL() { ID = rowData.ID });
                    }
                }

                rtnSet.Add(set);

                var currentCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.GetSelectedSQLText,
                    CommandData = rtnSet,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                FEngSvr.Value.ExecuteCommnad(currentCommand);
            }
        }

        /// <summary>
        /// The ClearChartData
        /// </summary>
        private void ClearChartData()
        {
            // Inside a BeginInitChart/EndInitChart bracket, empties and then drops the top and
            // bottom lists of both charts and the recommended points. The green-line value is
            // reset to C_Default_Int, which is -1.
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
        /// The Clear
        /// </summary>
        private void Clear()
        {
            // Nothing happens without a current set. This outer bracket encloses the one in
            // ClearChartData. FWorkLoadObjDetailInfos is created in Initialize, so Clear must not
            // run before Initialize.
            if (CurrentSet == null)
            {
                return;
            }

            FChartAllViewModel.Value.BeginInitChart();
            try
            {
                ClearChartData();

                // The stat panel's bar value and sum list are emptied, the grid loses its rows and
                // selection, the loaded-details list is emptied, and the zoom helper is cleared.
                FStatViewModel.Value.CurrentBarValue = 0;
                if (FStatViewModel.Value.TopSQLStatsSumList != null)
                {
                    FStatViewModel.Value.TopSQLStatsSumList.Clear();
                    FStatViewModel.Value.TopSQLStatsSumList = null;
                }

                FSQLListViewModel.Value.SQLList = null;
                FSQLListViewModel.Value.SelectedSQL = null;
                FSQLListViewModel.Value.SelectedSQLs.Clear();

                FWorkLoadObjDetailInfos.Clear();
                FZoomHelper.Clear();
            }
            finally
            {
                FChartAllViewModel.Value.EndInitChart();
            }
        }

        /// <summary>
        /// The ResetTopNConsumptionRange
        /// </summary>
        private void ResetTopNConsumptionRange()
        {
            // Sets the title's consumption range from the collected list. The minimum is the
            // current stat's share on the first row's snapshot and the maximum is the share on the
            // last row's, both turned into percents and rounded to two places; for example, 0.4567
            // gives 45.67. An empty list or a missing current-stat entry gives 0.
            if (FChartTitleViewModel.Value.AggregationMode == null)
            {
                return;
            }

            BaseSQL startSQL = null;
            BaseSQL endSQL = null;
            if (CollectionUtils.HasElement(FChartAllViewModel.Value.CollectedAllSQLList))
            {
                startSQL = FChartAllViewModel.Value.CollectedAllSQLList[0];
                endSQL = FChartAllViewModel.Value.CollectedAllSQLList[FChartAllViewModel.Value.CollectedAllSQLList.Count - 1];
            }

            if (startSQL != null)
            {
                // SingleOrDefault expects at most one entry flagged IsCurrentStat and throws when
                // there are more.
                var statInfo = startSQL.TopNConsumedStatList.SingleOrDefault(s => s.IsCurrentStat);
                if (statInfo != null)
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMinValue = Math.Round(statInfo.Percentage * 100, 2);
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

            if (endSQL != null)
            {
                var statInfo = endSQL.TopNConsumedStatList.SingleOrDefault(s => s.IsCurrentStat);
                if (statInfo != null)
                {
                    FChartTitleViewModel.Value.TopNConsumedPercentMaxValue = Math.Round(statInfo.Percentage * 100, 2);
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

            // The stored consumption option is reset to the minimum and sent with SetChartOption.
            // It is then copied back into the title view model, with the handlers detached and
            // reattached.
            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = FChartTitleViewModel.Value.TopNConsumedPercentMinValue;
            ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
            UpdateChartSetting(true);
        }

        /// <summary>
        /// The UpdateData
        /// </summary>
        /// <param name="aReSortData">The aReSortData<see cref="bool"/></param>
        private void UpdateData(bool aReSortData, bool IsRemoveSummaryServerEvent, bool isUpdateServerTopN)
        {
            // Rebuilds the page from CurrentSet. It stops when there is no set, no aggregation
            // stat, no server stats, or no SQL source from the subclass.
            // IsRemoveSummaryServerEvent is passed on to UpdateSummaryServiceTopN.
            // isUpdateServerTopN decides whether TopN is derived again from the stored option.
            if (CurrentSet == null
                || FSummaryPageService.Value.AggregationMode == null
                || !CollectionUtils.HasElement(CurrentSet.Set.ServerStatsDictionary))
            {
                return;
            }

            if (!HasSQLSource(CurrentSet))
            {
                return;
            }

            var cursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            cursorService.ShowWaitCursor();

            // Rows are re-ranked when the caller asks for it and also whenever the chart has no
            // top list yet. Without re-ranking, the existing CollectedAllSQLList is split again
            // using the current TopN.
            var isReSortData = aReSortData || !CollectionUtils.HasElement(FChartAllViewModel.Value.TopSQLs);
            if (isReSortData)
            {
                // The steps run in a fixed order: the subclass orders the rows, the collected list
                // is replaced, and CalcTopNConsumption fills each row's snapshot. The consumption
                // range and recommended points then read those snapshots, and only after that can
                // percent-of-consumed TopN be located. The split into top and bottom comes last.
                // The ordered sequence is evaluated again on each pass, but it yields the same row
                // objects each time.
                var aOrderTopStatList = GetOrderByTopStatList(CurrentSet);

                // Init CollectedAllSQLList incase other UI components need collected SQL data
                this.FChartAllViewModel.Value.CollectedAllSQLList.Clear();
                this.FChartAllViewModel.Value.CollectedAllSQLList.AddRange(aOrderTopStatList);

                this.CalcTopNConsumption(aOrderTopStatList);
                ResetTopNConsumptionRange();
                FChartAllViewModel.Value.RecommendPoints = this.GetTopNBySystemAlgorithm(aOrderTopStatList);

                if (isUpdateServerTopN)
                {
                    UpdateSummaryServiceTopN(IsRemoveSummaryServerEvent);
                }

                UpdateTopSQLData(aOrderTopStatList, isReSortData, isUpdateServerTopN);
            }
            else
            {
                UpdateTopSQLData(FChartAllViewModel.Value.CollectedAllSQLList, isReSortData, isUpdateServerTopN);
            }

            UpdatePageLabel();
            UpdateChartTitleHeaderAndMidString();

            // After re-ranking, every column's sort marker is reset, so the grid shows no column
            // sort while the rows are in ranking order.
            if (isReSortData)
            {
                ClearColumnSorting();
            }

            // On both paths, the method ends by asking the engine for details of the top rows that
            // aren't loaded yet.
            SendCommandLoadSetObjList(isReSortData);
        }

        /// <summary>
        /// The ClearColumnSorting
        /// </summary>
        private void ClearColumnSorting()
        {
            // Writes the string "None" into each grid column's SortOrder.
            foreach (var column in FSQLListViewModel.Value.SQLGridColumns)
            {
                column.SortOrder = "None";
            }
        }

        /// <summary>
        /// The CalcTopNConsumption
        /// </summary>
        /// <param name="aSourceList">The aSourceList<see cref="IEnumerable{BaseSQL}"/></param>
        private void CalcTopNConsumption(IEnumerable<BaseSQL> aSourceList)
        {
            // maxValue is the current stat's value on the first ranked row; every row stores it as
            // MaxStatValue. tempSumStatList starts as the compared goal list and is updated in
            // place for each row. Each row keeps a clone of the list as it stood after that row
            // was processed. Index is set to the row's 0-based position.
            var currentStat = FSummaryPageService.Value.AggregationMode.Stat;
            var maxValue = aSourceList.First().SQLActaulStatList[currentStat.StatName].Value;
            int index = 0;
            List<StatInfo> tempSumStatList = StatisticsUtil.GetComparedGoalList(currentStat);
            foreach (var sql in aSourceList)
            {
                sql.Index = index;
                CalcTopNConsumption(sql, currentStat, maxValue, index, ref tempSumStatList);
                index++;
            }
        }

        /// <summary>
        /// The CalcTopNConsumption
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        /// <param name="aCurrentStat">The aCurrentStat<see cref="StatInfo"/></param>
        /// <param name="aMaxValue">The aMaxValue<see cref="double"/></param>
        /// <param name="aIndex">The aIndex<see cref="int"/></param>
        /// <param name="tempSumStatList">The tempSumStatList<see cref="List{StatInfo}"/></param>
        private void CalcTopNConsumption(BaseSQL aSQL, StatInfo aCurrentStat, double aMaxValue, int aIndex, ref List<StatInfo> tempSumStatList)
        {
            // Builds the row's display list from the compared goal names and formats each value.
            // Microsecond time stats are divided by 1000 and shown as clock time, so 1,500,000
            // gives 00:00:01.500. Millisecond time stats go in unchanged, so 90,000 gives
            // 00:01:30.000. Other stats use N0 grouping in the current culture.
            var displayStatList = new List<StatInfo>();
            var goalNameList = StatisticsUtil.GetComparedGoalNameList(aCurrentStat);
            for (var i = 0; i < goalNameList.Count; i++)
            {
                var goalName = goalNameList[i];
                var stat = aSQL.SQLActaulStatList[goalName];
                stat.DisplayName = StatisticsUtil.ColumnInfo.GetColumnDisplayName(stat.StatName);
                stat.IsCurrentStat = stat.StatName.Equals(aCurrentStat.StatName);
                // Which names count as microsecond or millisecond time stats depends on the set's
                // source type. Trace and plan-cache sources each have their own lists, and any
                // other source type formats every stat as a number.
                var isStatInMicro = (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLTrace && FindSQLSQLProfilerStatUtil.Instance.TimeGoalInMicroNameList.Contains(stat.StatName))
                                                        || (CurrentSet != null && CurrentSet.SSourceType == SourceType.PSPlanCache && FindSQLPlanCacheStatUtil.Instance.TimeGoalInMicroNameList.Contains(stat.StatName));
                var isTimeStat = (CurrentSet != null && CurrentSet.SSourceType == SourceType.PSPlanCache && FindSQLPlanCacheStatUtil.Instance.TimeGoalNameList.Contains(stat.StatName))
                                            || (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLTrace && FindSQLSQLProfilerStatUtil.Instance.TimeGoalNameList.Contains(stat.StatName));
                if (isStatInMicro)
                {
                    stat.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(stat.Value / 1000).Ticks).ToString("HH:mm:ss.fff");
                }
                else if (isTimeStat)
                {
                    stat.DisplayValue = new DateTime(TimeSpan.FromMilliseconds(stat.Value).Ticks).ToString("HH:mm:ss.fff");
                }
                else
                {
                    stat.DisplayValue = stat.Value.ToString("N0", CultureInfo.CurrentCulture);
                }

                displayStatList.Add(stat);
            }

            // The current stat's value becomes DisplayStatValue, and every other displayed stat
            // goes to CompareDisplayValueList in goal-list order. TopN is the 1-based rank, so
            // index 0 becomes 1.
            aSQL.DisplayStatList = displayStatList;
            var compareValueList = new List<double>();
            foreach (var currentStatInfo in aSQL.DisplayStatList)
            {
                if (currentStatInfo.StatName.Equals(aCurrentStat.StatName))
                {
                    aSQL.DisplayStatValue = currentStatInfo.Value;
                }
                else
                {
                    compareValueList.Add(currentStatInfo.Value);
                }
            }

            aSQL.CompareDisplayValueList = compareValueList;
            aSQL.MaxStatValue = aMaxValue;
            aSQL.TopN = aIndex + 1;
            // CalculateEachStatValue updates the running list with this row's actual stats and the
            // server totals. Cloning it means later rows can't change this row's snapshot.
            StatisticsUtil.CalculateEachStatValue(ref tempSumStatList, aSQL.SQLActaulStatList, CurrentSet.Set.ServerStatsDictionary);
            aSQL.TopNConsumedStatList = StatisticsUtil.CloneStatList(tempSumStatList);
        }

        /// <summary>
        /// The UpdateTopSQLData
        /// </summary>
        /// <param name="aSource">The aSource<see cref="IEnumerable{BaseSQL}"/></param>
        /// <param name="aReSortData">The aReSortData<see cref="bool"/></param>
        private void UpdateTopSQLData(IEnumerable<BaseSQL> aSource, bool aReSortData, bool isUpdateServerTopN)
        {
            // Splits the ranked rows by position. Indexes below PageMetadata.TopN go to FTopSQLs
            // and the grid; the rest go to FBottomSQLs. For example, TopN 10 with 25 rows gives 10
            // and 15. The lists are created anew, so the chart view models receive fresh
            // instances.
            FChartAllViewModel.Value.BeginInitChart();
            try
            {
                var aStatName = FSummaryPageService.Value.AggregationMode.StatName;
                var aTopSQLList = new ObservableRangeCollection<object>();
                FTopSQLs = new BaseSQLs();
                FBottomSQLs = new BaseSQLs();

                var index = 0;
                foreach (var sql in aSource)
                {
                    sql.Index = index;
                    if (index < FSummaryPageService.Value.PageMetadata.TopN)
                    {
                        FTopSQLs.Add(sql);
                        aTopSQLList.Add(sql);
                    }
                    else
                    {
                        FBottomSQLs.Add(sql);
                    }

                    index++;
                }

                FSQLListViewModel.Value.SQLList = aTopSQLList;

                // The summary chart takes both lists; the detail chart takes only the top list.
                if (FSummaryPageService.Value.SummayView == SummaryView.ViewServerInfo)
                {
                    FChartAllViewModel.Value.TopSQLs = FTopSQLs;
                    FChartAllViewModel.Value.BottomSQLs = FBottomSQLs;
                }
                else
                {
                    FChartDetailViewModel.Value.TopSQLs = FTopSQLs;
                }

                // The stat panel uses the snapshot of the last top row. When the top group is
                // empty, FTopNSumStatList keeps its previous value.
                if (FTopSQLs.Count > 0)
                {
                    FTopNSumStatList = FTopSQLs[FTopSQLs.Count - 1].TopNConsumedStatList;
                }

                var value = StatisticsUtil.GetStatValue(FTopNSumStatList, aStatName);
                // CurrentBarValue is the top group's value as a share of the server total, from
                // MathUtils.GetPercent. The line below scales it by 100 and rounds it, so 0.3456
                // is stored as 34.56.
                FStatViewModel.Value.CurrentBarValue = MathUtils.GetPercent(value, CurrentSet.Set.ServerStatsDictionary[aStatName].Value, false);
                // When TopN was not derived again and the mode is percent-of-consumed, the stored
                // consumption is overwritten with the share actually reached. It is sent with
                // SetChartOption and copied back without detaching the handlers.
                if (!isUpdateServerTopN && CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode == ChartTopNSettingMode.TopNPercentOfConsumed)
                {
                    CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = Math.Round(FStatViewModel.Value.CurrentBarValue * 100, 2);
                    ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                    this.UpdateChartSetting(false);
                }

                UpdateStatProgressBarList();

                FChartAllViewModel.Value.RefreshGreenLinePosition();
            }
            finally
            {
                FChartAllViewModel.Value.EndInitChart();
            }
        }

        /// <summary>
        /// The UpdateStatProgressBarList
        /// </summary>
        private void UpdateStatProgressBarList()
        {
            // Wraps each stat of the top snapshot for the stat panel. When the snapshot is empty
            // or null, the panel keeps its current list.
            if (CollectionUtils.HasElement(FTopNSumStatList))
            {
                var statList = new ObservableCollection<StatInfoDataModel>();
                foreach (var stat in FTopNSumStatList)
                {
                    statList.Add(new StatInfoDataModel(stat));
                }

                FStatViewModel.Value.TopSQLStatsSumList = statList;
            }
        }

        /// <summary>
        /// The GetTopNBySystemAlgorithm
        /// </summary>
        /// <param name="aSQLList">The aSQLList<see cref="IEnumerable{BaseSQL}"/></param>
        /// <returns>The <see cref="List{RecommendSQLDataModel}"/></returns>
        private List<RecommendSQLDataModel> GetTopNBySystemAlgorithm(IEnumerable<BaseSQL> aSQLList)
        {
            // The shared algorithm returns 0-based positions in the ranked list. Each position
            // becomes a recommended point holding that row, the page name for a count of position
            // + 1 (position 9 gives 10), and the current stat's display name. ElementAt walks the
            // sequence from its start for each point.
            var result = new List<RecommendSQLDataModel>();
            var aCurrentStat = FSummaryPageService.Value.AggregationMode.StatName;
            var aPointValue = FindSQLCommon.GetTopNBySystemAlgorithm(aSQLList);
            foreach (var point in aPointValue)
            {
                var sql = aSQLList.ElementAt(point);
                var topNBaseSQLType = FSummaryPageService.Value.PageMetadata.GetPageName(point + 1);
                var stat = StatisticsUtil.GetStatPercentage(sql.TopNConsumedStatList, aCurrentStat);
                var modelData = new RecommendSQLDataModel();
                modelData.TopNBaseSQLType = topNBaseSQLType;
                modelData.CurrentStat = StatisticsUtil.ColumnInfo.GetColumnDisplayName(aCurrentStat);
                modelData.SQL = sql;
                result.Add(modelData);
            }

            return result;
        }

        /// <summary>
        /// The LocateSQLIndexConsumeSpecifiedSource
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        private int LocateSQLIndexConsumeSpecifiedSource()
        {
            // Returns a 1-based count: the position of the first row whose rounded consumption
            // percent for the current stat reaches the stored option. For example, with snapshots
            // of 30.5, 52.1 and 71.0 and an option of 50, FindIndex gives 1 and the result is 2.
            // No match, no aggregation stat or an empty list returns -1.
            var result = C_Default_Int;
            if (FSummaryPageService.Value.AggregationMode != null && CollectionUtils.HasElement(FChartAllViewModel.Value.CollectedAllSQLList))
            {
                var topNConsumption = CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption;
                var currentStatSourceIndex = StatisticsUtil.GetStatSourceIndex(FSummaryPageService.Value.AggregationMode.Stat);

                if (CollectionUtils.HasElement(FChartAllViewModel.Value.CollectedAllSQLList))
                {
                    // The stat is found in each snapshot by its source index rather than by name.
                    // The percent is rounded to two places, like the stored option, so both are
                    // compared at the same precision.
                    var index = FChartAllViewModel.Value.CollectedAllSQLList.FindIndex(s => Math.Round(s.TopNConsumedStatList[currentStatSourceIndex].Percentage * 100, 2) >= topNConsumption);
                    result = index == C_Default_Int ? index : index + 1;
                }
            }

            return result;
        }

        /// <summary>
        /// The CalculateAllStatPercentageInServer
        /// </summary>
        private void CalculateAllStatPercentageInServer()
        {
            // Picks the set's rows for this page kind and recomputes each stat's share of the
            // server figure. Only Query, Procedure and Object are mapped; for any other page kind,
            // source stays null.
            IEnumerable<BaseSQL> source = null;
            switch (SQLPage)
            {
                case SummaryPage.Query:
                    source = CurrentSet.SQLs;
                    break;
                case SummaryPage.Procedure:
                    source = CurrentSet.Batchs;
                    break;
                case SummaryPage.Object:
                    source = CurrentSet.DBObjs;
                    break;
            }

            foreach (var sql in source)
            {
                foreach (var stat in sql.SQLActaulStatList.Values)
                {
                    FindSQLCommon.CalculatePercentageInServer(stat, CurrentSet.Set);
                }
            }
        }

        /// <summary>
        /// The CalculateAllCollectedStatPercentageInServer
        /// </summary>
        private void CalculateAllCollectedStatPercentageInServer()
        {
            // Computes the collected share in server: the last collected row's snapshot value for
            // the aggregation stat, taken against the server total for that stat. An empty
            // collected list gives 0. It stops when the server has no entry for that stat.
            if (CurrentSet == null || FSummaryPageService.Value.AggregationMode == null
                || CurrentSet.Set.ServerStatsDictionary == null
                || !CurrentSet.Set.ServerStatsDictionary.ContainsKey(FSummaryPageService.Value.AggregationMode.StatName))
            {
                return;
            }

            var value = default(double);
            if (FChartAllViewModel.Value.CollectedAllSQLList.Count > 0)
            {
                var aCollectedList = FChartAllViewModel.Value.CollectedAllSQLList[FChartAllViewModel.Value.CollectedAllSQLList.Count - 1].TopNConsumedStatList;
                value = StatisticsUtil.GetStatValue(aCollectedList, FSummaryPageService.Value.AggregationMode.StatName);
            }

            FStatViewModel.Value.CollectedConsumedInServer = MathUtils.GetPercent(value, CurrentSet.Set.ServerStatsDictionary[FSummaryPageService.Value.AggregationMode.StatName].Value, false);
        }

        /// <summary>
        /// The InitializeDefaultTopColumns
        /// </summary>
        private void InitializeDefaultTopColumns()
        {
            // Builds the grid columns and loads the saved layout from a dummy SQL, so the grid has
            // columns before any data arrives.
            BuildGridLayout(FindSQLCommon.DummySQLForGenerateColumn);
        }

        /// <summary>
        /// The BeginUpdatingChartData
        /// </summary>
        private void BeginUpdatingChartData()
        {
            // Detaches only the title and metadata handlers and leaves the grid handler attached.
            // It is paired with EndUpdatingChartData, usually in a finally block.
            this.RemoveWeakEventListener(this.FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
            this.RemoveWeakEventListener(this.FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);
        }

        /// <summary>
        /// The EndUpdatingChartData
        /// </summary>
        private void EndUpdatingChartData()
        {
            this.AddWeakEventListener(FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);
            this.AddWeakEventListener(this.FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
        }

        /// <summary>
        /// The Initialize
        /// </summary>
        public void Initialize()
        {
            // Attaches the three property handlers first, then wires commands, services and child
            // views into the view models. The loaded-details list is created further down, and
            // Clear and IsLoadDetailBefore depend on it.
            this.AddWeakEventListener(FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
            this.AddWeakEventListener(this.FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
            this.AddWeakEventListener(this.FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);

            FSQLListViewModel.Value.IsMultiSelected = true;
            FSQLListViewModel.Value.SentToUIACommand = FSendToUIACommand;
            FSQLListViewModel.Value.SelectedSQLs = new ObservableCollection<BaseSQL>();
            FSQLListViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();
            FChartTitleViewModel.Value.ChartTitleLoadingText = rcString.ChartTitle_LoadingText;
            FChartTitleViewModel.Value.ZoomInCommand = this.FChartZoomInCommand;
            FChartTitleViewModel.Value.ZoomOutCommand = this.FChartZoomOutCommand;
            FChartTitleViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartTitleViewModel.Value.ViewSummaryChartCommand = FShowServerInfoCommand;
            FChartTitleViewModel.Value.ViewDetailChartCommand = FShowServerDetailCommand;
            FChartTitleViewModel.Value.ChartTitleSummaryStatLinkHints = rcString.ChartTitle_Summary_StatHints;
            FChartTitleViewModel.Value.DetailChartOptionHints = rcString.ChartTitle_DetailChartOptionHints;

            FChartAllViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartAllViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            FChartAllViewModel.Value.TopSQLs = new BaseSQLs();
            FChartAllViewModel.Value.BottomSQLs = new BaseSQLs();
            FChartAllViewModel.Value.CollectedAllSQLList = new List<BaseSQL>();

            FChartDetailViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FChartDetailViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            FChartDetailViewModel.Value.TopSQLs = new BaseSQLs();

            FStatViewModel.Value.SummaryPageService = FSummaryPageService.Value;

            FSummaryPageViewModel.Value.SummaryPageService = FSummaryPageService.Value;
            FSummaryPageViewModel.Value.ChartHeaderView = FChartTitleViewModel.Value.View;
            FSummaryPageViewModel.Value.ChartView = FChartAllViewModel.Value.View;
            FSummaryPageViewModel.Value.StatView = FStatViewModel.Value.View;
            FSummaryPageViewModel.Value.SQLListViewModel = FSQLListViewModel.Value;
            FSummaryPageViewModel.Value.CollectedSQLListView = FSQLListViewModel.Value.View;
            FSummaryPageViewModel.Value.ChartDockingTitle = String.Format(rcString.Summary_ChartDockingTitle, FSummaryPageService.Value.PageMetadata.PageNamePlural);
            FSummaryPageViewModel.Value.GridDockingTitle = String.Format(rcString.Summary_GridDockingTitle, FSummaryPageService.Value.PageMetadata.PageNamePlural);

            FWorkLoadObjDetailInfos = new ObservableRangeCollection<BaseSQL>();

            UpdateChartViewMinHeight();

            // Registering the tab makes the summary service call Run each time the tab is shown,
            // passing whether it is the first show. DoInitialize runs last, once all the shared
            // wiring exists.
            FSummaryService.Value.AddTabItem(FSummaryPageService.Value.PageMetadata.PageTitle, new DTabShowAction((isFirst) =>
            {
                this.Run(isFirst);
            }), () => { }, FSummaryPageService.Value.PageMetadata.PageOrder, this.SQLPage, true, true);

            this.DoInitialize();
        }

        /// <summary>
        /// The Run
        /// </summary>
        /// <param name="aIsFirstTime">The aIsFirstTime<see cref="bool"/></param>
        public void Run(bool aIsFirstTime)
        {
            // A reload is needed when the summary service's current set differs from this page's
            // set, or when the subclass reports no SQL source for the same set. When switching
            // sets, the old set's source is cleared under a lock on the old set object before the
            // new set is taken.
            var isFirstLoadFSAnalyzer = false;
            if (this.CurrentSet == null
                || this.CurrentSet != FSummaryService.Value.CurrentSet)
            {
                if (this.CurrentSet != null)
                {
                    lock (CurrentSet)
                    {
                        if (this.CurrentSet != null)
                        {
                            ClearSQLSource(CurrentSet);
                        }

                        CurrentSet = FSummaryService.Value.CurrentSet;
                    }
                }
                else
                {
                    CurrentSet = FSummaryService.Value.CurrentSet;
                }

                isFirstLoadFSAnalyzer = true;
            }
            else
            {
                if (!HasSQLSource(CurrentSet))
                {
                    isFirstLoadFSAnalyzer = true;
                }
            }

            // On the reload path, page state is emptied, the loading flag is raised and LoadSet is
            // requested; its replies flow through LoadSetReturn. The page view is published to the
            // summary service in every case.
            if (isFirstLoadFSAnalyzer)
            {
                Clear();
                this.FSummaryPageService.Value.IsLoading = true;
                this.SendCommandLoadSet();
            }

            FSummaryService.Value.SummaryPageView = FSummaryPageViewModel.Value.View;
        }

        /// <summary>
        /// The Shutdown
        /// </summary>
        public void Shutdown()
        {
            // Detaches the handlers before releasing the exports, so no handler runs against a
            // released view model. The Lazy fields are set to null afterwards, so any later call
            // that reads them throws, which makes this the last call on the controller.
            this.RemoveWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
            this.RemoveWeakEventListener(this.FChartTitleViewModel.Value, this.ChartTitlePropertyChanged);
            this.RemoveWeakEventListener(this.FSummaryPageService.Value.PageMetadata, this.PageMetadataPropertyChanged);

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
        }

        /// <summary>
        /// The HidePageInTab
        /// </summary>
        public void HidePageInTab()
        {
            // Hides this page's tab through the summary service.
            FSummaryService.Value.SetModuleVisibility(this.SQLPage, false);
        }

        /// <summary>
        /// The ShowPageInTab
        /// </summary>
        public void ShowPageInTab()
        {
            // Shows this page's tab again through the summary service.
            FSummaryService.Value.SetModuleVisibility(this.SQLPage, true);
        }

        /// <summary>
        /// The UpdateWorkLoadObjDetailInfo
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        protected void UpdateWorkLoadObjDetailInfo(BaseSQL aSQL)
        {
            // Merges a row into the loaded-details list: a row found by IndexOf is updated in
            // place, otherwise it is added. IsLoadDetailBefore checks this list, so rows added
            // here are skipped by later SendCommandLoadSetObjList calls.
            var index = this.FWorkLoadObjDetailInfos.IndexOf(aSQL);
            if (index >= 0)
            {
                this.FWorkLoadObjDetailInfos[index].Update(aSQL);
            }
            else
            {
                this.FWorkLoadObjDetailInfos.Add(aSQL);
            }
        }

        /// <summary>
        /// The IsLoadDetailBefore
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected bool IsLoadDetailBefore(BaseSQL aSQL)
        {
            // Before Initialize the list is null, and every row counts as not loaded.
            if (this.FWorkLoadObjDetailInfos == null)
            {
                return false;
            }

            return this.FWorkLoadObjDetailInfos.Contains(aSQL);
        }

        /// <summary>
        /// The RefleshGridRowData
        /// </summary>
        /// <param name="aRowData">The aRowData<see cref="BaseSQL"/></param>
        protected void RefleshGridRowData(BaseSQL aRowData)
        {
            // Asks the grid view to redraw one row; the view must implement ISQLListView.
            var view = this.FSQLListViewModel.Value.View as Views.ISQLListView;
            view.RefreshRowData(aRowData);
        }

        /// <summary>
        /// The BuildGridLayout
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        protected void BuildGridLayout(BaseSQL aSQL)
        {
            // Replaces the grid columns with the set the subclass builds for aSQL, then applies
            // the stored layout to them.
            this.FSQLListViewModel.Value.SQLGridColumns = BuildGridColumns(aSQL);
            this.FSQLListViewModel.Value.LoadLayout();
        }

        /// <summary>
        /// The CreateColumnForBaseSQL
        /// </summary>
        /// <param name="aSQL">The aSQL<see cref="BaseSQL"/></param>
        /// <param name="aSQLType">The aSQLType<see cref="SQLDetailType"/></param>
        /// <returns>The <see cref="ObservableCollection{ColumnDataModel}"/></returns>
        protected virtual ObservableCollection<ColumnDataModel> CreateColumnForBaseSQL(BaseSQL aSQL, SQLDetailType aSQLType)
        {
            // Without a current set there is no source type to pick columns by, so an empty
            // collection is returned.
            if (this.CurrentSet != null)
            {
                return FindSQLCommon.CreateColumnForBaseSQL(aSQL, aSQLType, this.CurrentSet.Set.SSourceType);
            }

            return new ObservableCollection<ColumnDataModel>();
        }

        /// <summary>
        /// The OnCurrentSetChanged
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            // After the base class updates the sets, the grid layout is saved when moving away
            // from a set whose rows are shown.
            base.OnCurrentSetChanged();

            if (this.PreviousSet != null
                && CollectionUtils.HasElement(this.FSQLListViewModel.Value.SQLList))
            {
                this.FSQLListViewModel.Value.SaveLayout();
            }

            // Source-dependent parts are rebuilt only for the first set or when the source type
            // changes. The statistics utility and the extra metadata are looked up by source type.
            // TopStats and the three percentage views (server, total, collected) are refilled, and
            // the selected view is cleared, all with the title and metadata handlers detached.
            if (this.PreviousSet == null
                || this.PreviousSet.SSourceType != this.CurrentSet.SSourceType)
            {
                this.FStatisticsUtil = FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(this.CurrentSet.SourceType).StatisticsUtil;
                this.BeginUpdatingChartData();
                try
                {
                    this.FSummaryPageService.Value.PageMetadata.ExtraSourceMetadata = FContainer.GetExportedValue<ISummaryPageExtraSourceMetadata>(this.CurrentSet.SourceType);

                    this.FChartTitleViewModel.Value.TopStats = new ObservableCollection<StatInfoDataModel>();
                    foreach(var currentStat in this.StatisticsUtil.FullGoalList)
                    {
                        FChartTitleViewModel.Value.TopStats.Add(new StatInfoDataModel(currentStat));
                    }

                    this.FSQLListViewModel.Value.PercentageViewList.Clear();
                    this.FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.Server], PercentageViewType.Server));
                    this.FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.Total], PercentageViewType.Total));
                    this.FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.Collected], PercentageViewType.Collected));
                    // Setting SelectedPercentageView to null notifies the grid handler, which
                    // ignores null values.
                    this.FSQLListViewModel.Value.SelectedPercentageView = null;
                }
                finally
                {
                    this.EndUpdatingChartData();
                }

                // The one-time column marker is reset so subclasses build the stat columns again,
                // and default columns are built for the new source.
                this.FIsGirdStatColumnBuilded.Reset();
                this.InitializeDefaultTopColumns();
            }
        }

        /// <summary>
        /// The ModifyChartSetting
        /// </summary>
        /// <param name="aSetList">The aSetList<see cref="ObservableCollection{Set}"/></param>
        private void ModifyChartSetting(ObservableCollection<Set> aSetList)
        {
            // Saves chart options by sending SetChartOption with the given sets; a null or empty
            // collection does nothing. Unlike the load commands, it is sent with IsDispatcher
            // false and is not tracked for staleness.
            if (aSetList != null
                && aSetList.Count > 0)
            {
                var currentCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.SetChartOption,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                FEngSvr.Value.ExecuteCommnad(currentCommand);
            }
        }

        /// <summary>
        /// The ChartDisplayOptionChanged
        /// </summary>
        private void ChartDisplayOptionChanged()
        {
            // With nothing collected, the axis settings stay as they are. Otherwise the
            // custom-range flag and the axis maximum follow the title's range options.
            if (FSummaryPageService.Value.PageMetadata.CollectedSQLCount == 0)
            {
                return;
            }

            FSummaryPageService.Value.ChartOptionCustomRangeEnable = FChartTitleViewModel.Value.ChartOptionCustomRangeCheck;
            FSummaryPageService.Value.AxisRangeMaxValue = Convert.ToDouble(FChartTitleViewModel.Value.ChartOptionSpinEditValue);
        }

        /// <summary>
        /// The SQLListViewModelPropertyChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="PropertyChangedEventArgs"/></param>
        private void SQLListViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a non-null change of the percentage view counts. Column styles are refreshed,
            // and the new mode is stored for this page and sent. The dictionary index throws
            // KeyNotFoundException if this page has no options entry.
            if (e.PropertyName == "SelectedPercentageView" && CurrentSet != null && FSQLListViewModel.Value.SelectedPercentageView != null)
            {
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
                CurrentSet.Set.SetChartOptionDictionary[SQLPage].SummaryGridDisplayMode = FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
            }
        }

        /// <summary>
        /// The PageMetadataPropertyChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="PropertyChangedEventArgs"/></param>
        private void PageMetadataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to TopN changes on the page metadata, with the title and metadata handlers
            // detached for the whole body. Early returns still reattach them through finally.
            this.BeginUpdatingChartData();
            try
            {
                if (CurrentSet == null || !CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
                {
                    return;
                }

                if (e.PropertyName.Equals("TopN"))
                {
                    // In custom mode the new TopN is stored unchanged. In percent-of-SQL mode it
                    // is turned back into a percentage and rounded up: TopN 7 of 40 collected
                    // gives 17.5, stored as 18. Both branches save, rebuild the title and redraw
                    // using the current ranking.
                    if (FChartTitleViewModel.Value.RadioTwoCheck)
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = FSummaryPageService.Value.PageMetadata.TopN;
                        ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                        UpdateChartTitleHeaderAndMidString();
                        UpdateChartSetting(false);
                        UpdateData(false, false, false);
                    }
                    else if (FChartTitleViewModel.Value.RadioThreeCheck)
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue = (int)Math.Ceiling(FSummaryPageService.Value.PageMetadata.TopN * 100.0 / CollectedSQLCount);
                        ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                        UpdateChartTitleHeaderAndMidString();
                        UpdateChartSetting(false);
                        UpdateData(false, false, false);
                    }
                    else if (FChartTitleViewModel.Value.RadioFourCheck)
                    {
                        // In percent-of-consumed mode only a redraw happens; UpdateTopSQLData then
                        // stores the share actually reached.
                        UpdateData(false, false, false);
                    }
                }
            }
            finally
            {
                this.EndUpdatingChartData();
            }
        }

        /// <summary>
        /// The UpdateDetailBarSeriesTooltip
        /// </summary>
        private void UpdateDetailBarSeriesTooltip()
        {
            // Counts the checked bars and checks the first one when none is checked, so the detail
            // chart keeps at least one series. The minimum height is then recalculated.
            int numOfCheck = 0;
            if (FChartTitleViewModel.Value.BarOneCheck)
            {
                numOfCheck++;
            }

            if (FChartTitleViewModel.Value.BarTwoCheck)
            {
                numOfCheck++;
            }

            if (FChartTitleViewModel.Value.BarThreeCheck)
            {
                numOfCheck++;
            }

            if (FChartTitleViewModel.Value.BarFourCheck)
            {
                numOfCheck++;
            }

            if (numOfCheck <= 0)
            {
                FChartTitleViewModel.Value.BarOneCheck = true;
                numOfCheck++;
            }

            this.UpdateChartViewMinHeight();
        }

        /// <summary>
        /// The ChartTitlePropertyChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="PropertyChangedEventArgs"/></param>
        private void ChartTitlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handles user edits in the chart title, in three groups: the TopN mode inputs and the
            // aggregation stat, the display range, and the bar checkboxes. Each group stores a
            // value into this page's options only when it fits the selected mode or a box is being
            // checked. It sends SetChartOption when something was stored, then reloads the options
            // into the view models.
            if (CurrentSet == null || !CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
            {
                return;
            }

            this.BeginUpdatingChartData();
            try
            {
                if (e.PropertyName.Equals("TopN") || e.PropertyName.Equals("TopNPercentage") || e.PropertyName.Equals("TopNConsumption") || e.PropertyName.Equals("RadioTwoCheck") || e.PropertyName.Equals("RadioThreeCheck") || e.PropertyName.Equals("RadioFourCheck") || e.PropertyName.Equals("AggregationMode"))
                {
                    var save = false;
                    // A value edit counts only for its own mode; for example, a TopNPercentage
                    // change while custom mode is selected is not stored. A radio counts only when
                    // it becomes checked, so the unchecking event of the previous radio saves
                    // nothing.
                    if (e.PropertyName.Equals("TopN"))
                    {
                        if (FChartTitleViewModel.Value.RadioTwoCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNValue = FChartTitleViewModel.Value.TopN;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("TopNPercentage"))
                    {
                        if (FChartTitleViewModel.Value.RadioThreeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNPercentageValue = FChartTitleViewModel.Value.TopNPercentage;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("TopNConsumption"))
                    {
                        if (FChartTitleViewModel.Value.RadioFourCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNConsumption = FChartTitleViewModel.Value.TopNConsumption;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioTwoCheck"))
                    {
                        if (FChartTitleViewModel.Value.RadioTwoCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopNCustom;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioThreeCheck"))
                    {
                        if (FChartTitleViewModel.Value.RadioThreeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopNPercentOfSQL;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("RadioFourCheck"))
                    {
                        if (FChartTitleViewModel.Value.RadioFourCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTopNSettingMode = ChartTopNSettingMode.TopNPercentOfConsumed;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("AggregationMode"))
                    {
                        if (FChartTitleViewModel.Value.AggregationMode != null)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].DisplayGoalName = FChartTitleViewModel.Value.AggregationMode.StatName;
                            save = true;
                        }
                    }

                    if (save)
                    {
                        ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                    }

                    // After saving, TopN is derived again from the stored mode and the title
                    // phrases are rebuilt. A new aggregation stat forces a re-ranking and
                    // refreshes the collected-in-server share; other changes reuse the existing
                    // ranking.
                    UpdateChartSetting(false);
                    this.UpdateSummaryServiceTopN(false);
                    this.UpdateChartTitleHeaderAndMidString();
                    if (e.PropertyName.Equals("AggregationMode"))
                    {
                        this.UpdateData(true, false, true);
                        this.CalculateAllCollectedStatPercentageInServer();
                    }
                    else
                    {
                        this.UpdateData(false, false, true);
                    }
                }
                else if (e.PropertyName.Equals("ChartOptionAllCheck") || e.PropertyName.Equals("ChartOptionCustomRangeCheck") || e.PropertyName.Equals("ChartOptionSpinEditValue"))
                {
                    var save = false;
                    // For range edits, the all/custom pair stores only the newly checked choice,
                    // while the spin value is stored on every change. Afterwards the axis settings
                    // are pushed to the page service.
                    if (e.PropertyName.Equals("ChartOptionAllCheck"))
                    {
                        if (FChartTitleViewModel.Value.ChartOptionAllCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.ChartDisplaySQLAll;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("ChartOptionCustomRangeCheck"))
                    {
                        if (FChartTitleViewModel.Value.ChartOptionCustomRangeCheck)
                        {
                            CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLRange = ChartDisplaySQLRange.ChartDisplaySQLCustom;
                            save = true;
                        }
                    }
                    else if (e.PropertyName.Equals("ChartOptionSpinEditValue"))
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionDisplaySQLNumber = FChartTitleViewModel.Value.ChartOptionSpinEditValue;
                        save = true;
                    }

                    if (save)
                    {
                        ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                    }

                    this.UpdateChartSetting(false);
                    this.UpdateSummaryServiceTopN(false);
                    this.ChartDisplayOptionChanged();
                }
                else if (e.PropertyName.Equals("BarOneCheck") || e.PropertyName.Equals("BarTwoCheck") || e.PropertyName.Equals("BarThreeCheck") || e.PropertyName.Equals("BarFourCheck"))
                {
                    // All four bar flags are stored together, whichever box changed. The title is
                    // then refreshed and the minimum height recalculated.
                    if (CurrentSet != null && CurrentSet.Set.SetChartOptionDictionary.ContainsKey(SQLPage))
                    {
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionOneCheck = FChartTitleViewModel.Value.BarOneCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionTwoCheck = FChartTitleViewModel.Value.BarTwoCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionThreeCheck = FChartTitleViewModel.Value.BarThreeCheck;
                        CurrentSet.Set.SetChartOptionDictionary[SQLPage].ChartOptionFourCheck = FChartTitleViewModel.Value.BarFourCheck;
                        ModifyChartSetting(new ObservableCollection<Set>() { CurrentSet.Set });
                    }

                    this.UpdateChartSetting(false);
                    this.UpdateDetailBarSeriesTooltip();
                }
            }
            finally
            {
                this.EndUpdatingChartData();
            }
        }
    }
}
