/*
 * Shows one SQL from an impact analysis: its text, the plan before and after the change, a
 * statistics chart, and the recommended indexes tied to that SQL. Set only stores the selection;
 * LoadContent clears the panel and calls ActionOnUI, which builds a request that carries only IDs.
 * For affected SQL the request is dispatched and the reply comes back through
 * ExecuteInUIFromUserControl into ReturnLoadGenSQLDetail; for other SQL the details are fetched in
 * the same call and go to ReturnNoChangeSQLDetail. An Information reply reloads the index list and
 * then highlights index names in the after plan. The grid table and the keyed index list are
 * filled and cleared together, and the keyed list drives navigation and breadcrumbs. Dock,
 * splitter and plan layouts are saved to named XML files, and the splitter position is read
 * through static fields that every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Detail panel for one SQL of an impact. It shows the SQL text, the plans before and after in
    /// a split container, a statistics chart, and the recommended indexes of the current SQL in a
    /// grid that links to their details.
    /// </summary>
    public class ucAIMImpactDetailSQLMidUI : AIMImpactDetailMidLvl
    {
        /// <summary>
        /// Static, so every instance shares these two fields. The saved splitter position is
        /// applied once per set, and the parsed layout is cached until the set changes or
        /// ResetLayout runs.
        /// </summary>
        private static bool FIsSplitLayoutLoaded = false;
        /// <summary>
        /// Null means the saved layout has not been read since the last reset; LoadSplitLayout
        /// fills it when it is first needed and reuses it on later retries.
        /// </summary>
        private static DevExpress.XtraEditors.SplitContainerControl FSplitContainerFromLayout = null;

        /// <summary>
        /// Links the two plan controls, builds the grid table and subscribes to the set-changing
        /// event; apart from the two collections, none of this runs at design time.
        /// </summary>
        public ucAIMImpactDetailSQLMidUI()
        {
            // Created before the DesignMode check so that Clear and the grid data source always
            // have objects to work on.
            dtOtherIndexTable = new DataTable();
            FOtherRecommendedIndexList = new RecommendedIndexes();
            if (!this.DesignMode)
            {
                InitializeComponent();
                CustomFontUtil.Subscribe(ZenmeMex.Common.Business.CustomFontUserType.Tool, grdViewOtherIndexInformation);

                this.sqlTextEditorCtrl1.AttachCommonPopup(true);
                this.sqlTextEditorCtrl1.ShowOptimizeWithDefault = true;

                // Both plan controls get the same database type and the language name from
                // TParaComm.Instance.
                this.ucExplainPlanOriginal.Init(ZenmeMex.Common.Business.TDatabaseType.Oracle, TParaComm.Instance.LanguageName);
                this.ucExplainPlanRecommended.Init(ZenmeMex.Common.Business.TDatabaseType.Oracle, TParaComm.Instance.LanguageName);

                ucExplainPlanOriginal.SetNoSQLMsgShowReferToSQLDetail(true);
                ucExplainPlanRecommended.SetNoSQLMsgShowReferToSQLDetail(true);

                // Each plan control gets the other as its ComparePlan, so the two sides are linked
                // both ways.
                ucExplainPlanOriginal.ComparePlan = ucExplainPlanRecommended;
                ucExplainPlanRecommended.ComparePlan = ucExplainPlanOriginal;

                // Starting position only. LoadSplitLayout replaces it with the saved position once
                // the control is wide enough.
                this.splitContainerControl1.SplitterPosition = ShowMessage.OwnerForm.Width / 2;

                // Rows are filled by position, so values passed to Rows.Add land in this column
                // order.
                dtOtherIndexTable.Columns.Add("IndexCategory");
                dtOtherIndexTable.Columns.Add("IndexID");
                dtOtherIndexTable.Columns.Add("IndexName");
                dtOtherIndexTable.Columns.Add("IndexTable");
                dtOtherIndexTable.Columns.Add("IndexColumn");
                dtOtherIndexTable.Columns.Add("IndexType");

                // The grid is bound to this table once; later loads change only its rows, so the
                // binding never has to be reset.
                grdOtherIndexInformation.DataSource = dtOtherIndexTable;

                // Subscribes to an event on AIMMidLvl, so layout is saved for the old set before
                // the switch happens.
                AIMMidLvl.OnSetChanging += ucAIMImpactDetailSQLMidUI_OnSetChanging;
            }
        }

        /// <summary>
        /// Backing table for the index grid. Each row holds a category, an ID and display text, and
        /// it is cleared together with FOtherRecommendedIndexList.
        /// </summary>
        private DataTable dtOtherIndexTable;

        void ucAIMImpactDetailSQLMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
        {
            // With no old set there is no layout to save. Both static fields are reset so
            // LoadSplitLayout reads and applies the saved position again for the new set.
            if (e.OldSet != null)
            {
                // The dock layout goes first; its file name depends on the analysis type of
                // CurrentSet.
                SaveDockManagerLayout();
                SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, "AIMSQLCompareSplit.xml");
                FIsSplitLayoutLoaded = false;
                FSplitContainerFromLayout = null;
            }
        }

        /// <summary>
        /// Runs after the base class has handled the change. Layouts are loaded only when there is
        /// a new set, and LoadSplitLayout may still leave the splitter alone if the control is too
        /// narrow, in which case OnLayout retries it.
        /// </summary>
        protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
        {
            base.CurrentSetChanged(aChangeInfo);
            if (aChangeInfo.NewSet != null)
            {
                LoadDockManagerLayout();
                LoadSplitLayout();
            }
        }

        /// <summary>
        /// Only stores the selection; LoadContent does the loading. A null SQL keeps the previous
        /// CurrentSQL.
        /// </summary>
        public void Set(Impact aImpact, WorkloadSQL aSql)
        {
            // The impact is always replaced, even with null. LoadContent reads
            // CurrentImpact.DetailsPurged, so it needs a non-null impact here.
            CurrentImpact = aImpact;

            CurrentSQL = aSql ?? CurrentSQL;
        }

        public void LoadContent()
        {
            // When details are purged, nothing is cleared or loaded, and the panel keeps what it
            // showed before.
            if (!CurrentImpact.DetailsPurged)
            {
                // Clear empties the plans, the SQL text and the index list first, so index rows of
                // the previous SQL are not kept alongside the new ones.
                Clear();
                // A load always starts with LoadSQLDetail. The index list branch is reached only
                // later, through an Information reply.
                ActionOnUI(UIAction.LoadSQLDetail);
            }
        }
        
        /// <summary>
        /// The two steps ActionOnUI can run: the first load of a SQL, and the later reload of its
        /// recommended indexes.
        /// </summary>
        enum UIAction
        {
            LoadSQLDetail,
            LoadSQLRecommandedIndexList
        }

        /// <summary>
        /// Builds a reduced request and sends it to the controller. The action decides whether the
        /// call waits for its result or hands the reply to ExecuteInUIFromUserControl.
        /// </summary>
        void ActionOnUI(UIAction aAction)
        {
            // The request is built from ID copies with new, empty collections, so the controller
            // receives just this impact and, once added, just this SQL.
            Set SetToController = this.CurrentSet.IDCopy();

            Impact ImpactToController = CurrentImpact.IDCopy();
            SetToController.Impacts = new Impacts();
            ImpactToController.SQLs = new WorkloadSQLs();

            // add the impact to the set
            SetToController.Impacts.Add(ImpactToController);

            // With no current SQL nothing is requested, the captions stay as they are and no
            // loading state is opened.
            if (CurrentSQL != null)
            {
                // The right-hand caption is the same for both actions; the left caption is set
                // separately in each branch below.
                ucExplainPlanRecommended.MainCaption = rcAIM.PlanAfter;

                switch (aAction)
                {
                    case UIAction.LoadSQLRecommandedIndexList:
                        // An ID copy of the SQL is added to the impact, so the reload asks for
                        // just this SQL.
                        WorkloadSQL Temp4 = CurrentSQL.IDCopy();

                        ImpactToController.SQLs.Add(Temp4);

                        // Synchronous call that returns the impact reloaded with its indexes, or
                        // null.
                        ImpactToController = (Impact)BaseExecuteUIToUI(UIToUI.LoadImpactSQLDetail, AIMControl.ImpactDetailSummary, SetToController); // reload Impact with Indexes

                        // Reset the ImpactToController
                        SetToController.Impacts.Clear();

                        // The impact list was emptied just above, so a null result adds nothing
                        // and the grid and plans keep their current content.
                        if (ImpactToController != null)
                        {
                            SetToController.Impacts.Add(ImpactToController);
                            // Goes through the same Success handling as a dispatched reply, so the
                            // IsCurrent and SQL ID checks apply here too.
                            ReturnLoadGenSQLDetail(ZenmeMex.Oracle.Common.ReturnType.Success, SetToController );
                        }

                        // Closes the loading state that the LoadSQLDetail branch opened. The
                        // Information reply that leads here arrives after that branch's dispatch.
                        this.EndLoadingMainList();

                        break;
                    case UIAction.LoadSQLDetail:
                        // The affected-SQL path leaves this loading state open after dispatch; the
                        // other path closes it at its end.
                        this.BeginLoadingMainList();

                        WorkloadSQL Temp1 = CurrentSQL.IDCopy();
                        // Only affected SQL that has a collected ID gets the before and after
                        // comparison. Every other SQL shows one plan with a message instead of the
                        // chart.
                        if (CurrentSQL.AffectedSQLStatus != AffectedSQLStatus.NotAffected && !string.IsNullOrEmpty(CurrentSQL.CollectedSQLID))
                        {
                            // On this path the SQL goes on the impact, while the other path puts
                            // it on the set itself.
                            ImpactToController.SQLs.Add(Temp1);

                            // The reply is handled in ExecuteInUIFromUserControl as a
                            // CommandReturn for LoadImpactSQLDetail.
                            this.ExecuteInController_Dispatcher(AIMCommand.LoadImpactSQLDetail, SetToController);
                            // Captions and panel visibility are set right after the dispatch,
                            // without waiting for the reply.
                            toolWindow1.Text = rcAIM.Comparison;
                            ucExplainPlanOriginal.MainCaption = rcAIM.PlanBefore;
                            this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                            // The original plan is checked first, so its message wins when neither
                            // plan has a cost.
                            if (CurrentSQL.CollectedSQLPlanStatStatus == PlanStatStatus.NoCost)
                            {
                                // pnlNoChart and pnlStatChart share panelControl3, so bringing one
                                // to the front hides the other.
                                pnlNoChart.BringToFront();
                                lblNoChartText.Text = rcAIM.StatisticsImprovementIsNotAvailableForSQLWithoutCostInTheOriginalPlan;
                            }
                            else if (CurrentSQL.PlanStatStatus == PlanStatStatus.NoCost)
                            {
                                pnlNoChart.BringToFront();
                                lblNoChartText.Text = rcAIM.StatisticsImprovementIsNotAvailableForSQLWithoutCostInTheNewPlan; 
                            }
                            else
                            {
                                // The chart is shown here, but its data arrives later through
                                // UpdateSummary in ReturnLoadGenSQLDetail.
                                this.pnlStatChart.BringToFront();
                                lblNoChartText.Text = "";
                            }
                        }
                        else
                        {
                            // The SQL goes on the set's own SQL list, and ReturnNoChangeSQLDetail
                            // in turn reads SQLs of the returned set rather than of an impact.
                            SetToController.SQLs = new WorkloadSQLs();
                            SetToController.SQLs.Add(Temp1);
                            // Synchronous. The result is null if it is not a List<Set>, and
                            // HasElement then skips the update.
                            List<Set> Sets = ExecuteInController(AIMCommand.GetSQLDetails, SetToController) as List<Set>;

                            // Only the first returned set is used.
                            if (TCommon.HasElement(Sets))
                                ReturnNoChangeSQLDetail(Sets[0]);

                            toolWindow1.Text = rcAIM.PlanAfter;
                            ucExplainPlanOriginal.MainCaption = rcAIM.PlanAfter;
                            // The plans do not differ here, so only the left panel is shown, and
                            // it is captioned as the plan after.
                            this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                            pnlNoChart.BringToFront();
                            lblNoChartText.Text = rcAIM.StatisticsImprovementIsNotAvailableForSQLWithoutPlanChanges;
                            // Everything on this path completes within the call, so the loading
                            // state is closed here.
                            this.EndLoadingMainList();
                        }
                        break;
                }
            }
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            // Both kinds of action read aObject as a Set; any other object becomes null.
            Set TempSet = aObject as Set;

            // Only LoadImpactSQLDetail returns and the LoadingImpactSummary notice are handled.
            // Every path returns null.
            if (aAction is CommandReturn)
            {
                CommandReturn TempAction = aAction as CommandReturn;

                if (TempAction.Command == AIMCommand.LoadImpactSQLDetail)
                {
                    // TempAction.Type picks the handling: Success fills the panel, and Information
                    // reloads the index list and the highlights.
                    ReturnLoadGenSQLDetail(TempAction.Type, TempSet);
                    return null;
                }
            }
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    // A summary load reaching this panel can fill the index grid without waiting
                    // for the SQL detail reply.
                    case UIToUI.LoadingImpactSummary:
                        this.HandleLoadingGenSummary(TempSet);
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Reuses the Success handling when a summary belongs to the current impact and carries
        /// indexes.
        /// </summary>
        void HandleLoadingGenSummary(Set aSet)
        {
            // Only the first impact of the set is examined, and a summary without indexes is
            // ignored.
            if (this.IsCurrentImpact(aSet.Impacts[0]) && TCommon.HasElement(aSet.Impacts[0].Indexes))
            {
                ReturnLoadGenSQLDetail(ZenmeMex.Oracle.Common.ReturnType.Success, aSet);
            }
        }

        /// <summary>
        /// Applies a reply to the panel. Success writes the SQL text, both plans, the chart and any
        /// new index rows; Information requests the index list again and then highlights index
        /// names in the after plan. Any other return type changes nothing.
        /// </summary>
        void ReturnLoadGenSQLDetail(ZenmeMex.Oracle.Common.ReturnType aReturnType, Set aSet)
        {
            switch (aReturnType)
            {
                case ZenmeMex.Oracle.Common.ReturnType.Success:

                    // IsCurrent and the ID check below drop replies that belong to another set or
                    // another SQL, such as ones that arrive after the selection has changed.
                    if (this.IsCurrent(aSet) && TCommon.HasElement(aSet.Impacts))
                    {
                        // Plan and text updates need a first SQL in the reply. Without one, only
                        // the index part below runs.
                        if (CurrentSQL != null && TCommon.HasElement(aSet.Impacts[0].SQLs))
                        {
                            // Only the first SQL of the first impact is read, which matches the
                            // single SQL the request carried.
                            WorkloadSQL Temp = aSet.Impacts[0].SQLs[0];
                            if (CurrentSQL.ID == Temp.ID)
                            {
                                // Set on the inner editor, while Clear resets SQLText on the
                                // control itself.
                                this.sqlTextEditorCtrl1.syeSQLText.Text = Temp.SQLText;

                                // Both sides are filled from the same reply SQL: the parsed plans
                                // for the before side and the improved plans for the after side.
                                ucExplainPlanOriginal.Xml = Temp.ParsedExplainPlan;
                                ucExplainPlanOriginal.PageId = "Original";
                                ucExplainPlanOriginal.ActualDBMSXPlan = Temp.ParsedDBMSXPlan;
                                
                                ucExplainPlanRecommended.Xml = Temp.ImprovedExplainPlan;
                                ucExplainPlanRecommended.PageId = "Recommended";
                                ucExplainPlanRecommended.ActualDBMSXPlan = Temp.ImprovedDBMSXPlan;
                                
                                // Each side compares against the other side's plan XML, so the two
                                // assignments must stay swapped.
                                ucExplainPlanOriginal.CompareToPlanXML = Temp.ImprovedExplainPlan;
                                ucExplainPlanRecommended.CompareToPlanXML = Temp.ParsedExplainPlan;

                                // Only the improved plan statistics are passed to the chart.
                                ucStatChart1.UpdateSummary(Temp.ImprovedPlanStat);                     
                            }
                        }
                        
                        // Indexes are read from the first impact even when the SQL part above was
                        // skipped, so a summary reply without SQLs can still fill the grid.
                        if (TCommon.HasElement(aSet.Impacts[0].Indexes))
                        {
                            foreach (RecommendedIndex Index in aSet.Impacts[0].Indexes)
                            {
                                // Only indexes listed in the current SQL's IndexIDs are shown. The
                                // ContainsKey check stops duplicate rows when the same indexes
                                // arrive from more than one reply.
                                if (CurrentSQL != null && CurrentSQL.IndexIDs.Contains(Index.ID))
                                {
                                    if (!FOtherRecommendedIndexList.ContainsKey(Index.ID))
                                    {
                                        // The table text is schema, table and the column string.
                                        // For example, schema S, table T and columns "C1,C2" give
                                        // "S.T(C1,C2)".
                                        dtOtherIndexTable.Rows.Add(IndexCategory.OtherRecommended
                                            , Index.ID
                                            , Index.Name
                                            , string.Format("{0}.{1}({2})", Index.TableSchema, Index.TableName, Index.ColumnsString)
                                            , Index.IndexTypeString);

                                        // The keyed list and the grid rows are added together.
                                        // Navigation later finds the index by the ID taken from
                                        // the row.
                                        FOtherRecommendedIndexList.Store(Index);
                                    }
                                }
                            }
                            
                            // It is recommended that the width of each column is automatically adjusted according to the content of every data column.
                            BestFitOtherIndexColumns();
                        }

                        // The caption is refreshed after every Success reply for the current set,
                        // even when no rows were added.
                        UpdateDockName();
                    }
                    break;
                case ZenmeMex.Oracle.Common.ReturnType.Information:
                    // The index list is reloaded first because HighlightIndexNameAtPlan reads
                    // FOtherRecommendedIndexList.
                    this.ActionOnUI(UIAction.LoadSQLRecommandedIndexList);

                    HighlightIndexNameAtPlan();
                    break;
            }
        }

        /// <summary>
        /// Fills the panel for SQL whose plan did not change. The reply's first SQL must match the
        /// current SQL ID. Only the plan XML and the SQL text are set; the chart and the index rows
        /// are not touched.
        /// </summary>
        void ReturnNoChangeSQLDetail(Set aSet)
        {
            if (this.IsCurrent(aSet) && TCommon.HasElement(aSet.SQLs))
            {
                if (CurrentSQL != null && CurrentSQL.ID == aSet.SQLs[0].ID)
                {
                    WorkloadSQL TempSQL = aSet.SQLs[0];

                    // When the plan does not change, both plan controls get the same parsed plan.
                    ucExplainPlanOriginal.Xml = ucExplainPlanRecommended.Xml = TempSQL.ParsedExplainPlan;
                    this.sqlTextEditorCtrl1.syeSQLText.Text = TempSQL.SQLText;                
                }
            }
        }

        private void HighlightIndexNameAtPlan()
        {
            // Highlights are cleared first so names from an earlier SQL do not stay. An empty list
            // leaves nothing highlighted.
            ucExplainPlanRecommended.ClearTextHighlightStyle();
            if (FOtherRecommendedIndexList.Count > 0)
            {
                // Built fresh on each call, so it holds exactly the indexes stored at this moment.
                List<string> AllIndexNameWithOwner = new List<string>();

                foreach (RecommendedIndex index in FOtherRecommendedIndexList)
                {
                    // Each name is matched as schema.name, with both parts converted by
                    // DBObjConvert.
                    AllIndexNameWithOwner.Add(ZenmeMex.Oracle.Common.TDBAccessHelper.DBObjConvert(index.Schema) + "." + ZenmeMex.Oracle.Common.TDBAccessHelper.DBObjConvert(index.Name));
                }

                // Only the after plan gets highlights; the before plan is left unchanged.
                ucExplainPlanRecommended.HighlightIndexName(AllIndexNameWithOwner);
            }
        }

        /// <summary>
        /// Called after rows are added, so the widths follow the new content.
        /// </summary>
        private void BestFitOtherIndexColumns()
        {
            // Best fit sets each width to fit its content, and the loop below then pads it. For
            // example, a column fitted at 120 pixels ends at 130.
            grdViewOtherIndexInformation.BestFitColumns();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in grdViewOtherIndexInformation.Columns)
            {
                // Adds 10 pixels to each width after the best fit.
                col.Width = col.Width + 10;
            }
        }

        public void SaveLayout()
        {
            // Plan preferences are saved only here. A set change saves only the dock and splitter
            // layouts.
            ucExplainPlanOriginal.SavePlanUserPreference("AIMSQLComparePlanLeft.xml", null);
            ucExplainPlanRecommended.SavePlanUserPreference("AIMSQLComparePlanRight.xml", null);
            // The dock file is chosen from CurrentSet. With no set, the dock layout is not saved,
            // but the plan preferences and the splitter still are.
            SaveDockManagerLayout();
            SaveLoadLayout.SaveSplitContainerControl(splitContainerControl1, "AIMSQLCompareSplit.xml");
        }

        private void SaveDockManagerLayout()
        {
            // With no set there is no analysis type to choose a file from, so nothing is saved.
            if (this.CurrentSet != null)
            {
                // Indexing analyses and all other analyses keep separate dock layout files. Load
                // must pick the same file as save.
                if (this.CurrentSet.AnalyzeType == AnalyzeType.Indexing)
                {
                    SaveLoadLayout.SaveDockManager(dockManager1, "AIMResultSQLDock.xml");
                }
                else
                {
                    SaveLoadLayout.SaveDockManager(dockManager1, "AIMResultSQLDock_NoIndex.xml");
                }
            }
        }

        /// <summary>
        /// Reads the files SaveLayout writes, in the same order: both plan preferences, then the
        /// dock layout, then the splitter.
        /// </summary>
        public void LoadLayout()
        {
            ucExplainPlanOriginal.LoadPlanUserPreference("AIMSQLComparePlanLeft.xml");
            ucExplainPlanRecommended.LoadPlanUserPreference("AIMSQLComparePlanRight.xml");
            LoadDockManagerLayout();
            LoadSplitLayout();
        }

        /// <summary>
        /// Load counterpart of SaveDockManagerLayout, with the same choice of file. With no set it
        /// does nothing.
        /// </summary>
        private void LoadDockManagerLayout()
        {
            if (this.CurrentSet != null)
            {
                if (this.CurrentSet.AnalyzeType == AnalyzeType.Indexing)
                {
                    SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, dockManager1, "AIMResultSQLDock.xml");
                    // The index tool window caption is refreshed only for the indexing layout.
                    UpdateDockName();
                }
                else
                {
                    SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, dockManager1, "AIMResultSQLDock_NoIndex.xml");
                }
            }
        }

        private void LoadSplitLayout()
        {
            // Runs on every bounds change until it succeeds. The saved position is applied only
            // when the control is wider than that position, and the loaded flag is set only once
            // the positions match. Example: with a saved 600 and a width of 500, nothing changes
            // and a later resize to 800 applies it.
            if ( (FIsSplitLayoutLoaded == false) && this.CurrentSet != null)
            {
                if (splitContainerControl1 != null)
                {
                    if (FSplitContainerFromLayout == null)
                    {
                        // A throwaway container is used only to read the saved splitter position,
                        // which is cached for later retries.
                        FSplitContainerFromLayout = new SplitContainerControl();
                        SaveLoadLayout.LoadSplitContainerControlLayout(TOracleCommon.rsLayoutsRM, FSplitContainerFromLayout, "AIMSQLCompareSplit.xml");
                    }
                    // The width must be strictly greater. With a width of 600 and a saved position
                    // of 600, the position is not applied.
                    if (splitContainerControl1.Width > FSplitContainerFromLayout.SplitterPosition)
                    {
                        if (splitContainerControl1.SplitterPosition != FSplitContainerFromLayout.SplitterPosition)
                        {
                            splitContainerControl1.SplitterPosition = FSplitContainerFromLayout.SplitterPosition;
                        }
                    }
                    // This also holds when the current position already equals the saved one, even
                    // in a narrow control, so that case is marked as loaded at once.
                    if (splitContainerControl1.SplitterPosition == FSplitContainerFromLayout.SplitterPosition)
                    {
                        FIsSplitLayoutLoaded = true;
                    }
                }
            }
        }

    /// <summary>
    /// Deletes every layout file this panel writes and resets the static cache, so the next load
    /// reads the layout again.
    /// </summary>
    public static void ResetLayout()
    {
        SaveLoadLayout.DeleteLayout("AIMSQLComparePlanLeft.xml");
        SaveLoadLayout.DeleteLayout("AIMSQLComparePlanRight.xml");
        SaveLoadLayout.DeleteLayout("AIMResultSQLDock.xml");
        SaveLoadLayout.DeleteLayout("AIMResultSQLDock_NoIndex.xml");
        SaveLoadLayout.DeleteLayout("AIMSQLCompareSplit.xml");
        // The fields are static, so the reset reaches every open instance, and each one retries
        // its splitter load on its next bounds change.
        FIsSplitLayoutLoaded = false;
        FSplitContainerFromLayout = null;
    }

        /// <summary>
        /// The base layout runs first, so the new bounds are in place before the width check.
        /// </summary>
        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e) 
        {
            base.OnLayout(e); 
            // Only bounds changes retry the splitter layout. Width is what decides whether it can
            // be applied.
            if (e.AffectedProperty == "Bounds")
            {
                LoadSplitLayout();
            }
        }

        /// <summary>
        /// Resets content only. Captions, panel visibility and the no-chart message stay until
        /// ActionOnUI sets them for the next SQL.
        /// </summary>
        public void Clear()
        {
            // Each plan control gets the same reset: the three flags are turned off, and then the
            // control is cleared.
            ucExplainPlanOriginal.HasBaselinedPlan = false;
            ucExplainPlanOriginal.ActualPlanOutdated = false;
            ucExplainPlanOriginal.VirtualPlanOutdated = false;
            ucExplainPlanOriginal.Clear();
            ucExplainPlanRecommended.HasBaselinedPlan = false;
            ucExplainPlanRecommended.ActualPlanOutdated = false;
            ucExplainPlanRecommended.VirtualPlanOutdated = false;
            ucExplainPlanRecommended.Clear();
            this.sqlTextEditorCtrl1.SQLText = "";
            // The grid rows and the keyed index list are always cleared together so they stay in
            // step.
            dtOtherIndexTable.Rows.Clear();
            FOtherRecommendedIndexList.Clear();
        }

        private void UpdateDockName()
        {
            // Both an impact and a SQL are needed; otherwise the caption keeps its earlier text.
            if ((CurrentImpact != null) && (CurrentSQL != null))
            {
                // The caption count comes from the SQL's IndexIDs, not from the rows in the grid.
                tlwIndex.Text = string.Format(rcAIM.Z_RecommendedIndexes, SQLWorkloadUtil.GetElementCount(CurrentSQL.IndexIDs));
            }
        }        

        /// <summary>
        /// Replaces the group header text of the category grouping. Categories other than the two
        /// shown here keep the default text.
        /// </summary>
        private void grdViewOtherIndexInformation_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Draw calls for anything other than a grid group row are left alone.
            if (info == null) return;

            if (info.Column == grdColIndexCategory)
            {
                // The category column holds the enum value as text, so every comparison uses
                // ToString().
                if (info.EditValue.ToString() == IndexCategory.OtherRecommended.ToString())
                {
                    info.GroupText = rcAIM.IndexInf_RecIdxes;
                }
                else if (info.EditValue.ToString() == IndexCategory.Existing.ToString())
                {
                    info.GroupText = rcAIM.IndexInf_Existing;
                }
            }
        }

        /// <summary>
        /// The hit test uses Control.MousePosition, the cursor position on screen, rather than the
        /// coordinates in the event.
        /// </summary>
        private void grdViewOtherIndexInformation_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GridHitInfo hi = AIMUtil.HitInfo(grdViewOtherIndexInformation, Control.MousePosition);
                // A click navigates only from a data row in the index name column.
                if (hi.InRow && hi.Column == grdColIndexName)
                {
                    NavigateToOtherIndexDetail(hi.RowHandle);
                }
            }
        }

        /// <summary>
        /// Opens the detail of the index in the given row as a breadcrumb step, with all stored
        /// indexes as its siblings.
        /// </summary>
        private void NavigateToOtherIndexDetail(int aRowHandle)
        {
            object objValue = grdViewOtherIndexInformation.GetRowCellValue(aRowHandle, grdColIndexCategory);
            if (objValue != null)
            {
                // Only OtherRecommended rows navigate. Existing rows also get no hand cursor and
                // no link drawing.
                if (objValue.ToString() == IndexCategory.OtherRecommended.ToString())
                {
                    UpdateFocusToCurrentBreadcrumb(grdViewOtherIndexInformation);
                    RecommendedIndex recIndex = new RecommendedIndex();

                    // The key is read from the IndexID column, the same ID used when the index was
                    // stored.
                    object objKey = grdViewOtherIndexInformation.GetRowCellValue(aRowHandle, grdColIndexID);

                    // The ID is read from the row. Rows are added only together with Store, so
                    // rows from ReturnLoadGenSQLDetail have a matching entry.
                    FOtherRecommendedIndexList.TryGetValue(objKey.ToString(), out recIndex);
                    // The index name becomes the breadcrumb text, and ToSiblings over the whole
                    // stored list supplies the entries beside it.
                    BreadcrumbNavigate(recIndex.Name, new BreadcrumbTag(AIMControl.ImpactDetailIndex, recIndex, BreadCrumbItemSourceType.Index), ToSiblings(FOtherRecommendedIndexList), true);
                }
            }
        }

        /// <summary>
        /// The indexes shown in the grid, keyed by ID. Navigation, the breadcrumb main list and
        /// plan highlighting all read it, and Clear empties it.
        /// </summary>
        private RecommendedIndexes FOtherRecommendedIndexList;

        private void grdViewOtherIndexInformation_GroupRowCollapsing(object sender, RowAllowEventArgs e)
        {
            // Group rows can never be collapsed, which matches the hidden expand and collapse
            // buttons.
            e.Allow = false;
        }

        /// <summary>
        /// The breadcrumb main list is the same set of stored indexes that navigation passes as
        /// siblings.
        /// </summary>
        public override BreadCrumbItemCollection GetMainListForBreadCrumb()
        {
            return ToSiblings(FOtherRecommendedIndexList);
        }

        private void grdViewOtherIndexInformation_MouseMove(object sender, MouseEventArgs e)
        {
            // sender is cast to GridView for the hit test, and the cursor is set on the grid
            // control that owns this view.
            GridHitInfo hitInfo = AIMUtil.HitInfo(sender as GridView, Control.MousePosition);
            // Passes true only over the name cell of a row that is not Existing. Everywhere else,
            // including leaving the grid, it passes false.
            if ((hitInfo.HitTest != GridHitTest.MultiSelectRowIndicator) && hitInfo.Column == this.grdColIndexName)
            {
                DecideCursor(this.grdViewOtherIndexInformation.GridControl, !IndexCategory.Existing.ToString().Equals(this.grdViewOtherIndexInformation.GetRowCellValue(hitInfo.RowHandle, "IndexCategory")));
            }
            else
            {
                DecideCursor(this.grdViewOtherIndexInformation.GridControl, false);
            }
        }

        /// <summary>
        /// Resets the cursor once the pointer leaves the grid view.
        /// </summary>
        private void grdViewOtherIndexInformation_MouseLeave(object sender, System.EventArgs e)
        {
            DecideCursor(this.grdViewOtherIndexInformation.GridControl, false);
        }

        /// <summary>
        /// Draws the name cell as a navigation link on rows whose category is not Existing; a row
        /// with no category value is drawn normally.
        /// </summary>
        private void grdViewOtherIndexInformation_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == grdColIndexName)
            {
                var objValue = grdViewOtherIndexInformation.GetRowCellValue(e.RowHandle, "IndexCategory");
                if (objValue != null)
                {
                    if (!objValue.ToString().Equals(IndexCategory.Existing.ToString()))
                    {
                        SQLWorkloadDraw.DrawNavigateColumn(grdViewOtherIndexInformation, e);
                    }
                }
            }
        }

        private void grdViewOtherIndexInformation_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            if (this.grdViewOtherIndexInformation.IsGroupRow(e.RowHandle))
            {
                // Only group rows get the fixed height of 28; data rows keep the default.
                e.RowHeight = 28;
            }
        }

        /// <summary>
        /// Handles a named action for a grid row. Only ViewDetail leads to an operation.
        /// </summary>
        private void grdOtherIndexInformation_QA_FireActionEvent(int aRowHandle, int aColumnIndex, string aAction)
        {
            switch (aAction)
            {
                case "ViewDetail":
                    // Negative handles, such as group rows, are ignored.
                    if (aRowHandle >= 0)
                    {
                        NavigateToOtherIndexDetail(aRowHandle);
                    }
                    break;
                default:
                    // Any other action name is reported as a warning rather than ignored.
                    ShowMessage.Warning(string.Format(rcAIM.QA_FireActionEvent_Exception, aAction), MessageBoxButtons.OK);
                    break;
            }
        }

        /// <summary>
        /// Sends the editor's SQL to the optimization queue, using the connection and schema picked
        /// by GetWorkflowConnection and GetWorkflowSchema.
        /// </summary>
        private void sqlTextEditorCtrl1_OnClickOptimizeInOptimizationQueueBtn()
        {            
            ExecuteInController_Dispatcher(AIMCommand.WorkflowToQueue, TOracleCommon.ConstructWFSSQLinQueue(GetWorkflowConnection(), GetWorkflowSchema(), sqlTextEditorCtrl1, ZenmeMex.Common.Business.TBaseCommon.ProductModule.AnalyzeImpact));
        }

        /// <summary>
        /// Same as the SQL lab button, but with LabMode.Baseline.
        /// </summary>
        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn()
        {
            ExecuteInController_Dispatcher(AIMCommand.WorkflowToSQLLab, TOracleCommon.ConstructWFSSQLToLab(GetWorkflowConnection(), GetWorkflowSchema(), sqlTextEditorCtrl1, LabMode.Baseline));
        }

        /// <summary>
        /// Sends the editor's SQL to the SQL lab in LabMode.SQLab, with the same connection and
        /// schema choice as the other buttons.
        /// </summary>
        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn()
        {
            ExecuteInController_Dispatcher(AIMCommand.WorkflowToSQLLab, TOracleCommon.ConstructWFSSQLToLab(GetWorkflowConnection(), GetWorkflowSchema(), sqlTextEditorCtrl1, LabMode.SQLab));
        }

        private string GetWorkflowConnection()
        {
            if (this.CurrentSet != null)
            {
                // Database version analyses use the compared connection profile and schema, and
                // all others use the validation ones. With no set, both methods return null.
                if (this.CurrentSet.AnalyzeType == AnalyzeType.DatabaseVersion)
                {
                    return this.CurrentSet.ComparedConnProfile;
                }
                else
                {
                    return this.CurrentSet.ValidateSQLConnProfile;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Follows the same analysis-type rule as GetWorkflowConnection, so the schema always goes
        /// with the chosen connection.
        /// </summary>
        private string GetWorkflowSchema()
        {
            if (this.CurrentSet != null)
            {
                if (this.CurrentSet.AnalyzeType == AnalyzeType.DatabaseVersion)
                {
                    return this.CurrentSet.ComparedParsingSchema;
                }
                else
                {
                    return this.CurrentSet.ValidateSQLParsingSchema;
                }
            }
            return null;
        }

        private void grdViewOtherIndexInformation_KeyUp(object sender, KeyEventArgs e)
        {
            // Space with no modifiers on the name column of a data row is the keyboard form of the
            // click.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Space)
            {
                if (this.grdViewOtherIndexInformation.FocusedColumn == grdColIndexName)
                {
                    // IsDataRow excludes group rows, so Space on a group header does nothing.
                    if (this.grdViewOtherIndexInformation.IsDataRow(this.grdViewOtherIndexInformation.FocusedRowHandle))
                    {
                        NavigateToOtherIndexDetail(grdViewOtherIndexInformation.FocusedRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// The four plan help and step handlers all pass the topic ID, with this control, to the
        /// same Oracle help call.
        /// </summary>
        private void ucExplainPlanOriginal_ShowPlanHelp(int TopicId)
        {
            ZenmeMex.Oracle.Common.TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucExplainPlanOriginal_ShowPlanStep(int TopicId)
        {
            ZenmeMex.Oracle.Common.TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucExplainPlanRecommended_ShowPlanHelp(int TopicId)
        {
            ZenmeMex.Oracle.Common.TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucExplainPlanRecommended_ShowPlanStep(int TopicId)
        {
            ZenmeMex.Oracle.Common.TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucAIMImpactDetailSQLMidUI_Load(object sender, EventArgs e)
        {
            // The popup menu is attached on Load, after InitializeComponent has created the bar
            // manager and menu.
            TCommonPopupActions.GridView.AttachMenu(barManager1, pumOtherIndexes, grdViewOtherIndexInformation);
        }

        /// <summary>
        /// Shows the shared grid popup at the current cursor position on screen.
        /// </summary>
        private void grdViewOtherIndexInformation_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumOtherIndexes, Control.MousePosition);
        }

        /// <summary>
        /// Disposes the components container when it is set; the static splitter cache is left as
        /// it is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds four tool windows on dockManager1, keyed Plans, SQLText, Statistics and tlwIndex,
        /// and an index grid grouped by category in descending order, with column headers hidden
        /// and all groups expanded.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactDetailSQLMidUI));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ucExplainPlanOriginal = new ZenmeMex.Common.ucExplainPlan();
            this.ucExplainPlanRecommended = new ZenmeMex.Common.ucExplainPlan();
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager();
            this.toolWindow1 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.toolWindow2 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sqlTextEditorCtrl1 = new ZenmeMex.Common.SQLTextEditorCtrl();
            this.toolWindow3 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.basePanel1 = new ZenmeMex.Common.BasePanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.pnlStatChart = new DevExpress.XtraEditors.PanelControl();
            this.ucStatChart1 = new ZenmeMex.SQLWorkload.ucStatChart();
            this.pnlNoChart = new DevExpress.XtraEditors.PanelControl();
            this.lblNoChartText = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.tlwIndex = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.grdOtherIndexInformation = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewOtherIndexInformation = new ZenmeMex.Common.DevExpressGridView();
            this.grdColIndexID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexTable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer4 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer2 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.pumOtherIndexes = new DevExpress.XtraBars.PopupMenu();
            this.autoHideTabStripPanel1 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer1 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel2 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer2 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel3 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer3 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel4 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer4 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel5 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer5 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel6 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer6 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel7 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer7 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel8 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer8 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.toolWindow1.SuspendLayout();
            this.toolWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.toolWindow3.SuspendLayout();
            this.basePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatChart)).BeginInit();
            this.pnlStatChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoChart)).BeginInit();
            this.pnlNoChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.tlwIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherIndexInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewOtherIndexInformation)).BeginInit();
            this.dockContainerContainer1.SuspendLayout();
            this.toolWindowContainer2.SuspendLayout();
            this.toolWindowContainer3.SuspendLayout();
            this.toolWindowContainer4.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.dockContainerContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pumOtherIndexes)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.LookAndFeel.SkinName = "Blue";
            this.splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ucExplainPlanOriginal);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.ucExplainPlanRecommended);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 356;
            // 
            // ucExplainPlanOriginal
            // 
            this.ucExplainPlanOriginal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucExplainPlanOriginal.Appearance.BackColor")));
            this.ucExplainPlanOriginal.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucExplainPlanOriginal, "ucExplainPlanOriginal");
            this.ucExplainPlanOriginal.ForceShowActualStatComparisonButton = false;
            this.ucExplainPlanOriginal.Name = "ucExplainPlanOriginal";
            this.ucExplainPlanOriginal.ShowAllPlanTablesButton = false;
            this.ucExplainPlanOriginal.ShowAllPlanTablesChecked = false;
            this.ucExplainPlanOriginal.ShowPlanStep += new ZenmeMex.Common.ucExplainPlan.ShowPlanStepHandler(this.ucExplainPlanOriginal_ShowPlanStep);
            this.ucExplainPlanOriginal.ShowPlanHelp += new ZenmeMex.Common.ucExplainPlan.ShowPlanHelpHandler(this.ucExplainPlanOriginal_ShowPlanHelp);
            // 
            // ucExplainPlanRecommended
            // 
            this.ucExplainPlanRecommended.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucExplainPlanRecommended.Appearance.BackColor")));
            this.ucExplainPlanRecommended.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucExplainPlanRecommended, "ucExplainPlanRecommended");
            this.ucExplainPlanRecommended.ForceShowActualStatComparisonButton = false;
            this.ucExplainPlanRecommended.Name = "ucExplainPlanRecommended";
            this.ucExplainPlanRecommended.ShowAllPlanTablesButton = false;
            this.ucExplainPlanRecommended.ShowAllPlanTablesChecked = false;
            this.ucExplainPlanRecommended.ShowPlanStep += new ZenmeMex.Common.ucExplainPlan.ShowPlanStepHandler(this.ucExplainPlanRecommended_ShowPlanStep);
            this.ucExplainPlanRecommended.ShowPlanHelp += new ZenmeMex.Common.ucExplainPlan.ShowPlanHelpHandler(this.ucExplainPlanRecommended_ShowPlanHelp);
            // 
            // dockManager1
            // 
            this.dockManager1.DocumentMdiStyle = ((ActiproSoftware.UIStudio.Dock.DocumentMdiStyle)(3));
            this.dockManager1.HostContainerControl = this;
            // 
            // toolWindow1
            // 
            this.toolWindow1.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow1.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow1.Controls.Add(this.splitContainerControl1);
            resources.ApplyResources(this.toolWindow1, "toolWindow1");
            this.toolWindow1.DockedSize = new System.Drawing.Size(752, 335);
            this.toolWindow1.DockManager = this.dockManager1;
            this.toolWindow1.Key = "Plans";
            this.toolWindow1.Name = "toolWindow1";
            // 
            // toolWindow2
            // 
            this.toolWindow2.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow2.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow2.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.toolWindow2, "toolWindow2");
            this.toolWindow2.DockedSize = new System.Drawing.Size(35, 340);
            this.toolWindow2.DockManager = this.dockManager1;
            this.toolWindow2.Key = "SQLText";
            this.toolWindow2.Name = "toolWindow2";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sqlTextEditorCtrl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sqlTextEditorCtrl1
            // 
            resources.ApplyResources(this.sqlTextEditorCtrl1, "sqlTextEditorCtrl1");
            this.sqlTextEditorCtrl1.Modified = false;
            this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
            this.sqlTextEditorCtrl1.ReadOnly = true;
            this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = true;
            this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = true;
            this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = true;
            this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = true;
            this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorCtrl1.ShowToolBar = true;
            this.sqlTextEditorCtrl1.SQLText = "";
            this.sqlTextEditorCtrl1.OnClickOptimizeInOptimizationQueueBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInOptimizationQueueBtn);
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn);
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBaselineBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn);
            // 
            // toolWindow3
            // 
            this.toolWindow3.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow3.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow3.Controls.Add(this.basePanel1);
            resources.ApplyResources(this.toolWindow3, "toolWindow3");
            this.toolWindow3.DockedSize = new System.Drawing.Size(402, 335);
            this.toolWindow3.DockManager = this.dockManager1;
            this.toolWindow3.Key = "Statistics";
            this.toolWindow3.Name = "toolWindow3";
            // 
            // basePanel1
            // 
            resources.ApplyResources(this.basePanel1, "basePanel1");
            this.basePanel1.BackColor = System.Drawing.Color.Transparent;
            this.basePanel1.Controls.Add(this.panelControl3);
            this.basePanel1.Name = "basePanel1";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.pnlStatChart);
            this.panelControl3.Controls.Add(this.pnlNoChart);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // pnlStatChart
            // 
            this.pnlStatChart.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlStatChart.Appearance.BackColor")));
            this.pnlStatChart.Appearance.Options.UseBackColor = true;
            this.pnlStatChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStatChart.Controls.Add(this.ucStatChart1);
            resources.ApplyResources(this.pnlStatChart, "pnlStatChart");
            this.pnlStatChart.Name = "pnlStatChart";
            // 
            // ucStatChart1
            // 
            this.ucStatChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucStatChart1.Appearance.BackColor")));
            this.ucStatChart1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucStatChart1, "ucStatChart1");
            this.ucStatChart1.ChartPadding = new System.Windows.Forms.Padding(10);
            this.ucStatChart1.Name = "ucStatChart1";
            this.ucStatChart1.SummaryChartMode = default(ZenmeMex.SQLWorkload.SummaryChartMode);
            this.ucStatChart1.TopPanelMinHeight = 0;
            // 
            // pnlNoChart
            // 
            this.pnlNoChart.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlNoChart.Appearance.BackColor")));
            this.pnlNoChart.Appearance.Options.UseBackColor = true;
            this.pnlNoChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNoChart.Controls.Add(this.lblNoChartText);
            resources.ApplyResources(this.pnlNoChart, "pnlNoChart");
            this.pnlNoChart.Name = "pnlNoChart";
            // 
            // lblNoChartText
            // 
            resources.ApplyResources(this.lblNoChartText, "lblNoChartText");
            this.lblNoChartText.Name = "lblNoChartText";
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
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // tlwIndex
            // 
            this.tlwIndex.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwIndex.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwIndex.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.tlwIndex, "tlwIndex");
            this.tlwIndex.DockedSize = new System.Drawing.Size(1115, 340);
            this.tlwIndex.DockManager = this.dockManager1;
            this.tlwIndex.Key = "tlwIndex";
            this.tlwIndex.Name = "tlwIndex";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.grdOtherIndexInformation);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // grdOtherIndexInformation
            // 
            resources.ApplyResources(this.grdOtherIndexInformation, "grdOtherIndexInformation");
            this.grdOtherIndexInformation.MainView = this.grdViewOtherIndexInformation;
            this.grdOtherIndexInformation.MenuManager = this.barManager1;
            this.grdOtherIndexInformation.Name = "grdOtherIndexInformation";
            this.grdOtherIndexInformation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewOtherIndexInformation});
            // 
            // grdViewOtherIndexInformation
            // 
            this.grdViewOtherIndexInformation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColIndexID,
            this.grdColIndexCategory,
            this.grdColIndexName,
            this.grdColIndexTable,
            this.grdColIndexType,
            this.grdColIndexColumn});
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
            this.grdViewOtherIndexInformation.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewOtherIndexInformation_CustomDrawCell);
            this.grdViewOtherIndexInformation.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.grdViewOtherIndexInformation_CustomDrawGroupRow);
            this.grdViewOtherIndexInformation.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewOtherIndexInformation_PopupMenuShowing);
            this.grdViewOtherIndexInformation.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.grdViewOtherIndexInformation_CalcRowHeight);
            this.grdViewOtherIndexInformation.GroupRowCollapsing += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.grdViewOtherIndexInformation_GroupRowCollapsing);
            this.grdViewOtherIndexInformation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdViewOtherIndexInformation_KeyUp);
            this.grdViewOtherIndexInformation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdViewOtherIndexInformation_MouseUp);
            this.grdViewOtherIndexInformation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdViewOtherIndexInformation_MouseMove);
            this.grdViewOtherIndexInformation.MouseLeave += new System.EventHandler(this.grdViewOtherIndexInformation_MouseLeave);
            // 
            // grdColIndexID
            // 
            resources.ApplyResources(this.grdColIndexID, "grdColIndexID");
            this.grdColIndexID.FieldName = "IndexID";
            this.grdColIndexID.Name = "grdColIndexID";
            this.grdColIndexID.OptionsColumn.AllowFocus = false;
            this.grdColIndexID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // grdColIndexCategory
            // 
            this.grdColIndexCategory.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("grdColIndexCategory.AppearanceCell.Font")));
            this.grdColIndexCategory.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdColIndexCategory.AppearanceCell.ForeColor")));
            this.grdColIndexCategory.AppearanceCell.Options.UseFont = true;
            this.grdColIndexCategory.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.grdColIndexCategory, "grdColIndexCategory");
            this.grdColIndexCategory.FieldName = "IndexCategory";
            this.grdColIndexCategory.Name = "grdColIndexCategory";
            this.grdColIndexCategory.OptionsColumn.AllowEdit = false;
            this.grdColIndexCategory.OptionsColumn.AllowFocus = false;
            this.grdColIndexCategory.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexName
            // 
            this.grdColIndexName.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdColIndexName.AppearanceCell.ForeColor")));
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
            this.grdColIndexTable.OptionsColumn.AllowFocus = false;
            this.grdColIndexTable.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexType
            // 
            resources.ApplyResources(this.grdColIndexType, "grdColIndexType");
            this.grdColIndexType.FieldName = "IndexType";
            this.grdColIndexType.Name = "grdColIndexType";
            this.grdColIndexType.OptionsColumn.AllowEdit = false;
            this.grdColIndexType.OptionsColumn.AllowFocus = false;
            this.grdColIndexType.OptionsColumn.ReadOnly = true;
            // 
            // grdColIndexColumn
            // 
            resources.ApplyResources(this.grdColIndexColumn, "grdColIndexColumn");
            this.grdColIndexColumn.FieldName = "IndexColumn";
            this.grdColIndexColumn.Name = "grdColIndexColumn";
            this.grdColIndexColumn.OptionsColumn.AllowEdit = false;
            this.grdColIndexColumn.OptionsColumn.AllowFocus = false;
            this.grdColIndexColumn.OptionsColumn.ReadOnly = true;
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.SelectedToolWindow = null;
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.toolWindow2);
            this.toolWindowContainer2.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.tlwIndex);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            // 
            // toolWindowContainer4
            // 
            this.toolWindowContainer4.Controls.Add(this.toolWindow3);
            this.toolWindowContainer4.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer4, "toolWindowContainer4");
            this.toolWindowContainer4.Name = "toolWindowContainer4";
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.toolWindow1);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            // 
            // dockContainerContainer2
            // 
            this.dockContainerContainer2.Controls.Add(this.toolWindowContainer4);
            this.dockContainerContainer2.Controls.Add(this.toolWindowContainer1);
            resources.ApplyResources(this.dockContainerContainer2, "dockContainerContainer2");
            this.dockContainerContainer2.DockManager = this.dockManager1;
            this.dockContainerContainer2.Name = "dockContainerContainer2";
            this.dockContainerContainer2.SelectedToolWindow = null;
            // 
            // pumOtherIndexes
            // 
            this.pumOtherIndexes.Manager = this.barManager1;
            this.pumOtherIndexes.Name = "pumOtherIndexes";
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
            // ucAIMImpactDetailSQLMidUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockContainerContainer1);
            this.Controls.Add(this.autoHideContainer1);
            this.Controls.Add(this.autoHideContainer2);
            this.Controls.Add(this.dockContainerContainer2);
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
            this.Name = "ucAIMImpactDetailSQLMidUI";
            this.Load += new System.EventHandler(this.ucAIMImpactDetailSQLMidUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.toolWindow1.ResumeLayout(false);
            this.toolWindow2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.toolWindow3.ResumeLayout(false);
            this.basePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatChart)).EndInit();
            this.pnlStatChart.ResumeLayout(false);
            this.pnlStatChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoChart)).EndInit();
            this.pnlNoChart.ResumeLayout(false);
            this.pnlNoChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.tlwIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherIndexInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewOtherIndexInformation)).EndInit();
            this.dockContainerContainer1.ResumeLayout(false);
            this.toolWindowContainer2.ResumeLayout(false);
            this.toolWindowContainer3.ResumeLayout(false);
            this.toolWindowContainer4.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            this.dockContainerContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pumOtherIndexes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the four tool windows; its arrangement is what the dock layout files save and
        /// load.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow3;
        private DevExpress.XtraEditors.PanelControl pnlStatChart;
        /// <summary>
        /// The left panel holds the before plan and the right panel the after plan; its splitter
        /// position is what the split layout file saves.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private ZenmeMex.Common.ucExplainPlan ucExplainPlanOriginal;
        private ZenmeMex.Common.ucExplainPlan ucExplainPlanRecommended;
        private ZenmeMex.Common.SQLTextEditorCtrl sqlTextEditorCtrl1;
        private ZenmeMex.SQLWorkload.ucStatChart ucStatChart1;
        /// <summary>
        /// Tool window for the index grid; UpdateDockName sets its caption from the SQL's index
        /// count.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwIndex;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private ZenmeMex.Common.DevExpressGridControl grdOtherIndexInformation;
        private ZenmeMex.Common.DevExpressGridView grdViewOtherIndexInformation;
        /// <summary>
        /// Bound to IndexID; navigation reads the key of the clicked row from this column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexID;
        /// <summary>
        /// Bound to IndexCategory; the view groups and sorts by it, and the link and cursor checks
        /// compare its text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexCategory;
        /// <summary>
        /// Bound to IndexName; this is the only column whose clicks, Space key and cursor lead to
        /// navigation.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexTable;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexType;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIndexColumn;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        /// <summary>
        /// Brought to the front over pnlStatChart whenever no statistics chart can be shown.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlNoChart;
        private DevExpress.XtraEditors.LabelControl lblNoChartText;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer4;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private ZenmeMex.Common.BasePanel basePanel1;
        /// <summary>
        /// The grid popup, attached in the Load handler and shown from PopupMenuShowing.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pumOtherIndexes;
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
    }
}
