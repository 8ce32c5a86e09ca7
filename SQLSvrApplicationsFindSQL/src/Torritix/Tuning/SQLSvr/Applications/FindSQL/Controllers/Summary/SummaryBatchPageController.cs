/*
 * Drives the summary page that lists the top batches of the current workload set. It is exported
 * under the "TopBatch" contract, and it fills in the batch-specific parts of the base summary
 * controller: the set's Batchs collection as its data source, merging of incoming batches, grid
 * columns, sort order, layout and help topics. Expanding a batch row sends a LoadSQLListDetail
 * request to the engine. Its replies come back through EngineRequestHandle_Batch and then
 * LoadSQLListDetailReturn, which update that batch's child statements in CurrentSet. The list view
 * model's IsLoading flag is set when a request is sent and cleared by Complete or by an error
 * reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Waf.Applications;

using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.Common.Applications.ViewModels;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Business;            


using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    /// <summary>
    /// NonShared gives every import its own controller, so the commands and per-set state below are
    /// not shared between pages.
    /// </summary>
    [Export("TopBatch", typeof(ISummaryPageController))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SummaryBatchPageController : SummaryPageBaseController
    {
        /// <summary>
        /// The commands are created once in the constructor; the query-text command is placed in
        /// the Text column, and the load-children command is handed to the list view model in
        /// DoInitialize.
        /// </summary>
        private readonly DelegateCommand FViewBatchDetailCommand;
        private readonly DelegateCommand FViewQueryTextDetailCommand;
        private readonly DelegateCommand FLoadChildrentNodeCommmand;


        /// <summary>
        /// MEF calls this constructor with the container and the lazily created page view model,
        /// which both go to the base controller.
        /// </summary>
        [ImportingConstructor]
        public SummaryBatchPageController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
            : base(aContainer, aViewModel)
        {
            FViewBatchDetailCommand = new DelegateCommand(this.ViewBatchDetailCommandHandle);
            FViewQueryTextDetailCommand = new DelegateCommand(this.ViewQueryTextCommandHandle);
            FLoadChildrentNodeCommmand = new DelegateCommand(this.LoadChildrentNodeCommmand);
        }

        /// <summary>
        /// Runs when a tree row is expanded; data that is not a BatchSQL is ignored, and a batch
        /// whose details were loaded before is not requested again.
        /// </summary>
        private void LoadChildrentNodeCommmand(object aData)
        {
            BatchSQL aBatchSQL = aData as BatchSQL;
            if (aBatchSQL != null)
            {
                if (this.IsLoadDetailBefore(aBatchSQL))
                    return;
                
                // The request set keeps the current set's ID but holds only this batch and its
                // statements, so the engine loads details for just that batch.
                Set aAppendSet = new Set();
                aAppendSet.ID = CurrentSet.Set.ID;
                aAppendSet.SQLs.AddRange(aBatchSQL.SQLsList);
                aAppendSet.Batchs.Add(aBatchSQL);

                // Cleared when the engine reports Success or replies with an error; Error or
                // Warning messages leave the flag as it is.
                FSQLListViewModel.Value.IsLoading = true;
                // The progress key joins "LoadDetailChildList" with the batch ID; for batch ID "7"
                // it is "LoadDetailChildList7", so each batch gets its own marquee entry.
                FindSQLCommandStructure aCommand = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.LoadSQLListDetail,
                    CommandData = aAppendSet,
                    IsDispatcher = true,
                    GetXML = this.GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse(@"LoadDetailChildList" + aBatchSQL.ID)),
                    EngineRequest = this.EngineRequestHandle_Batch
                };

                // The call only dispatches the command; results arrive later through
                // EngineRequest, once per engine message.
                this.FEngSvr.Value.ExecuteCommnad.Invoke(aCommand);
            }
        }

        /// <summary>
        /// Engine callback for detail requests; the same command structure comes back with each
        /// batch of messages and their type.
        /// </summary>
        private void EngineRequestHandle_Batch(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            FindSQLCommandStructure aCommand = (FindSQLCommandStructure)aCommandData;
            // Replies to a command marked out of date are dropped whole, so they neither change
            // rows nor clear the loading flag.
            if (aCommand.IsOutOfDate)
                return;

      
            string aErrorMsg = string.Empty;
            // On success, only LoadSQLListDetail is handled; any other command passes through
            // without effect.
            if (!FindSQLUtil.HasError(aCommand.Command, aReturnMessage, out aErrorMsg))
            {
                switch (aCommand.Command)
                {
                    case FindSQLCommand.LoadSQLListDetail:
                        // Statement details are applied only while the detail page is showing;
                        // otherwise only Complete is handled, so loading still ends.
                        if (this.FSummaryPageService.Value.IsDetailPage || aType == TMessageType.Complete)
                        {
                            // Every message string in one reply is processed in order with the
                            // same message type.
                            for (int i = 0; i < aReturnMessage.Length; i++)
                            {
                                LoadSQLListDetailReturn(aCommand, aReturnMessage[i], aType);
                            }
                        }
                        break;
                }
            }
            else
            {
                // An error reply shows the message text and ends the loading flag and progress.
                FSQLListViewModel.Value.IsLoading = false;
                if (aCommand.CommandProgress != null)
                    aCommand.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommand.Command));
                // The message service is resolved from the container each time an error is shown.
                IShowMessageService aShowService = this.FContainer.GetExportedValue<IShowMessageService>();
                aShowService.ShowError(null, aErrorMsg);
            }
        }

        /// <summary>
        /// Handles one message: Start starts the progress, Content merges parsed statements,
        /// Complete ends loading; Information, Warning, Engine_Error and other types do nothing.
        /// </summary>
        private void LoadSQLListDetailReturn(FindSQLCommandStructure aCommandData, string aMsg, TMessageType _MessageType)
        {
            switch (_MessageType)
            {
                case TMessageType.Start:
                    aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                    break;
                case TMessageType.Content:
                    Set rtnSet = null;
                    FindSQLXML.Read(aMsg, out rtnSet);                    //解析Load的XML

                    // An empty parse result leaves the rows untouched and does not call the sync
                    // service.
                    if (CollectionUtils.HasElement(rtnSet.SQLs))
                    {
                        // All row changes for one message are passed to FSyncSvr as a single
                        // action.
                        this.FSyncSvr.Value.Invoke(new Action(() =>
                            {
                                foreach (WorkloadSQL aSQL in rtnSet.SQLs)
                                {
                                    BatchSQL aParent = null;
                                    if (!String.IsNullOrEmpty(aSQL.RefBatchID))
                                    {
                                        // The parent batch is looked up in CurrentSet by the
                                        // statement's RefBatchID; statements with no RefBatchID or
                                        // no matching batch are skipped.
                                        aParent = ZenmeMex.Common.Foundation.Utils.CollectionUtils.Single(CurrentSet.Batchs, aSQL.RefBatchID);
                                    }


                                    if (aParent != null)
                                    {
                                        foreach (var aSQLNode in aParent.SQLsList)
                                        {
                                            // Only a child already under the batch is updated; the
                                            // first equal node takes the new values and has its
                                            // percentages recalculated against the whole set, and
                                            // statements without a match are not added.
                                            if (aSQLNode.Equals(aSQL))
                                            {
                                                aSQLNode.Update(aSQL);
                                                FindSQLCommon.CalculateAllStatPercentageInServer(aSQLNode, CurrentSet.Set);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }));
                    }
                    break;
                case TMessageType.Information:
                    break;
                case TMessageType.Complete:
                    // Complete is the normal end of a request: it clears the loading flag and
                    // finishes the progress started by Start.
                    FSQLListViewModel.Value.IsLoading = false;
                    aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                    break;
                case TMessageType.Warning:
                case TMessageType.Engine_Error:
                default:
                    break;
            }
        }

        private void ViewQueryTextCommandHandle(object aData)
        {
            LoadQueryTextDetail(aData, SQLDetailType.Batch);
        }

        /// <summary>
        /// Opens a breadcrumb for the focused batch; the siblings list holds every batch in
        /// FTopSQLs so the breadcrumb can switch among the top batches.
        /// </summary>
        private void ViewBatchDetailCommandHandle()
        {
            IFindSQLMainService aMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            BatchSQL aFocusSQL = null;
            // The focused row is cast straight to BatchSQL.
            aFocusSQL = (BatchSQL)FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL;

            //Add BreadcrumbItemHost;
            ObservableCollection<BreadcrumbItemHost> aHosts = new ObservableCollection<BreadcrumbItemHost>();
            IEnumerable<BaseSQL> aTopStatList = this.FTopSQLs;
            foreach (var aItem in aTopStatList)
            {
                aHosts.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(aItem.SQLName, aItem.ID, null, CurrentSet), BreadcrumbItemType.Batch.ToString()));
            }

            aMainService.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(aFocusSQL.SQLName, aFocusSQL.ID, null, CurrentSet), BreadcrumbItemType.Batch.ToString()), false, aHosts);
        }

        protected override void ClearSQLSource(SetDataModel aSet)
        {
            aSet.Batchs.Clear();
        }

        protected override bool HasSQLSource(SetDataModel aSet)
        {
            return CollectionUtils.HasElement(aSet.Batchs);
        }

        /// <summary>
        /// Merges an incoming set into the stored one: an empty store takes all batches at once,
        /// otherwise each batch is merged singly. For example, stored A, B with incoming B', C
        /// gives B updated from B' and C appended.
        /// </summary>
        protected override void UpdateSQLSource(Set aSet, Set aCurrentSetSource)
        {
            if (CollectionUtils.HasElement(aSet.Batchs))
            {
                if (!CollectionUtils.HasElement(aCurrentSetSource.Batchs))
                {
                    aCurrentSetSource.Batchs.AddRange(aSet.Batchs);
                }
                else
                {
                    foreach (var aItem in aSet.Batchs)
                    {
                        UpdateSQLSource(aItem, aCurrentSetSource);
                    }
                }
            }
        }

        /// <summary>
        /// IndexOf finds an existing batch by BatchSQL equality; a new batch is appended, a known
        /// one is updated in place so bound rows keep their object.
        /// </summary>
        protected override void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
        {
            BatchSQL aNewBatchSQL = (BatchSQL)aNewSQL;
            int aIndex = aCurrentSetSource.Batchs.IndexOf(aNewBatchSQL);
            if (aIndex == -1)
            {
                aCurrentSetSource.Batchs.Add(aNewBatchSQL);
            }
            else
            {
                aCurrentSetSource.Batchs[aIndex].Update(aNewBatchSQL);
            }
        }

        /// <summary>
        /// Applies refreshed batch statistics; the grid layout is built once, from the first batch
        /// that arrives, and the update applies only when the set is the current one.
        /// </summary>
        protected override void UpdateWorkLoadObjDetailInfos(Set aSet)
        {
            if (CollectionUtils.HasElement(aSet.Batchs))
            {
                if (FIsGirdStatColumnBuilded == false)
                {
                    FIsGirdStatColumnBuilded.Value = true;
                    BuildGridLayout(aSet.Batchs[0]);
                }

                if (aSet.ID == CurrentSet.Set.ID)
                {
                    foreach (var aItem in aSet.Batchs)
                    {
                        // Single by ID expects every incoming batch to already exist in the
                        // current set.
                        BatchSQL aUpdateItem = CurrentSet.Batchs.Single(aItem.ID);
                        aUpdateItem.Update(aItem);
                        UpdateDisplayStatList(aUpdateItem);
                    }
                }
            }
        }
        protected override void RefreshGridData()
        {
            // The check avoids creating the lazy list view model just to refresh it.
            if (FSQLListViewModel != null && FSQLListViewModel.IsValueCreated)
            {
                FSQLListViewModel.Value.RefreshData();
            }
        }

        /// <summary>
        /// Every grid gets the Name column; the dummy SQL used for generating columns gets only
        /// that, while a real batch also gets the Text lookup column and the statistics columns for
        /// the Batch detail type.
        /// </summary>
        protected override ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL)
        {
            ObservableCollection<ColumnDataModel> aList = new ObservableCollection<ColumnDataModel>();

            aList.Add(new ColumnDataModel()
            {
                Header = @"Name",
                FieldName = @"SQLNameObj",
            });

            if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
            {
                aList.Add(new LookUpEditColumnDataModel()
                {
                    Header = @"Text",
                    FieldName = @"SQLTextShort",
                    ViewDetailCommand = FViewQueryTextDetailCommand
                });

                aList.AddRange(CreateColumnForBaseSQL(aSQL, SQLDetailType.Batch));
            }
         

            return aList;
        }

        protected override DataType SQLDataType
        {
            get { return DataType.Batch; }
        }

        protected override FindSQLCommand LoadSQLListCommand
        {
            get { return FindSQLCommand.LoadBatchSQLList; }
        }

        protected override int CollectedSQLCount
        {
            get { return CurrentSet.Batchs.Count; }
        }

        /// <summary>
        /// Orders batches by the statistic named by the current aggregation mode, highest first;
        /// values 5, 12 and 3 give the order 12, 5, 3. The list copy makes the deferred sort read a
        /// snapshot of Batchs.
        /// </summary>
        protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet)
        {
            List<BaseSQL> aBatchSQLList = new List<BaseSQL>(aSet.Batchs);
            return aBatchSQLList.OrderByDescending(sql => sql.SQLActaulStatList[this.FSummaryPageService.Value.AggregationMode.StatName].Value);
        }

        public override SummaryPage SQLPage
        {
            get { return SummaryPage.Batch; }
        }

        protected override SummaryPageMetadataBase CreatePageMetadata()
        {
            return new SummaryBatchPageMetadata();
        }

        /// <summary>
        /// Hides send-to-UIA on the list, wires row expansion to the detail loader and names the
        /// page's dock layout.
        /// </summary>
        protected override void DoInitialize()
        {
            FSQLListViewModel.Value.SentToUIAVisibility = false;
            FSQLListViewModel.Value.LoadChildrenCommand = FLoadChildrentNodeCommmand;
            FSummaryPageViewModel.Value.CustomLayoutName = @"FindSQL_AllSource_ResourcesConsumption_Summary_Batch_PageViewDock";
        }

        /// <summary>
        /// The base handler runs first; the list layout is then picked by source type, and SQL
        /// Profiler sets get the trace help topic on both view models.
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();
            // The layout file is chosen by the set's source type when there is a current set.
            if (this.CurrentSet != null)
                this.FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[this.CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_Summary_Batch];

            if (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLProfiler)
            {
                FSummaryPageViewModel.Value.HelpTopic = @"Top_Batches_Page_SQLTrace";
                FSQLListViewModel.Value.HelpTopic = @"Top_Batches_Page_SQLTrace";
            }
            else
            {
                FSummaryPageViewModel.Value.HelpTopic = @"Top_Batches_Page";
                FSQLListViewModel.Value.HelpTopic = @"Top_Batches_Page";
            }
        }

        /// <summary>
        /// The focused statement gives one item; a focused batch with statements gives that batch's
        /// own SQLsList collection; anything else gives an empty collection.
        /// </summary>
        protected override ObservableCollection<WorkloadSQL> GetSelectedSQLToUIA()
        {
            ObservableCollection<WorkloadSQL> aSQLToUIA = new ObservableCollection<WorkloadSQL>();
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                WorkloadSQL aSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
                if (aSQL != null)
                {
                    aSQLToUIA.Add(aSQL);
                }
                else
                {
                    BatchSQL aBatchSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BatchSQL;
                    if (aBatchSQL != null && CollectionUtils.HasElement(aBatchSQL.SQLsList))
                    {
                        aSQLToUIA = aBatchSQL.SQLsList;
                    }
                }
            }
            return aSQLToUIA;
        }

        /// <summary>
        /// Returns the database column from the focused statement's or batch's info list; with no
        /// current set or no focus, the base result is used.
        /// </summary>
        protected override string GetSelectedDatabaseToUIA(string aSQLID)
        {
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                WorkloadSQL aSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
                if (aSQL != null)
                {
                    return aSQL.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
                else
                {
                    BatchSQL aBatchSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BatchSQL;
                    return aBatchSQL.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
            }
            else
            {
                return base.GetSelectedDatabaseToUIA(aSQLID);
            }
        }
    }
}
