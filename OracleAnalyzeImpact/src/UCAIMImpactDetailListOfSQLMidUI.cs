/*
 * Shows the SQL statements affected by the current impact in an embedded impacted-SQL grid, and
 * links that grid to breadcrumb navigation and to index highlighting. Loading arrives as command
 * returns in ReturnLoadImpactSummary. Each Data batch for the current set and impact is appended
 * to CurrentImpact.SQLs and passed on to three detail controls. On the first batch, extra
 * statistic columns are built and the saved layout is loaded, and then RefreshSQLs rebinds the
 * grid. Grid events keep ChosenSQL and ChosenIndex in step for two-way highlighting through
 * OnCrossHighlight. Layout files are chosen by view mode and collect source, and the
 * index-involved column is added before a save and removed after a load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMImpactDetailListOfSQLMidUI : AIMImpactDetailMidLvl
    {
        /// <summary>
        /// The colours and the starting column position are set before InitializeComponent. Event
        /// wiring is skipped in design mode, so the designer host never subscribes to the
        /// set-change event or to the grid's events.
        /// </summary>
        public ucAIMImpactDetailListOfSQLMidUI()
        {
            // ColorActiveRow paints the focused row once a SQL has been chosen. ColorInactiveRow
            // paints the rows that belong to the chosen index.
            this.ColorActiveRow = System.Drawing.Color.FromArgb(49, 106, 197);
            this.ColorInactiveRow = System.Drawing.Color.FromArgb(122, 150, 223);
            // Starting visible position for the index-involved column. HideIndexInvolvedColumn
            // overwrites it with the position the column had when removed, so the next save puts
            // the column back in the same place.
            this.IndexInvolvedColumnVisibleIndex = 3;

            InitializeComponent();
            if (!DesignMode)
            {
                Endisable();
                AIMMidLvl.OnSetChanging += new CurrentSetChangeEventHandler(ucAIMImpactDetailSummaryMidUI_OnSetChanging);
                this.ucImpactedSQLGrid1.OnGridViewCustomDrawCell += gridViewSQL_CustomDrawCell;
                this.ucImpactedSQLGrid1.OnGridViewMouseUp += gridViewSQL_MouseUp;
                this.ucImpactedSQLGrid1.OnGridViewKeyUp += ucImpactedSQLGrid1_OnGridViewKeyUp;
                this.ucImpactedSQLGrid1.OnSaveMultiversionLayout += SaveMultiversionLayout;
                this.ucImpactedSQLGrid1.OnGridViewFocusRowChanged += ucImpactedSQLGrid1_OnGridViewFocusRowChanged;
                this.ucImpactedSQLGrid1.OnGridViewRowStyle += ucImpactedSQLGrid1_OnGridViewRowStyle;
            }

        }

        #region Variables

        private readonly System.Drawing.Color ColorActiveRow;
        private readonly System.Drawing.Color ColorInactiveRow;
        /// <summary>
        /// Set by CrossHighlightSQL. Rows whose ID is in this index's SQLIDs get ColorInactiveRow.
        /// It is reset to null whenever a SQL is chosen from the grid, so only one kind of
        /// highlight is active at a time.
        /// </summary>
        private RecommendedIndex ChosenIndex = null;
        /// <summary>
        /// Backs ChosenSQL. While it is null, the focused row is not painted with ColorActiveRow.
        /// </summary>
        private WorkloadSQL FChosenSQL = null;
        /// <summary>
        /// Used by AddIndexInvolvedColumn and updated by HideIndexInvolvedColumn.
        /// </summary>
        private int IndexInvolvedColumnVisibleIndex;
        /// <summary>
        /// Backs LoadNoChangeSQL. When true, the grid binds to every SQL of the set, not just those
        /// of the impact.
        /// </summary>
        private bool FLoadCollectSQL = false;

        /// <summary>
        /// Group names passed with each extra column. gridViewSQL_CustomDrawCell compares a
        /// column's Tag with the ActualStatList name to blank out negative values.
        /// </summary>
        private const string C_SQLStat_ActualStatList = "ActualStatList";
        private const string C_SQLStat_SQLInfoList = "SQLInfoList";
        private const string C_SQLStat_SQLKeyList = "SQLKeyList";

        /// <summary>
        /// Selects the Summary or CostOnly family of layout files in SaveMultiversionLayout and
        /// LoadMultiversionLayout. Any other value makes both methods skip the file step.
        /// </summary>
        public ImpactedSQLGridViewMode ViewMode = ImpactedSQLGridViewMode.Summary;

        //Layout files
        private const string Z_Layout_SQLGrid_PA = "AIMResultSummarySQLGrid_PA_Layout.xml";
        /// <summary>
        /// Each collect source has a pair of files: a grid layout and a multiversion layout. They
        /// are always saved and loaded together as a pair.
        /// </summary>
        private const string Z_Layout_SQLGrid_PA_Multiversion = "AIMResultSummarySQLGrid_PA_Multiversion.xml";

        private const string Z_Layout_SQLGrid_AWR = "AIMResultSummarySQLGrid_AWR_Layout.xml";
        private const string Z_Layout_SQLGrid_AWR_Multiversion = "AIMResultSummarySQLGrid_AWR_Multiversion.xml";

        private const string Z_Layout_SQLGrid_SQLArea = "AIMResultSummarySQLGrid_SQLArea_Layout.xml";
        private const string Z_Layout_SQLGrid_SQLArea_Multiversion = "AIMResultSummarySQLGrid_SQLArea_Multiversion.xml";

        private const string Z_Layout_SQLGrid_Manual = "AIMResultSummarySQLGrid_Manual_Layout.xml";
        private const string Z_Layout_SQLGrid_Manual_Multiversion = "AIMResultSummarySQLGrid_Manual_Multiversion.xml";

        /// <summary>
        /// The CostOnly family mirrors the Summary pairs, so switching ViewMode keeps a separate
        /// saved layout for each source.
        /// </summary>
        private const string Z_Layout_CostOnly_SQLGrid_PA = "AIMResultCostOnlySQLGrid_PA_Layout.xml";
        private const string Z_Layout_CostOnly_SQLGrid_PA_Multiversion = "AIMResultCostOnlySQLGrid_PA_Multiversion.xml";

        private const string Z_Layout_CostOnly_SQLGrid_AWR = "AIMResultCostOnlySQLGrid_AWR_Layout.xml";
        private const string Z_Layout_CostOnly_SQLGrid_AWR_Multiversion = "AIMResultCostOnlySQLGrid_AWR_Multiversion.xml";

        private const string Z_Layout_CostOnly_SQLGrid_SQLArea = "AIMResultCostOnlySQLGrid_SQLArea_Layout.xml";
        private const string Z_Layout_CostOnly_SQLGrid_SQLArea_Multiversion = "AIMResultCostOnlySQLGrid_SQLArea_Multiversion.xml";

        private const string Z_Layout_CostOnly_SQLGrid_Manual = "AIMResultCostOnlySQLGrid_Manual_Layout.xml";
        private const string Z_Layout_CostOnly_SQLGrid_Manual_Multiversion = "AIMResultCostOnlySQLGrid_Manual_Multiversion.xml";

        private System.ComponentModel.IContainer components = null;
        private ucImpactedSQLGrid ucImpactedSQLGrid1;

        #endregion

        #region Properties

        /// <summary>
        /// Reassigned from grid focus changes, mouse clicks and CrossHighlightSQL. Clear also
        /// resets it to null.
        /// </summary>
        public WorkloadSQL ChosenSQL
        {
            get { return FChosenSQL; }
            set { FChosenSQL = value; }
        }

        /// <summary>
        /// Read by RefreshSQLs and GetMainListForBreadCrumb to pick between the impact's SQLs and
        /// the set's SQLs, which are the unchanged ones.
        /// </summary>
        public bool LoadNoChangeSQL
        {
            get { return FLoadCollectSQL; }
            set { FLoadCollectSQL = value; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The focus colour wins over relevance. When neither applies, the appearance is left
        /// alone, so the grid's own row colouring stays in place.
        /// </summary>
        private void GridCustomRowStyle(RowStyleEventArgs e, bool IsRelevant, System.Drawing.Color color, bool aShowFocus)
        {
            if (aShowFocus)
                e.Appearance.BackColor = this.ColorActiveRow;
            else if (IsRelevant)
                e.Appearance.BackColor = color;
        }

        /// <summary>
        /// Builds an ID copy of the set's first impact and gives it only the recommended indexes
        /// that apply to that impact's first SQL. That SQL is looked up by ID in CurrentImpact, and
        /// each of its IndexIDs is copied over only if CurrentImpact.Indexes holds it. Example:
        /// IndexIDs {A, B} with only A in CurrentImpact.Indexes gives a result holding A alone.
        /// Returns null when the set has no impacts or the first impact has no SQLs.
        /// </summary>
        private Impact HandleLoadImpactSQLDetail(Set aSet)
        {
            if (aSet != null && aSet.Impacts != null && aSet.Impacts.Count > 0 && aSet.Impacts[0].SQLs != null && aSet.Impacts[0].SQLs.Count > 0)
            {
                Impact iResult = aSet.Impacts[0].IDCopy();
                string basesql_id = aSet.Impacts[0].SQLs[0].ID;
                Impact iLoadBase = CurrentImpact;
                WorkloadSQL sql_base = iLoadBase.SQLs[basesql_id];
                // A new collection, so the copy holds only this SQL's indexes and none carried
                // over by IDCopy.
                iResult.Indexes = new RecommendedIndexes();
                if (iLoadBase.Indexes.HasElement() && sql_base.IndexIDs != null && iLoadBase.Indexes != null)
                {
                    foreach (string index in sql_base.IndexIDs)
                    {
                        if (iLoadBase.Indexes.ContainsKey(index))
                            iResult.Indexes.Store(iLoadBase.Indexes[index]);
                    }
                }

                return iResult;
            }
            return null;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Error, Cancelled and GracefulExit end the load: the concurrent entry is removed, the
        /// set's SQL values are normalised by type, and the grid and progress are refreshed. Start
        /// shows the loading state. Data may arrive many times and is appended each time.
        /// </summary>
        public void ReturnLoadImpactSummary(CommandReturn aCommandReturn, Set aSet)
        {
            switch (aCommandReturn.Type)
            {
                case ReturnType.Error:
                case ReturnType.Cancelled:
                case ReturnType.GracefulExit:
                    // The processing entry is removed first, so the later Endisable call draws
                    // progress without this load counted as running.
                    ConcurrentRemove(aSet.ID, Processing.LoadImpactSummary);
                    if (CurrentSet.SQLs != null)
                    {
                        // Passed by ref, so this call may replace CurrentSet.SQLs itself before
                        // the grid refresh reads it.
                        TWorkloadGridCommon.FixWorkloadSQLsDataType(ref CurrentSet.SQLs, CurrentSet.CollectCriteria.Source);

                        this.ucImpactedSQLGrid1.RefreshDataSource();
                    }
                    Endisable();
                    break;

                case ReturnType.Start:
                    // The loading state begun here is ended by the first Data batch that carries
                    // SQLs.
                    BeginLoadingMainList();
                    break;

                case ReturnType.Data:
                    // Batches for a set or impact that is no longer current are dropped, so a late
                    // return cannot mix rows into the list now shown.
                    if (IsCurrent(aSet))
                    {
                        if (aSet.Impacts.HasElement() && IsCurrentImpact(aSet.Impacts[0]))
                        {
                            if (aSet.Impacts[0].SQLs != null && aSet.Impacts[0].SQLs.Count > 0 && aSet.Impacts[0].SQLs.HasElement())
                            {
                                if (IsLoadingMainList)
                                {
                                    EndLoadingMainList();
                                }

                                // Created on the first batch so AddRange has a target. Later
                                // batches reuse the same collection.
                                CurrentImpact.SQLs = (CurrentImpact.SQLs == null) ? new WorkloadSQLs() : CurrentImpact.SQLs;

                                // Columns are built only while the grid has none, from the
                                // statistic keys of the first SQL in this batch. The saved layout
                                // is loaded after they exist.
                                if (this.ucImpactedSQLGrid1.NoExtraColumn)
                                {
                                    CreateAllExtraColumns(aSet.Impacts[0].SQLs[0], CurrentSet.CollectCriteria.Source);
                                    LoadMultiversionLayout();
                                }

                                // Appended, not replaced, so the list grows batch by batch.
                                CurrentImpact.SQLs.AddRange(aSet.Impacts[0].SQLs);

                                // The same set is forwarded to the index, SQL detail and
                                // invalid-SQL controls so they load from this batch too.
                                base.BaseExecuteUIToUI(UIToUI.LoadingImpactSummary, AIMControl.ImpactDetailIndex, aSet);
                                base.BaseExecuteUIToUI(UIToUI.LoadingImpactSummary, AIMControl.ImpactDetailSQL, aSet);
                                base.BaseExecuteUIToUI(UIToUI.LoadingImpactSummary, AIMControl.ImpactDetailSQLInvalid, aSet);

                                RefreshSQLs();

                                // Rebinding comes first so the row saved in the breadcrumb can be
                                // found again and focused.
                                this.RestoreFocusFromBreadcrumb(this.ucImpactedSQLGrid1.GridView);
                            }
                        }
                    }
                    break;
            }
        }

        //Set the data source
        //Also decide if need to load ALL collect SQL (include no changes)
        public void RefreshSQLs()
        {
            // When LoadNoChangeSQL is false the grid binds to the impact's SQLs, otherwise to all
            // of the set's SQLs. If the chosen owner is null, no new source is set.
            if (!LoadNoChangeSQL)
            {
                if (CurrentImpact != null)
                {
                    this.ucImpactedSQLGrid1.SetDataSource(CurrentImpact.SQLs);
                }
            }
            else
            {
                if (CurrentSet != null)
                {
                    this.ucImpactedSQLGrid1.SetDataSource(this.CurrentSet.SQLs);
                }
            }
            // The refresh runs even when no new data source was bound.
            ConciseInvoke.Call(this.ucImpactedSQLGrid1.RefreshDataSource);
        }

        /// <summary>
        /// The SQL comes from the grid's focused row. Nothing happens when that row is not a
        /// WorkloadSQL or the column is not the SQL name column.
        /// </summary>
        private void NaviageToSQLDetail(int aRowHandle, GridColumn aColumn)
        {
            WorkloadSQL sql = ucImpactedSQLGrid1.GetFocusRow() as WorkloadSQL;
            if (sql == null)
                return;

            if (this.IsNavigateColumn(aColumn))
            {
                // The focus is saved into the current breadcrumb before leaving, so
                // RestoreFocusFromBreadcrumb can return to this row later.
                UpdateFocusToCurrentBreadcrumb(this.ucImpactedSQLGrid1.GridView);
                // SQLs whose status is SQLSavedInSQLWorkloadRepository open the invalid-SQL
                // control, and all others open the SQL detail control. An empty sibling collection
                // is passed.
                BreadcrumbNavigate(sql.CollectedSQLName, new BreadcrumbTag(sql.AffectedSQLStatus == AffectedSQLStatus.SQLSavedInSQLWorkloadRepository ? AIMControl.ImpactDetailSQLInvalid : AIMControl.ImpactDetailSQL, sql, BreadCrumbItemSourceType.SQL), new BreadCrumbItemCollection(), true);
            }
        }

        //This clears up extra columns if it's in the grid
        private void ClearAllExtraColumns()
        {
            // Guarded so that a grid with no extra columns is left untouched.
            if (!this.ucImpactedSQLGrid1.NoExtraColumn)
            {
                this.ucImpactedSQLGrid1.ClearAllExtraColumns();
            }
        }

        //This creates all columns based on what's in SQL
        private void CreateAllExtraColumns(WorkloadSQL aSQL, CollectSource aSource)
        {
            // Adds one unbound column for each key of the SQL's ActualStatList totals, SQLInfoList
            // and SQLKeyList, in that order. Each column's type comes from the collect source and
            // key. Example: two total keys and one info key give three columns, the first two in
            // the ActualStatList group. Nothing is added when the SQL is null or extra columns
            // already exist.
            if (aSQL != null && this.ucImpactedSQLGrid1.NoExtraColumn)
            {
                DevExpress.Data.UnboundColumnType columnType;
                #region ActualStatList
                if (aSQL.ActualStatList != null)
                {
                    // Only the keys of Total are used. The values themselves are read by the
                    // grid's unbound binding.
                    foreach (System.Collections.Generic.KeyValuePair<string, double> kvpValuePair in aSQL.ActualStatList.Total)
                    {
                        columnType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, kvpValuePair.Key));
                        CreateExtraColumn(C_SQLStat_ActualStatList, kvpValuePair.Key, columnType, aSource);
                    }
                }
                #endregion

                #region SQLInfoList
                if (aSQL.SQLInfoList != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<string, string> kvpValuePair in aSQL.SQLInfoList)
                    {
                        columnType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, kvpValuePair.Key));
                        CreateExtraColumn(C_SQLStat_SQLInfoList, kvpValuePair.Key, columnType, aSource);
                    }
                }
                #endregion

                #region SQLKeyList
                if (aSQL.SQLKeyList != null)
                {
                    foreach (System.Collections.Generic.KeyValuePair<string, string> kvpValuePair in aSQL.SQLKeyList)
                    {
                        columnType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, kvpValuePair.Key));
                        CreateExtraColumn(C_SQLStat_SQLKeyList, kvpValuePair.Key, columnType, aSource);
                    }
                }
                #endregion
            }
        }

        //Create the column, set the tags, and bind it to the unbounded data
        private void CreateExtraColumn(string aSourceList, string aFieldName, DevExpress.Data.UnboundColumnType aColType, CollectSource aSource)
        {
            // The header text depends on both the source and the field, so the same key can show a
            // different caption per source.
            string displayName = TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(aSource, aFieldName);
            this.ucImpactedSQLGrid1.CreateExtraColumn(aSourceList, aFieldName, aColType, displayName);
        }

        public bool IsGridFocus()
        {
            return this.ucImpactedSQLGrid1.GridControl.IsFocused;
        }

        /// <summary>
        /// Only stores the impact. LoadContent must be called afterwards to show its SQLs.
        /// </summary>
        public void Set(Impact aImpact)
        {
            CurrentImpact = aImpact;
        }

        /// <summary>
        /// load SQLs associated with impact determined by CurrentImpact
        /// </summary>
        public void LoadContent()
        {
            // An impact whose details are not purged and whose SQLs are not yet loaded first
            // resets the grid and the chosen index and SQL. Every other impact is just rebound.
            // Both paths refresh the grid and progress, and a null impact does nothing.
            if (CurrentImpact != null)
            {
                if (!CurrentImpact.DetailsPurged && CurrentImpact.SQLs == null)
                {
                    this.Clear();
                    this.RefreshSQLs();
                }
                else
                {
                    this.RefreshSQLs(); 
                }
                Endisable();
            }
        }

        //for first visit / revisit the impact but not the index tab
        public void Clear()
        {
            // Clears the grid and both highlight choices, so no stale colouring survives a switch
            // of impact.
            this.ucImpactedSQLGrid1.Clear();
            ChosenIndex = null;
            ChosenSQL = null;
            Endisable();
        }

        //for index-sql cross highlight effect
        public void CrossHighlightSQL(RecommendedIndex aIdx)
        {
            // ChosenSQL is cleared so the focused row loses ColorActiveRow. RefreshData re-runs
            // the row style handler so rows of the new index are coloured.
            ChosenSQL = null;
            ChosenIndex = aIdx;
            this.ucImpactedSQLGrid1.RefreshData();
        }

        public BreadCrumbItemCollection GetNoChangeSiblings()
        {
            // Lists set SQLs that the analysis ignored afterwards, that the user keeps in use, and
            // that are missing from the impact's SQLs. Each item targets the SQL detail control.
            // The result is empty when either list has no elements.
            BreadCrumbItemCollection iBreadCrumbItemCollectionNoChangeSiblings = new BreadCrumbItemCollection();
            if (CurrentSet.SQLs.HasElement() && CurrentImpact.SQLs.HasElement())
            {
                iBreadCrumbItemCollectionNoChangeSiblings = new BreadCrumbItemCollection();
                foreach (WorkloadSQL iWorkloadSQL in CurrentSet.SQLs)
                {
                    if (iWorkloadSQL.SystemIgnore == SystemIgnore.AfterAnalysis 
                        && iWorkloadSQL.UserIgnore == UserIgnore.InUse)
                    {
                        // Matched by ID against the impact's collected SQLs, so an SQL already in
                        // the impact list is never repeated as a no-change sibling.
                        if (!CurrentImpact.SQLs.HasCollectedSQL(iWorkloadSQL.ID))
                        {
                            iBreadCrumbItemCollectionNoChangeSiblings.Add(new BreadCrumbItem(iWorkloadSQL.Name, new BreadcrumbTag(AIMControl.ImpactDetailSQL, iWorkloadSQL, BreadCrumbItemSourceType.SQL)));
                        }
                    }
                }
            }

            return iBreadCrumbItemCollectionNoChangeSiblings;
        }

        #endregion

        #region Over-ride Function

        /// <summary>
        /// override function of when a set context changed
        /// called to update content of the main list
        /// </summary>
        /// <param name="aChangeInfo">CurrentSetChangeEventArgs contain change information</param>
        protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
        {
            // The base runs first so CurrentSet already holds the new set when its layout is
            // chosen. A null new set loads nothing.
            base.CurrentSetChanged(aChangeInfo);
            if (aChangeInfo.NewSet != null)
                LoadMultiversionLayout();
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            if (aAction is CommandReturn)
            {
                CommandReturn iCR = (CommandReturn)aAction;
                AIMCommand iCommand = iCR.Command;
            }
            else if (aAction is UIToUI)
            {
                // Only ClearExtraColumnWhenStartCollectSQL changes state: it removes the statistic
                // columns so the next Data batch rebuilds them. The method returns null in every
                // case.
                switch ((UIToUI)aAction)
                {
                    case UIToUI.ClearExtraColumnWhenStartCollectSQL:
                        ClearAllExtraColumns();
                        break;
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing without a current set.
        /// </summary>
        public override void Endisable()
        {
            if (CurrentSet != null)
                RefreshProgressBar(CurrentSet);
        }

        /// <summary>
        /// The outcome for the sibling list comes from the status of the first grid row in display
        /// order, falling back to the first SQL in the collection. An empty list uses Normal. In
        /// no-change mode the no-change siblings are returned. Returns null when there is no impact
        /// or its SQLs are null.
        /// </summary>
        public override BreadCrumbItemCollection GetMainListForBreadCrumb()
        {
            if (CurrentImpact != null && CurrentImpact.SQLs != null)
            {
                if (!LoadNoChangeSQL)
                {
                    if (CurrentImpact.SQLs.Count > 0)
                    {
                        WorkloadSQL iWorkloadSQL = this.ucImpactedSQLGrid1.GetRow(0) as WorkloadSQL;
                        if (iWorkloadSQL != null)
                        {
                            return ToSiblings(AIMUtil.ToImpactSQLOutcome(iWorkloadSQL.AffectedSQLStatus), CurrentImpact.SQLs);
                        }
                        else
                        {
                            return ToSiblings(AIMUtil.ToImpactSQLOutcome(CurrentImpact.SQLs[0].AffectedSQLStatus), CurrentImpact.SQLs);
                        }
                    }
                    else
                    {
                        return ToSiblings(ImpactSQLOutcome.Normal, CurrentImpact.SQLs);
                    }
                }
                else
                {
                    return GetNoChangeSiblings();
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handling

        //for cross highlight effect
        private void ucImpactedSQLGrid1_OnGridViewRowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are non-data rows such as group rows, and they keep their default
            // style.
            if (e.RowHandle >= 0)
            {
                WorkloadSQL sql = ucImpactedSQLGrid1.GetRow(e.RowHandle) as WorkloadSQL;
                // A row is relevant only when a chosen index exists and lists this row's SQL ID.
                bool IsRelevant = (sql != null)
                    && ChosenIndex != null && ChosenIndex.SQLIDs != null
                    && ChosenIndex.SQLIDs.Contains(sql.ID);
                // The focused row gets the active colour only after a SQL has been chosen.
                GridCustomRowStyle(e, IsRelevant, this.ColorInactiveRow, this.ChosenSQL != null && this.ucImpactedSQLGrid1.FocusedRowHandle == e.RowHandle);
            }
        }


        /// <summary>
        /// Focus moves clear the index highlight, take the newly focused row as ChosenSQL and raise
        /// OnCrossHighlight. The grid is not repainted here.
        /// </summary>
        private void ucImpactedSQLGrid1_OnGridViewFocusRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // for index-sql cross highlight Effect
            ChosenIndex = null;
            ChosenSQL = this.ucImpactedSQLGrid1.GetRow(e.FocusedRowHandle) as WorkloadSQL; 
            if (OnCrossHighlight != null)
                OnCrossHighlight(sender, e);

        }

        private void ucAIMImpactDetailSummaryMidUI_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Only a change to no set clears the extra columns. A change to another set keeps them
        /// until a collection start clears them.
        /// </summary>
        private void ucAIMImpactDetailSummaryMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
        {
            if (e.NewSet == null)
            {
                ClearAllExtraColumns();
            }
        }


        /// <summary>
        /// Re-raises the grid's filter event through this control's own CustomRowFilter, so
        /// listeners never touch the inner grid.
        /// </summary>
        private void ucImpactedSQLGrid1_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (CustomRowFilter != null)
            {
                CustomRowFilter(sender, e);
            }
        }

        /// <summary>
        /// Public entry points wrapping the private layout routines for callers outside the
        /// control.
        /// </summary>
        public void SaveLayout()
        {
            SaveMultiversionLayout();
        }

        public void LoadLayout()
        {
            LoadMultiversionLayout();
        }

        //Convenient to do this way, just set whatever and it will automatically regenerate the SQL Grid
        public static void ResetLayout()
        {
            // Deletes both files of every source in both view modes, sixteen files in all. The
            // method is static, so it needs no instance.
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_AWR);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_AWR_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_PA);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_PA_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_SQLArea);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_SQLArea_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_Manual);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_Manual_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_AWR);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_AWR_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_PA);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_PA_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_SQLArea);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_SQLArea_Multiversion);

            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_Manual);
            Tuning.Common.SaveLoadLayout.DeleteLayout(Z_Layout_CostOnly_SQLGrid_Manual_Multiversion);
        }
        #endregion

        #region Events
        /// <summary>
        /// Hides the base event. It is raised only by the forwarding handler wired in
        /// InitializeComponent.
        /// </summary>
        public new event RowFilterEventHandler CustomRowFilter;

        #region UpDown Events

        /// <summary>
        /// event handle called when value changed
        /// </summary>
        public event System.EventHandler OnCrossHighlight;

        /// <summary>
        /// The index-involved column is added back at its remembered position first, so the saved
        /// layout includes it. Files are picked by ViewMode and source, and other combinations save
        /// nothing. The column stays in the grid until the next load hides it.
        /// </summary>
        private void SaveMultiversionLayout()
        {
            if (CurrentSet != null && CurrentSet.CollectCriteria != null)
            {
                AddIndexInvolvedColumn();
                if (ViewMode == ImpactedSQLGridViewMode.Summary)
                {
                    switch (CurrentSet.CollectCriteria.Source)
                    {
                        case CollectSource.AWR:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_AWR, Z_Layout_SQLGrid_AWR_Multiversion);
                            break;
                        case CollectSource.PA:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_PA, Z_Layout_SQLGrid_PA_Multiversion);
                            break;
                        case CollectSource.SQLArea:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_SQLArea, Z_Layout_SQLGrid_SQLArea_Multiversion);
                            break;
                        case CollectSource.Manual:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_Manual, Z_Layout_SQLGrid_Manual_Multiversion);
                            break;
                        default:
                            break;
                    }
                }
                else if (ViewMode == ImpactedSQLGridViewMode.CostOnly)
                {
                    switch (CurrentSet.CollectCriteria.Source)
                    {
                        case CollectSource.AWR:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_AWR, Z_Layout_CostOnly_SQLGrid_AWR_Multiversion);
                            break;
                        case CollectSource.PA:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_PA, Z_Layout_CostOnly_SQLGrid_PA_Multiversion);
                            break;
                        case CollectSource.SQLArea:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_SQLArea, Z_Layout_CostOnly_SQLGrid_SQLArea_Multiversion);
                            break;
                        case CollectSource.Manual:
                            Tuning.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_Manual, Z_Layout_CostOnly_SQLGrid_Manual_Multiversion);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Files are picked by ViewMode and source. Afterwards the index-involved column is removed
        /// and its position remembered, even when no case matched, as long as a set with criteria
        /// exists.
        /// </summary>
        private void LoadMultiversionLayout()
        {
            if (CurrentSet != null && CurrentSet.CollectCriteria != null)
            {
                if (ViewMode == ImpactedSQLGridViewMode.Summary)
                {
                    switch (CurrentSet.CollectCriteria.Source)
                    {
                        case CollectSource.AWR:

                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_AWR, Z_Layout_SQLGrid_AWR_Multiversion);
                            break;
                        case CollectSource.PA:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_PA, Z_Layout_SQLGrid_PA_Multiversion);
                            break;
                        case CollectSource.SQLArea:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_SQLArea, Z_Layout_SQLGrid_SQLArea_Multiversion);
                            break;
                        case CollectSource.Manual:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_Manual, Z_Layout_SQLGrid_Manual_Multiversion);
                            break;
                        default:
                            break;
                    }
                }
                else if (ViewMode == ImpactedSQLGridViewMode.CostOnly)
                {
                    switch (CurrentSet.CollectCriteria.Source)
                    {
                        case CollectSource.AWR:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_AWR, Z_Layout_CostOnly_SQLGrid_AWR_Multiversion);
                            break;
                        case CollectSource.PA:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_PA, Z_Layout_CostOnly_SQLGrid_PA_Multiversion);
                            break;
                        case CollectSource.SQLArea:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_SQLArea, Z_Layout_CostOnly_SQLGrid_SQLArea_Multiversion);
                            break;
                        case CollectSource.Manual:
                            Tuning.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, this.ucImpactedSQLGrid1.GridView, Z_Layout_CostOnly_SQLGrid_Manual, Z_Layout_CostOnly_SQLGrid_Manual_Multiversion);
                            break;
                        default:
                            break;
                    }
                }
                
                HideIndexInvolvedColumn();
            }
        }

        /// <summary>
        /// The column exists only for the All, Advisor and MockImplementation analysis types. Other
        /// types leave the grid unchanged.
        /// </summary>
        private void AddIndexInvolvedColumn()
        {
            if (CurrentSet != null)
            {
                switch (CurrentSet.AnalyzeType)
                {
                    case AnalyzeType.All:
                    case AnalyzeType.Advisor:
                    case AnalyzeType.MockImplementation:
                        this.ucImpactedSQLGrid1.AddIndexInvolvedColumn(this.IndexInvolvedColumnVisibleIndex);
                        break;
                }
            }
        }
        public void HideIndexInvolvedColumn()
        {
            if (CurrentSet != null)
            {
                switch (CurrentSet.AnalyzeType)
                {
                    case AnalyzeType.All:
                    case AnalyzeType.Advisor:
                    case AnalyzeType.MockImplementation:
                        // The position returned by the removal is kept so the next save restores
                        // the column where it was.
                        this.IndexInvolvedColumnVisibleIndex = this.ucImpactedSQLGrid1.RemoveIndexInvolvedColumn();
                        break;
                }
            }
        }

        private bool IsNavigateColumn(GridColumn gc)
        {
            // Only the SQL name column counts as navigable for clicks, the Space key and drawing.
            return gc == this.ucImpactedSQLGrid1.GrdColSQLName;
        }

        /// <summary>
        /// True when the left button is held and the pointer is over the SQL name column, found by
        /// hit-testing the screen mouse position.
        /// </summary>
        private bool IsMouseClickOnNavigateColumnChangeFocusRow(GridView gv, FocusedRowChangedEventArgs e)
        {
            return (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left && IsNavigateColumn(AIMUtil.HitInfo(gv, Control.MousePosition).Column);
        }


        /// <summary>
        /// The SQL name column is drawn as a navigation cell. Other cells get HighlightText on any
        /// non-white background and black text on white. Non-data rows are left unchanged.
        /// </summary>
        private void GridCustomDrawCell(DevExpressGridView gv, RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                if (IsNavigateColumn(e.Column))
                {
                    SQLWorkloadDraw.DrawNavigateColumn(gv, e);
                }
                else
                {
                    if (e.Appearance.BackColor != System.Drawing.Color.White)
                    {
                        e.Appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
                    }
                    else
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-testing uses the current screen mouse position. Band headers are skipped and
            // every other area updates the cursor for the navigable column.
            GridView gv = sender as GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hittest = AIMUtil.HitInfo(gv, Control.MousePosition);
            if (hittest.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Band)
                DecideCursor(gv.GridControl, IsNavigateColumn(hittest.Column));
        }

        private void gridViewSQL_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The four estimate columns show a comparison bar when both plan-stat statuses are
            // set, an ImprovedPlanStat exists and the value is a double. If either status is None,
            // they show the not-available text aligned left. All other cells get the default
            // colouring.
            WorkloadSQL sql = this.ucImpactedSQLGrid1.GridView.GetRow(e.RowHandle) as WorkloadSQL;
            if (sql != null && (e.Column == this.ucImpactedSQLGrid1.GrdColEstimatedCost
                                || e.Column == this.ucImpactedSQLGrid1.GrdColEstimatedCPU
                                || e.Column == this.ucImpactedSQLGrid1.GrdColEstimatedElapsedTime
                                || e.Column == this.ucImpactedSQLGrid1.GrdColEstimatedIO))
            {
                if (sql.PlanStatStatus != Tuning.SQLWorkload.PlanStatStatus.None && sql.CollectedSQLPlanStatStatus != Tuning.SQLWorkload.PlanStatStatus.None)
                {
                    bool EvenRow = false;
                    // A non-white background is treated as the alternate row for the bar drawing.
                    if (e.Appearance.BackColor != System.Drawing.Color.White)
                    {
                        EvenRow = true;
                    }

                    if (sql != null && sql.ImprovedPlanStat != null && e.CellValue != null && e.CellValue is double)
                    {
                        AIMUtil.ImplementSQLStatisticCompareBar(this.ucImpactedSQLGrid1.GridControl, e, (double)e.CellValue, EvenRow);
                    }
                    else
                    {
                        // Marking the cell handled stops default drawing, so the cell stays empty.
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    e.DisplayText = rcAIM.NotAvailable;
                    GridCustomDrawCell(this.ucImpactedSQLGrid1.GridView, e);
                }
            }
            else
            {
                GridCustomDrawCell(this.ucImpactedSQLGrid1.GridView, e);
            }

            //Here we draw "" for negative number from actualStatList	
            if (e.Column.Tag != null && e.Column.Tag.ToString().Equals(C_SQLStat_ActualStatList))
            {
                if (e.CellValue == null)
                {
                    e.DisplayText = string.Empty;
                }
                else if (DisplayFormat.ParseDouble(e.CellValue.ToString()) < 0)
                {
                    e.DisplayText = string.Empty;
                }
            }
        }

        private void gridViewSQL_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button acts. A click on the SQL name column of a row navigates first,
            // and then the clicked row becomes ChosenSQL for cross highlighting.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hittest = AIMUtil.HitInfo(this.ucImpactedSQLGrid1.GridView, Control.MousePosition);
                if (hittest.InRow)
                {
                    if (hittest.InColumn || this.ucImpactedSQLGrid1.FocusedRowHandle >= 0)
                    {
                        if (CurrentImpact != null && CurrentImpact.SQLs != null)
                        {
                            if (hittest.Column != null && IsNavigateColumn(hittest.Column))
                            {
                                NaviageToSQLDetail(this.ucImpactedSQLGrid1.FocusedRowHandle, hittest.Column);
                            }
                        }
                    }
                }

                if (hittest.InRow || this.ucImpactedSQLGrid1.FocusedRowHandle >= 0)
                {
                    if (CurrentImpact != null && CurrentImpact.SQLs != null && OnCrossHighlight != null)
                    {
                        // The row comes from the hit handle, not the focused one. ChosenIndex is
                        // cleared before the event and the grid is repainted after it.
                        ChosenSQL = ucImpactedSQLGrid1.GetRow(hittest.RowHandle) as WorkloadSQL;
                        if (ChosenSQL != null)
                        {
                            ChosenIndex = null; // ensure single index=>sql highlight only
                            OnCrossHighlight(sender, e);
                            this.ucImpactedSQLGrid1.RefreshData();
                        }
                    }
                }
            }
        }
        
        private void ucImpactedSQLGrid1_OnGridViewKeyUp(object sender, KeyEventArgs e)
        {
            // Space with no modifiers on the SQL name column of a data row opens the SQL, matching
            // a mouse click there.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Space
                && IsNavigateColumn(this.ucImpactedSQLGrid1.GridView.FocusedColumn)
                && this.ucImpactedSQLGrid1.GridView.IsDataRow(this.ucImpactedSQLGrid1.GridView.FocusedRowHandle))
            {
                NaviageToSQLDetail(this.ucImpactedSQLGrid1.GridView.FocusedRowHandle, this.ucImpactedSQLGrid1.GridView.FocusedColumn);
            }
        }

        /// <summary>
        /// ViewDetail on a row with a non-negative handle navigates through the SQL name column.
        /// Any other action name shows a warning that includes the name.
        /// </summary>
        private void gridSQL_QA_FireActionEvent(int aRowHandle, int aColumnIndex, string aAction)
        {
            switch (aAction)
            {
                case "ViewDetail":
                    if (aRowHandle >= 0)
                    {
                        NaviageToSQLDetail(aRowHandle, this.ucImpactedSQLGrid1.GrdColSQLName);
                    }
                    break;
                default:
                    ZenmeMex.MessageBox.ShowMessage.Warning(string.Format(rcAIM.QA_FireActionEvent_Exception, aAction), MessageBoxButtons.OK);
                    break;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Makes the grid run its custom row filter again, which raises CustomRowFilter for each
        /// row.
        /// </summary>
        internal void TriggerCustomRowFilter()
        {
            this.ucImpactedSQLGrid1.TriggerCustomRowFilter();
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the grid to fill the control and wires its row filter event. The remaining grid
        /// events are wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucImpactedSQLGrid1 = new ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid();
            this.SuspendLayout();
            // 
            // ucImpactedSQLGrid1
            // 
            this.ucImpactedSQLGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucImpactedSQLGrid1.EnableFixedRows = false;
            this.ucImpactedSQLGrid1.Location = new System.Drawing.Point(0, 0);
            this.ucImpactedSQLGrid1.Name = "ucImpactedSQLGrid1";
            this.ucImpactedSQLGrid1.Size = new System.Drawing.Size(678, 354);
            this.ucImpactedSQLGrid1.TabIndex = 0;
            this.ucImpactedSQLGrid1.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.ucImpactedSQLGrid1_CustomRowFilter);
            // 
            // ucAIMImpactDetailListOfSQLMidUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Controls.Add(this.ucImpactedSQLGrid1);
            this.Name = "ucAIMImpactDetailListOfSQLMidUI";
            this.Size = new System.Drawing.Size(678, 354);
            this.Load += new System.EventHandler(this.ucAIMImpactDetailSummaryMidUI_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
