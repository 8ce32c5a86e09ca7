/*
 * Drives the detail page that shows one batch or one database object, with its child statements,
 * in a tree grid, and lets the user load full SQL text and send statements to UIA. Run takes the
 * item from the current set's cached lists or asks the engine to load it. Every engine command
 * built here carries GetXMLHandle to serialize its request and EngineRequestHandle to take
 * replies, which are moved to the UI thread and dispatched by command and message type in
 * DoEngineRequestHandle. Replies update the cached set in place and fill the grid's single-root
 * collection; on completion the item goes to FSDetailController and the saved grid layout is
 * restored. Initialize must run before Run, because it binds the grid collection, the commands and
 * the selection service and creates the UIA collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using System.Waf.Applications.Services;
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.Common.Business.StatusBar;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// MEF creates a separate instance for each import (NonShared), so the displayed item, the
    /// layout flag and the UIA selection belong to one detail page and are not shared with other
    /// pages.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared),
        Export]
    internal class SQLDetailMainController:BaseSQLResultController, IMainDetailPageInterface, IDetailPageInterface
    {
        /// <summary>
        /// Container passed to the importing constructor; it resolves the lazy services, the
        /// selection service in Initialize and the source-specific statistics helper in
        /// OnCurrentSetChanged.
        /// </summary>
        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Child controller that does the actual rendering; it gets the view model in Initialize
        /// and the set, page and displayed item in ShowDetailData.
        /// </summary>
        private FSDetailController FDetailController;
        /// <summary>
        /// Lazily resolved grid view model; every grid setting, column list, layout and loading
        /// flag in this class goes through its Value.
        /// </summary>
        private Lazy<SQLListViewModel> FSQLListViewModel;

        /// <summary>
        /// Field import, so MEF fills it only after the constructor has returned; the constructor
        /// must not use it, while the command builders later read the status bar service from it.
        /// </summary>
        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;
        private readonly Lazy<IEngineControllerService> FEngineSvr;
        private readonly Lazy<ISynchronizationService> FSyncSvr;
        private readonly Lazy<IShellService> FShellSvr;

        /// <summary>
        /// Statistics helper for the current source type; it supplies the percentage captions and
        /// the database column index, so it must be assigned by OnCurrentSetChanged before
        /// BuildPercentageViewList or GetDatabaseToUIA run.
        /// </summary>
        private IFindSQLBaseStatUtil FStatisticsUtil;

        /// <summary>
        /// Bound to the grid in Initialize as the command that loads child statements when a batch
        /// row is expanded.
        /// </summary>
        private readonly DelegateCommand FLoadChildrentNodeCommmand;
        /// <summary>
        /// Attached to the Text lookup column built in BuildGridColumns, so it only exists in the
        /// grid when that column is created.
        /// </summary>
        private readonly DelegateCommand FViewQueryTextDetailCommand;
        /// <summary>
        /// Bound to the Send To UIA button in Initialize.
        /// </summary>
        private readonly DelegateCommand FSendToUIACommand;

        //Grid content namager

        private ObservableRangeCollection<BatchSQL> FSQLListForGrid;
        /// <summary>
        /// The batch or database object shown as the grid root; a DBObject is also stored here,
        /// which is why the text and selection paths test for DBObject before BatchSQL. Run resets
        /// it to null, and it stays null until the item is found in the cache or arrives from the
        /// engine.
        /// </summary>
        private BatchSQL FCurrentDisplayBatchSQL;
        /// <summary>
        /// Kept between Run calls and compared with the new type to decide whether the percentage
        /// list and layout must be rebuilt.
        /// </summary>
        private SQLDetailType FCurrentDetailType;
        private Domain.FindSQL.SummaryPage FCurrentSummaryPage;
        /// <summary>
        /// Pending layout switch: set when the source type, detail type or summary page changes; it
        /// gates column rebuilding and layout naming and is cleared only in ShowDetailData after
        /// LoadLayout.
        /// </summary>
        private bool FIsNeedLoadGridLayout;
        /// <summary>
        /// Collects the statements returned by LoadWorkloadDetail between the Start reply, which
        /// clears it, and the Complete reply, which sends them to UIA; created in Initialize.
        /// </summary>
        private WorkloadSQLs FSelectSQLsToUIA;

        [ImportingConstructor]
        public SQLDetailMainController(CompositionContainer aContainer, FSDetailController aController)
        {
            // The lazy exports are only requested here, not resolved, so the view model and
            // services are created on first use of Value.
            FContainer = aContainer;
            FDetailController = aController;
            FSQLListViewModel = FContainer.GetExport<SQLListViewModel>();
            FSQLListForGrid = new ObservableRangeCollection<BatchSQL>();
            FSyncSvr = FContainer.GetExport<ISynchronizationService>();
            FEngineSvr = FContainer.GetExport<IEngineControllerService>();
            FShellSvr = FContainer.GetExport<IShellService>();
            FLoadChildrentNodeCommmand = new DelegateCommand(LoadChildrentNodeCommmand);
            FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextDetailCommandHandle);
            FSendToUIACommand = new DelegateCommand(PrepareSendToUIA);
        }

        /// <summary>
        /// Loads full SQL text for one row on demand. Nothing is requested when aData is null or
        /// text is already present. The reply is applied in DoEngineRequestHandle to the displayed
        /// item with the returned ID.
        /// </summary>
        private void ViewQueryTextDetailCommandHandle(object aData)
        {
            if (aData == null) return;
            BaseSQL lSQL = aData as BaseSQL;

            //If user has viwed Query Test, just use the data in source.

            if (!String.IsNullOrEmpty(lSQL.SQLText))
                return;
            // The request set carries only the current set's ID and a bare item holding the row's
            // ID; the engine looks up the text from that ID.
            Set lTempSet = new Set { ID = CurrentSet.Set.ID };
            ObservableCollection<Set> lSets = new ObservableCollection<Set>();
            FindSQLCommandStructure lCommandData = new FindSQLCommandStructure
                                                       {
                                                           CommandData = lSets,
                                                           IsDispatcher = true,
                                                           GetXML = GetXMLHandle,
                                                           EngineRequest = EngineRequestHandle
                                                       };
            // WorkloadSQL and DBObject are tested before BatchSQL because a DBObject can be held
            // as a BatchSQL, so testing BatchSQL first would send an object the LoadBatchText
            // command.
            if (aData is WorkloadSQL)
            {
                lCommandData.Command = FindSQLCommand.LoadWorkloadText;
                lTempSet.SQLs.Add(new WorkloadSQL { ID = lSQL.ID });
            }
            else if (aData is DBObject)
            {
                lCommandData.Command = FindSQLCommand.LoadObjectText;
                lTempSet.DBObjs.Add(new DBObject { ID = lSQL.ID });
            }
            else if(aData is BatchSQL)
            {
                lCommandData.Command = FindSQLCommand.LoadBatchText;
                lTempSet.Batchs.Add(new BatchSQL { ID = lSQL.ID });
            }

            // The set is added only after the typed item has been placed in it; the collection,
            // not the set alone, is what GetXMLHandle serializes for these commands.
            lSets.Add(lTempSet);
            FEngineSvr.Value.ExecuteCommnad(lCommandData);
        }

        /// <summary>
        /// Returns true when any child statement already has actual statistics, taken as proof that
        /// the children were loaded before; an empty SQLsList gives false, so a batch with no
        /// children is always requested.
        /// </summary>
        private bool IsLoadSQLListDetailBefore(BatchSQL loadSQL)
        {
            bool lResult = false;
            foreach (BaseSQL lWorkload in loadSQL.SQLsList)
            {
                // Check whether the detail has been load before. If it has been loaded already, we just ignore the command.

                if (lWorkload.SQLActaulStatList.HasElement())
                {
                    lResult = true;
                    break;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Expand handler for a batch row: it asks the engine for statistics of every child
        /// statement of that batch, unless they were already loaded; other argument types are
        /// ignored.
        /// </summary>
        private void LoadChildrentNodeCommmand(object aData)
        {
            BatchSQL loadSQL = aData as BatchSQL;

            if (loadSQL != null)
            {
                if (IsLoadSQLListDetailBefore(loadSQL)) return;

                Set lTempSet = new Set { ID = CurrentSet.Set.ID };
                // All child statements and the batch itself are sent, so the engine can return
                // statistics for each; the reply is matched to the displayed batch's children in
                // DoEngineRequestHandle.
                lTempSet.SQLs.AddRange(loadSQL.SQLsList);
                lTempSet.Batchs.Add(loadSQL);
                // The grid shows its loading state from here until the Complete reply of
                // LoadSelectedWorkloadListDetail resets it.
                FSQLListViewModel.Value.IsLoading = true;
                // The progress key includes the batch ID, for example batch "42" gives
                // "LoadDetailChildList42", so expanding different batches gets separate status bar
                // entries.
                FindSQLCommandStructure lCommandData = new FindSQLCommandStructure
                                                           {
                                                               Command = FindSQLCommand.LoadSelectedWorkloadListDetail,
                                                               CommandData = lTempSet,
                                                               IsDispatcher = true,
                                                               GetXML = GetXMLHandle,
                                                               CommandProgress =
                                                                   FMainService.StatusBarNotificationService.
                                                                       RequestMarqueeProgress(
                                                                           ProgressKey.Parse("LoadDetailChildList" +
                                                                                             loadSQL.ID)),
                                                               EngineRequest = EngineRequestHandle
                                                           };
                FEngineSvr.Value.ExecuteCommnad(lCommandData);
            }
        }

        /// <summary>
        /// Runs the base handling first, then reloads the statistics helper only when there was no
        /// previous set or the source type differs, since that helper is chosen by source type.
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();
            var lTempGridColumns = FSQLListViewModel.Value.CustomLayoutName;
            if (PreviousSet == null || CurrentSet.SSourceType != PreviousSet.SSourceType)
            {
                // The helper is looked up by the source type's name as export contract, so every
                // source type needs a matching FindSQLBaseStatUtilProxy export or this lookup
                // fails.
                FStatisticsUtil =
                    FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(CurrentSet.SSourceType.ToString()).
                        StatisticsUtil;
                // A new source type means different layout files and columns, so the next display
                // must rebuild columns and load the layout.
                FIsNeedLoadGridLayout = true;
            }

            // The help topic depends only on whether the source is SQL Profiler; every other
            // source type uses the general topic.
            if (CurrentSet != null && CurrentSet.SSourceType == Domain.FindSQL.SourceType.SQLProfiler)
            {
                FSQLListViewModel.Value.HelpTopic = "Top_Batches_Page_SQLTrace";
            }
            else
            {
               FSQLListViewModel.Value.HelpTopic = "Top_Batches_Page";
            }
        }

        /// <summary>
        /// Picks the grid's layout file from the source type, summary page and detail type; Run
        /// calls it only while a layout switch is pending and after CurrentSet is assigned, because
        /// the lookup is keyed by CurrentSet.Set.SSourceType.
        /// </summary>
        private void DefineLayoutFileName()
        {
            switch (FCurrentSummaryPage)
            {
                // Query duration and execution count pages share the resources consumption layout
                // files; any summary page not listed here leaves CustomLayoutName unchanged.
                case Domain.FindSQL.SummaryPage.ResourcesConsumption:
                case Domain.FindSQL.SummaryPage.QueryDuration:
                case Domain.FindSQL.SummaryPage.ExecutionCounts:
                    switch (FCurrentDetailType)
                    {
                        case SQLDetailType.Batch:
                            FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Batch];
                            break;
                        case SQLDetailType.Object:
                            FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Object];
                            break;
                    }
                    break;
                case Domain.FindSQL.SummaryPage.Classification:
                    switch (FCurrentDetailType)
                    {
                        case SQLDetailType.Batch:
                            FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.Classification_SQLDetail_Batch];
                            break;
                        case SQLDetailType.Object:
                            FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.Classification_SQLDetail_Object];
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the percentage view list with a new collection of five entries for the given
        /// detail type, captions taken from the statistics helper; any other type leaves the new
        /// list empty.
        /// </summary>
        private void BuildPercentageViewList(SQLDetailType aType)
        {
            FSQLListViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();

            switch (aType)
            {
                // Batches show duration, CPU, logical IO, write ratio and execution count
                // percentages.
                case SQLDetailType.Batch:
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                        (FStatisticsUtil.PercentageCaptionList[PercentageViewType.TotalDuration],
                         PercentageViewType.TotalDuration));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.CPUTime],
                        PercentageViewType.CPUTime));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.LogicalIO],
                        PercentageViewType.LogicalIO));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                      (FStatisticsUtil.PercentageCaptionList[PercentageViewType.WriteRatio],
                       PercentageViewType.WriteRatio));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.ExecutionCount],
                        PercentageViewType.ExecutionCount));
                    break;
                // Objects swap CPU and write ratio for duration efficiency and statement count.
                case SQLDetailType.Object:
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                        (FStatisticsUtil.PercentageCaptionList[PercentageViewType.TotalDuration],
                         PercentageViewType.TotalDuration));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.LogicalIO],
                        PercentageViewType.LogicalIO));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.DurationEfficiency],
                        PercentageViewType.DurationEfficiency));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                      (FStatisticsUtil.PercentageCaptionList[PercentageViewType.ExecutionCount],
                       PercentageViewType.ExecutionCount));
                    FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel
                       (FStatisticsUtil.PercentageCaptionList[PercentageViewType.NumberStatments],
                        PercentageViewType.NumberStatments));
                    break;
                default:
                    return;

            }

        }
        #region IMainDetailPageInterface

        /// <summary>
        /// Must be called before Run, because it creates FSelectSQLsToUIA and sets the selection
        /// service that the UIA path reads.
        /// </summary>
        public void Initialize()
        {
            // Configures the shared grid as a single-select detail tree with expand buttons and
            // root indent.
            FSQLListViewModel.Value.SQLGridType = SQLGridType.DetailGrid;
           
            FSQLListViewModel.Value.ShowRootIndent = true;
            FSQLListViewModel.Value.BaseSQLSelectionService = FContainer.GetExportedValue<IBaseSQLSelectionService>();
            FSQLListViewModel.Value.IsMultiSelected = false;
            FSQLListViewModel.Value.ExpandedButtonMenuVisibility = true;

            // Send To UIA Button
            FSQLListViewModel.Value.SentToUIAVisibility = true;
            FSQLListViewModel.Value.SentToUIACommand = FSendToUIACommand;
            FSelectSQLsToUIA = new WorkloadSQLs();

            // The grid is bound to this controller's own collection once; later displays only
            // clear and refill it, so the binding stays valid.
            FSQLListViewModel.Value.SQLList = FSQLListForGrid;
            FSQLListViewModel.Value.LoadChildrenCommand = FLoadChildrentNodeCommmand;
            // The detail controller receives the lazy view model, not its value, so it shares the
            // same instance as this controller.
            FDetailController.Initialize(FSQLListViewModel);
        }

        /// <summary>
        /// Builds the grid columns for the detail type. When aSQL is the shared dummy item only the
        /// Name column is produced; otherwise the Text lookup column, for objects the type and
        /// schema columns, and the statistic columns for that item and source type are added.
        /// </summary>
        private ObservableCollection<ColumnDataModel> BuildGridColumns(SQLDetailType aType, BaseSQL aSQL)
        {
            ObservableCollection<ColumnDataModel> lResult = new ObservableCollection<ColumnDataModel>();
            
            switch (aType)
            {
                case SQLDetailType.Batch:
                    lResult.Add(new ColumnDataModel { Header = "Name", FieldName = "SQLNameObj"});
                    // The dummy item has no real data to derive statistic columns from, so only
                    // the columns that need no data are kept for it.
                    if (aSQL != FindSQLCommon. DummySQLForGenerateColumn)
                    {
                        lResult.Add(new LookUpEditColumnDataModel
                                        {
                                            Header = "Text",
                                            FieldName = "SQLTextShort",
                                            ViewDetailCommand = FViewQueryTextDetailCommand
                                        });
                    }
                    break;
                case SQLDetailType.Object:
                    lResult.Add(new ColumnDataModel { Header = "Name", FieldName = "SQLNameObj" });
                    if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
                    {
                        lResult.Add(new LookUpEditColumnDataModel
                        {
                            Header = "Text",
                            FieldName = "SQLTextShort",
                            ViewDetailCommand = FViewQueryTextDetailCommand
                            
                        });
                        lResult.Add(new ColumnDataModel { Header = "Object Type", FieldName = "DBType" });
                        lResult.Add(new ColumnDataModel { Header = "Schema Name", FieldName = "Schema"});
                    }
                    break;
            }

            if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
            {
                // Statistic columns depend on the item and the source type, which is why columns
                // are rebuilt when either changes.
                lResult.AddRange(FindSQLCommon.CreateColumnForBaseSQL(aSQL, aType, CurrentSet.Set.SSourceType));
            }
            return lResult;
        }

        /// <summary>
        /// Callback passed to the engine with every command; it only forwards to EngineRequestSync,
        /// which decides on which thread the reply is handled.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);

        }

        /// <summary>
        /// Serializes command data for the engine: a single Set or a collection of Sets goes
        /// through FindSQLXML, anything else through ToString, and the result is wrapped with the
        /// command by FindSQLUtil.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string lResult = string.Empty;
            string lCommandDataXML = string.Empty;
            // The single-set test must stay separate from the collection test, because each form
            // uses its own FindSQLXML.Write overload.
            if (aCommandData is Set)
            {
                lCommandDataXML = FindSQLXML.Write(aCommandData as Set);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                lCommandDataXML = FindSQLXML.Write(aCommandData as ObservableCollection<Set>);
            }
            else
            {
                lCommandDataXML = aCommandData.ToString();
            }
            lResult = FindSQLUtil.AttachtoXMLCommand(aCommand, lCommandDataXML);
            return lResult;
        }
        /// <summary>
        /// Replies can arrive off the UI thread; when CheckAccess fails the handling is queued with
        /// BeginInvoke, so the bound grid collection and view model are changed only on the thread
        /// that owns them.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FSyncSvr.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                // BeginInvoke does not wait, so the engine callback returns before this reply has
                // been applied.
                FSyncSvr.Value.BeginInvoke(new Action(() => DoEngineRequestHandle(aCommandData, aReturnMessage, aType)));
            }
        }

        /// <summary>
        /// Requests the full detail of one batch or object by ID when it is not in the cached set;
        /// the command type follows FCurrentDetailType, which Run sets before calling this.
        /// </summary>
        private void SendLoadObjDetailEngineCommand(string aID)
        {
            Set lTempSet = new Set {ID = CurrentSet.Set.ID};

            // The progress key includes the item ID, for example ID "7" gives "LoadDetail7".
            FindSQLCommandStructure lCommandData = new FindSQLCommandStructure
                                                       {
                                                           CommandData = lTempSet,
                                                           IsDispatcher = true,
                                                           GetXML = GetXMLHandle,
                                                           CommandProgress =
                                                               FMainService.StatusBarNotificationService.
                                                                   RequestMarqueeProgress(
                                                                       ProgressKey.Parse(
                                                                           "LoadDetail" + aID)),
                                                           EngineRequest = EngineRequestHandle
                                                       };

            // A detail type other than Batch or Object would leave the set empty and the command
            // unset, but Run only ever sets these two.
            switch (FCurrentDetailType)
            {
                case SQLDetailType.Batch:
                    lTempSet.Batchs.Add(new BatchSQL { ID = aID });
                    lCommandData.Command = FindSQLCommand.LoadBatchDetail;
                    break;
                case SQLDetailType.Object:
                    lTempSet.DBObjs.Add(new DBObject { ID = aID });
                    lCommandData.Command = FindSQLCommand.LoadObjectDetail;
                    break;
            }

            FEngineSvr.Value.ExecuteCommnad(lCommandData);
        }

        /// <summary>
        /// Handles one reply on the UI thread. Each message is parsed into a Set and acted on
        /// according to the command it answers and the message type, which is the same for all
        /// messages in one call. Start and Complete drive the status bar progress, Content applies
        /// data, and Engine_Error is ignored for every command.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
           
            foreach (string lReturnMessage in aReturnMessage)
            {
                int lIndex = -1;
                Set lResultSet = null;
                TMessageType lMsgType = aType;

                // The result set is parsed before the command is known, so every branch reads the
                // same lResultSet; it can be null when a message holds no set.
                FindSQLXML.Read(lReturnMessage, out lResultSet);

                switch (aCommandData.Command)
                {
                    case FindSQLCommand.LoadBatchDetail:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // Only the first returned batch is used, since the request named a
                                // single batch.
                                if ((lResultSet != null) && lResultSet.Batchs.HasElement())
                                {
                                    BatchSQL lFirstLoadBatchSQL = lResultSet.Batchs[0];
                                    // IndexOf finds the cached batch by equality; updating that
                                    // entry in place keeps other references to it current, and
                                    // appending an unknown batch caches it so the next Run finds
                                    // it without asking the engine.
                                    lIndex = CurrentSet.Batchs.IndexOf(lFirstLoadBatchSQL);
                                    if (lIndex != -1)
                                    {
                                        CurrentSet.Batchs[lIndex].Update(lFirstLoadBatchSQL);
                                        FCurrentDisplayBatchSQL = CurrentSet.Batchs[lIndex];
                                    }
                                    else
                                    {
                                        CurrentSet.Batchs.Add(lFirstLoadBatchSQL);
                                        FCurrentDisplayBatchSQL = lFirstLoadBatchSQL;
                                    }                            
                                    // Columns are rebuilt before the item is added to the grid, so
                                    // the new row appears with columns that match its type and
                                    // statistics.
                                    RefreshGridColumn();
                                    FSQLListForGrid.Add(FCurrentDisplayBatchSQL);
                                    
                                }
                                break;
                            case TMessageType.Complete:
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                // Display and layout loading wait for Complete, so they run once
                                // after all content messages have been applied.
                                ShowDetailData();
                                break;
                        }
                        break;
                    case FindSQLCommand.LoadObjectDetail:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // Same flow as the batch branch, but against the cached DBObjs
                                // list; the object becomes the displayed item even though that
                                // field is typed as a batch.
                                if ((lResultSet != null) && lResultSet.DBObjs.HasElement())
                                {
                                    DBObject lFirstLoadObj = lResultSet.DBObjs[0];
                                    lIndex = CurrentSet.DBObjs.IndexOf(lFirstLoadObj);
                                    if (lIndex != -1)
                                    {
                                        CurrentSet.DBObjs[lIndex].Update(lFirstLoadObj);
                                        FCurrentDisplayBatchSQL = CurrentSet.DBObjs[lIndex];
                                    }
                                    else
                                    {
                                        CurrentSet.DBObjs.Add(lFirstLoadObj);
                                        FCurrentDisplayBatchSQL = lFirstLoadObj;
                                    }
                                    RefreshGridColumn();
                                    FSQLListForGrid.Add(FCurrentDisplayBatchSQL);
                                }
                                break;
                            case TMessageType.Complete:
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                ShowDetailData();
                                break;
                        }
                        break;
                    case FindSQLCommand.LoadSelectedWorkloadListDetail:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:

                                // Each returned statement updates the displayed batch's child that
                                // equals it; returned statements with no matching child are
                                // ignored, and nothing changes when no item is displayed.
                                if (lResultSet.SQLs.HasElement() && (FCurrentDisplayBatchSQL != null))
                                {
                                    foreach (WorkloadSQL lResultSQL in lResultSet.SQLs)
                                    {
                                        foreach (WorkloadSQL lDisplaySQL in FCurrentDisplayBatchSQL.SQLsList)
                                        {
                                            if (lDisplaySQL.Equals(lResultSQL))
                                            {
                                                lDisplaySQL.Update(lResultSQL);
                                                break;
                                            }
                                        }
                                    }
                                }
                                break;
                            case TMessageType.Complete:
                                // Clears the loading state raised by LoadChildrentNodeCommmand and
                                // lets the detail controller restyle the percentage columns now
                                // that child statistics are present.
                                FSQLListViewModel.Value.IsLoading = false;
                                FDetailController.UpdatePercentageColumnViewStyle();
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                break;
                        }
                        break;
                    case FindSQLCommand.LoadWorkloadDetail:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                // Invoke runs synchronously, so the UIA collection is empty before
                                // any content for this request is added.
                                FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnWait));
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // Statements may arrive over several content messages; they are
                                // appended until Complete.
                                if (lResultSet.SQLs.HasElement())
                                    FSelectSQLsToUIA.AddRange(lResultSet.SQLs);
                                break;
                            case TMessageType.Complete:
                                // Sending happens only on Complete, once every returned statement
                                // has been collected; it does nothing when none arrived.
                                FSyncSvr.Value.Invoke(new Action(LoadSelectedSQLsTextReturnComplete));
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                break;
                        }
                        break;
                    case FindSQLCommand.LoadWorkloadText:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // The text is written to the displayed statement whose ID was
                                // returned, not to whichever item has focus. It is dropped when
                                // no such statement is displayed any more.
                                WorkloadSQL lWorkloadSQL = FCurrentDisplayBatchSQL == null ? null : FCurrentDisplayBatchSQL.SQLsList.FirstOrDefault(s => s.ID == lResultSet.SQLs[0].ID);
                                if (lWorkloadSQL != null) lWorkloadSQL.SQLText = lResultSet.SQLs[0].SQLText;
                                break;
                            case TMessageType.Complete:
                                break;
                        }
                        
                        break;
                    case FindSQLCommand.LoadBatchText:
                         switch (lMsgType)
                        {
                            case TMessageType.Start:
                                
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // The displayed batch is the one requested, whatever has focus.
                                BatchSQL lBatchSQL = FCurrentDisplayBatchSQL;
                                // The text is applied only when the returned batch ID matches the
                                // displayed one, so a reply arriving after the page moved to
                                // another batch is dropped.
                                if (lBatchSQL != null && lBatchSQL.ID == lResultSet.Batchs[0].ID) lBatchSQL.SQLText = lResultSet.Batchs[0].SQLText;
                                break;
                            case TMessageType.Complete:
                                break;
                        }
                        break;
                    case FindSQLCommand.LoadObjectText:
                        switch (lMsgType)
                        {
                            case TMessageType.Start:
                                
                                break;
                            case TMessageType.Engine_Error:
                                break;
                            case TMessageType.Content:
                                // The cast gives null when a batch is displayed, so object text is
                                // applied only to a displayed object with the returned ID.
                                DBObject lObjectSQL = FCurrentDisplayBatchSQL as DBObject;
                                if (lObjectSQL != null && lObjectSQL.ID == lResultSet.DBObjs[0].ID) lObjectSQL.SQLText = lResultSet.DBObjs[0].SQLText;
                                break;
                            case TMessageType.Complete:
                                break;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Send To UIA handler: it starts only when a set is loaded and a grid item has focus; the
        /// send itself happens later, when the text reply completes.
        /// </summary>
        private void PrepareSendToUIA()
        {
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                SendCommandLoadSelectedSQLsText();
            }
        }

        /// <summary>
        /// Finds the displayed batch's child statement with the given ID and reads its database
        /// name from the statistic column the helper names; returns an empty string when there is
        /// no displayed item, no such child or no statistics.
        /// </summary>
        private string GetDatabaseToUIA(string aID)
        {
            string lResult;
            lResult = String.Empty;

            if (FCurrentDisplayBatchSQL != null && FCurrentDisplayBatchSQL .SQLsList.HasElement())
            {
                //ensure we are using db from the correct sql
                WorkloadSQL lFirstSQL = FCurrentDisplayBatchSQL.SQLsList.FirstOrDefault(s => s.ID == aID);
                if (lFirstSQL != null && lFirstSQL.SQLInfoList.HasElement())
                {
                    lResult = lFirstSQL.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
            }

            return lResult;
        }

        /// <summary>
        /// Builds one job from all collected statements, using the current set's connection profile
        /// and schema, and the database of the first collected statement, then hands it to the
        /// integration service; an empty collection sends nothing.
        /// </summary>
        private void SendToUIA()
        {

            if (FSelectSQLsToUIA.HasElement())
            {
                WFSJobToUIA sendToUIAJob;
                sendToUIAJob.StatsXML = FindSQLXML.Write(FSelectSQLsToUIA, String.Empty);
                sendToUIAJob.ConProfile = CurrentSet.Set.SourceConnectioonProfile;
                // Only the first statement decides the parsing database, so all statements sent
                // together are parsed against that one database.
                sendToUIAJob.ParsingDatabase = GetDatabaseToUIA(FSelectSQLsToUIA[0].ID);
                sendToUIAJob.ParsingUser = CurrentSet.Set.SourceSchema;

                //Send To UIA
                sendToUIAJob.SourceModule = TBaseCommon.ProductModule.FindSQL;

                IntegrationService.Instance.Integrate(WorkflowControllerCommandType.SendToUIA, sendToUIAJob);
            }
        }

        /// <summary>
        /// Collects the IDs of the focused item's statements and asks the engine for their full
        /// detail. A focused object or batch contributes all its child statements, any other item
        /// is sent on its own; the reply path in DoEngineRequestHandle then clears, collects and
        /// sends to UIA.
        /// </summary>
        private void SendCommandLoadSelectedSQLsText()
        {
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                ObservableCollection<Set> lSets = new ObservableCollection<Set>();
                Set lTempSet = new Set { ID = CurrentSet.Set.ID, SQLs = new WorkloadSQLs() };
                ObservableCollection<WorkloadSQL> lSelectedSQLList = new ObservableCollection<WorkloadSQL>();
                // DBObject is tested before BatchSQL so an object's own statement list is used and
                // not the batch branch.
                if (FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL is DBObject)
                {
                    DBObject lResultObj = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as DBObject;
                    lSelectedSQLList = lResultObj.SQLsList;
                }
                else if (FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL is BatchSQL)
                {
                    BatchSQL lResultBatch = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BatchSQL;
                    lSelectedSQLList = lResultBatch.SQLsList;
                }
                else
                {
                    // The as cast gives null for an item that is none of the three types; the null
                    // check in the loop below then skips it, leaving the request with no
                    // statements.
                    WorkloadSQL lSelectedSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
                    lSelectedSQLList.Add(lSelectedSQL);
                }

                foreach (WorkloadSQL lWorkloadSQL in lSelectedSQLList)
                {
                    // Only IDs are sent; the engine returns the full statements that the Content
                    // reply collects.
                    if (lWorkloadSQL != null) lTempSet.SQLs.Add(new WorkloadSQL{ID = lWorkloadSQL.ID});
                }

                lSets.Add(lTempSet);

                // The progress key uses the set ID, for example set "3" gives "PrepareSQLToSend3",
                // so repeated sends for one set share a status bar entry.
                FindSQLCommandStructure lCommandData = new FindSQLCommandStructure
                                                           {
                                                               Command =
                                                                   FindSQLCommand.LoadWorkloadDetail,
                                                               CommandData = lSets,
                                                               IsDispatcher = true,
                                                               GetXML = GetXMLHandle,
                                                               CommandProgress =
                                                                   FMainService.StatusBarNotificationService.
                                                                       RequestMarqueeProgress(
                                                                           ProgressKey.Parse(
                                                                               "PrepareSQLToSend" + CurrentSet.Set.ID)),
                                                               EngineRequest = EngineRequestHandle
                                                           };
                FEngineSvr.Value.ExecuteCommnad(lCommandData);
            }
        }

        /// <summary>
        /// Called on the UI thread at the Start of LoadWorkloadDetail so earlier selections are not
        /// sent again.
        /// </summary>
        private void LoadSelectedSQLsTextReturnWait()
        {
            FSelectSQLsToUIA.Clear();
        }

        /// <summary>
        /// Called on the UI thread at Complete, after all content has been collected.
        /// </summary>
        private void LoadSelectedSQLsTextReturnComplete()
        {
            SendToUIA();
        }

        /// <summary>
        /// Hands the displayed item to the detail controller, then loads the grid layout if a
        /// switch is pending and expands every node, so child statements are visible at once.
        /// </summary>
        private void ShowDetailData()
        {
            FDetailController.Run(CurrentSet, FCurrentSummaryPage, this, FCurrentDisplayBatchSQL);
            //load layout

            if (FIsNeedLoadGridLayout)
            {
                FSQLListViewModel.Value.LoadLayout();
                // Clearing the flag here ends the layout switch; RefreshGridColumn then stops
                // rebuilding columns until the next change raises it again.
                FIsNeedLoadGridLayout = false;
            }

            // The view model's view is expected to implement ISQLListView for the expand call.
            var lView = FSQLListViewModel.Value.View as ISQLListView;
            lView.ExpandAllNode();
        }
        #endregion

        #region IDeatilPageInterface

        /// <summary>
        /// Shows the detail of the item with aObjID from the given set. It works out the detail
        /// type, decides whether the grid layout must change, updates the percentage list and
        /// layout name, then either displays the cached item at once or requests it from the
        /// engine. Breadcrumb types other than Batch and DBObject throw.
        /// </summary>
        public void Run(DataModels.SetDataModel aCurrentSet, string aObjID, Domain.FindSQL.SummaryPage aSQLPage, BreadcrumbItemType aType)
        {
            //Save Old statue
            var lOldSummaryPage = FCurrentSummaryPage;
            var lOldDetailType = FCurrentDetailType;
            // Cleared first so a missing item is detected below and a stale item is never shown
            // for the new ID.
            FCurrentDisplayBatchSQL = null;

            switch (aType)
            {
                case BreadcrumbItemType.Batch:
                    FCurrentDetailType = SQLDetailType.Batch;
                    if (aCurrentSet.Batchs != null)
                        FCurrentDisplayBatchSQL = aCurrentSet.Batchs.SingleOrDefault(sql => sql.ID == aObjID);
                    break;
                case BreadcrumbItemType.DBObject:
                    FCurrentDetailType = SQLDetailType.Object;
                    if (aCurrentSet.DBObjs != null)
                        FCurrentDisplayBatchSQL = aCurrentSet.DBObjs.SingleOrDefault(sql => sql.ID == aObjID);
                    break;
                default:
                    throw new NotImplementedException("Can not view other type parent detail.");

            }

            FCurrentSummaryPage = aSQLPage;

            // The old values come from the previous call (enum defaults on the first), so a layout
            // switch is needed only when the detail type or summary page changed, or when
            // OnCurrentSetChanged already raised the flag.
            if ((lOldDetailType != FCurrentDetailType) || (lOldSummaryPage != FCurrentSummaryPage))
            {
                FIsNeedLoadGridLayout = true;
            }
            //Save the SQLList Layout
            if (FIsNeedLoadGridLayout)
            {
                // The current layout is saved before DefineLayoutFileName changes
                // CustomLayoutName, so the user's arrangement is stored under the layout it
                // belongs to.
                FSQLListViewModel.Value.SaveLayout();
            }
            // CurrentSet must be assigned before the percentage list and layout name are built, as
            // both read the current set's source type or statistics helper.
            CurrentSet = aCurrentSet;
            //Refreash the percentage view

            if (lOldDetailType != FCurrentDetailType)
            {
                BuildPercentageViewList(FCurrentDetailType);
            }
            if (FIsNeedLoadGridLayout)
            {
                DefineLayoutFileName();
            }

            // The grid always shows one root; it is cleared here and refilled either now or when
            // the engine's content reply arrives.
            FSQLListForGrid.Clear();
            if (FCurrentDisplayBatchSQL == null)
            {
                //Send Engine Command to get the data.
                SendLoadObjDetailEngineCommand(aObjID);
            }
            else
            {
                FSQLListForGrid.Add(FCurrentDisplayBatchSQL);
                
                // Columns are rebuilt before ShowDetailData, because ShowDetailData clears the
                // layout flag that RefreshGridColumn depends on.
                RefreshGridColumn();
                ShowDetailData();
            }
            
        }

        /// <summary>
        /// Rebuilds columns only during a pending layout switch; otherwise the existing columns
        /// already match the detail type and source.
        /// </summary>
        private void RefreshGridColumn()
        {
            if (FIsNeedLoadGridLayout)
            {
                FSQLListViewModel.Value.SQLGridColumns = BuildGridColumns(FCurrentDetailType, FCurrentDisplayBatchSQL);
            }
        }

        /// <summary>
        /// Only the child controller needs shutting down; this controller keeps no resources of its
        /// own that need releasing.
        /// </summary>
        public void Shutdown()
        {
            FDetailController.Shutdown();
        }

        public void SetContentView(object aView)
        {
            FMainService.ContentView = aView;
        }

        #endregion

        /// <summary>
        /// Lets callers read whether the current parent is a batch or an object; it reflects the
        /// last successful Run.
        /// </summary>
        public SQLDetailType ParentSQLType
        {
            get { return FCurrentDetailType; }
        }
    }
}
