/*
 * Shows the detail of one recommended index from an impact analysis in three docked panes: an RTF
 * header describing the index, a grouped grid of the other indexes on the same table, and a grid
 * of the SQLs the index affects, with extra statistic columns that depend on the collect source.
 * Set chooses the impact and index, and LoadContent sends an ID-only request through
 * BaseExecuteUIToUI. The result then goes through ReturnLoadGenIndexDetail in three phases.
 * Summary sets that arrive later through ExecuteInUIFromUserControl can add more SQLs and other
 * indexes. Recommended rows in dtOtherIndexTable are mirrored in FOtherRecommendedIndexList, which
 * navigation uses. Existing rows are read over the set's validation connection, and grid layouts
 * are saved and loaded per collect source.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact {
    public class ucAIMImpactDetailIndexMidUI : AIMImpactDetailMidLvl {
        /// <summary>
        /// gridViewSQL_CustomDrawCell recognizes actual-statistic columns by comparing the column
        /// Tag's string form with this name. CreateAllExtraColumns passes all three list names to
        /// the grid.
        /// </summary>
        private const string C_SQLStat_ActualStatList = "ActualStatList";
        private const string C_SQLStat_SQLInfoList = "SQLInfoList";
        private const string C_SQLStat_SQLKeyList = "SQLKeyList";
        /// <summary>
        /// Each collect source has two grid layout files, a plain one and a multiversion one.
        /// SaveMultiversionLayout and LoadMultiversionLayout choose the pair by source, and
        /// ResetLayout deletes all eight files along with the dock file.
        /// </summary>
        private const string Z_Layout_SQLGrid_PA = "AIMResultIndexSQLGrid_PA_Layout.xml";
        private const string Z_Layout_SQLGrid_PA_Multiversion = "AIMResultIndexSQLGrid_PA_Multiversion.xml";
        private const string Z_Layout_SQLGrid_AWR = "AIMResultIndexSQLGrid_AWR_Layout.xml";
        private const string Z_Layout_SQLGrid_AWR_Multiversion = "AIMResultIndexSQLGrid_AWR_Multiversion.xml";
        private const string Z_Layout_SQLGrid_SQLArea = "AIMResultIndexSQLGrid_SQLArea_Layout.xml";
        private const string Z_Layout_SQLGrid_SQLArea_Multiversion = "AIMResultIndexSQLGrid_SQLArea_Multiversion.xml";
        private const string Z_Layout_SQLGrid_Manual = "AIMResultIndexSQLGrid_Manual_Layout.xml";
        private const string Z_Layout_SQLGrid_Manual_Multiversion = "AIMResultIndexSQLGrid_Manual_Multiversion.xml";
        /// <summary>
        /// Dock layout file written by SaveLayout, read by LoadLayout and deleted by ResetLayout.
        /// It is shared by every collect source.
        /// </summary>
        private const string Z_Layout_Dock = "AIMResultIndexDock.xml";
        /// <summary>
        /// Container that InitializeComponent hands to the dock manager, bar manager and popup
        /// controls. Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the three tool windows. UseCustomFont applies font changes to it, and SaveLayout
        /// and LoadLayout persist its arrangement.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        /// <summary>
        /// tlwTable holds the other-index grid and tlwSQL holds the SQL grid. UpdateDockName
        /// rewrites the titles of both from the current index.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwTable;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwIndex;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQL;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Context menu shared by the SQL grid, attached in the constructor, and used by
        /// gridViewSQL_ShowGridMenu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        /// <summary>
        /// Endisable toggles this panel against pnlConnect. Exactly one of the two is visible after
        /// each Endisable call.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlOtherIndex;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private ZenmeMex.Common.SQLTextEditorCtrl sqlTextEditorFullSQLText;
        /// <summary>
        /// Popup container on the SQL grid's panel that holds the read-only full SQL text editor.
        /// </summary>
        private ZenmeMex.Common.DevExpressPopupContainerControl popupForGrid;
        private DevExpress.XtraEditors.PanelControl pnlConnect;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// Created in the constructor instead of InitializeComponent, so InitializeComponent leaves
        /// this field null until the constructor runs.
        /// </summary>
        private ZenmeMex.Common.DevExpressRichTextEdit edtIndexInformation;
        private ZenmeMex.Common.DevExpressGridView grdViewOtherIndexInformation;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexCategory;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexColumn;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexType;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexTable;
        /// <summary>
        /// Key column whose value AddOtherRecommendedIndex sets to the index ID.
        /// NavigateToOtherIndexDetail reads it back. It is kept out of the customization form.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexID;
        private DevExpress.XtraEditors.PanelControl pnlNoOtherTableIndex;
        private DevExpress.XtraEditors.LabelControl lblNoOtherTableIndex;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexUnique;
        private ZenmeMex.Common.DevExpressGridControl grdOtherIndexInformation;
        /// <summary>
        /// SQL grid bound to CurrentIndex.SQLs by RefreshSQLs. Its extra columns are built from the
        /// first loaded SQL's statistic keys.
        /// </summary>
        private ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid ucImpactedSQLGrid1;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private ZenmeMex.Common.DevExpressRichTextEdit edtConnect;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        /// <summary>
        /// Auto-hide containers, each paired in InitializeComponent with the tab strip panel of the
        /// same number and registered with dockManager1.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer1;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel1;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer2;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel2;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer3;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel3;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer4;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel4;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer5;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel5;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer6;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel6;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer7;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel7;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer8;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel8;
        /// <summary>
        /// Fields are created first, then the designer controls, then the editor and table columns
        /// that depend on them. Event hookups come last.
        /// </summary>
        public ucAIMImpactDetailIndexMidUI() {
            // The table exists before InitializeComponent. Its columns are added further down,
            // before any row can be added.
            dtOtherIndexTable = new System.Data.DataTable();
            FOtherRecommendedIndexList = new ZenmeMex.Oracle.SQLWorkload.RecommendedIndexes();
            InitializeComponent();
            sqlTextEditorFullSQLText.AttachCommonPopup(true);
            // The wrapped grid's view is cast to a DevExpress GridView, so the shared grid menu
            // can be attached with barManager1 and popupMenu1.
            ZenmeMex.Common.TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, ((DevExpress.XtraGrid.Views.Grid.GridView)ucImpactedSQLGrid1.GridView));
            // The index-information editor is built here, after InitializeComponent, and placed
            // into panelControl2 by hand. It has to exist before the font subscription further
            // down, which passes it to CustomFontUtil.Subscribe.
            this.edtIndexInformation = new ZenmeMex.Common.DevExpressRichTextEdit();
            // Added to the panel before its properties are set. DockStyle.Fill makes the panel's
            // layout decide its bounds, so the Location and Size below only apply until docking
            // runs.
            this.panelControl2.Controls.Add(this.edtIndexInformation);
            this.edtIndexInformation.AllowFocus = true;
            this.edtIndexInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtIndexInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtIndexInformation.Location = new System.Drawing.Point(0, 0);
            this.edtIndexInformation.Name = "edtIndexInformation";
            // Read-only, so the header changes only through SetIndexInformation.
            this.edtIndexInformation.ReadOnly = true;
            this.edtIndexInformation.Size = new System.Drawing.Size(538, 235);
            this.edtIndexInformation.TabIndex = 0;
            this.edtIndexInformation.Text = "";
            this.edtIndexInformation.Transparent = true;
            // The column order here is the positional order used by the object arrays in
            // AddOtherRecommendedIndex and ExistingIndex. Adding, removing or reordering a column
            // means changing both of those arrays to match. Each name must also match a FieldName
            // of the other-index grid columns.
            dtOtherIndexTable.Columns.Add("IndexCategory");
            dtOtherIndexTable.Columns.Add("IndexID");
            dtOtherIndexTable.Columns.Add("IndexName");
            dtOtherIndexTable.Columns.Add("IndexTable");
            dtOtherIndexTable.Columns.Add("IndexColumn");
            dtOtherIndexTable.Columns.Add("IndexType");
            dtOtherIndexTable.Columns.Add("Uniqueness");
            // Event wiring and font subscriptions are made only outside the designer, so the
            // designer never runs grid or font handlers.
            if (!DesignMode) {
                // Clearing the set to null removes the extra statistic columns built for the old
                // set.
                OnSetChanging += ucUIAGenDetailIndexMidUI_OnSetChanging;
                // The focused row keeps its highlight, and several rows can be selected at once.
                ucImpactedSQLGrid1.EnableAppearanceFocusedRow = true;
                ucImpactedSQLGrid1.EnableAppearanceHideSelection = true;
                ucImpactedSQLGrid1.MultiSelect = true;
                // Draws the SQL name link, the compare bars and blank negative actual statistics.
                ucImpactedSQLGrid1.OnGridViewCustomDrawCell += gridViewSQL_CustomDrawCell;
                ucImpactedSQLGrid1.OnGridViewMouseUp += gridViewSQL_MouseUp;
                ucImpactedSQLGrid1.OnGridViewKeyUp += ucImpactedSQLGrid1_OnGridViewKeyUp;
                // Lets the wrapped grid ask this control to save the layout file pair for the
                // current collect source.
                ucImpactedSQLGrid1.OnSaveMultiversionLayout += SaveMultiversionLayout;
                // The other-index grid, the header editor and this control itself all follow the
                // data-grid font setting. The control's own entry reaches UseCustomFont, which
                // sets the dock manager font.
                ZenmeMex.Common.CustomFontUtil.Subscribe(ZenmeMex.Common.Business.CustomFontUserType.DataGrid, grdViewOtherIndexInformation);
                ZenmeMex.Common.CustomFontUtil.Subscribe(ZenmeMex.Common.Business.CustomFontUserType.DataGrid, edtIndexInformation);
                ZenmeMex.Common.CustomFontUtil.Subscribe(ZenmeMex.Common.Business.CustomFontUserType.DataGrid, this);
            }
        }
        /// <summary>
        /// Every column was added by name only, so each is string-typed, and values such as the
        /// IndexCategory enum are stored as their string forms. The grid groups by IndexCategory,
        /// sorted descending.
        /// </summary>
        private System.Data.DataTable dtOtherIndexTable;
        /// <summary>
        /// Recommended indexes keyed by ID, filled by AddOtherRecommendedIndex and emptied by
        /// Clear. Navigation looks up indexes here and also passes the whole list as breadcrumb
        /// siblings.
        /// </summary>
        private ZenmeMex.Oracle.SQLWorkload.RecommendedIndexes FOtherRecommendedIndexList;
        /// <summary>
        /// The dock manager font is set only while the control is alive, because a font change can
        /// arrive after the control has been disposed.
        /// </summary>
        public override void UseCustomFont(ZenmeMex.Common.Business.CustomFontUserType type, System.Drawing.Font font) {
            if (!this.IsDisposed) {
                ZenmeMex.Common.CustomFontUtil.SetDockManagerFont(type, font, dockManager1);
            }
        }
        /// <summary>
        /// Runs on both paths. With disposing false, only the unsubscription and the base call take
        /// place.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Unsubscribing before base.Dispose keeps CustomFontUtil from calling UseCustomFont on
            // this control later.
            ZenmeMex.Common.CustomFontUtil.Unsubscribe(this);
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Handles the notifications sent from other controls. Only the two UIToUI actions below
        /// change anything. A CommandReturn is read and ignored, and the method always returns
        /// null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject) {
            object Result = null;
            // An aObject that is not a Set becomes null. HandleLoadingGenSummary then changes
            // nothing, because it checks for a null set.
            Set set = aObject as Set;
            if (aAction is CommandReturn) {
                var command = (aAction as CommandReturn).Command;
            } else if (aAction is UIToUI) {
                UIToUI uiToUI = (UIToUI)aAction;
                switch (uiToUI) {
                    // Removing the extra columns when a new SQL collection starts lets the next
                    // load build them again from the new SQLs' keys.
                    case UIToUI.ClearExtraColumnWhenStartCollectSQL:
                        ClearAllExtraColumns();
                        break;
                    // Summary sets arrive here, for example while the summary is still loading.
                    // They add to what LoadContent already filled.
                    case UIToUI.LoadingImpactSummary:
                        HandleLoadingGenSummary(set);
                        break;
                }
            }
            return Result;
        }
        /// <summary>
        /// Indexes are compared by ID, not by reference, because the index objects in returned sets
        /// are copies. If either side is null, the result is false.
        /// </summary>
        private bool IsCurrentIndex(ZenmeMex.Oracle.SQLWorkload.RecommendedIndex index) {
            // For example, an index with ID "7" in a returned set matches a CurrentIndex with ID
            // "7" even though they are different objects.
            return index != null && CurrentIndex != null && index.ID == CurrentIndex.ID;
        }
        /// <summary>
        /// A summary set is used only when its first impact is the current impact. A set that
        /// carries SQLs only fills the SQL grid. Otherwise its Indexes are used to refresh the
        /// index header and add the other recommended indexes on the same table.
        /// </summary>
        private void HandleLoadingGenSummary(Set aSet) {
            // The set is used only if its first impact is the current impact. A set whose matching
            // impact is not at position 0 is ignored.
            if ((CurrentImpact != null) && (CurrentIndex != null) && (aSet != null) && (aSet.Impacts != null) && (aSet.Impacts.Count > 0) && IsCurrentImpact(aSet.Impacts[0])) {
                // The SQL branch comes first. When the first impact carries SQLs, its Indexes are
                // not read in the same call.
                if (ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].SQLs)) {
                    // The SQL list is created on first use so that Store has a list to add to.
                    CurrentIndex.SQLs = CurrentIndex.SQLs ?? new ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQLs();
                    // Extra grid columns are built from the first SQL alone, on the assumption
                    // that every SQL in the set carries the same statistic keys.
                    HandleCreateAllExtraColumns(aSet.Impacts[0].SQLs[0], CurrentSet.CollectCriteria.Source);
                    foreach (ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL sql in aSet.Impacts[0].SQLs) {
                        // Only SQLs that list the current index among their IndexIDs are kept. The
                        // impact may hold SQLs that belong to other indexes.
                        if (sql.IndexIDs.Contains(((ZenmeMex.Common.UniqueID)CurrentIndex).ID)) {
                            ((ZenmeMex.Common.IListDictionary<ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL>)CurrentIndex.SQLs).Store(sql);
                        }
                    }
                    // RefreshSQLs rebinds the grid to the updated list and refreshes the titles.
                    // Focus is then restored to the row recorded before the last navigation.
                    RefreshSQLs();
                    RestoreFocusFromBreadcrumb(ucImpactedSQLGrid1.GridView);
                } else if (ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].Indexes)) {
                    // Each index in the first impact is checked twice: once to refresh the header
                    // and once for the same-table list.
                    foreach (ZenmeMex.Oracle.SQLWorkload.RecommendedIndex index in aSet.Impacts[0].Indexes) {
                        // The header is rewritten only when the matching index has its columns
                        // loaded. Without columns, ColumnsString would leave the definition empty.
                        if (IsCurrentIndex(index) && ZenmeMex.Common.TCommon.HasElement(index.Columns)) {
                            ZenmeMex.Oracle.SQLWorkload.RecommendedIndex reosavedIndex = index;
                            SetIndexInformation(reosavedIndex.Name, reosavedIndex.TableSchema, reosavedIndex.TableName, reosavedIndex.ColumnsString, reosavedIndex.IndexTypeString);
                            UpdateDockName();
                        }
                        // Indexes on the same table other than the current one are listed as
                        // "other recommended". The ID test keeps the current index out of its own
                        // list.
                        if (index.IsReferenceToSameTable(CurrentIndex) && (index.ID != CurrentIndex.ID)) {
                            // Both the table row and the lookup entry are added here. Clear has to
                            // run before a reload, or the rows are added again.
                            AddOtherRecommendedIndex(index);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// LoadContent calls this in three phases, in a fixed order. TimeConsumingTask binds the
        /// grid to the other-index table. ActionCompleted fills the header, the other indexes and
        /// the SQLs. LoadCompleted adds the indexes that already exist in the database and sizes
        /// the columns.
        /// </summary>
        public void ReturnLoadGenIndexDetail(ZenmeMex.Oracle.Common.ReturnType aReturnType, Set aSet) {
            // Phases are matched by value, so a caller can run just one of them. LoadContent runs
            // all three in order.
            switch (aReturnType) {
                case ZenmeMex.Oracle.Common.ReturnType.TimeConsumingTask:
                    // The table is rebound here because Clear sets the DataSource to null.
                    grdOtherIndexInformation.DataSource = dtOtherIndexTable;
                    break;
                case ZenmeMex.Oracle.Common.ReturnType.ActionCompleted:
                    // The header and same-table list need a current set whose first impact is the
                    // current impact.
                    if (IsCurrent(aSet) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts) && IsCurrentImpact(aSet.Impacts[0])) {
                        // The header is rewritten only when the first returned index is the
                        // current one and its columns are loaded.
                        if (ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].Indexes) && IsCurrentIndex(aSet.Impacts[0].Indexes[0]) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].Indexes[0].Columns)) {
                            ZenmeMex.Oracle.SQLWorkload.RecommendedIndex savedIndex = aSet.Impacts[0].Indexes[0];
                            SetIndexInformation(savedIndex.Name, savedIndex.TableSchema, savedIndex.TableName, savedIndex.ColumnsString, savedIndex.IndexTypeString);
                            UpdateDockName();
                        }
                        // TableIndexes are used only when their schema and table match the current
                        // index. A list for another table is ignored.
                        if (ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].TableIndexes) && (CurrentIndex != null) && (aSet.Impacts[0].TableIndexes.Schema == CurrentIndex.TableSchema) && (aSet.Impacts[0].TableIndexes.Table == CurrentIndex.TableName)) {
                            foreach (ZenmeMex.Oracle.SQLWorkload.RecommendedIndex index in aSet.Impacts[0].TableIndexes) {
                                // The current index can appear in its own table's list, so its ID
                                // is excluded here.
                                if (index.ID != CurrentIndex.ID) {
                                    AddOtherRecommendedIndex(index);
                                }
                            }
                        }
                    }
                    // SQLs are appended only when the returned first index is the current one.
                    // AddRange does not remove duplicates, which is why Set and Clear reset the
                    // list before each load.
                    if (IsCurrent(aSet) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].SQLs) && (CurrentIndex != null) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].Indexes) && IsCurrentIndex(aSet.Impacts[0].Indexes[0])) {
                        CurrentIndex.SQLs = CurrentIndex.SQLs ?? new ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQLs();
                        // Extra columns come from the first SQL, using the current set's collect
                        // source. They are built before the grid is rebound below.
                        HandleCreateAllExtraColumns(aSet.Impacts[0].SQLs[0], CurrentSet.CollectCriteria.Source);
                        CurrentIndex.SQLs.AddRange(aSet.Impacts[0].SQLs);
                        RefreshSQLs();
                        RestoreFocusFromBreadcrumb(ucImpactedSQLGrid1.GridView);
                    }
                    break;
                case ZenmeMex.Oracle.Common.ReturnType.LoadCompleted:
                    // Existing indexes are read only when the loaded first index is still the
                    // current index, so a stale load does not query the database.
                    if (IsCurrent(aSet) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts) && IsCurrentImpact(aSet.Impacts[0]) && ZenmeMex.Common.TCommon.HasElement(aSet.Impacts[0].Indexes) && IsCurrentIndex(aSet.Impacts[0].Indexes[0])) {
                        ExistingIndex();
                    }
                    // Column widths are fitted on every LoadCompleted, even when no existing
                    // indexes were read, so the recommended rows are sized too.
                    BestFitOtherIndexColumns();
                    break;
            }
        }
        /// <summary>
        /// Extra columns are created only while the grid has none, so repeated loads do not
        /// duplicate them. The saved layout is loaded afterwards, so it can include those columns.
        /// </summary>
        private void HandleCreateAllExtraColumns(ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL aSQL, ZenmeMex.SQLWorkload.CollectSource aSource) {
            // NoExtraColumn keeps a second load from adding duplicate columns. A null SQL leaves
            // the grid as it is.
            if (ucImpactedSQLGrid1.NoExtraColumn && (aSQL != null)) {
                CreateAllExtraColumns(aSQL, aSource);
                // Loaded after the columns exist, so saved widths and order for those columns can
                // apply.
                LoadMultiversionLayout();
            }
        }
        /// <summary>
        /// A recommended index adds a row with an empty Uniqueness. The index is also stored in
        /// FOtherRecommendedIndexList, because navigation looks it up there by the ID held in the
        /// hidden IndexID column.
        /// </summary>
        private void AddOtherRecommendedIndex(ZenmeMex.Oracle.SQLWorkload.RecommendedIndex aOtherIndex) {
            // The values follow the table's column order. For example, an index on schema HR,
            // table EMP with ColumnsString "A, B" gets IndexTable "HR.EMP" and IndexColumn "(A,
            // B)".
            dtOtherIndexTable.Rows.Add(new object[] { IndexCategory.OtherRecommended, aOtherIndex.ID, aOtherIndex.Name,
                string.Format("{0}.{1}", aOtherIndex.TableSchema, aOtherIndex.TableName),
                string.Format("({0})",  aOtherIndex.ColumnsString), aOtherIndex.IndexTypeString, string.Empty});
            FOtherRecommendedIndexList.Store(aOtherIndex);
        }
        /// <summary>
        /// Best-fit widths are widened by 10 pixels each. For example, a column fitted to 120
        /// becomes 130, which leaves room beside the text.
        /// </summary>
        private void BestFitOtherIndexColumns() {
            // BestFitColumns sizes every column, hidden ID column included, to its content before
            // the padding is added.
            grdViewOtherIndexInformation.BestFitColumns();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in grdViewOtherIndexInformation.Columns) {
                col.Width = col.Width + 10;
            }
        }
        /// <summary>
        /// When the current set is cleared, the extra columns built for the old set's statistics
        /// are removed.
        /// </summary>
        private void ucUIAGenDetailIndexMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e) {
            // Only a change to no set clears the columns. A switch to another set keeps them, and
            // CurrentSetChanged then loads the layout for the new source.
            if (e.NewSet == null) {
                ClearAllExtraColumns();
            }
        }
        /// <summary>
        /// A new set may come from a different collect source, so the layout saved for that source
        /// is loaded.
        /// </summary>
        protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo) {
            // Base handling runs first. The layout is loaded only for a non-null new set, because
            // clearing is handled in OnSetChanging.
            base.CurrentSetChanged(aChangeInfo);
            if (aChangeInfo.NewSet != null) {
                LoadMultiversionLayout();
            }
        }
        /// <summary>
        /// One extra grid column is created for each key in the three statistic dictionaries of the
        /// sample SQL. The list constant passed with each key tells the grid which dictionary to
        /// read the value from. Its type and display name depend on the collect source.
        /// </summary>
        private void CreateAllExtraColumns(ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL aSQL, ZenmeMex.SQLWorkload.CollectSource aSource) {
            // The same guard as HandleCreateAllExtraColumns, so a direct call also cannot
            // duplicate columns.
            if (ucImpactedSQLGrid1.NoExtraColumn) {
                DevExpress.Data.UnboundColumnType ucType;
                // Actual statistics are read from Total.Keys, the other two lists from their own
                // Keys. A null list adds no columns. For example, Total with keys K1 and K2 plus
                // an SQLInfoList with K3 gives three columns.
                if (aSQL.ActualStatList != null) {
                    foreach (string sValue in aSQL.ActualStatList.Total.Keys) {
                        // The column type comes from the source-specific type of the key,
                        // converted to the matching unbound column type.
                        ucType = ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.GetCorrespondingUnboundedType(ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, sValue));
                        CreateExtraColumn(C_SQLStat_ActualStatList, sValue, ucType, aSource);
                    }
                }
                if (aSQL.SQLInfoList != null) {
                    foreach (string sValue in aSQL.SQLInfoList.Keys) {
                        ucType = ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.GetCorrespondingUnboundedType(ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, sValue));
                        CreateExtraColumn(C_SQLStat_SQLInfoList, sValue, ucType, aSource);
                    }
                }
                if (aSQL.SQLKeyList != null) {
                    foreach (string sValue in aSQL.SQLKeyList.Keys) {
                        ucType = ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.GetCorrespondingUnboundedType(ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, sValue));
                        CreateExtraColumn(C_SQLStat_SQLKeyList, sValue, ucType, aSource);
                    }
                }
            }
        }
        private void CreateExtraColumn(string aSourceList, string aFieldName, DevExpress.Data.UnboundColumnType aColType, ZenmeMex.SQLWorkload.CollectSource aSource) {
            // The same key can have a different caption per collect source. The key itself stays
            // the grid's field name.
            string displaygColname = ZenmeMex.SQLSvr.SQLWorkload.TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(aSource, aFieldName);
            ucImpactedSQLGrid1.CreateExtraColumn(aSourceList, aFieldName, aColType, displaygColname);
        }
        /// <summary>
        /// Reads the indexes that already exist on the current index's table from the validation
        /// connection and adds them to the other-index table as "Existing" rows. It does nothing
        /// unless that connection is open.
        /// </summary>
        private void ExistingIndex() {
            // Refresh repaints the control before the blocking database reads below.
            Refresh();
            string sConn = CurrentSet.ValidateSQLConnProfile;
            if ((CurrentSet != null) && (CurrentIndex != null) && IsConnected(sConn)) {
                // The helper and both result tables sit in using blocks, so they are disposed even
                // if a read throws.
                using (ZenmeMex.Oracle.Common.TScanDBAccessHelper scandbAccessHelper = new ZenmeMex.Oracle.Common.TScanDBAccessHelper(sConn)) {
                    using (System.Data.DataTable dtIndexes = scandbAccessHelper.GetTableAllIndexes(CurrentIndex.TableName, CurrentIndex.TableSchema, null)) {
                        using (System.Data.DataTable dtIndexColumns = scandbAccessHelper.GetTableColumnsOfIndex(CurrentIndex.TableName, CurrentIndex.TableSchema, null)) {
                            // Every index row is matched against every index-column row by owner
                            // and name, so the work grows with the product of the two row counts.
                            for (int i = 0; i < dtIndexes.Rows.Count; i++) {
                                // The owner and name cells are cast straight to string, so both
                                // must hold non-null text.
                                string owner = (string)dtIndexes.Rows[i]["OWNER"];
                                string indexName = (string)dtIndexes.Rows[i]["INDEX_NAME"];
                                // Columns are collected in the order their rows come back from
                                // GetTableColumnsOfIndex. No sorting by position takes place here.
                                System.Collections.Generic.List<string> columnName = new System.Collections.Generic.List<string>();
                                for (int j = 0; j < dtIndexColumns.Rows.Count; j++) {
                                    System.Data.DataRow drIndexColumn = dtIndexColumns.Rows[j];
                                    // object.Equals compares the string with the cell value. A
                                    // DBNull cell never matches.
                                    if (object.Equals(owner, drIndexColumn["INDEX_OWNER"]) && object.Equals(indexName, drIndexColumn["INDEX_NAME"])) {
                                        string tmpColName = (string)drIndexColumn["COLUMN_NAME"];
                                        // Column names that start with "SYS_" are replaced by the
                                        // stored expression at that column position, when one is
                                        // returned. COLUMN_POSITION is read as a decimal and cast
                                        // to int.
                                        if (tmpColName.StartsWith("SYS_")) {
                                            // COLUMN_POSITION arrives as a decimal. A value of 2m
                                            // becomes 2, which selects the second column's
                                            // expression. With no expression row, the generated
                                            // name is kept.
                                            System.Data.DataTable dt = scandbAccessHelper.GetFunctionalIndexExpression(owner, indexName, (int)((decimal)drIndexColumn["COLUMN_POSITION"]));
                                            if ((dt != null) && (dt.Rows.Count > 0)) {
                                                tmpColName = (string)dt.Rows[0]["COLUMN_EXPRESSION"];
                                            }
                                        }
                                        // Any DESCEND value other than "ASC" marks the column as
                                        // descending.
                                        if ((string)dtIndexColumns.Rows[j]["DESCEND"] != "ASC") {
                                            tmpColName = tmpColName + " DESC";
                                        }
                                        columnName.Add(tmpColName);
                                    }
                                }
                                // For existing indexes, the name is also stored as the IndexID,
                                // because they have no recommendation ID. The columns are joined
                                // inside parentheses. For example, A and B descending become "(A,
                                // B DESC)".
                                dtOtherIndexTable.Rows.Add(new object[] { IndexCategory.Existing, indexName, indexName, string.Format("{0}.{1}", owner, dtIndexes.Rows[i]["TABLE_NAME"].ToString()), string.Format("({0})", ZenmeMex.SQLWorkload.SQLWorkloadString.ConcatElement(columnName, ", ")), IndexTypeString(dtIndexes.Rows[i]["INDEX_TYPE"].ToString()), UniquenessString(dtIndexes.Rows[i]["UNIQUENESS"].ToString()) });
                            }
                        }
                    }
                }
                // This call runs only inside the guard. LoadCompleted fits the columns again
                // afterwards anyway.
                BestFitOtherIndexColumns();
            }
        }
        /// <summary>
        /// Any value other than "UNIQUE" or "NONUNIQUE" shows as an empty string.
        /// </summary>
        private string UniquenessString(string s) {
            // For example, "UNIQUE" maps to rcAIM.Unique, while a null or unknown value gives an
            // empty cell.
            switch (s) {
                case "NONUNIQUE":
                    return rcAIM.NonUnique;
                case "UNIQUE":
                    return rcAIM.Unique;
            }
            return "";
        }
        /// <summary>
        /// Function-based types show under their base type's text. Unknown types are shown exactly
        /// as the database returns them.
        /// </summary>
        private string IndexTypeString(string s) {
            // For example, "FUNCTION-BASED BITMAP" shows as rcAIM.Bitmap, and a type such as
            // "CLUSTER" passes through unchanged.
            switch (s) {
                case "NORMAL":
                case "FUNCTION-BASED NORMAL":
                    return rcAIM.Normal;
                case "BITMAP":
                case "FUNCTION-BASED BITMAP":
                    return rcAIM.Bitmap;
                case "DOMAIN":
                case "FUNCTION-BASED DOMAIN":
                    return rcAIM.Domain;
                default:
                    return s;
            }
        }
        /// <summary>
        /// With no current index, the grid is emptied instead of bound to a null list. Dock titles
        /// are refreshed because the SQL count may have changed.
        /// </summary>
        private void RefreshSQLs() {
            if (CurrentIndex != null) {
                ucImpactedSQLGrid1.SetDataSource(CurrentIndex.SQLs);
            } else {
                ucImpactedSQLGrid1.ClearDataSource();
            }
            // The grid refreshes in both branches, so an emptied list is also redrawn.
            ucImpactedSQLGrid1.RefreshDataSource();
            UpdateDockName();
        }
        /// <summary>
        /// Dock titles are changed only when there is a current index. When SQLIDs is empty, the
        /// SQL title is shown without a count.
        /// </summary>
        private void UpdateDockName() {
            // With no current index, both titles keep their previous text.
            if (CurrentIndex != null) {
                tlwTable.Text = string.Format("{0} ({1}.{2})", rcAIM.OtherTableIndexes, CurrentIndex.TableSchema, CurrentIndex.TableName);
                // The count comes from SQLIDs, not from the loaded SQLs list. For example, three
                // IDs fill the format's {0} with 3.
                if (ZenmeMex.SQLWorkload.SQLWorkloadUtil.GetElementCount(CurrentIndex.SQLIDs) > 0) {
                    tlwSQL.Text = string.Format(rcAIM.EstimatedResourceReductionFor0ImpactedSQL, ZenmeMex.SQLWorkload.SQLWorkloadUtil.GetElementCount(CurrentIndex.SQLIDs));
                } else {
                    tlwSQL.Text = rcAIM.EstimatedResourceReduction;
                }
            }
        }
        /// <summary>
        /// The previous index's SQL list is dropped before switching, so the next load does not
        /// append onto stale SQLs. A null aIndex keeps the previous index as current.
        /// </summary>
        public void Set(Impact aImpact, ZenmeMex.Oracle.SQLWorkload.RecommendedIndex aIndex) {
            // Clear empties both grids, the other-index rows and the lookup list before anything
            // else changes.
            Clear();
            CurrentImpact = aImpact;
            if (CurrentIndex != null) {
                // This runs before CurrentIndex is replaced, so it drops the previous index's SQL
                // list.
                CurrentIndex.SQLs = null;
            }
            ucImpactedSQLGrid1.ClearDataSource();
            ucImpactedSQLGrid1.RefreshDataSource();
            // Passing null keeps the previous index, but its SQL list was dropped above, so
            // LoadContent has to reload it.
            CurrentIndex = aIndex ?? CurrentIndex;
        }
        /// <summary>
        /// Loads the detail for the current index only. An ID-only copy of the set, with one impact
        /// and one index, limits the request to that index.
        /// </summary>
        public void LoadContent() {
            // Runs even with no current index, so the panes end up empty.
            Clear();
            if (CurrentIndex != null) {
                // The ID copies carry only identity. The request asks for the one impact and
                // index, and the results come back from the handler.
                Set loadSet = CurrentSet.IDCopy();
                Impact impact = CurrentImpact.IDCopy();
                ZenmeMex.Oracle.SQLWorkload.RecommendedIndex index = CurrentIndex.IDCopy();
                loadSet.Impacts = new Impacts();
                loadSet.Impacts.Add(impact);
                impact.Indexes = new ZenmeMex.Oracle.SQLWorkload.RecommendedIndexes();
                impact.Indexes.Add(index);
                // Paired with EndLoadingMainList in the finally block, so a failing request or
                // phase still ends the loading state.
                BeginLoadingMainList();
                try {
                    // The handler's result must be an Impact. Any other type makes this cast
                    // throw.
                    Impact impactResult = (Impact)BaseExecuteUIToUI(UIToUI.LoadImpactIndexDetail, AIMControl.ImpactDetailSummary, loadSet);
                    // The returned impact replaces the request copy, so the three phases below
                    // read the loaded data.
                    loadSet.Impacts.Clear();
                    loadSet.Impacts.Add(impactResult);
                    // The phase order matters. The table must be bound before rows are added, and
                    // existing indexes are added after the recommended ones.
                    ReturnLoadGenIndexDetail(ZenmeMex.Oracle.Common.ReturnType.TimeConsumingTask, loadSet);
                    ReturnLoadGenIndexDetail(ZenmeMex.Oracle.Common.ReturnType.ActionCompleted, loadSet);
                    ReturnLoadGenIndexDetail(ZenmeMex.Oracle.Common.ReturnType.LoadCompleted, loadSet);
                } finally {
                    EndLoadingMainList();
                }
            }
            // Endisable runs even when there is no current index, so the panels match the emptied
            // state.
            Endisable();
        }
        /// <summary>
        /// Saves the dock arrangement, then the grid layout pair for the current collect source.
        /// </summary>
        public void SaveLayout() {
            ZenmeMex.Common.SaveLoadLayout.SaveDockManager(dockManager1, Z_Layout_Dock);
            SaveMultiversionLayout();
        }
        /// <summary>
        /// UpdateDockName runs last, so the titles show the current index after the dock layout has
        /// been applied.
        /// </summary>
        public void LoadLayout() {
            ZenmeMex.Common.SaveLoadLayout.LoadDockManager(ZenmeMex.Oracle.Common.TOracleCommon.rsLayoutsRM, dockManager1, Z_Layout_Dock);
            LoadMultiversionLayout();
            UpdateDockName();
        }
        /// <summary>
        /// Deletes the dock layout and the SQL grid layouts for every collect source, each with its
        /// multiversion file.
        /// </summary>
        public static void ResetLayout() {
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_Dock);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_AWR);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_AWR_Multiversion);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_PA);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_PA_Multiversion);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_SQLArea);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_SQLArea_Multiversion);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_Manual);
            ZenmeMex.Common.SaveLoadLayout.DeleteLayout(Z_Layout_SQLGrid_Manual_Multiversion);
        }
        /// <summary>
        /// Each collect source keeps its own pair of grid layout files, because the extra columns
        /// differ by source. Any other source, or a set without criteria, saves nothing.
        /// </summary>
        public void SaveMultiversionLayout() {
            // Only the four listed sources have files. Other sources fall through the switch.
            if ((CurrentSet != null) && (CurrentSet.CollectCriteria != null)) {
                switch (CurrentSet.CollectCriteria.Source) {
                    case ZenmeMex.SQLWorkload.CollectSource.AWR:
                        ZenmeMex.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_AWR, Z_Layout_SQLGrid_AWR_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.PA:
                        ZenmeMex.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_PA, Z_Layout_SQLGrid_PA_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.SQLArea:
                        ZenmeMex.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_SQLArea, Z_Layout_SQLGrid_SQLArea_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.Manual:
                        ZenmeMex.Common.SaveLoadLayout.SaveGridViewAndMultiversionLayout(ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_Manual, Z_Layout_SQLGrid_Manual_Multiversion);
                        break;
                }
            }
        }
        /// <summary>
        /// This mirrors SaveMultiversionLayout. The layout files are loaded from rsLayoutsRM, with
        /// the same per-source file pairs.
        /// </summary>
        public void LoadMultiversionLayout() {
            // Called after the extra columns exist and on every set change.
            if ((CurrentSet != null) && (CurrentSet.CollectCriteria != null)) {
                switch (CurrentSet.CollectCriteria.Source) {
                    case ZenmeMex.SQLWorkload.CollectSource.AWR:
                        ZenmeMex.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(ZenmeMex.Oracle.Common.TOracleCommon.rsLayoutsRM, ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_AWR, Z_Layout_SQLGrid_AWR_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.PA:
                        ZenmeMex.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(ZenmeMex.Oracle.Common.TOracleCommon.rsLayoutsRM, ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_PA, Z_Layout_SQLGrid_PA_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.SQLArea:
                        ZenmeMex.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(ZenmeMex.Oracle.Common.TOracleCommon.rsLayoutsRM, ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_SQLArea, Z_Layout_SQLGrid_SQLArea_Multiversion);
                        break;
                    case ZenmeMex.SQLWorkload.CollectSource.Manual:
                        ZenmeMex.Common.SaveLoadLayout.LoadGridViewAndMultiversionLayout(ZenmeMex.Oracle.Common.TOracleCommon.rsLayoutsRM, ucImpactedSQLGrid1.GridView, Z_Layout_SQLGrid_Manual, Z_Layout_SQLGrid_Manual_Multiversion);
                        break;
                }
            }
        }
        /// <summary>
        /// The DataSource is unbound before the rows are cleared. The recommended-index lookup is
        /// emptied with the rows, so stale IDs cannot be navigated.
        /// </summary>
        public void Clear() {
            ucImpactedSQLGrid1.ClearDataSource();
            ucImpactedSQLGrid1.RefreshDataSource();
            // The grid is unbound before its rows are cleared. ReturnLoadGenIndexDetail binds it
            // again in the TimeConsumingTask phase.
            grdOtherIndexInformation.DataSource = null;
            dtOtherIndexTable.Rows.Clear();
            FOtherRecommendedIndexList.Clear();
        }
        /// <summary>
        /// Clears the wrapped grid's extra columns.
        /// </summary>
        private void ClearAllExtraColumns() {
            ucImpactedSQLGrid1.ClearAllExtraColumns();
        }
        /// <summary>
        /// Draws the navigation link on the SQL name column. It draws compare bars on the estimated
        /// cost, CPU, elapsed and I/O columns, and blanks negative actual statistics.
        /// </summary>
        private void gridViewSQL_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // The row is null for group rows or for rows that are not WorkloadSQL. The bar check
            // below handles a null row.
            ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL workLoadSQL = ucImpactedSQLGrid1.GridView.GetRow(e.RowHandle) as ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL;
            // After the link is drawn the method continues, so the checks below still run for this
            // column.
            if (IsNavigateColumn(e.Column)) {
                ZenmeMex.SQLWorkload.SQLWorkloadDraw.DrawNavigateColumn(ucImpactedSQLGrid1.GridView, e);
            }
            if (e.Column == ucImpactedSQLGrid1.GrdColEstimatedCost || e.Column == ucImpactedSQLGrid1.GrdColEstimatedCPU ||
                e.Column == ucImpactedSQLGrid1.GrdColEstimatedElapsedTime || e.Column == ucImpactedSQLGrid1.GrdColEstimatedIO) {
                // A bar is drawn only for a double value on a SQL that has improved-plan
                // statistics. In every other case Handled is set, so nothing is drawn in that
                // cell.
                if ((workLoadSQL != null) && (workLoadSQL.ImprovedPlanStat != null) && (e.CellValue != null) && (e.CellValue is double)) {
                    AIMUtil.ImplementSQLStatisticCompareBar(ucImpactedSQLGrid1.GridControl, e, (double)e.CellValue, e.RowHandle == ucImpactedSQLGrid1.FocusedRowHandle);
                } else {
                    e.Handled = true;
                }
            }
            // A missing or negative value in an ActualStatList column is shown as blank text.
            if (e.Column.Tag != null && (e.Column.Tag).ToString().Equals(C_SQLStat_ActualStatList)) {
                if (e.CellValue == null) {
                    e.DisplayText = string.Empty;
                    return;
                } else {
                    // The display text is parsed rather than the raw value. For example, -1
                    // becomes blank while 0 still shows.
                    if (ZenmeMex.Common.DisplayFormat.ParseDouble(e.CellValue.ToString()) < 0) {
                        e.DisplayText = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Only the SQL name column counts as the link column for drawing, clicking and keyboard
        /// navigation.
        /// </summary>
        private bool IsNavigateColumn(DevExpress.XtraGrid.Columns.GridColumn gc) {
            return (gc == ucImpactedSQLGrid1.GrdColSQLName);
        }
        /// <summary>
        /// A left click on a data row navigates, but NavigateToSQLDetail acts only when the click
        /// is on the SQL name column.
        /// </summary>
        private void gridViewSQL_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                // Hit testing uses the screen mouse position, not the event's client coordinates.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitinfo = AIMUtil.HitInfo(ucImpactedSQLGrid1.GridView, System.Windows.Forms.Control.MousePosition);
                if (hitinfo.InRow) {
                    NavigateToSQLDetail(hitinfo.RowHandle, hitinfo.Column);
                }
            }
        }
        /// <summary>
        /// Space on the SQL name of a data row opens the SQL, the same as a click. Group rows are
        /// excluded by IsDataRow.
        /// </summary>
        private void ucImpactedSQLGrid1_OnGridViewKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            // All four conditions must hold. For example, Ctrl+Space or Space on another column
            // does nothing.
            if ((e.Modifiers == System.Windows.Forms.Keys.None) && (e.KeyCode == System.Windows.Forms.Keys.Space) && (IsNavigateColumn(ucImpactedSQLGrid1.GridView.FocusedColumn)) && (ucImpactedSQLGrid1.GridView.IsDataRow(ucImpactedSQLGrid1.GridView.FocusedRowHandle))) {
                NavigateToSQLDetail(ucImpactedSQLGrid1.GridView.FocusedRowHandle, ucImpactedSQLGrid1.GridView.FocusedColumn);
            }
        }
        private void NavigateToSQLDetail(int aRowHandle, DevExpress.XtraGrid.Columns.GridColumn aColumn) {
            // The row is fetched before the column check. It is used only when the check passes.
            ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL workLoadSQL = ucImpactedSQLGrid1.GetRow(aRowHandle) as ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL;
            // The focus is recorded in the current breadcrumb before navigating, so
            // RestoreFocusFromBreadcrumb can select the row again on return.
            if (IsNavigateColumn(aColumn) && CurrentIndex != null) {
                UpdateFocusToCurrentBreadcrumb(ucImpactedSQLGrid1.GridView);
                // SQLs that failed to execute on the workload database open the execution-failed
                // view. All other SQLs open the SQL detail for the index.
                BreadcrumbNavigate(workLoadSQL.CollectedSQLName, new BreadcrumbTag((workLoadSQL.AffectedSQLStatus == ZenmeMex.SQLSvr.SQLWorkload.AffectedSQLStatus.ExecutionFailuredOnWorkloadDB) ? AIMControl.AIMResultSummarySQLExecutionFailedView : AIMControl.ImpactDetailSQLDetailForIndex, workLoadSQL, BreadCrumbItemSourceType.SQL), new ZenmeMex.Common.BreadCrumbItemCollection(), true);
            }
        }
        /// <summary>
        /// Existing indexes are read only after the connection check succeeds. Endisable then hides
        /// the connect panel.
        /// </summary>
        private void ConnectToDatabase() {
            // CheckConnection tries the set's validation profile. On failure nothing is read, and
            // the connect panel stays.
            if (CheckConnection(CurrentSet.ValidateSQLConnProfile)) {
                ExistingIndex();
                Endisable();
            }
        }
        /// <summary>
        /// Does the same work as ConnectToDatabase, then marks the link event handled.
        /// </summary>
        private void hypConnect_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            if (CheckConnection(CurrentSet.ValidateSQLConnProfile)) {
                ExistingIndex();
                Endisable();
            }
            // The link event is marked handled whether or not the connection succeeded.
            e.Handled = true;
        }
        /// <summary>
        /// The arguments fill the RTF placeholders 0 to 4: index name, schema, table, columns and
        /// type. The type appears on its own line before schema.table, and the columns are shown
        /// indented and in parentheses.
        /// </summary>
        private void SetIndexInformation(string aIndexName, string aTableSchema, string aTableName, string aIndexColumnString, string aIndexTypeString) {
            // The old RTF is cleared first, so the new header replaces it instead of being added
            // to it.
            edtIndexInformation.ClearWithRtf();
            edtIndexInformation.RtfFormatWithLinkSupportUnicode(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red31\green73\blue125;\red84\green141\blue226;}\viewkind4\uc1\pard\sa50\cf1\f0\fs16\{0\}\par\{4\}\b\par\b0\{1\}.\b\{2\}\b0\par\pard\li270\sa50 (\cf2\b\{3\}\cf1\b0 )\par}", aIndexName, aTableSchema, aTableName, aIndexColumnString, aIndexTypeString);
        }
        private void grdViewOtherIndexInformation_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            // Non-group rows carry no GridGroupRowInfo and keep their default drawing.
            if (info == null) {
                return;
            }
            // Group rows get localized captions by matching the category's string form, because
            // the table stores the enum value.
            if (info.Column == grdColIndexCategory) {
                // For example, a group value "OtherRecommended" shows
                // rcAIM.OtherRecommendedIndexes. Any other value keeps the default group text.
                if ((info.EditValue).ToString() == IndexCategory.OtherRecommended.ToString()) {
                    info.GroupText = rcAIM.OtherRecommendedIndexes;
                } else if ((info.EditValue).ToString() == IndexCategory.Existing.ToString()) {
                    info.GroupText = rcAIM.Existing;
                }
            }
        }
        /// <summary>
        /// The connect panel replaces the index list only when the set has a validation profile
        /// that is not connected. The "no other index" panel shows when the table has no rows.
        /// </summary>
        public override void Endisable() {
            // For example, a set with an empty profile never shows the connect panel, even when
            // nothing is connected.
            bool showConnectPanel = (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile) && !IsConnected(CurrentSet.ValidateSQLConnProfile));
            pnlConnect.Visible = showConnectPanel;
            pnlOtherIndex.Visible = !showConnectPanel;
            // With no rows, the grid is hidden and the "no other index" label is shown in its
            // place.
            if (dtOtherIndexTable.Rows.Count == 0) {
                pnlNoOtherTableIndex.Visible = true;
                grdOtherIndexInformation.Visible = false;
            } else {
                pnlNoOtherTableIndex.Visible = false;
                grdOtherIndexInformation.Visible = true;
            }
            // The link text is rebuilt on every call. Its target is empty, and clicks reach
            // edtConnect_LinkClicked.
            edtConnect.RtfFormatWithLink(ZenmeMex.Common.RTF.WrapInHeader(rcAIM.Click0ToViewExistingIndexes), new object[] {
                new ZenmeMex.Common.RichEditLink(rcAIM.Here, "")});
        }
        private void gridViewSQL_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
            // Shows the shared grid menu at the current screen mouse position.
            ZenmeMex.Common.TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, System.Windows.Forms.Control.MousePosition, false, false);
        }
        private void grdViewOtherIndexInformation_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitinfo = AIMUtil.HitInfo(grdViewOtherIndexInformation, System.Windows.Forms.Control.MousePosition);
                if (hitinfo.InRow) {
                    // Only clicks on the index name cell navigate. Other cells of the same row do
                    // nothing.
                    if (hitinfo.Column == grdColIndexName) {
                        NavigateToOtherIndexDetail(hitinfo.RowHandle);
                    }
                }
            }
        }
        private void grdViewOtherIndexInformation_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Keyboard counterpart of the mouse handler. Space with no modifiers on a data row's
            // name cell navigates.
            if ((e.Modifiers == System.Windows.Forms.Keys.None) && (e.KeyCode == System.Windows.Forms.Keys.Space) && (grdViewOtherIndexInformation.FocusedColumn == grdColIndexName) && (grdViewOtherIndexInformation.IsDataRow(grdViewOtherIndexInformation.FocusedRowHandle))) {
                NavigateToOtherIndexDetail(grdViewOtherIndexInformation.FocusedRowHandle);
            }
        }
        /// <summary>
        /// Only "other recommended" rows navigate. Existing indexes have no detail view, so those
        /// rows do nothing.
        /// </summary>
        private void NavigateToOtherIndexDetail(int aRowHandle) {
            // The category is read back as stored in the table and compared by its string form
            // below.
            object indexCategory = grdViewOtherIndexInformation.GetRowCellValue(aRowHandle, grdColIndexCategory);
            if (indexCategory != null) {
                if (indexCategory.ToString() == IndexCategory.OtherRecommended.ToString()) {
                    UpdateFocusToCurrentBreadcrumb(grdViewOtherIndexInformation);
                    // The new instance is replaced by TryGetValue's out value before use.
                    ZenmeMex.Oracle.SQLWorkload.RecommendedIndex index = new ZenmeMex.Oracle.SQLWorkload.RecommendedIndex();
                    object indexID = grdViewOtherIndexInformation.GetRowCellValue(aRowHandle, grdColIndexID);
                    // The hidden IndexID value is the key into FOtherRecommendedIndexList, which
                    // AddOtherRecommendedIndex filled.
                    FOtherRecommendedIndexList.TryGetValue(indexID.ToString(), out index);
                    // The other recommended indexes are passed as breadcrumb siblings, so the user
                    // can move between them.
                    BreadcrumbNavigate(index.Name, new BreadcrumbTag(AIMControl.ImpactDetailIndex, index, BreadCrumbItemSourceType.OtherRecommandedIndex), ToSiblings(FOtherRecommendedIndexList), true);
                }
            }
        }
        /// <summary>
        /// Group rows can never collapse, so both categories stay expanded.
        /// </summary>
        private void grdViewOtherIndexInformation_GroupRowCollapsing(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e) {
            // Matches the designer setting that hides the expand and collapse buttons.
            e.Allow = false;
        }
        /// <summary>
        /// With no current index, an empty SQL list is used, so the breadcrumb gets an empty
        /// collection rather than null.
        /// </summary>
        public override ZenmeMex.Common.BreadCrumbItemCollection GetMainListForBreadCrumb() {
            // The siblings come from the current index's loaded SQLs and are marked with the
            // Normal outcome.
            return ToSiblings(ImpactSQLOutcome.Normal, CurrentIndex != null ? CurrentIndex.SQLs : new ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQLs());
        }
        /// <summary>
        /// Index names are drawn as links on every row that is not an existing index, matching what
        /// NavigateToOtherIndexDetail accepts.
        /// </summary>
        private void grdViewOtherIndexInformation_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.Column == this.grdColIndexName) {
                // The category is read by field name. On a group row it can be null, in which case
                // no link is drawn.
                object indexCategory = grdViewOtherIndexInformation.GetRowCellValue(e.RowHandle, "IndexCategory");
                if (indexCategory != null) {
                    if (!indexCategory.ToString().Equals(IndexCategory.Existing.ToString())) {
                        ZenmeMex.SQLWorkload.SQLWorkloadDraw.DrawNavigateColumn(grdViewOtherIndexInformation, e);
                    }
                }
            }
        }
        /// <summary>
        /// The link cursor is shown only over the name cell of a non-existing row. Group rows are
        /// excluded.
        /// </summary>
        private void grdViewOtherIndexInformation_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = AIMUtil.HitInfo(sender as DevExpress.XtraGrid.Views.Grid.GridView, System.Windows.Forms.Control.MousePosition);
            if ((hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.GroupRow) && (hitInfo.Column == this.grdColIndexName)) {
                // string.Equals(object) is true only for a string cell with the same text, so an
                // Existing row shows the normal cursor and any other row shows the link cursor.
                DecideCursor(grdViewOtherIndexInformation.GridControl, !IndexCategory.Existing.ToString().Equals(grdViewOtherIndexInformation.GetRowCellValue(hitInfo.RowHandle, "IndexCategory")));
            } else {
                DecideCursor(grdViewOtherIndexInformation.GridControl, false);
            }
        }
        private void grdViewOtherIndexInformation_MouseLeave(object sender, System.EventArgs e) {
            // The cursor is reset when the mouse leaves, so the link cursor does not stay on the
            // grid.
            DecideCursor(grdViewOtherIndexInformation.GridControl, false);
        }
        /// <summary>
        /// Group rows are 28 pixels high. Data rows keep the default height.
        /// </summary>
        private void grdViewOtherIndexInformation_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e) {
            // Data rows are left unchanged and keep the height the grid calculates.
            if (grdViewOtherIndexInformation.IsGroupRow(e.RowHandle)) {
                e.RowHeight = 28;
            }
        }
        /// <summary>
        /// Only "ViewDetail" is supported. Negative row handles, which are group rows, are ignored,
        /// and any other action shows a warning.
        /// </summary>
        private void gridSQL_QA_FireActionEvent(int aRowHandle, int aColumnIndex, string aAction) {
            // Action names are matched exactly and case-sensitively. An unknown name is added to
            // the end of the warning text.
            switch (aAction) {
                case "ViewDetail":
                    if (aRowHandle >= 0) {
                        NavigateToSQLDetail(aRowHandle, ucImpactedSQLGrid1.GrdColSQLName);
                    }
                    break;
                default:
                    ZenmeMex.MessageBox.ShowMessage.Warning(rcAIM.GridSQL_QA_FireActionEventDidnotSupportAction + aAction, System.Windows.Forms.MessageBoxButtons.OK);
                    break;
            }
        }
        /// <summary>
        /// This mirrors the SQL grid handler for the other-index grid.
        /// </summary>
        private void grdOtherIndexInformation_QA_FireActionEvent(int aRowHandle, int aColumnIndex, string aAction) {
            // Same pattern as gridSQL_QA_FireActionEvent, but it navigates to another index.
            switch (aAction) {
                case "ViewDetail":
                    if (aRowHandle >= 0) {
                        NavigateToOtherIndexDetail(aRowHandle);
                    }
                    break;
                default:
                    ZenmeMex.MessageBox.ShowMessage.Warning(rcAIM.GrdOtherIndexInformation_QA_FireActionEventDidnotSupportAction + aAction, System.Windows.Forms.MessageBoxButtons.OK);
                    break;
            }
        }
        /// <summary>
        /// Clicking the link in the connect text starts the connection.
        /// </summary>
        private void edtConnect_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e) {
            ConnectToDatabase();
        }
        /// <summary>
        /// Space in the connect text starts the connection, the same as clicking the link.
        /// </summary>
        private void edtConnect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // KeyData includes modifiers, so Shift+Space or Ctrl+Space does not connect.
            if (e.KeyData == System.Windows.Forms.Keys.Space) {
                ConnectToDatabase();
            }
        }
        /// <summary>
        /// Creates and lays out the designer controls between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout, and wires the other-index grid, QA and connect-editor events. The
        /// header editor is created by the constructor instead.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenmeMex.Oracle.AnalyzeImpact.ucAIMImpactDetailIndexMidUI));
            dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(components);
            tlwSQL = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ucImpactedSQLGrid1 = new ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid();
            popupForGrid = new ZenmeMex.Common.DevExpressPopupContainerControl(components);
            sqlTextEditorFullSQLText = new ZenmeMex.Common.SQLTextEditorCtrl();
            tlwTable = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            panelControl5 = new DevExpress.XtraEditors.PanelControl();
            baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            pnlOtherIndex = new DevExpress.XtraEditors.PanelControl();
            pnlNoOtherTableIndex = new DevExpress.XtraEditors.PanelControl();
            lblNoOtherTableIndex = new DevExpress.XtraEditors.LabelControl();
            grdOtherIndexInformation = new ZenmeMex.Common.DevExpressGridControl();
            grdViewOtherIndexInformation = new ZenmeMex.Common.DevExpressGridView();
            grdColIndexCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexName = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexTable = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexType = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexID = new DevExpress.XtraGrid.Columns.GridColumn();
            grdColIndexUnique = new DevExpress.XtraGrid.Columns.GridColumn();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            pnlConnect = new DevExpress.XtraEditors.PanelControl();
            edtConnect = new ZenmeMex.Common.DevExpressRichTextEdit();
            tlwIndex = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            autoHideTabStripPanel1 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer1 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel2 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer2 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel3 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer3 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel4 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer4 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel5 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer5 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel6 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer6 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel7 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer7 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            autoHideTabStripPanel8 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            autoHideContainer8 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            ( (System.ComponentModel.ISupportInitialize)( this.dockManager1 ) ).BeginInit();
            this.tlwSQL.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).BeginInit();
            this.panelControl1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.popupForGrid ) ).BeginInit();
            this.popupForGrid.SuspendLayout();
            this.tlwTable.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl5 ) ).BeginInit();
            this.panelControl5.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pnlOtherIndex ) ).BeginInit();
            this.pnlOtherIndex.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pnlNoOtherTableIndex ) ).BeginInit();
            this.pnlNoOtherTableIndex.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.grdOtherIndexInformation ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdViewOtherIndexInformation ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pnlConnect ) ).BeginInit();
            this.pnlConnect.SuspendLayout();
            this.tlwIndex.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.popupMenu1 ) ).BeginInit();
            this.toolWindowContainer3.SuspendLayout();
            this.toolWindowContainer2.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.MdiArrangeWindows;
            this.dockManager1.HostContainerControl = this;
            // 
            // tlwSQL
            // 
            this.tlwSQL.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQL.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQL.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.tlwSQL, "tlwSQL");
            this.tlwSQL.DockedSize = new System.Drawing.Size(200, 298);
            this.tlwSQL.DockManager = this.dockManager1;
            this.tlwSQL.Key = "Grid";
            this.tlwSQL.Name = "tlwSQL";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("panelControl1.Appearance.BackColor") ) );
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucImpactedSQLGrid1);
            this.panelControl1.Controls.Add(this.popupForGrid);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // ucImpactedSQLGrid1
            // 
            resources.ApplyResources(this.ucImpactedSQLGrid1, "ucImpactedSQLGrid1");
            this.ucImpactedSQLGrid1.EnableFixedRows = false;
            this.ucImpactedSQLGrid1.Name = "ucImpactedSQLGrid1";
            // 
            // popupForGrid
            // 
            this.popupForGrid.Controls.Add(this.sqlTextEditorFullSQLText);
            resources.ApplyResources(this.popupForGrid, "popupForGrid");
            this.popupForGrid.Name = "popupForGrid";
            // 
            // sqlTextEditorFullSQLText
            // 
            resources.ApplyResources(this.sqlTextEditorFullSQLText, "sqlTextEditorFullSQLText");
            this.sqlTextEditorFullSQLText.Modified = false;
            this.sqlTextEditorFullSQLText.Name = "sqlTextEditorFullSQLText";
            this.sqlTextEditorFullSQLText.ReadOnly = true;
            this.sqlTextEditorFullSQLText.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorFullSQLText.ShowOptimizeBatchMenuItem = false;
            this.sqlTextEditorFullSQLText.ShowOptimizeGroupMenuItem = false;
            this.sqlTextEditorFullSQLText.ShowOptimizeInQueueBtn = false;
            this.sqlTextEditorFullSQLText.ShowOptimizeInSQLabBtn = false;
            this.sqlTextEditorFullSQLText.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorFullSQLText.ShowToolBar = true;
            this.sqlTextEditorFullSQLText.SQLText = "";
            // 
            // tlwTable
            // 
            this.tlwTable.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwTable.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwTable.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.tlwTable, "tlwTable");
            this.tlwTable.DockedSize = new System.Drawing.Size(773, 576);
            this.tlwTable.DockManager = this.dockManager1;
            this.tlwTable.Key = "OtherIndex";
            this.tlwTable.Name = "tlwTable";
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("panelControl5.Appearance.BackColor") ) );
            this.panelControl5.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.baseTableLayoutPanel1);
            this.panelControl5.Name = "panelControl5";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.pnlOtherIndex, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.pnlConnect, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // pnlOtherIndex
            // 
            resources.ApplyResources(this.pnlOtherIndex, "pnlOtherIndex");
            this.pnlOtherIndex.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("pnlOtherIndex.Appearance.BackColor") ) );
            this.pnlOtherIndex.Appearance.Options.UseBackColor = true;
            this.pnlOtherIndex.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOtherIndex.Controls.Add(this.pnlNoOtherTableIndex);
            this.pnlOtherIndex.Controls.Add(this.grdOtherIndexInformation);
            this.pnlOtherIndex.Name = "pnlOtherIndex";
            // 
            // pnlNoOtherTableIndex
            // 
            this.pnlNoOtherTableIndex.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("pnlNoOtherTableIndex.Appearance.BackColor") ) );
            this.pnlNoOtherTableIndex.Appearance.Options.UseBackColor = true;
            this.pnlNoOtherTableIndex.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNoOtherTableIndex.Controls.Add(this.lblNoOtherTableIndex);
            resources.ApplyResources(this.pnlNoOtherTableIndex, "pnlNoOtherTableIndex");
            this.pnlNoOtherTableIndex.Name = "pnlNoOtherTableIndex";
            // 
            // lblNoOtherTableIndex
            // 
            this.lblNoOtherTableIndex.Appearance.Font = ( (System.Drawing.Font)( resources.GetObject("lblNoOtherTableIndex.Appearance.Font") ) );
            this.lblNoOtherTableIndex.Appearance.ForeColor = ( (System.Drawing.Color)( resources.GetObject("lblNoOtherTableIndex.Appearance.ForeColor") ) );
            resources.ApplyResources(this.lblNoOtherTableIndex, "lblNoOtherTableIndex");
            this.lblNoOtherTableIndex.Name = "lblNoOtherTableIndex";
            // 
            // grdOtherIndexInformation
            // 
            resources.ApplyResources(this.grdOtherIndexInformation, "grdOtherIndexInformation");
            this.grdOtherIndexInformation.MainView = this.grdViewOtherIndexInformation;
            this.grdOtherIndexInformation.MenuManager = this.barManager1;
            this.grdOtherIndexInformation.Name = "grdOtherIndexInformation";
            this.grdOtherIndexInformation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
					this.grdViewOtherIndexInformation});
            this.grdOtherIndexInformation.QA_FireActionEvent += grdOtherIndexInformation_QA_FireActionEvent;
            // 
            // grdViewOtherIndexInformation
            // 
            this.grdViewOtherIndexInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewOtherIndexInformation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
					this.grdColIndexCategory, this.grdColIndexName, this.grdColIndexTable, this.grdColIndexColumn, this.grdColIndexType, this.grdColIndexID, this.grdColIndexUnique});
            this.grdViewOtherIndexInformation.GridControl = this.grdOtherIndexInformation;
            this.grdViewOtherIndexInformation.GroupCount = 1;
            this.grdViewOtherIndexInformation.Name = "grdViewOtherIndexInformation";
            this.grdViewOtherIndexInformation.OptionsBehavior.AutoExpandAllGroups = true;
            this.grdViewOtherIndexInformation.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewOtherIndexInformation.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.grdViewOtherIndexInformation.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.grdViewOtherIndexInformation.OptionsView.ShowColumnHeaders = false;
            this.grdViewOtherIndexInformation.OptionsView.ShowGroupedColumns = true;
            this.grdViewOtherIndexInformation.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewOtherIndexInformation.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewOtherIndexInformation.OptionsView.ShowIndicator = false;
            this.grdViewOtherIndexInformation.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewOtherIndexInformation.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
					new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.grdColIndexCategory, DevExpress.Data.ColumnSortOrder.Descending)});
            this.grdViewOtherIndexInformation.CustomDrawCell += grdViewOtherIndexInformation_CustomDrawCell;
            this.grdViewOtherIndexInformation.CustomDrawGroupRow += grdViewOtherIndexInformation_CustomDrawGroupRow;
            this.grdViewOtherIndexInformation.CalcRowHeight += grdViewOtherIndexInformation_CalcRowHeight;
            this.grdViewOtherIndexInformation.GroupRowCollapsing += grdViewOtherIndexInformation_GroupRowCollapsing;
            this.grdViewOtherIndexInformation.MouseUp += grdViewOtherIndexInformation_MouseUp;
            this.grdViewOtherIndexInformation.KeyUp += grdViewOtherIndexInformation_KeyUp;
            this.grdViewOtherIndexInformation.MouseMove += grdViewOtherIndexInformation_MouseMove;
            this.grdViewOtherIndexInformation.MouseLeave += grdViewOtherIndexInformation_MouseLeave;
            // 
            // grdColIndexCategory
            // 
            this.grdColIndexCategory.AppearanceCell.Font = ( (System.Drawing.Font)( resources.GetObject("grdColIndexCategory.AppearanceCell.Font") ) );
            this.grdColIndexCategory.AppearanceCell.ForeColor = ( (System.Drawing.Color)( resources.GetObject("grdColIndexCategory.AppearanceCell.ForeColor") ) );
            this.grdColIndexCategory.AppearanceCell.Options.UseFont = true;
            this.grdColIndexCategory.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.grdColIndexCategory, "grdColIndexCategory");
            this.grdColIndexCategory.FieldName = "IndexCategory";
            this.grdColIndexCategory.Name = "grdColIndexCategory";
            this.grdColIndexCategory.OptionsColumn.AllowEdit = false;
            this.grdColIndexCategory.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexName
            // 
            this.grdColIndexName.AppearanceCell.ForeColor = ( (System.Drawing.Color)( resources.GetObject("grdColIndexName.AppearanceCell.ForeColor") ) );
            this.grdColIndexName.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.grdColIndexName, "grdColIndexName");
            this.grdColIndexName.FieldName = "IndexName";
            this.grdColIndexName.Name = "grdColIndexName";
            this.grdColIndexName.OptionsColumn.AllowEdit = false;
            this.grdColIndexName.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexTable
            // 
            resources.ApplyResources(this.grdColIndexTable, "grdColIndexTable");
            this.grdColIndexTable.FieldName = "IndexTable";
            this.grdColIndexTable.Name = "grdColIndexTable";
            this.grdColIndexTable.OptionsColumn.AllowEdit = false;
            this.grdColIndexTable.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexColumn
            // 
            resources.ApplyResources(this.grdColIndexColumn, "grdColIndexColumn");
            this.grdColIndexColumn.FieldName = "IndexColumn";
            this.grdColIndexColumn.Name = "grdColIndexColumn";
            this.grdColIndexColumn.OptionsColumn.AllowEdit = false;
            this.grdColIndexColumn.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexType
            // 
            resources.ApplyResources(this.grdColIndexType, "grdColIndexType");
            this.grdColIndexType.FieldName = "IndexType";
            this.grdColIndexType.Name = "grdColIndexType";
            this.grdColIndexType.OptionsColumn.AllowEdit = false;
            this.grdColIndexType.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexID
            // 
            resources.ApplyResources(this.grdColIndexID, "grdColIndexID");
            this.grdColIndexID.FieldName = "IndexID";
            this.grdColIndexID.Name = "grdColIndexID";
            this.grdColIndexID.OptionsColumn.AllowEdit = false;
            this.grdColIndexID.OptionsColumn.ReadOnly = true;
            this.grdColIndexID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdColIndexUnique
            // 
            resources.ApplyResources(this.grdColIndexUnique, "grdColIndexUnique");
            this.grdColIndexUnique.FieldName = "Uniqueness";
            this.grdColIndexUnique.Name = "grdColIndexUnique";
            this.grdColIndexUnique.OptionsColumn.AllowEdit = false;
            this.grdColIndexUnique.OptionsColumn.ReadOnly = true;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // pnlConnect
            // 
            this.pnlConnect.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("pnlConnect.Appearance.BackColor") ) );
            this.pnlConnect.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlConnect, "pnlConnect");
            this.pnlConnect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlConnect.Controls.Add(this.edtConnect);
            this.pnlConnect.Name = "pnlConnect";
            // 
            // edtConnect
            // 
            resources.ApplyResources(this.edtConnect, "edtConnect");
            this.edtConnect.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Grow;
            this.edtConnect.BackColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 254 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ), ( (int)( ( (byte)( 254 ) ) ) ));
            this.edtConnect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtConnect.LinkFontSize = 17;
            this.edtConnect.Name = "edtConnect";
            this.edtConnect.ReadOnly = true;
            this.edtConnect.RowHeightMargin = 4;
            this.edtConnect.LinkClicked += edtConnect_LinkClicked;
            this.edtConnect.KeyDown += edtConnect_KeyDown;
            // 
            // tlwIndex
            // 
            resources.ApplyResources(this.tlwIndex, "tlwIndex");
            this.tlwIndex.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwIndex.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwIndex.Controls.Add(this.panelControl2);
            this.tlwIndex.DockedSize = new System.Drawing.Size(423, 576);
            this.tlwIndex.DockManager = this.dockManager1;
            this.tlwIndex.Key = "Index";
            this.tlwIndex.Name = "tlwIndex";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject("panelControl2.Appearance.BackColor") ) );
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.tlwIndex);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.tlwTable);
            this.toolWindowContainer2.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
            resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.SelectedToolWindow = null;
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.tlwSQL);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            // 
            // autoHideTabStripPanel1
            // 
            this.autoHideTabStripPanel1.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
            this.autoHideTabStripPanel1.DockManager = this.dockManager1;
            this.autoHideTabStripPanel1.Name = "autoHideTabStripPanel1";
            // 
            // autoHideContainer1
            // 
            this.autoHideContainer1.AutoHideTabStripPanel = this.autoHideTabStripPanel1;
            this.autoHideContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer1, "autoHideContainer1");
            this.autoHideContainer1.Name = "autoHideContainer1";
            // 
            // autoHideTabStripPanel2
            // 
            this.autoHideTabStripPanel2.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel2, "autoHideTabStripPanel2");
            this.autoHideTabStripPanel2.DockManager = this.dockManager1;
            this.autoHideTabStripPanel2.Name = "autoHideTabStripPanel2";
            // 
            // autoHideContainer2
            // 
            this.autoHideContainer2.AutoHideTabStripPanel = this.autoHideTabStripPanel2;
            this.autoHideContainer2.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer2, "autoHideContainer2");
            this.autoHideContainer2.Name = "autoHideContainer2";
            // 
            // autoHideTabStripPanel3
            // 
            this.autoHideTabStripPanel3.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel3, "autoHideTabStripPanel3");
            this.autoHideTabStripPanel3.DockManager = this.dockManager1;
            this.autoHideTabStripPanel3.Name = "autoHideTabStripPanel3";
            // 
            // autoHideContainer3
            // 
            this.autoHideContainer3.AutoHideTabStripPanel = this.autoHideTabStripPanel3;
            this.autoHideContainer3.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer3, "autoHideContainer3");
            this.autoHideContainer3.Name = "autoHideContainer3";
            // 
            // autoHideTabStripPanel4
            // 
            this.autoHideTabStripPanel4.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel4, "autoHideTabStripPanel4");
            this.autoHideTabStripPanel4.DockManager = this.dockManager1;
            this.autoHideTabStripPanel4.Name = "autoHideTabStripPanel4";
            // 
            // autoHideContainer4
            // 
            this.autoHideContainer4.AutoHideTabStripPanel = this.autoHideTabStripPanel4;
            this.autoHideContainer4.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
            this.autoHideContainer4.Name = "autoHideContainer4";
            // 
            // autoHideTabStripPanel5
            // 
            this.autoHideTabStripPanel5.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel5, "autoHideTabStripPanel5");
            this.autoHideTabStripPanel5.DockManager = this.dockManager1;
            this.autoHideTabStripPanel5.Name = "autoHideTabStripPanel5";
            // 
            // autoHideContainer5
            // 
            this.autoHideContainer5.AutoHideTabStripPanel = this.autoHideTabStripPanel5;
            this.autoHideContainer5.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer5, "autoHideContainer5");
            this.autoHideContainer5.Name = "autoHideContainer5";
            // 
            // autoHideTabStripPanel6
            // 
            this.autoHideTabStripPanel6.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel6, "autoHideTabStripPanel6");
            this.autoHideTabStripPanel6.DockManager = this.dockManager1;
            this.autoHideTabStripPanel6.Name = "autoHideTabStripPanel6";
            // 
            // autoHideContainer6
            // 
            this.autoHideContainer6.AutoHideTabStripPanel = this.autoHideTabStripPanel6;
            this.autoHideContainer6.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer6, "autoHideContainer6");
            this.autoHideContainer6.Name = "autoHideContainer6";
            // 
            // autoHideTabStripPanel7
            // 
            this.autoHideTabStripPanel7.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel7, "autoHideTabStripPanel7");
            this.autoHideTabStripPanel7.DockManager = this.dockManager1;
            this.autoHideTabStripPanel7.Name = "autoHideTabStripPanel7";
            // 
            // autoHideContainer7
            // 
            this.autoHideContainer7.AutoHideTabStripPanel = this.autoHideTabStripPanel7;
            this.autoHideContainer7.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer7, "autoHideContainer7");
            this.autoHideContainer7.Name = "autoHideContainer7";
            // 
            // autoHideTabStripPanel8
            // 
            this.autoHideTabStripPanel8.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel8, "autoHideTabStripPanel8");
            this.autoHideTabStripPanel8.DockManager = this.dockManager1;
            this.autoHideTabStripPanel8.Name = "autoHideTabStripPanel8";
            // 
            // autoHideContainer8
            // 
            this.autoHideContainer8.AutoHideTabStripPanel = this.autoHideTabStripPanel8;
            this.autoHideContainer8.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer8, "autoHideContainer8");
            this.autoHideContainer8.Name = "autoHideContainer8";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockContainerContainer1);
            this.Controls.Add(this.autoHideContainer1);
            this.Controls.Add(this.autoHideContainer2);
            this.Controls.Add(this.toolWindowContainer1);
            this.Controls.Add(this.autoHideContainer3);
            this.Controls.Add(this.autoHideContainer4);
            this.Controls.Add(this.autoHideTabStripPanel2);
            this.Controls.Add(this.autoHideContainer5);
            this.Controls.Add(this.autoHideContainer6);
            this.Controls.Add(this.autoHideTabStripPanel4);
            this.Controls.Add(this.autoHideContainer7);
            this.Controls.Add(this.autoHideContainer8);
            this.Controls.Add(this.autoHideTabStripPanel6);
            this.Controls.Add(this.autoHideTabStripPanel8);
            this.Controls.Add(this.autoHideTabStripPanel7);
            this.Controls.Add(this.autoHideTabStripPanel5);
            this.Controls.Add(this.autoHideTabStripPanel3);
            this.Controls.Add(this.autoHideTabStripPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucAIMImpactDetailIndexMidUI";
            ( (System.ComponentModel.ISupportInitialize)( this.dockManager1 ) ).EndInit();
            this.tlwSQL.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).EndInit();
            this.panelControl1.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.popupForGrid ) ).EndInit();
            this.popupForGrid.ResumeLayout(false);
            this.tlwTable.ResumeLayout(false);
            this.tlwTable.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl5 ) ).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pnlOtherIndex ) ).EndInit();
            this.pnlOtherIndex.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.pnlNoOtherTableIndex ) ).EndInit();
            this.pnlNoOtherTableIndex.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.grdOtherIndexInformation ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdViewOtherIndexInformation ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.barManager1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pnlConnect ) ).EndInit();
            this.pnlConnect.ResumeLayout(false);
            this.pnlConnect.PerformLayout();
            this.tlwIndex.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.popupMenu1 ) ).EndInit();
            this.toolWindowContainer3.ResumeLayout(false);
            this.toolWindowContainer2.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
