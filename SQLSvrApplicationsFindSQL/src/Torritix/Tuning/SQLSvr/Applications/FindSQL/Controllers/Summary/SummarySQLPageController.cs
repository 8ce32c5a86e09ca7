/*
 * Backs the top-SQL summary page: it merges incoming SQL statements into the current set, builds
 * the grid columns and ranks SQLs by the active aggregation statistic. It also answers the list's
 * commands by pushing breadcrumbs to the main service for the focused SQL, its batch or its
 * object. The other top SQLs go along as parent breadcrumbs. The commands are created in the
 * constructor, and their handlers read the focus from the list view model's selection service at
 * run time. When SQLs are sent to UIA, the selection is narrowed to one database, and the user is
 * asked to choose when several are selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Foundation.Utils;
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    /// <summary>
    /// Exported under the "TopSQL" contract; NonShared gives each import its own controller, so
    /// command and grid-layout state are per page instance.
    /// </summary>
    [Export("TopSQL", typeof(ISummaryPageController))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SummarySQLPageController : SummaryPageBaseController
    {

        /// <summary>
        /// Runs ViewSQLDetailCommandHandle, which opens a breadcrumb for the focused SQL.
        /// </summary>
        private readonly DelegateCommand FViewSQLDetailCommand;

        /// <summary>
        /// Runs ViewBatchDetailCommandHandle, which opens a breadcrumb for the batch that the
        /// focused SQL refers to.
        /// </summary>
        private readonly DelegateCommand FViewBatchDetailCommand;

        /// <summary>
        /// Runs ViewObjectDetailCommandHandle, which opens a breadcrumb for the database object
        /// that the focused SQL refers to.
        /// </summary>
        private readonly DelegateCommand FViewDBObjectDetailCommand;

        /// <summary>
        /// Handed to the Text column in BuildGridColumns, so the grid cell supplies its row data as
        /// the command parameter.
        /// </summary>
        private readonly DelegateCommand FViewQueryTextDetailCommand;

        [ImportingConstructor]
        public SummarySQLPageController(CompositionContainer aContainer, Lazy<FSSummaryPageViewModel> aViewModel)
            : base(aContainer, aViewModel)
        {
            this.FViewSQLDetailCommand = new DelegateCommand(new Action(this.ViewSQLDetailCommandHandle));
            this.FViewBatchDetailCommand = new DelegateCommand(new Action(this.ViewBatchDetailCommandHandle));
            this.FViewDBObjectDetailCommand = new DelegateCommand(new Action(this.ViewObjectDetailCommandHandle));
            // Unlike the other three, this command wraps an Action<object>, so the parameter given
            // when the command executes reaches the handler.
            this.FViewQueryTextDetailCommand = new DelegateCommand(new Action<object>(this.ViewQueryTextCommandHandle));
        }

        private void ViewQueryTextCommandHandle(object aData)
        {
            // Always requests the SQL detail kind, whatever row the data came from.
            LoadQueryTextDetail(aData, SQLDetailType.SQL);
        }       

        private void ViewSQLDetailCommandHandle()
        {
            // The main service is resolved from the container on every invocation rather than
            // cached.
            IFindSQLMainService findSqlMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            // Expects a focused WorkloadSQL; the property reads below dereference it directly.
            WorkloadSQL focusSQL = FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL;
            // Batch membership is tested first, so a SQL that is both in a batch and in an object
            // gets the SQLInBatch type.
            BreadcrumbItemType breadcrumbItemType = BreadcrumbItemType.SQL;
            if (focusSQL.IsSQLInBatch)
            {
                breadcrumbItemType = BreadcrumbItemType.SQLInBatch;
            }
            else if (focusSQL.IsSQLInObject)
            {
                breadcrumbItemType = BreadcrumbItemType.SQLInObject;
            }
            // Each top SQL becomes a sibling breadcrumb, typed by the same batch-then-object rule
            // as the focused one.
            ObservableCollection<BreadcrumbItemHost> parentBreadcrumbHosts = new ObservableCollection<BreadcrumbItemHost>();
            foreach (BaseSQL item in this.FTopSQLs)
            {
                var breadcrumbType = BreadcrumbItemType.SQL;
                // Hard cast: every entry of FTopSQLs must be a WorkloadSQL or this throws
                // InvalidCastException.
                var sql=(WorkloadSQL)item;
                if (sql.IsSQLInBatch)
                {
                    breadcrumbType = BreadcrumbItemType.SQLInBatch;
                }
                else if (sql.IsSQLInObject)
                {
                    breadcrumbType = BreadcrumbItemType.SQLInObject;
                }
                parentBreadcrumbHosts.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(item.SQLName, item.ID, null, CurrentSet), breadcrumbType.ToString()));
            }
            // The breadcrumb type travels as the enum member's name string, for example
            // "SQLInBatch".
            findSqlMainService.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(focusSQL.SQLName, focusSQL.ID, null, CurrentSet),
                breadcrumbItemType.ToString()), false, parentBreadcrumbHosts);
        }

        private void ViewBatchDetailCommandHandle()
        {
            IFindSQLMainService findSqlMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            
            BatchSQL batch =	null;
			// Hard cast of the focus; a focus of another type throws here.
			WorkloadSQL sql=(WorkloadSQL) FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL;
			// Looks the batch up by the SQL's batch ID in the current set; when it is absent, a
			// BatchSQL built only from that ID stands in, so a breadcrumb is still added.
			batch =  this.CurrentSet.Batchs.SingleOrDefault(sql.RefBatchID);
			if (batch == null)
			{
				batch = new BatchSQL(sql.RefBatchID);
			}
			
            ObservableCollection<BreadcrumbItemHost> parentBreadcrumbHosts = new ObservableCollection<BreadcrumbItemHost>();
            // Groups top SQLs by batch display name; each non-empty group adds one parent
            // breadcrumb labelled with the key and carrying its first member's batch ID. For
            // example, display names "B1", "B1", "" yield a single breadcrumb for B1.
            foreach (var batchGroup in from aSQL in this.FTopSQLs
                                group aSQL by ((WorkloadSQL)aSQL).RefBatchDisplayName.ToString() into refBatchs
                                select refBatchs)
            {
                if (!string.IsNullOrEmpty(batchGroup.Key))
                {
                    foreach (BaseSQL groupMember in batchGroup)
                    {
                        WorkloadSQL firstSQL =(WorkloadSQL) groupMember;
                        parentBreadcrumbHosts.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(batchGroup.Key, firstSQL.RefBatchID, null, CurrentSet), BreadcrumbItemType.Batch.ToString()));
                        // Only the first member of a group is needed, since all members share the
                        // batch.
                        break;
                    }
                }
            }
            findSqlMainService.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(batch.SQLName, batch.ID, null, CurrentSet), BreadcrumbItemType.Batch.ToString()), false, parentBreadcrumbHosts);
        }

        private void ViewObjectDetailCommandHandle()
        {
            IFindSQLMainService findSqlMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            
            DBObject dBObj = null;
			var sql=(WorkloadSQL) FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL;
			// Same lookup-or-placeholder pattern as for batches, keyed by the object ID.
			dBObj = CurrentSet.DBObjs.SingleOrDefault(sql.RefObjectID);
			if (dBObj == null)
			{
				dBObj = new DBObject(sql.RefObjectID);
				// A placeholder object has no name of its own, so it takes the object column text
				// from the SQL's info list.
				dBObj.SQLName = sql.SQLInfoList[StatisticsUtil.ObjectColumn];	
				
			}
           
            ObservableCollection<BreadcrumbItemHost> parentBreadcrumbHosts = new ObservableCollection<BreadcrumbItemHost>();
            // Groups by object display name but labels each breadcrumb with the first member's
            // object column text, not the group key; empty keys add nothing.
            foreach (var objectGroup in from aSQL in this.FTopSQLs
                                group aSQL by ((WorkloadSQL)aSQL).RefObjectDisplayName.ToString() into refObjs
                                select refObjs)
            {
                if (!string.IsNullOrEmpty(objectGroup.Key))
                {
                    foreach (BaseSQL groupMember in objectGroup)
                    {
                        WorkloadSQL firstSQL = (WorkloadSQL) groupMember;
						var keyText = firstSQL.SQLInfoList[StatisticsUtil.ObjectColumn];
                        parentBreadcrumbHosts.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(keyText, firstSQL.RefObjectID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString()));
                        break;
                    }
                }
            }
            findSqlMainService.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(dBObj.SQLName, dBObj.ID, null, CurrentSet), BreadcrumbItemType.DBObject.ToString()), false, parentBreadcrumbHosts);
        }

        protected override void ClearSQLSource(SetDataModel aSet)
        {
            aSet.SQLs.Clear();
        }

        protected override bool HasSQLSource(SetDataModel aSet)
        {
            return CollectionUtils.HasElement(aSet.SQLs);
        }

        protected override void UpdateSQLSource(Set aSet, Set aCurrentSetSource)
        {
            // An empty incoming list leaves the current set unchanged; an empty current list takes
            // the incoming SQLs in one AddRange, which skips the per-item search.
            if (CollectionUtils.HasElement(aSet.SQLs))
            {
                if (!CollectionUtils.HasElement(aCurrentSetSource.SQLs))
                {
                    aCurrentSetSource.SQLs.AddRange(aSet.SQLs);
                }
                else
                {
                    foreach (WorkloadSQL newSQL in aSet.SQLs)
                    {
                        // Otherwise each SQL is merged individually through the overload below.
                        UpdateSQLSource(newSQL, aCurrentSetSource);
                    }
                }
            }
        }

        protected override void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
        {
            var sql = (WorkloadSQL) aNewSQL;
            // IndexOf relies on WorkloadSQL equality. A matching entry is updated in place and
            // keeps its position, while an unmatched one is appended at the end.
            int existIndex = aCurrentSetSource.SQLs.IndexOf(sql);
            if (existIndex == -1)
            {
                aCurrentSetSource.SQLs.Add(sql);
            }
            else
            {
                aCurrentSetSource.SQLs[existIndex].Update(sql);
            }
        }

        protected override void UpdateWorkLoadObjDetailInfos(Set aSet)
        {
            if (CollectionUtils.HasElement(aSet.SQLs))
            {
                // The grid layout is built only once, from the first SQL of the first non-empty
                // set. The flag is raised before building, so later sets never rebuild the
                // columns.
                if (FIsGirdStatColumnBuilded == false)
                {
                    FIsGirdStatColumnBuilded.Value = true;
                    BuildGridLayout(aSet.SQLs[0]);
                }
                // Details are applied only when the incoming set is the one currently shown. Each
                // SQL is matched by ID to its existing instance, which is then updated and has its
                // display statistics refreshed.
                if (aSet.ID == CurrentSet.Set.ID)
                {
                    foreach (WorkloadSQL sql in aSet.SQLs)
                    {
                        BaseSQL            currentSQL = CollectionUtils.Single(CurrentSet.SQLs, sql.ID);
                        currentSQL.Update(sql);
                        UpdateDisplayStatList(currentSQL);
                    }
                }
            }
        }

        protected override ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL)
        {
            ObservableCollection<ColumnDataModel> gridCols = new ObservableCollection<ColumnDataModel>();
            gridCols.Add(new ColumnDataModel { Header = "SQL", FieldName = "SQLNameObj" });
            // The dummy SQL used for column generation gets only the SQL column plus the statistic
            // columns. A real SQL also gets the Batch, Object, Text and Classification Type
            // columns.
            if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)  
            {
              gridCols.Add(new ColumnDataModel { Header = "Batch", FieldName = "RefBatchDisplayName" });
              gridCols.Add(new ColumnDataModel { Header = "Object", FieldName = "RefObjectName" });
              // The Text column's detail button runs the query-text command with its row's data.
              gridCols.Add(new LookUpEditColumnDataModel { Header = "Text", FieldName = "SQLTextShort", ViewDetailCommand = this.FViewQueryTextDetailCommand });
              gridCols.Add(new ClassificationTypeColumnDataModel { Header = "Classification Type", FieldName = "ClassificationType" });
            }
            gridCols.AddRange(CreateColumnForBaseSQL(aSQL, SQLDetailType.SQL));
            return gridCols;
        }

        protected override DataType SQLDataType
        {
            get { return DataType.SQL; }
        }

        protected override FindSQLCommand LoadSQLListCommand
        {
            get { return FindSQLCommand.GetSQL; }
        }

        protected override int CollectedSQLCount
        {
            get { return CurrentSet.SQLs.Count; }
        }

        protected override IOrderedEnumerable<BaseSQL> GetOrderByTopStatList(SetDataModel aSet)
        {
            // The list is copied so that ordering never touches the set's own collection.
            List <BaseSQL> aBaseSQLList = new List<BaseSQL>(aSet.SQLs);
            // Sorts descending by the statistic named by the current aggregation mode. For
            // example, values 5, 12 and 8 come out as 12, 8, 5.
            return aBaseSQLList.OrderByDescending(sql => sql.SQLActaulStatList[FSummaryPageService.Value.AggregationMode.StatName].Value);
        }
       
        public override SummaryPage SQLPage
        {
            get { return SummaryPage.SQL; }
        }

        protected override SummaryPageMetadataBase CreatePageMetadata()
        {
            return new SummarySQLPageMetadata();
        }

        protected override void DoInitialize()
        {
             // Enables the send-to-UIA action on the list and assigns the summary page's dock
             // layout name.
             FSQLListViewModel.Value.SentToUIAVisibility = true;
             this.FSummaryPageViewModel.Value.CustomLayoutName =
                "FindSQL_AllSource_ResourcesConsumption_Summary_SQL_PageViewDock";
            
        }       

        protected override void OnCurrentSetChanged()
        {
            // The base handling runs first; the layout and help topic are then adjusted for the
            // new set.
            base.OnCurrentSetChanged();
            if (this.CurrentSet != null)
            {
                // The list layout file is chosen by the set's source type from the shared layout
                // table.
                this.FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_Summary_SQL];
            }
            // SQL Profiler sources get the trace-specific help topic on both view models; every
            // other source, and a null set, gets the general topic.
            if (this.CurrentSet != null && this.CurrentSet.SSourceType == SourceType.SQLProfiler)
            {
                this.FSummaryPageViewModel.Value.HelpTopic = "Top_SQL_Statements_Page_SQLTrace";
                this.FSQLListViewModel.Value.HelpTopic = "Top_SQL_Statements_Page_SQLTrace";
            }
            else
            {
                this.FSummaryPageViewModel.Value.HelpTopic = "Top_SQL_Statements_Page";
                this.FSQLListViewModel.Value.HelpTopic = "Top_SQL_Statements_Page";
            }
        }

        protected override ObservableCollection<WorkloadSQL> GetSelectedSQLToUIA() 
        {
            ObservableCollection<WorkloadSQL> result = new ObservableCollection<WorkloadSQL>();
            // A focused row with no multi-selection yields just that SQL; otherwise a non-empty
            // selection is filtered by database. If neither holds, the result stays empty.
            if (FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null && !CollectionUtils.HasElement(FSQLListViewModel.Value.BaseSQLSelectionService.BaseSQLSelection))
            {
                result.Add(FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL);
            }
            else if (CurrentSet != null && CollectionUtils.HasElement(FSQLListViewModel.Value.BaseSQLSelectionService.BaseSQLSelection))
            {
                // Collects the distinct database names of the selected SQLs in first-seen order.
                List<string> dbNameList = new List<string>();
                foreach (var record in FSQLListViewModel.Value.BaseSQLSelectionService.BaseSQLSelection)  
                {
                    WorkloadSQL sql = record as WorkloadSQL;
                    if (sql != null && !dbNameList.Contains(sql.SQLInfoList[FStatisticsUtil.DatabaseColumn]))
                    {
                        dbNameList.Add(sql.SQLInfoList[FStatisticsUtil.DatabaseColumn]);
                    }
                }
                string selectedDBName;
                // Defaults to the set's source database; a cancelled dialog keeps this value.
                selectedDBName = this.CurrentSet.Set.SourceDatabase;
                if (dbNameList.Count > 1)
                {
                    var exportDBSelectViewModel = FContainer.GetExport<DBSelectViewModel>();
                    var exportDialogService = FContainer.GetExport<IDialogService>();
                    try
                    {
                        exportDBSelectViewModel.Value.DBList = dbNameList;
                        // Pre-selects the source database when it is in the list, otherwise the
                        // first name. For example, a list of ["A","B"] with source "C" pre-selects
                        // "A".
                        exportDBSelectViewModel.Value.SelectedDB = string.IsNullOrWhiteSpace(selectedDBName) || !dbNameList.Contains(selectedDBName) ? dbNameList[0] : CurrentSet.Set.SourceDatabase;
                        exportDialogService.Value.ShowDialog(FShellSvr.Value.ShellView as IView, exportDBSelectViewModel.Value);
                        // Only an explicit true close result adopts the user's choice. Null or
                        // false keeps the source database, which may match none of the selected
                        // SQLs and so leave the result empty.
                        if (exportDBSelectViewModel.Value.OpenCloseDataModel.WindowCloseResult ?? false)
                        {
                            selectedDBName = exportDBSelectViewModel.Value.SelectedDB;
                        }
                    }
                    finally
                    {
                        // Released in finally, so the dialog view model is returned to the
                        // container even if showing the dialog throws.
                        FContainer.ReleaseExport(exportDBSelectViewModel);
                        exportDBSelectViewModel = null;
                    }
                }
                else
                {
                    // With one distinct database there is nothing to ask, and that name is used.
                    selectedDBName = dbNameList[0];
                }
                foreach (var record in FSQLListViewModel.Value.BaseSQLSelectionService.BaseSQLSelection)  
                {
                   
                    WorkloadSQL sql = record as WorkloadSQL;
                    if (sql != null)
                    {
                        // Exact ordinal string comparison: only selected SQLs whose database
                        // column equals the chosen name are sent.
                        if (selectedDBName == sql.SQLInfoList[FStatisticsUtil.DatabaseColumn])
                        {
                            result.Add(sql);
                        }
                    }
                }
            }
            return result;
        }

        protected override string GetSelectedDatabaseToUIA(string aSQLID)
        {
            // Finds the SQL by ID in the current set; the base implementation answers when no SQL
            // matches or its info list is null.
            WorkloadSQL sql = CurrentSet.SQLs.FirstOrDefault(s => s.ID == aSQLID);
            return sql != null && sql.SQLInfoList != null ? sql.SQLInfoList[FStatisticsUtil.DatabaseColumn] : base.GetSelectedDatabaseToUIA(aSQLID);
        }
    }
}
