/*
 * Supplies the database-object variant of the summary page. The base controller drives list
 * loading, while this class supplies the object-specific hooks: the rows live in the set's DBObjs,
 * new rows are merged into the current set, and grid columns, sort order, help topics and layouts
 * are chosen for objects. Expanding an object row runs LoadChildrentNodeCommmand, which sends
 * LoadDetailDBObjList to the engine with a one-object request set. The replies pass through
 * EngineRequestHandle_DBObj into LoadSQLListDetailReturn, which updates the matching statements
 * under that object in CurrentSet. The list's loading flag is set before the request and cleared
 * by the Complete reply or by an error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Waf.Applications;
using ZenmeMex;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    /// <summary>
    /// NonShared creation gives each import its own instance, so the commands and the state
    /// inherited from the base are not shared between pages.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("TopDBObject", typeof(ISummaryPageController))]
    internal class SummaryObjectPageController : SummaryPageBaseController
    {
        /// <summary>
        /// The three commands are built once in the constructor; BuildGridColumns hands the
        /// query-text one to the Text column and DoInitialize hands the load-children one to the
        /// list view model.
        /// </summary>
        private readonly DelegateCommand FViewDBObjectDetailCommand;
        private readonly DelegateCommand FViewQueryTextDetailCommand;
        private readonly DelegateCommand FLoadChildrentNodeCommmand;

        [ImportingConstructor]
        public SummaryObjectPageController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel) : base(aContainer, aViewModel)
        {
            FViewDBObjectDetailCommand = new DelegateCommand(ViewObjectDetailCommandHandle);
            FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextDetailCommandHandle);
            FLoadChildrentNodeCommmand = new DelegateCommand(LoadChildrentNodeCommmand);
        }

        /// <summary>
        /// aData is the row being expanded; anything that is not a DBObject is ignored and nothing
        /// is sent.
        /// </summary>
        private void LoadChildrentNodeCommmand(object aData)
        {
            //DBObject type
            DBObject tFocusDBObj = aData as DBObject;
            if (tFocusDBObj != null)
            {
                // Returns before the loading flag is set, so an object whose detail was already
                // loaded leaves the list state untouched.
                if (IsLoadDetailBefore(tFocusDBObj))
                {
                    return;
                }
                Set tSet = new Set();
                // The request set carries the current set's ID together with the focused object
                // and all its statements, so the engine works on the set the page is showing.
                tSet.ID = CurrentSet.Set.ID;
                tSet.SQLs.AddRange(tFocusDBObj.SQLsList);
                tSet.DBObjs.Add(tFocusDBObj);
                // Cleared again when the engine sends FINISHED or an error.
                FSQLListViewModel.Value.IsLoading = true;
                // GetXML and EngineRequest are the callbacks the engine service uses for this
                // request; the progress key is built from the object ID, e.g. object "42" gets the
                // key "LoadDetailChildList42", so each expanded object has its own marquee
                // progress.
                FindSQLCommandStructure tInfo = new FindSQLCommandStructure
                                                    {
                    Command = FindSQLCommand.LoadDetailDBObjList,
                    CommandData = tSet,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ZenmeMex.Common.Business.StatusBar.ProgressKey.Parse(@"LoadDetailChildList" + tFocusDBObj.ID)),
                    EngineRequest = EngineRequestHandle_DBObj
                };
                FEngSvr.Value.ExecuteCommnad(tInfo);
            }
        }

        /// <summary>
        /// Receives each batch of engine messages for the detail request. A command marked out of
        /// date is dropped before anything else, so it neither updates rows nor clears the loading
        /// flag or progress.
        /// </summary>
        private void EngineRequestHandle_DBObj(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            FindSQLCommandStructure tRealCommandData = (FindSQLCommandStructure)aCommandData;
            if (tRealCommandData.IsOutOfDate == true)
            {
                return;
            }
            string sShowMsg = String.Empty;
            // HasError decides from the command and the messages whether the batch is a failure
            // and gives the text to show through sShowMsg.
            if (FindSQLUtil.HasError(tRealCommandData.Command, aReturnMessage, out sShowMsg) == false)
            {
                FindSQLCommand tCommand = tRealCommandData.Command;

                if (tCommand == FindSQLCommand.LoadDetailDBObjList)
                {
                    // Detail replies are applied only while the detail page is showing; otherwise
                    // only Complete is handled, so loading still ends.
                    if (FSummaryPageService.Value.IsDetailPage == true || aType == TMessageType.Complete)
                    {
                        // Every message in the batch is handled in order with the same message
                        // type.
                        for (int i = 0; i < aReturnMessage.Length; i++)
                        {
                            LoadSQLListDetailReturn(tRealCommandData, aReturnMessage[i], aType);
                        }
                    }

                }
            }
            else
            {
                //there is an error when doing the work
                // The loading flag and progress end here too.
                FSQLListViewModel.Value.IsLoading = false;
                // The progress is checked for null here, unlike the Start and Complete paths in
                // LoadSQLListDetailReturn.
                if (tRealCommandData.CommandProgress != null)
                    tRealCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(tRealCommandData.Command));
                var tShowMessageService = FContainer.GetExportedValue<IShowMessageService>();
                // Errors reported by the engine are shown to the user and no statement is updated.
                tShowMessageService.ShowError(null, sShowMsg);
            }
        }

        /// <summary>
        /// Acts on one message according to its type: Start starts the progress, Content merges
        /// returned statements into their objects, and Complete clears the loading flag and
        /// completes the progress.
        /// </summary>
        private void LoadSQLListDetailReturn(FindSQLCommandStructure aCommandData, string aMsg, TMessageType _MessageType)
        {
            switch (_MessageType)
            {
                case TMessageType.Start://start processing
                    aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                    return;
                case TMessageType.Content:
                    ZenmeMex.SQLSvr.Domain.FindSQL.Models.Set rtnSet = null;
                    // Parses the message text into a Set whose SQLs are the statements returned
                    // with fresh values.
                    FindSQLXML.Read(aMsg, out rtnSet);

                    //handle return result
                    {
                        if (rtnSet.SQLs.HasElement() == true)
                        {
                            // The changes to the bound objects are made inside FSyncSvr.Invoke
                            // rather than directly in the engine callback.
                            FSyncSvr.Value.Invoke(new Action(() =>
                            {
                                foreach (var workloadSQL in rtnSet.SQLs)
                                {
                                    DBObject refObj = null;
                                    // A statement with an empty RefObjectID has no owning object
                                    // and is skipped.
                                    if (!string.IsNullOrEmpty(workloadSQL.RefObjectID))
                                    {
                                        // Finds the owning object in the current set by its ID.
                                        refObj = CurrentSet.DBObjs.Single(workloadSQL.RefObjectID);
                                    }
                                    if (refObj != null)
                                    {
                                        foreach (WorkloadSQL tEntry in refObj.SQLsList)
                                        {
                                            // Only the first equal statement in the object's list
                                            // is updated; the loop stops after it.
                                            if (workloadSQL.Equals(tEntry))
                                            {
                                                tEntry.Update(workloadSQL);
                                                // The percentages are recomputed against the whole
                                                // current set after the update, so the share figures
                                                // match the new values.
                                                FindSQLCommon.CalculateAllStatPercentageInServer(tEntry, CurrentSet.Set);
                                                break;
                                            }
                                        }
                                    }
                                }

                            }));
                        }
                    }
                    return;
                case TMessageType.Complete:
                    //handle return result
                      FSQLListViewModel.Value.IsLoading = false;
                    aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                    return;
                // Engine_Error and Warning leave the switch with no action, so neither the loading
                // flag nor the progress changes here.
                case TMessageType.Engine_Error:
                    break;
                case TMessageType.Warning:
                    break;
                default:
                    return;
            }
        }
       
        /// <summary>
        /// Bound to the Text column; opens the query text of the clicked row as an object-level
        /// detail.
        /// </summary>
        private void ViewQueryTextDetailCommandHandle(object aData)
        {
            LoadQueryTextDetail(aData, SQLDetailType.Object);
        }

        /// <summary>
        /// Adds a breadcrumb for the focused row and offers every row of FTopSQLs as hint entries
        /// for switching to another object. The casts expect the focused row and each top row to be
        /// DBObject.
        /// </summary>
        private void ViewObjectDetailCommandHandle()
        {
            var tFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            DBObject tDBObject = null;
               tDBObject = (DBObject)(FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL);
             
            
             ObservableCollection<BreadcrumbItemHost> tHints = new ObservableCollection<BreadcrumbItemHost>();
            IEnumerable<BaseSQL> tTopSQLs = FTopSQLs;
            foreach (var tItem in tTopSQLs)
            {
                DBObject tBaseSQL = (DBObject)tItem;
                tHints.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(tBaseSQL.SQLName, tItem.ID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString()));
            }

            tFindSQLMainService.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(tDBObject.SQLName, tDBObject.ID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString()),false,tHints);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ClearSQLSource(SetDataModel aSet)
        {
            // Only the object collection is cleared; the other collections of the set are left as
            // they are.
            aSet.DBObjs.Clear();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override bool HasSQLSource(SetDataModel aSet)
        {
            return aSet.DBObjs.HasElement();
        }
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void UpdateSQLSource(Set aSet, Set aCurrentSetSource)
        {
            // An empty incoming list leaves the current set unchanged. When the current set has no
            // objects, the incoming ones are appended as a block; otherwise each one is merged
            // separately.
            if (aSet.DBObjs.HasElement() == true)
            {
                if (aCurrentSetSource.DBObjs.HasElement() == false)
                {
                    aCurrentSetSource.DBObjs.AddRange(aSet.DBObjs);
                }
                else
                {
                    foreach (DBObject sql in aSet.DBObjs)
                    {
                        UpdateSQLSource(sql, aCurrentSetSource);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
        {
            DBObject dbObj = (DBObject)aNewSQL;
            // IndexOf uses DBObject equality. An unknown object is appended and a known one is
            // updated in place, so the bound instance is kept; e.g. with A and B held and B' and C
            // arriving, B takes B's new values and C is appended, giving A, B, C.
            int tIndex = aCurrentSetSource.DBObjs.IndexOf(dbObj);
            if (tIndex == -1)
            {
                aCurrentSetSource.DBObjs.Add(dbObj);
            }
            else
            {
                    aCurrentSetSource.DBObjs[tIndex].Update(dbObj);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void UpdateWorkLoadObjDetailInfos(Set aSet)
        {
            if (aSet.DBObjs.HasElement() == true)
            {
                // The statistic columns of the grid are built only once, from the first object of
                // the first non-empty set.
                if (FIsGirdStatColumnBuilded == false)
                {
                    FIsGirdStatColumnBuilded.Value = true;
                    BuildGridLayout(aSet.DBObjs[0]);
                }
                // Only objects of the current set update the rows; each is looked up by ID,
                // updated in place, and its displayed statistics are refreshed.
                if (aSet.ID == CurrentSet.Set.ID)
                {
                    foreach (DBObject entryObj in aSet.DBObjs)
                    {
                        DBObject SQLDetail = CurrentSet.DBObjs.Single(entryObj.ID);
                        SQLDetail.Update(entryObj);
                        UpdateDisplayStatList(SQLDetail);
                    }

                }
            }
        }

        protected override void RefreshGridData()
        {
            // Checking IsValueCreated refreshes only a list view model that already exists instead
            // of creating the lazy one just for this.
            if (FSQLListViewModel != null && FSQLListViewModel.IsValueCreated == true)
            {
                FSQLListViewModel.Value.RefreshData();
            }
        }
        protected override ObservableCollection<ColumnDataModel> BuildGridColumns(ZenmeMex.SQLSvr.Domain.FindSQL.Models.BaseSQL aSQL)
        {
            ObservableCollection<ColumnDataModel> tRtn = new ObservableCollection<ColumnDataModel>();
            tRtn.Add(new ColumnDataModel(){Header = "Name", FieldName = "SQLNameObj"});
            // For the dummy statement only the Name column is built; otherwise Text, Object Type
            // and Schema Name follow, then the statistic columns for objects.
            if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)
            {
                tRtn.Add(new LookUpEditColumnDataModel() { Header = "Text", FieldName = "SQLTextShort", ViewDetailCommand = FViewQueryTextDetailCommand });
                tRtn.Add(new ColumnDataModel() { Header = "Object Type", FieldName = "DBType" });
                tRtn.Add(new ColumnDataModel() { Header = "Schema Name", FieldName = "Schema" });
                tRtn.AddRange(CreateColumnForBaseSQL(aSQL, SQLDetailType.Object));
            }
            return tRtn;
        }

        protected override DataType SQLDataType
        {
            get
            {
                return DataType.DBObject;
            }
        }

        protected override FindSQLCommand LoadSQLListCommand
        {
            get { return FindSQLCommand.LoadDBObjList; }
        }

        protected override int CollectedSQLCount
        {
            get
            {
                return CurrentSet.DBObjs.Count();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(Applications.FindSQL.DataModels.SetDataModel aSet)
        {
            var tTopList = new List<BaseSQL>(aSet.DBObjs);
            // Sorts by the statistic named by the current aggregation mode, highest first; e.g.
            // values 5, 12 and 8 give the order 12, 8, 5.
            return tTopList.OrderByDescending(sql => sql.SQLActaulStatList[FSummaryPageService.Value.AggregationMode.StatName].Value);
        }
        public override SummaryPage SQLPage
        {
            get { return SummaryPage.Object; }
        }

        protected override SummaryPageMetadataBase CreatePageMetadata()
        {
            return new SummaryObjectPageMetadata();
        }


        protected override void DoInitialize()
        {
            // Hides the send-to-UIA action on the list and wires the row expansion to the detail
            // loading command.
            FSQLListViewModel.Value.SentToUIAVisibility = false;
            FSQLListViewModel.Value.LoadChildrenCommand = FLoadChildrentNodeCommmand;

            FSummaryPageViewModel.Value.CustomLayoutName = "FindSQL_AllSource_ResourcesConsumption_Summary_Object_PageViewDock";

        }

        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();
            if (CurrentSet != null)
            {
                // The layout file is chosen by the source type of the current set from the
                // LayoutFiles table.
                FSQLListViewModel.Value.CustomLayoutName = SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_Summary_Object];
            }

            // SQL Profiler sources get the SQLTrace help topic on both view models; every other
            // source, and a null CurrentSet, gets the general topic.
            if (CurrentSet != null && CurrentSet.SSourceType == SourceType.SQLProfiler)
            {
                FSummaryPageViewModel.Value.HelpTopic = "Top_Database_Objects_Page_SQLTrace";
                FSQLListViewModel.Value.HelpTopic = "Top_Database_Objects_Page_SQLTrace";
            }
            else
            {
                FSummaryPageViewModel.Value.HelpTopic = "Top_Database_Objects_Page";
                FSQLListViewModel.Value.HelpTopic = "Top_Database_Objects_Page";
            }
        }

        /// <summary>
        /// A focused statement is returned alone, a focused object returns its statements, and any
        /// other case returns an empty collection.
        /// </summary>
        protected override ObservableCollection<WorkloadSQL> GetSelectedSQLToUIA()
        {
            ObservableCollection<WorkloadSQL> retval = new ObservableCollection<WorkloadSQL>();
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                WorkloadSQL focusSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
                if (focusSQL != null)
                {
                    retval.Add(focusSQL);
                }
                else
                {
                    var focusObj = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as DBObject;
                    if (focusObj != null && focusObj.SQLsList.HasElement())
                    {
                        // This returns the object's own SQLsList instance, not a copy, so changes
                        // to the returned collection reach the object.
                        retval = focusObj.SQLsList;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Reads the Database column of the focused statement or object; without a current set or a
        /// focused row, the base class decides.
        /// </summary>
        protected override string GetSelectedDatabaseToUIA(string aSQLID)
        {
            if (CurrentSet != null && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                WorkloadSQL focusSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
                if (focusSQL != null)
                {
                    return focusSQL.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
                else
                {
                    var focusObj = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as DBObject;
                    return focusObj.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
            }
            else
                return base.GetSelectedDatabaseToUIA(aSQLID);
        }
    }
}
