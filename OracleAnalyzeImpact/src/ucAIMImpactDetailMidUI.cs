/*
 * Shows the details of one analysis impact. A tab control with hidden headers holds the summary,
 * SQL list, SQL, invalid SQL, index, DB difference, report, process log and index script pages,
 * and the user moves between them only through a breadcrumb bar. Controller returns and requests
 * from other controls arrive through ExecuteInUIFromUserControl. SetImpact makes an impact current
 * and builds a breadcrumb root. LoadContent then either asks the controller to load the impact's
 * SQLs and indexes in the background or refreshes the pages it already has. Selecting a breadcrumb
 * item runs OnBreadcrumbNavigate, which hands content to the matching child control and switches
 * the tab, and the tab change runs LoadContent again. CurrentSet and CurrentImpact are shared by
 * all of these methods. Before the set changes, the breadcrumb trail is saved in UIStore under the
 * set ID, and LoadUIForImpact restores it only when the same impact comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact {
    /// <summary>
    /// CurrentSet, CurrentImpact, UIStore and NeedLoad are not declared in this class and are
    /// inherited. The child detail controls that GetImpactDetailUI returns share the same
    /// AIMImpactDetailMidLvl base.
    /// </summary>
    public class ucAIMImpactDetailMidUI : AIMImpactDetailMidLvl {
        /// <summary>
        /// The names of the values persisted per set. ToString of each member is also used as the
        /// stored value name, so renaming a member changes what is stored.
        /// </summary>
        private enum UIMember 
        {
            /// <summary>
            /// Holds the breadcrumb item collection taken from the bar when the trail is saved.
            /// </summary>
            BreadCrumbItems,
            /// <summary>
            /// Holds the bar's current item index. It is merged straight from the bar and read back
            /// into it.
            /// </summary>
            CurrentItemIndex,
            /// <summary>
            /// Holds the ID of the impact the saved trail belongs to. LoadUIForImpact compares it
            /// with the current impact before it restores anything.
            /// </summary>
            CurrentImpactID,
        }

        /// <summary>
        /// Holds a boxed ImpactSummaryOutcome, a boxed ImpactSQLOutcome, or null. It selects which
        /// rows the SQL list filter shows.
        /// </summary>
        private object FImpactSQLListFilter;
        /// <summary>
        /// Starts as null and is set by the ReparentProcessLogToImpactDetailMidUI request. It stays
        /// null when the main page returns no progress control.
        /// </summary>
        private ucAIMImpactProgressMidUI FAIMImpactProgressMidUI;
    
        public ucAIMImpactDetailMidUI() {
            InitializeComponent();

            // At design time only the designer layout is built, so no events are wired and no help
            // or set state is touched.
            if (DesignMode) return;

            // This runs before any set or impact exists, so the cost-only banner starts hidden and
            // the tab headers are hidden from the start.
            Endisable();
            InitHelp();

            // The handler saves the breadcrumb trail and clears the impact before the current set
            // switches to another one.
            AIMMidLvl.OnSetChanging += new CurrentSetChangeEventHandler(ucAIMImpactDetailMidUI_OnSetChanging);
            // The SQL list asks this page, not itself, which rows to show. The answer depends on
            // FImpactSQLListFilter and on the list's LoadNoChangeSQL mode.
            ucAIMImpactDetailListOfSQLMidUICostOnly.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(ucAIMImpactDetailListOfSQLMidUI1_CustomRowFilter);
            // The list starts in cost-only mode. OnBreadcrumbNavigate switches it to Normal only
            // for an ImpactSQLOutcome.Normal filter.
            ucAIMImpactDetailListOfSQLMidUICostOnly.ViewMode = ImpactedSQLGridViewMode.CostOnly;
        }

        #region filter
        /// <summary>
        /// All rows start hidden and handled, so a row shows only if a branch below sets it
        /// visible. When the impact has no SQLs or no TimeslotedSQLIDs, every row stays hidden.
        /// </summary>
        private void ucAIMImpactDetailListOfSQLMidUI1_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e) {
            e.Visible = false;
            e.Handled = true;

            // LoadNoChangeSQL decides which collection e.ListSourceRow refers to: the impact's
            // SQLs when it is false, the set's SQLs when it is true.
            if (!ucAIMImpactDetailListOfSQLMidUICostOnly.LoadNoChangeSQL) {
                //if sql list was filtered by breadcrumb button, this filter was not needed.
                if (CurrentImpact != null && CurrentImpact.TimeslotedSQLIDs != null && ((ICollection)CurrentImpact.SQLs).HasElement()) {
                    // In this mode rows index into CurrentImpact.SQLs, so the grid must be bound
                    // to that same list in the same order.
                    WorkloadSQL lxWorkloadSQL1_ = CurrentImpact.SQLs[e.ListSourceRow];
                    // Example: with the filter set to ImpactSummaryOutcome.JustCostOnlyOrInvalid,
                    // a row shows only when its AffectedSQLStatus converts to that same summary
                    // outcome.
                    if (FImpactSQLListFilter is ImpactSummaryOutcome) {
                        e.Visible = lxWorkloadSQL1_.AffectedSQLStatus.ToImpactSummaryOutcome() == (ImpactSummaryOutcome)FImpactSQLListFilter;
                    } else if (FImpactSQLListFilter is ImpactSQLOutcome) {
                        // An ImpactSQLOutcome filter compares the row's status converted to a SQL
                        // outcome, so the Normal, cost-only and invalid groups can each be listed
                        // on their own.
                        e.Visible = lxWorkloadSQL1_.AffectedSQLStatus.ToImpactSQLOutcome() == (ImpactSQLOutcome)FImpactSQLListFilter;
                    } else {
                        // A null filter shows every row of the impact. Navigating to the summary
                        // sets the filter to null.
                        e.Visible = true;
                    }
                }
            } else {
                if (CurrentSet != null && ((ICollection)CurrentSet.SQLs).HasElement() && CurrentImpact != null && ((ICollection)CurrentImpact.SQLs).HasElement()) {
                    // In no-change mode rows index into CurrentSet.SQLs instead. A row shows only
                    // when the impact has not collected that SQL, the engine set it aside after
                    // analysis and the user keeps it in use (as GetNoChangeSiblings lists them).
                    WorkloadSQL lxWorkloadSQL2_ = CurrentSet.SQLs[e.ListSourceRow];
                    e.Visible = ((lxWorkloadSQL2_.SystemIgnore == SystemIgnore.AfterAnalysis) && (lxWorkloadSQL2_.UserIgnore == UserIgnore.InUse) && !CurrentImpact.SQLs.HasCollectedSQL(lxWorkloadSQL2_.ID));
                }
            }
        }
        #endregion

        #region Methods

        private void InitHelp() {
            // The help file path comes from the shared Oracle helper, and the topic below ties
            // this control to the analysis results page in that file.
            hlpAIMResult.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hlpAIMResult, this, HelpTopics.AIM_AnalyzeImpactResultsPage);
        }

        /// <summary>
        /// Registers each child control under its AIMControl value so that BaseExecuteUIToUI can
        /// route requests to it.
        /// </summary>
        internal void LinkBaseUserControl(ucAIMBaseUI aAIMBaseUI) {
            // The page registers itself first under ImpactDetail, so requests routed to that
            // value, such as ReparentProcessLogToImpactDetailMidUI, come back to
            // ExecuteInUIFromUserControl.
            RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetail);

            // The summary control links through its own method instead of a single registration
            // call like the other children.
            this.ucAIMImpactDetailsSummary1.LinkBaseUserControl(aAIMBaseUI);
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailSQLList);
            this.ucAIMReport1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailReport);
            this.ucAIMImpactDetailIndexMidUI1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailIndex);
            this.ucAIMImpactDetailSQLMidUI1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailSQL);
            this.ucAIMImpactDetailSQLInvalidMidUI1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailSQLInvalid);
            this.ucAIMImpactDetailDBDifferenceMidUI1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailDBDifference);
            this.ucAIMIndexScriptMidUI1.RegisterBaseUserControl(aAIMBaseUI, AIMControl.ImpactDetailIndexScript);
        }

        #region execute UI
        /// <summary>
        /// Handles controller returns (CommandReturn) and requests from other controls (UIToUI).
        /// Returns null, except for the current breadcrumb tag and the true/false result of
        /// reparenting the progress log.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject) {
            object lxResult = null;
            // lxSet_ is null when aObject is not a Set, for example the Impact passed with
            // SetImpact.
            Set lxSet_ = aObject as Set;

            // Only LoadSet and LoadImpactSQLIndex returns are handled here. Any other command
            // returns null and changes nothing.
            if (aAction is CommandReturn) {//from Controller
                CommandReturn lxCmdReturn = ((CommandReturn)aAction);
                switch (lxCmdReturn.Command) {
                    case AIMCommand.LoadSet:
                        this.ReturnLoadSet(lxCmdReturn, lxSet_);
                        break;
                    case AIMCommand.LoadImpactSQLIndex:
                        ReturnLoadImpactIndexSQL(lxCmdReturn, lxSet_);
                        break;
                }
            } else if (aAction is UIToUI) {//from UI
                switch ((UIToUI)aAction) {
                    // GetProcessLogPage and FinishAnalyze are accepted but do nothing on this
                    // page.
                    case UIToUI.GetProcessLogPage:
                        break;
                    case UIToUI.FinishAnalyze:
                        break;
                    case UIToUI.SetImpact:
                        // llNoBreadcrumb is true only when no impact was current before this call.
                        bool llNoBreadcrumb = false;
                        if (CurrentImpact == null) { llNoBreadcrumb = true; }

                        // aObject must be an Impact or null; any other type throws here.
                        Impact lxSetImpact = (Impact)aObject;

                        // When a different impact (or null) replaces the current one, the old
                        // impact's SQL list is dropped. If that impact is selected again,
                        // LoadContent sees null SQLs and reloads them.
                        if (CurrentImpact != null) {
                            // The comparison is by ID, so an Impact object with the same ID as the
                            // current one keeps the loaded SQL list.
                            if (lxSetImpact == null || CurrentImpact.ID != lxSetImpact.ID) {
                                CurrentImpact.SQLs = null;
                            }
                        }
                        // This must run before the breadcrumb step, because
                        // CreateBreadCrumbRootItem and LoadUIForImpact read CurrentImpact.
                        RememberImpact(lxSetImpact);

                        // The trail is rebuilt when the bar is empty or when an impact was already
                        // current, so switching impacts always starts from a new root.
                        if (ucBreadCrumbBar.Items.Count == 0 || !llNoBreadcrumb) {
                            CreateBreadCrumbRootItem();
                        }

                        // Hides the yellow outdate panel.
                        CheckWhetherShowOutdateMessage();

                        // Sends EnDisable to the control registered as AIMControl.Tab so that it
                        // reflects the new impact.
                        BaseExecuteUIToUI(UIToUI.EnDisable, AIMControl.Tab, null);
                        break;
                    case UIToUI.BreadcrumbNavigate:
                        // aObject is expected to be a BreadCrumbItem, because BreadcrumbNavigate
                        // reads its Data without a null check.
                        BreadcrumbNavigate(aObject as BreadCrumbItem);
                        break;
                    case UIToUI.GetCurrentBreadcrumbTag:
                        // Returns the tag of the bar's current item, or null when the bar has
                        // none.
                        return CurrentBreadcrumbTag();
                    case UIToUI.EnDisable:
                        this.Endisable();
                        break;
                    case UIToUI.ReparentProcessLogToImpactDetailMidUI:
                        // Moves the shared progress log control from the main page into
                        // tabProcessLog. Returns false when the main page has none.
                        this.FAIMImpactProgressMidUI = this.BaseExecuteUIToUI(UIToUI.GetProcessLogPage, AIMControl.MainMid, null) as ucAIMImpactProgressMidUI;

                        if (this.FAIMImpactProgressMidUI != null) {
                            // The control is made visible and brought forward before it is moved,
                            // so it is not left hidden after it leaves the main page.
                            this.FAIMImpactProgressMidUI.BringToFront();
                            this.FAIMImpactProgressMidUI.Visible = true;

                            this.tabProcessLog.Controls.Add(this.FAIMImpactProgressMidUI);
                            this.FAIMImpactProgressMidUI.Dock = DockStyle.Fill;
                            this.FAIMImpactProgressMidUI.Parent = tabProcessLog;
                            // With AutoScroll on, the log scrolls instead of shrinking once the
                            // tab is smaller than 600 by 300 pixels.
                            this.FAIMImpactProgressMidUI.AutoScrollMinSize = new Size(600, 300);

                            // true tells the caller that the log now sits in tabProcessLog and can
                            // be loaded.
                            lxResult = true;
                        } else {
                            lxResult = false;
                        }
                        break;
                    case UIToUI.ImpactSQLListFilter:
                        // Only the field changes here. The rows are filtered by it on the list's
                        // next refresh.
                        this.FImpactSQLListFilter = aObject;
                        break;
                }
            }

            return lxResult;
        }
        #endregion
       
        /// <summary>
        /// Clears the bar and starts a new trail. When only cost-only or invalid SQL were found,
        /// the trail starts at the SQL list filtered by that outcome; otherwise it starts at the
        /// summary. LoadUIForImpact may then replace the trail with one saved for this impact.
        /// </summary>
        private void CreateBreadCrumbRootItem() {
            // With no current impact the method does nothing, and the bar keeps whatever items it
            // has.
            if (CurrentImpact != null) {
                this.ucBreadCrumbBar.ClearData();

                // Without a summary, or for any other outcome, the trail starts at the summary
                // page.
                if (CurrentImpact.Summary != null && CurrentImpact.Summary.Outcome() == ImpactSummaryOutcome.JustCostOnlyOrInvalid )  {
                    this.SilentChangeTab(this.tabSQLList); 
                    // The tag carries JustCostOnlyOrInvalid as its content, which
                    // OnBreadcrumbNavigate turns into the SQL list filter when this item is
                    // selected.
                    this.BreadcrumbNavigate(rcAIM.SQL, new BreadcrumbTag(AIMControl.ImpactDetailSQLList, ImpactSummaryOutcome.JustCostOnlyOrInvalid, BreadCrumbItemSourceType.SQLList), null, true);  
                }
                else {
                    this.SilentChangeTab(this.tabSummary);
                    // A summary tag has null content, so selecting it clears the SQL list filter.
                    this.BreadcrumbNavigate(rcAIM.Summary, new BreadcrumbTag(AIMControl.ImpactDetailSummary, null, BreadCrumbItemSourceType.Summary), null, true);
                }
                // This runs after the root is added, so a trail saved for this same impact
                // replaces the root. Otherwise the set's saved entries are removed and the new
                // root stays.
                LoadUIForImpact();
            }
        }

        /// <summary>
        /// Also caches the impact on the set's UIPersist, so that after a set change LoadContent
        /// can restore it.
        /// </summary>
        private void RememberImpact(Impact aNewImpact) {
            // CurrentImpact is set even when there is no set. The cache is the only step that
            // needs one.
            CurrentImpact = aNewImpact;
            if (CurrentSet != null) {   
                // UIPersist is created the first time an impact is remembered for a set.
                CurrentSet.UIPersist = CurrentSet.UIPersist ?? new UIPersist();
                CurrentSet.UIPersist.GenPageCurrentImpact = CurrentImpact;//cache current impactdetail 
            }
        }

        /// <summary>
        /// Child controls are cleared only when a reload is needed.
        /// </summary>
        public override void LoadPageContent() {
            // When NeedLoad is false, the children keep their content and only the base page load
            // runs.
            if (NeedLoad) {
                Clear();
                this.LoadContent();
            }

            // The base load runs in both cases, after this page's own content.
            base.LoadPageContent();
        }
        
        private void LoadContent() {
            // Without a set nothing loads, and Endisable is not reached.
            if (CurrentSet == null) {
                return;
            }

            // Without an impact or its summary, the summary is loaded and the first impact becomes
            // current.
            if (CurrentImpact == null || CurrentImpact.Summary == null) {
                this.LoadImpactSummary(CurrentSet);
                if (CurrentSet.Impacts.HasElement()) {
                    // If the set still has no impacts, CurrentImpact stays null here, and the
                    // fallback further down picks or creates one.
                    CurrentImpact = CurrentSet.Impacts[0];
                }
            }

            // Parameter-change analyses need session parameters. When the new ones are missing,
            // only the analyze criteria are loaded synchronously; the last returned set with
            // non-null values wins.
            if (CurrentSet != null && CurrentSet.AnalyzeType == AnalyzeType.ParametersChanges && !CurrentSet.SessionParametersNew.HasElement()) {
                // The request copy carries keys only, and its Datatypes list asks for the analyze
                // criteria alone, not for SQLs or impacts.
                Set lxNewSet = CurrentSet.IDCopy();
                lxNewSet.Datatypes = new List<Datatype>() { Datatype.LoadAnalyzeCriteria };
                // Invoke returns the loaded sets. A result that is not a List<Set> becomes null
                // and skips the merge.
                List<Set> lxSets = this.ExecuteInController.Invoke(AIMCommand.LoadSet, lxNewSet) as List<Set>;
                if (lxSets.HasElement()) {
                    // Example: if two sets come back and only the second has SessionParametersNew,
                    // that value is kept, while SessionParametersOriginal comes from whichever set
                    // last had a non-null value.
                    foreach (Set lxSet in lxSets) {
                        if (lxSet.SessionParametersNew != null) {
                            CurrentSet.SessionParametersNew = lxSet.SessionParametersNew;
                        }
                        
                        if (lxSet.SessionParametersOriginal != null) {
                            CurrentSet.SessionParametersOriginal = lxSet.SessionParametersOriginal;
                        }
                    }
                }
            }

            // An ID-only copy carrying a new impact is used as the request object for the
            // controller.
            Set lxSet1 = CurrentSet.IDCopy();
            lxSet1.NewImpact();

            // The SQL list and indexes load asynchronously only when the impact has none and no
            // load is running for this set ID. The marker added here is removed in
            // ReturnLoadImpactIndexSQL on success, cancel or error.
            if (CurrentImpact != null && CurrentImpact.SQLs == null && !this.ConcurrentHit(lxSet1.ID, Processing.CheckLoadImpactSummary)) {
                this.ConcurrentAdd(lxSet1.ID, Processing.LoadImpactSummary);

                //for load impact sql list and related index, not for summary
                this.ExecuteInController_Dispatcher(AIMCommand.LoadImpactSQLIndex, lxSet1);
            } else {
                // object.Equals compares the boxed enum by value. A null filter or an
                // ImpactSQLOutcome never equals NoImpact.
                if (!object.Equals(this.FImpactSQLListFilter, ImpactSummaryOutcome.NoImpact)) {
                    // Leaving NoImpact switches the list back to using CurrentImpact.SQLs as its
                    // row source.
                    this.ucAIMImpactDetailListOfSQLMidUICostOnly.LoadNoChangeSQL = false;
                    this.ucAIMImpactDetailListOfSQLMidUICostOnly.RefreshSQLs();
                    // The summary's SQL and index views are refreshed together with the list,
                    // without a controller request.
                    this.ucAIMImpactDetailsSummary1.RefreshSQLsIndexes();
                } else {
                    // NoImpact shows the set's SQLs that the impact did not collect. If the set's
                    // SQLs are not loaded yet they are requested, and ReturnLoadSet refreshes the
                    // list as the batches arrive.
                    this.ucAIMImpactDetailListOfSQLMidUICostOnly.LoadNoChangeSQL = true;
                    // The list refreshes at once with whatever set SQLs exist, before the request
                    // below returns any batch.
                    this.ucAIMImpactDetailListOfSQLMidUICostOnly.RefreshSQLs();
                    if (CurrentSet.SQLs == null) {
                        lxSet1 = CurrentSet.IDCopy();
                        // The request loads the set's SQLs and also updates the recent sorting
                        // date.
                        lxSet1.Datatypes = new List<Datatype>() { Datatype.UpdateRecentSortingDate, Datatype.LoadSQLs };
                        // ReturnLoadSet removes this marker on Success.
                        this.ConcurrentAdd(lxSet1.ID, Processing.LoadSet);
                        this.ExecuteInController_Dispatcher(AIMCommand.LoadSet, lxSet1);
                    }
                }
            }

            //impact was not choose by user
            if (CurrentImpact == null) {
                // The impact remembered for this set is restored. Clearing the bar makes the code
                // below build a new root for it.
                if (CurrentSet.UIPersist != null && CurrentSet.UIPersist.GenPageCurrentImpact != null) {// from cache
                    // RememberImpact also writes the same impact back to UIPersist, which leaves
                    // the cache unchanged.
                    RememberImpact(CurrentSet.UIPersist.GenPageCurrentImpact);
                    this.ucBreadCrumbBar.ClearData();
                } else if (CurrentSet.Impacts.HasElement()) {//from impact list
                    RememberImpact(CurrentSet.Impacts[0]);
                } else {
                    // A set without impacts gets a placeholder impact with ID "0", so that
                    // CurrentImpact is never null after this point.
                    CurrentSet.Impacts = CurrentSet.Impacts ?? new Impacts();
                    Impact lxImpact = new Impact();
                    lxImpact.ID = "0";
                    // It is added to the set's Impacts, so a later LoadContent finds it as
                    // Impacts[0] and does not create a second placeholder.
                    CurrentSet.Impacts.Add(lxImpact);
                    RememberImpact(lxImpact);
                }
            }

            // An empty bar gets a new root, for example after a set change has cleared it.
            // CreateBreadCrumbRootItem selects its page silently, so this call does not come back
            // into LoadContent.
            if (this.ucBreadCrumbBar.Items.Count == 0) {
                this.CreateBreadCrumbRootItem();
            } else {
                // The tab control is shown and brought forward before the selected page's control
                // loads.
                this.xtraTabControl1.Visible = true;
                this.xtraTabControl1.BringToFront();

                // The report page is not reloaded here. It is built only by navigating to it, or
                // after a successful load while it is shown.
                if (this.xtraTabControl1.SelectedTabPage != this.tabReport) {

                    if (this.xtraTabControl1.SelectedTabPage == this.tabProcessLog) {
                        // The log tab needs the shared progress control moved in first. The
                        // request is routed to AIMControl.ImpactDetail, which is this page, and
                        // handled in ExecuteInUIFromUserControl.
                        this.BaseExecuteUIToUI(UIToUI.ReparentProcessLogToImpactDetailMidUI, AIMControl.ImpactDetail, null);
                        // Loads the progress control that the request above placed in
                        // tabProcessLog.
                        this.FAIMImpactProgressMidUI.LoadContent();
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabDBDifference) {
                        this.ucAIMImpactDetailDBDifferenceMidUI1.LoadContent();
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabSQLList) {
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabIndex) {
                        this.ucAIMImpactDetailIndexMidUI1.LoadContent();
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabSQL) {
                        this.ucAIMImpactDetailSQLMidUI1.LoadContent();
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabInvalidSQL) {
                        this.ucAIMImpactDetailSQLInvalidMidUI1.LoadContent();
                    } else if (this.xtraTabControl1.SelectedTabPage == this.tabIndexScript) {
                        this.ucAIMIndexScriptMidUI1.LoadContent();
                    } else {
                        // Any other page falls back to the summary. If the page actually changes,
                        // setting SelectedTabPage raises SelectedPageChanged, which runs
                        // LoadContent again.
                        this.xtraTabControl1.SelectedTabPage = this.tabSummary;
                        this.ucAIMImpactDetailsSummary1.LoadContent();
                    }
                }
            }
            
            // Runs last, so the banner and progress bar reflect the impact chosen above.
            this.Endisable();
        }
        #region load sync from CTRL
        /// <summary>
        /// Cancel and Error also clear the load marker, so that a later LoadContent can request the
        /// list again.
        /// </summary>
        public void ReturnLoadImpactIndexSQL(CommandReturn aCommandReturn, Set aSet) {
            switch (aCommandReturn.Type) {
                case ReturnType.Success:
                    // Removes the marker that LoadContent added before it dispatched the request.
                    this.ConcurrentRemove(aSet.ID, Processing.LoadImpactSummary);
                    this.Endisable();
                    // When the load finishes while the report is shown, the current breadcrumb
                    // item is navigated again so that the report is rebuilt with the loaded data.
                    if (aCommandReturn.Type == ReturnType.Success && this.xtraTabControl1.SelectedTabPage == this.tabReport) {
                        // Navigating the current item again runs the ImpactDetailReport case,
                        // which rebuilds the report from the loaded data.
                        OnBreadcrumbNavigate(ucBreadCrumbBar.CurrentItemIndex);
                    }
                    break;
                case ReturnType.Cancel:
                case ReturnType.Error:
                    this.ConcurrentRemove(aSet.ID, Processing.LoadImpactSummary);
                    this.Endisable();

                    if (aCommandReturn.Type == ReturnType.Success && this.xtraTabControl1.SelectedTabPage == this.tabReport) {
                        OnBreadcrumbNavigate(ucBreadCrumbBar.CurrentItemIndex);
                    }
                    break;
                case ReturnType.Start://also for reanalyze
                    // Start arrives before any batch, including when an analysis is restarted.
                    this.BeginLoadingMainList();
                    break;
                // Partial results reach the list only when they belong to the current set and
                // current impact and contain SQLs.
                case ReturnType.Loading:
                    if (this.IsCurrent(aSet)) {
                        // Only the first impact of the returned set is compared with the current
                        // impact.
                        if (aSet.Impacts.HasElement() && this.IsCurrentImpact(aSet.Impacts[0])) {
                            if (aSet.Impacts[0].SQLs != null && aSet.Impacts[0].SQLs.Count > 0 && aSet.Impacts[0].SQLs.HasElement()) {
                                // The batch goes to the SQL list here. The summary control gets it
                                // through the call after the switch.
                                ucAIMImpactDetailListOfSQLMidUICostOnly.ReturnLoadImpactSummary(aCommandReturn, aSet);
                            }
                        }
                    }
                    break;
            }

            // The summary control receives every return type, including returns for sets that are
            // not current.
            this.ucAIMImpactDetailsSummary1.ReturnLoadImpactIndexSQL(aCommandReturn, aSet);
        }

        /// <summary>
        /// Ignores returns for any set that is not current. Loading batches are merged into
        /// CurrentSet.SQLs, and the list refreshes only while this page is current.
        /// </summary>
        private void ReturnLoadSet(CommandReturn aResult, Set aSet) {
            // Returns for any other set are dropped, including their Success, so markers for such
            // sets are not removed here.
            if (this.IsCurrent(aSet)) {
                switch (aResult.Type) {
                    case ReturnType.Loading:
                        if (this.IsCurrent(aSet)) {
                            if (aSet.SQLs != null) {
                                // The merge target is created on the first batch whose SQL list is
                                // not null, even if that batch is empty.
                                CurrentSet.SQLs = CurrentSet.SQLs ?? new WorkloadSQLs();
                                if (aSet.SQLs.HasElement()) {
                                    CurrentSet.SQLs.StoreByUIAction(aSet.SQLs);
                                    // The grid refreshes only while this page is shown. Otherwise
                                    // the merged SQLs appear on the next LoadContent.
                                    if (IsCurrentPage()) {
                                        // Batches from this request serve the NoImpact view, so
                                        // the list is kept in no-change mode while it refreshes.
                                        this.ucAIMImpactDetailListOfSQLMidUICostOnly.LoadNoChangeSQL = true;
                                        this.ucAIMImpactDetailListOfSQLMidUICostOnly.RefreshSQLs(); 
                                    }
                                }
                            }

                            this.Endisable();
                        }
                        break;
                    case ReturnType.Success:
                        // Only Loading and Success are handled. Any other return type changes
                        // nothing here.
                        this.ConcurrentRemove(aSet.ID, Processing.LoadSet);
                        this.Endisable();
                        break;
                }
            }
        }
        #endregion

        #region Load & Init
        private void Clear() {
            // The detail controls that hold impact data are cleared. The report, index script and
            // progress log controls are not cleared here.
            this.ucAIMImpactDetailIndexMidUI1.Clear();
            this.ucAIMImpactDetailSQLMidUI1.Clear();
            this.ucAIMImpactDetailSQLInvalidMidUI1.Clear();
            this.ucAIMImpactDetailsSummary1.Clear();
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.Clear();
            this.ucAIMImpactDetailDBDifferenceMidUI1.Clear();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// The handler is detached so that selecting the page does not run LoadContent.
        /// CreateBreadCrumbRootItem runs while the bar is still empty, and a LoadContent from there
        /// would call it again and recurse.
        /// </summary>
        private void SilentChangeTab(DevExpress.XtraTab.XtraTabPage aPage) {
            this.xtraTabControl1.SelectedPageChanged -= new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.SelectedTabPage = aPage;
            aPage.BringToFront();
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
        }

        /// <summary>
        /// Runs on every change of the selected page except those made through SilentChangeTab.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            this.HandleSelectedPageChanged();
        }
        
        /// <summary>
        /// Shared by the page-change event and same-page navigation.
        /// </summary>
        private void HandleSelectedPageChanged() {
            // LoadContent loads the control of the newly shown page. Endisable then runs a second
            // time, after the call at the end of LoadContent.
            this.LoadContent();
            this.Endisable();
        }
        #endregion

        #region UI related methods
        /// <summary>
        /// Tab headers are always hidden, so pages are reached only through the breadcrumb bar. The
        /// cost-only banner is shown only for JustCostOnlyOrInvalid results.
        /// </summary>
        public override void Endisable() {
            // The banner is hidden first and shown again only for the cost-only case, so it cannot
            // stay visible after the impact changes.
            this.panCostOnlyTop.Visible = false;
            if (CurrentImpact != null && CurrentImpact.Summary != null && CurrentImpact.Summary.Outcome() == ImpactSummaryOutcome.JustCostOnlyOrInvalid) {
                this.lblCostOnly.Text = rcAIM.TheImpactAnalysisCouldOnlyFindImpactedSQLThatEitherHaveCostDifferenceOnlyOrBecomeInvalid;
                this.panCostOnlyTop.Visible = true;
            }

            // Hides the outdate panel again on every refresh.
            CheckWhetherShowOutdateMessage();
            // Pages can then be reached only by code, through the breadcrumb handlers.
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            pnlBreadCrumb.Visible = true;
            this.RefreshProgressBar(CurrentSet);
        }
        #endregion

        #region Breadcrumb
        //parameter Tag is pointer to some object which was added to breadcrumb bar when user clicked somewhere on the content pane
        private void BreadcrumbNavigate(BreadCrumbItem bci) {
            // bci.Data must be a BreadcrumbTag. Any other type throws InvalidCastException here.
            BreadcrumbTag lxBreadcrumb_ = ((BreadcrumbTag)bci.Data);

            BreadCrumbItemCollection lxBreadCrumbItemCollection_ = null;
            string lxItemTypeText = String.Empty;

            // An item with a source type gets an empty child collection and its type name as type
            // text. A None type adds the item with no list and empty type text.
            if (lxBreadcrumb_.ItemSourceType != BreadCrumbItemSourceType.None) {
                lxBreadCrumbItemCollection_ = new BreadCrumbItemCollection();
                lxItemTypeText = lxBreadcrumb_.ItemSourceType.ToString();
            }

            // This is read before the new item is added, so it is the item being navigated from.
            BreadCrumbItem lxPCB_ = ucBreadCrumbBar.CurrentItem;

            //hard code, for Artificial BreadcrumbTag between SQL list and SQL Detail
            if (lxPCB_ != null && (lxPCB_.Data as BreadcrumbTag).ItemSourceType == BreadCrumbItemSourceType.Summary && lxBreadcrumb_.ItemSourceType == BreadCrumbItemSourceType.SQL) {
                // The summary control adds a grouped SQL item for the Normal outcome, so the trail
                // gets a SQL list step between the summary and the SQL.
                this.ucAIMImpactDetailsSummary1.AddGroupedSQLBreadcrumb(rcAIM.ImpactedSQL, ImpactSQLOutcome.Normal);
            }

            // The item's own child list and dropdown flag are passed on unchanged, together with
            // the new collection and type text built above.
            ucBreadCrumbBar.AddItemWithChangeParentChildList(bci.Caption, lxBreadcrumb_, lxBreadCrumbItemCollection_, lxItemTypeText, bci.ChildList, bci.AllowShowDorpDown);
        }
       
        /// <summary>
        /// Impacts whose details were purged cannot be navigated; the page stays as it is.
        /// </summary>
        private void OnBreadcrumbNavigate(int aIndex) {
            // Both a set and an impact must be present for the purge check. When either is null,
            // navigation goes ahead.
            if (CurrentSet != null && CurrentImpact != null && CurrentImpact.DetailsPurged == true) {
                return;
            }

            // aIndex must be a valid index into the bar's items, and the data is cast to
            // BreadcrumbTag without a check.
            object lxTag = ucBreadCrumbBar.Items[aIndex].Data;
            object lxSourceContent = null;
            AIMControl lxAIMControl = AIMControl.None;

            BreadcrumbTag lxBreadcrumb_ = (BreadcrumbTag)lxTag;
            lxAIMControl = lxBreadcrumb_.ContentPage;
            // The content depends on the page: a WorkloadSQL, a RecommendedIndex, or an outcome
            // used as the SQL list filter.
            lxSourceContent = lxBreadcrumb_.Tag;

            switch (lxAIMControl) {
                case AIMControl.ProgressLog:
                    // The log tab loads through LoadContent, which first moves the shared progress
                    // control into it.
                    BreadcrumbNavigateToChangeTabPage(this.tabProcessLog);
                    break;
                // The report is built after its tab is shown, each time this item is navigated; closing its preview goes
                // back to the page it was opened from.
                case AIMControl.ImpactDetailReport: // now there's no other path to generate report.
                    // The report receives the current impact before its tab is shown.
                    this.ucAIMReport1.Set(CurrentImpact);
                    BreadcrumbNavigateToChangeTabPage(this.tabReport);
                    this.ucAIMReport1.ShowReport(ClickBack);
                    break;
                case AIMControl.ImpactDetailSummary: 
                    // Clearing the filter makes the SQL list show every row the next time it is
                    // used.
                    this.FImpactSQLListFilter = null;
                    // The summary control receives the impact before the tab change loads it.
                    this.ucAIMImpactDetailsSummary1.Set(CurrentImpact);
                    BreadcrumbNavigateToChangeTabPage(this.tabSummary);
                    break;
                case AIMControl.ImpactDetailSQL:
                    // Each detail control receives its content before the tab changes, because the
                    // tab change runs LoadContent, which loads the control.
                    ucAIMImpactDetailSQLMidUI1.PrepareRestoreFocusFromBreadcrumb(lxBreadcrumb_);
                    this.ucAIMImpactDetailSQLMidUI1.Set(CurrentImpact, lxSourceContent as WorkloadSQL);
                    BreadcrumbNavigateToChangeTabPage(this.tabSQL);
                    break;
                case AIMControl.ImpactDetailSQLInvalid:
                    ucAIMImpactDetailSQLInvalidMidUI1.PrepareRestoreFocusFromBreadcrumb(lxBreadcrumb_);
                    this.ucAIMImpactDetailSQLInvalidMidUI1.Set(CurrentImpact, lxSourceContent as WorkloadSQL);
                    BreadcrumbNavigateToChangeTabPage(this.tabInvalidSQL);
                    break;
                case AIMControl.ImpactDetailIndex:
                    ucAIMImpactDetailIndexMidUI1.PrepareRestoreFocusFromBreadcrumb(lxBreadcrumb_);
                    this.ucAIMImpactDetailIndexMidUI1.Set(CurrentImpact, lxSourceContent as RecommendedIndex);
                    BreadcrumbNavigateToChangeTabPage(this.tabIndex);
                    break;
                case AIMControl.ImpactDetailDBDifference:
                    ucAIMImpactDetailDBDifferenceMidUI1.PrepareRestoreFocusFromBreadcrumb(lxBreadcrumb_);
                    this.ucAIMImpactDetailDBDifferenceMidUI1.Set(CurrentImpact);
                    BreadcrumbNavigateToChangeTabPage(this.tabDBDifference);
                    break;
                case AIMControl.ImpactDetailSQLList:

                    // The tag's outcome becomes the filter that CustomRowFilter and LoadContent's
                    // NoImpact check both read.
                    this.FImpactSQLListFilter = lxBreadcrumb_.Tag;
                    // Only ImpactSQLOutcome.Normal uses the normal grid; every other filter,
                    // including null, uses the cost-only grid.
                    ImpactedSQLGridViewMode lxViewMode_ = object.Equals(this.FImpactSQLListFilter, ImpactSQLOutcome.Normal) ? ImpactedSQLGridViewMode.Normal : ImpactedSQLGridViewMode.CostOnly;

                    if (ucAIMImpactDetailListOfSQLMidUICostOnly.ViewMode != lxViewMode_) {
                        // The layout is saved while the old mode is still active and loaded again
                        // once the new mode is set.
                        ucAIMImpactDetailListOfSQLMidUICostOnly.SaveLayout();
                        ucAIMImpactDetailListOfSQLMidUICostOnly.ViewMode = lxViewMode_;
                        ucAIMImpactDetailListOfSQLMidUICostOnly.LoadLayout();
                    }

                    ucAIMImpactDetailListOfSQLMidUICostOnly.PrepareRestoreFocusFromBreadcrumb(lxBreadcrumb_);
                    // The list receives the impact after its view mode and layout are settled.
                    ucAIMImpactDetailListOfSQLMidUICostOnly.Set(CurrentImpact);
                    BreadcrumbNavigateToChangeTabPage(this.tabSQLList);
                    break;
                case AIMControl.ImpactDetailIndexScript:
                    // The index script control receives the impact before its tab is shown.
                    this.ucAIMIndexScriptMidUI1.Set(CurrentImpact);
                    BreadcrumbNavigateToChangeTabPage(this.tabIndexScript);
                    // The split layout is loaded only after the page is shown.
                    this.ucAIMIndexScriptMidUI1.LoadSplitLayout();
                    break;
                default:
                    // Pages without a case, including None, leave the selected tab as it is.
                    break;
            }
        }

        /// <summary>
        /// Returns null for content pages not listed here.
        /// </summary>
        private AIMImpactDetailMidLvl GetImpactDetailUI(AIMControl aAIMControl) {
            // The report, DB difference and progress log pages have no entry here.
            AIMImpactDetailMidLvl lxImpactDetailUI = null;
            switch (aAIMControl) {
                case AIMControl.ImpactDetailSummary: //BreadcrumbNavigate 
                    lxImpactDetailUI = ucAIMImpactDetailsSummary1;
                    break;
                case AIMControl.ImpactDetailSQL:
                    lxImpactDetailUI = ucAIMImpactDetailSQLMidUI1;
                    break;
                case AIMControl.ImpactDetailIndex:
                    lxImpactDetailUI = ucAIMImpactDetailIndexMidUI1;
                    break;
                case AIMControl.ImpactDetailSQLInvalid:
                    lxImpactDetailUI = ucAIMImpactDetailSQLInvalidMidUI1;
                    break;
                case AIMControl.ImpactDetailSQLList:
                    lxImpactDetailUI = ucAIMImpactDetailListOfSQLMidUICostOnly;
                    break;
                case AIMControl.ImpactDetailIndexScript:
                    lxImpactDetailUI = ucAIMIndexScriptMidUI1;
                    break;
                default:
                    break;
            }
            return lxImpactDetailUI;
        }

        /// <summary>
        /// If the page is already selected, no page-change event fires, so the reload is run
        /// directly.
        /// </summary>
        private void BreadcrumbNavigateToChangeTabPage(DevExpress.XtraTab.XtraTabPage aPage) {
            if (this.xtraTabControl1.SelectedTabPage == aPage) {
                HandleSelectedPageChanged();
            } else {
                // Setting the property raises SelectedPageChanged, which runs LoadContent and
                // Endisable through HandleSelectedPageChanged.
                this.xtraTabControl1.SelectedTabPage = aPage;
            }
        }

        /// <summary>
        /// Returns null when the bar has no current item.
        /// </summary>
        private BreadcrumbTag CurrentBreadcrumbTag() {
            if (ucBreadCrumbBar.CurrentItem != null) {
                object lxData = ucBreadCrumbBar.CurrentItem.Data;
                // The data is cast without a check, so an item with any other data type throws.
                return (BreadcrumbTag)ucBreadCrumbBar.CurrentItem.Data;
            }

            return null;
        }

        //For de-activating/activating panel
        private void ucBreadCrumbBar_SelectionChanged(object sender, SelectionChangedArgs e) {
            // An index of -1 means no item is selected, and it is ignored.
            if (e.Index != -1) {
                // A valid index makes that item's page the shown page.
                OnBreadcrumbNavigate(e.Index);
            }
        }

        private void ucBreadCrumbBar_HistoryActionChanged(object sender, EventArgs e) {
            // The buttons follow the bar's history, so Back is enabled exactly when a previous
            // step exists.
            if (ucBreadCrumbBar.CanGoToPreviousHistoryAction) {
                btnBack.Enabled = true;
            } else {
                btnBack.Enabled = false;
            }

            // Forward is enabled exactly when a later step exists in the bar's history.
            if (ucBreadCrumbBar.CanGoToNextHistoryAction) {
                btnForwrad.Enabled = true;
            } else {
                btnForwrad.Enabled = false;
            }
        }

        /// <summary>
        /// For the last item, when it is also current, the dropdown is the current page's main
        /// list. For earlier items it is fetched synchronously from the controller, using ID copies
        /// of the set and impact so the request carries only keys.
        /// </summary>
        private void ucBreadCrumbBar_RequestChildList(object sender, RequestChildListArgs e) {
            // e.Index must be a valid item index. Its data is then cast to BreadcrumbTag without a
            // check.
            BreadCrumbItem lxCurrentBreadCrumbItem_ = ucBreadCrumbBar.Items[e.Index];
            // asume the tag data to create the fly-out to be actually a reference to a structure
            BreadcrumbTag lxBreadcrumb_ = ((BreadcrumbTag)lxCurrentBreadCrumbItem_.Data);
            AIMImpactDetailMidLvl lxImpactDetailUI_ = null;
            if (lxCurrentBreadCrumbItem_ == ucBreadCrumbBar.CurrentItem && lxCurrentBreadCrumbItem_ == ucBreadCrumbBar.Items.LastItem) {
                //this is current item of breadcrumb
                lxImpactDetailUI_ = this.GetImpactDetailUI(lxBreadcrumb_.ContentPage);
                e.Handled = true;
                // The child control of the item's own page supplies its main list as the dropdown.
                e.ChildList = lxImpactDetailUI_.GetMainListForBreadCrumb();
                return;
            }

            // This is the default when no case below matches: the event is handled with no child
            // list.
            e.Handled = true;
            e.ChildList = null;
            // The request set carries one impact with IDs only, so each query below is limited to
            // the current set and impact. Both must be present here.
            Set lxSet_ = CurrentSet.IDCopy();
            Impact lxImpact_ = CurrentImpact.IDCopy();
            lxSet_.Impacts = new Impacts();
            lxSet_.Impacts.Add(lxImpact_);
            object lxSourceContent = lxBreadcrumb_.Tag;
            switch (lxBreadcrumb_.ContentPage) {
                case AIMControl.ImpactDetailSummary:
                    // The type text here was copied from the child item in
                    // ucBreadCrumbBar_ItemAdded.
                    if (lxCurrentBreadCrumbItem_.ItemTypeText == BreadCrumbItemSourceType.SQLList.ToString()) {
                        BreadCrumbItemCollection lxChildren = this.ucAIMImpactDetailsSummary1.GetGroupedSQLBreadcrumbChild();
                        e.ChildList = lxChildren;
                    } else if (lxCurrentBreadCrumbItem_.ItemTypeText == BreadCrumbItemSourceType.SQL.ToString()) {
                        // LoadImpactSQLList is routed to the summary control, and the SQLs it
                        // returns are listed as Normal-outcome siblings.
                        WorkloadSQLs lxSQLs = (WorkloadSQLs)this.BaseExecuteUIToUI(UIToUI.LoadImpactSQLList, AIMControl.ImpactDetailSummary, lxSet_);
                        e.ChildList = ToSiblings(ImpactSQLOutcome.Normal, lxSQLs);
                    } else if (lxCurrentBreadCrumbItem_.ItemTypeText == BreadCrumbItemSourceType.Index.ToString()) {
                        // The index list is fetched in the same way and becomes the dropdown of
                        // the summary item when an index item follows it.
                        RecommendedIndexes lxRecommendedIndexes = (RecommendedIndexes)this.BaseExecuteUIToUI(UIToUI.LoadImpactIndexList, AIMControl.ImpactDetailSummary, lxSet_);
                        e.ChildList = ToSiblings(lxRecommendedIndexes);
                    }
                    break;
                case AIMControl.ImpactDetailIndex:
                    // The tag of an index page item must be a RecommendedIndex, or this cast
                    // throws.
                    RecommendedIndex lxRI_ = ((RecommendedIndex)lxSourceContent).IDCopy();
                    // The request impact carries this one index by ID, so the reply is that
                    // index's detail.
                    lxImpact_.Indexes = new RecommendedIndexes();
                    lxImpact_.Indexes.Add(lxRI_);
                    // The reply replaces the request impact, so SQLs and TableIndexes are read
                    // from the loaded result.
                    lxImpact_ = (Impact)this.BaseExecuteUIToUI(UIToUI.LoadImpactIndexDetail, AIMControl.ImpactDetailSummary, lxSet_);

                    if (lxCurrentBreadCrumbItem_.ItemTypeText == BreadCrumbItemSourceType.SQL.ToString()) {
                        e.ChildList = ToSiblings(ImpactSQLOutcome.Normal, lxImpact_.SQLs);
                    } else if (lxCurrentBreadCrumbItem_.ItemTypeText == BreadCrumbItemSourceType.OtherRecommandedIndex.ToString()) {
                        // OtherRecommandedIndex siblings are the TableIndexes of the loaded
                        // result.
                        e.ChildList = ToSiblings(lxImpact_.TableIndexes);
                    }
                    break;
                case AIMControl.ImpactDetailSQL:
                    // The tag of a SQL page item must be a WorkloadSQL. Only its ID copy is sent.
                    WorkloadSQL lxWSQL_ = ((WorkloadSQL)lxSourceContent).IDCopy();
                    lxImpact_.SQLs = new WorkloadSQLs();
                    lxImpact_.SQLs.Add(lxWSQL_);
                    lxImpact_ = (Impact)this.BaseExecuteUIToUI(UIToUI.LoadImpactSQLDetail, AIMControl.ImpactDetailSummary, lxSet_);

                    // A null reply leaves the dropdown empty, because ChildList was set to null
                    // above.
                    if (lxImpact_ != null) {
                        e.ChildList = ToSiblings(lxImpact_.Indexes);
                    }

                    break;
                case AIMControl.ImpactDetailSQLList:
                    // An ImpactSQLOutcome tag groups the loaded SQLs by SQL outcome, and an
                    // ImpactSummaryOutcome tag by summary outcome.
                    if (lxSourceContent is ImpactSQLOutcome) {
                        WorkloadSQLs lxSQLs1 = (WorkloadSQLs)this.BaseExecuteUIToUI(UIToUI.LoadImpactSQLList, AIMControl.ImpactDetailSummary, lxSet_);
                        e.ChildList = ToSiblings((ImpactSQLOutcome)lxSourceContent, lxSQLs1);
                    }
                    else if (lxSourceContent is ImpactSummaryOutcome) {
                        // For NoImpact the siblings come from the list control's no-change SQLs,
                        // not from a controller query.
                        if ((ImpactSummaryOutcome)lxSourceContent != ImpactSummaryOutcome.NoImpact) {
                            WorkloadSQLs lxSQLs2 = (WorkloadSQLs)this.BaseExecuteUIToUI(UIToUI.LoadImpactSQLList, AIMControl.ImpactDetailSummary, lxSet_);
                            e.ChildList = ToSiblings((ImpactSummaryOutcome)lxSourceContent, lxSQLs2);
                        } else {
                            e.ChildList = this.ucAIMImpactDetailListOfSQLMidUICostOnly.GetNoChangeSiblings();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the new item's type text onto its parent. RequestChildList reads the parent's
        /// type text to decide which sibling list to fetch, so an item's dropdown lists items of
        /// the kind that follows it.
        /// </summary>
        private void ucBreadCrumbBar_ItemAdded(object sender, ItemAddedArgs e) {
            // e.Index is the position of the new item, so e.Index - 1 is its parent.
            BreadCrumbItem lxItem = ucBreadCrumbBar.Items[e.Index];
            switch (e.Action) {
                case AddItemAction.SubItem:
                    // A bar with a single item has no parent to update.
                    if (ucBreadCrumbBar.Items.Count > 1) { //adding child
                        ucBreadCrumbBar.Items[e.Index - 1].ItemTypeText = lxItem.ItemTypeText;
                    }
                    break;
                case AddItemAction.AddItem:
                    BreadcrumbTag lxBreadcrumb = (BreadcrumbTag)lxItem.Data;
                    // An item of type None keeps its existing type text, and that text is still
                    // copied to the parent below.
                    if (lxBreadcrumb.ItemSourceType != BreadCrumbItemSourceType.None) {
                        lxItem.ChildList = new BreadCrumbItemCollection();
                        // The owner button is bound to the new collection so that its dropdown
                        // shows whatever RequestChildList fills in.
                        lxItem.OwnerButton.SetDataSource(lxItem.ChildList);
                        lxItem.ItemTypeText = lxBreadcrumb.ItemSourceType.ToString();
                    }

                    if (ucBreadCrumbBar.Items.Count > 1) { //adding child
                        ucBreadCrumbBar.Items[e.Index - 1].ItemTypeText = lxItem.ItemTypeText;
                    }
                    break;
            }
        }

        #region non-actionable methods
        private void btnBack_Click(object sender, EventArgs e) {
            this.ClickBack();
        }

        private void ClickBack() {
            // Moves the bar one step back in its history. btnBack, the Space key and the report
            // preview's close all lead here.
            this.ucBreadCrumbBar.GoToPreviousHistoryAction();
        }

        private void ClickForward() {
            // Moves the bar one step forward in its history.
            this.ucBreadCrumbBar.GoToNextHistoryAction();
        }

        private void btnForwrad_Click(object sender, EventArgs e) {
            this.ClickForward();
        }
        #endregion non-actionable methods

        #endregion Breadcrumb

        /// <summary>
        /// Before the set changes, the breadcrumb trail is saved under the old set's ID and the
        /// impact is cleared, so LoadContent restores the cached impact for the next set.
        /// </summary>
        private void ucAIMImpactDetailMidUI_OnSetChanging(object sender, CurrentSetChangeEventArgs e) {
            if (CurrentSet != null) {
                // SaveUIForImpact also clears the bar, so the next LoadContent starts from an
                // empty bar and builds or restores a trail.
                this.SaveUIForImpact();
                // With CurrentImpact null, LoadContent first takes the impact cached on the new
                // set's UIPersist.
                CurrentImpact = null;
            }
        }
        private void CheckWhetherShowOutdateMessage() {
            // The outdate panel is always hidden. SetImpact and Endisable both call this.
            pnlYellow.Visible = false;
        }

        private void txtOutdateMessage_LinkClicked(object sender, LinkClickedEventArgs e) {
            QLinkClickedEventArgs lxLinkClickedEventArgs = (QLinkClickedEventArgs)e;
        }

        #region layout
        public void SaveLayout() {
            // The DB difference and invalid-SQL controls are not part of the layout saving.
            this.ucAIMImpactDetailIndexMidUI1.SaveLayout();
            this.ucAIMImpactDetailSQLMidUI1.SaveLayout();
            this.ucAIMImpactDetailsSummary1.SaveLayout();
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.SaveLayout();
            this.ucAIMIndexScriptMidUI1.SaveLayout();
        }

        public void LoadLayout() {
            // Layout is suspended for this control tree while the five child layouts load, then
            // resumed once at the end.
            TCommon.SuspendLayoutCascade(this);

            this.ucAIMImpactDetailIndexMidUI1.LoadLayout();
            this.ucAIMImpactDetailSQLMidUI1.LoadLayout();
            this.ucAIMImpactDetailsSummary1.LoadLayout();
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.LoadLayout();
            this.ucAIMIndexScriptMidUI1.LoadLayout();

            TCommon.ResumeLayoutCascade(this);
        }

        /// <summary>
        /// Resets only the SQL detail and summary layouts.
        /// </summary>
        public static void ResetLayout() {
            // Static, so it works without an instance and touches only the two stored layouts
            // named here.
            ucAIMImpactDetailSQLMidUI.ResetLayout();
            ucAIMImpactDetailsSummary.ResetLayout();
        }
        #endregion layout

        #region UI persist
        /// <summary>
        /// Keys combine the set ID and the member, so all impacts of one set share one trail entry.
        /// This is why the impact ID is stored alongside it.
        /// </summary>
        private string GetKeyByUIMember(UIMember aMomber) {
            // CurrentSet must not be null, because its ID is read here.
            return this.GetKeyByUIMember(aMomber, CurrentSet.ID);
        }

        private string GetKeyByUIMember(UIMember aMomber, string aTuningSetID) {
            string lxKey = string.Empty;

            //each impact detail one sub screen
            lxKey = this.ComposeUIKey(new object[] { aTuningSetID, aMomber });
            return lxKey;
        }

        public void SaveUIForImpact() {
            if (CurrentImpact != null) {
                // The impact ID is stored first, so that LoadUIForImpact can tell whether the
                // saved trail fits the impact it is restoring.
                this.UIStore.Merge(GetKeyByUIMember(UIMember.CurrentImpactID), UIMember.CurrentImpactID.ToString(), CurrentImpact.ID);
                this.UIStore.Merge(GetKeyByUIMember(UIMember.BreadCrumbItems), UIMember.BreadCrumbItems.ToString(), ucBreadCrumbBar.Items.Clone());
                // The bar is cleared only after all three values have been merged.
                this.UIStore.Merge(this.GetKeyByUIMember(UIMember.CurrentItemIndex), ucBreadCrumbBar, UIMember.CurrentItemIndex.ToString());
                ucBreadCrumbBar.ClearData();
            }
        }

        /// <summary>
        /// A trail is restored only when the stored impact ID matches the current impact. Otherwise
        /// all three entries for the set are removed, so a trail saved for another impact is never
        /// applied.
        /// </summary>
        public void LoadUIForImpact() {
            if (CurrentImpact != null) {
                // With no stored ID the else branch runs and removes the set's entries.
                object lxValue = this.UIStore.GetValue(GetKeyByUIMember(UIMember.CurrentImpactID));
                if (lxValue != null && CurrentImpact.ID == lxValue.ToString()) {
                    if (this.UIStore.Exist(GetKeyByUIMember(UIMember.BreadCrumbItems))) {
                        ucBreadCrumbBar.ClearData();
                        // try/finally ensures the bar always leaves item-changing mode, even if
                        // the restore throws. The current index is read after the items are added
                        // because it refers to them.
                        ucBreadCrumbBar.BeginChangingCurrentItem();
                        try {
                            lxValue = this.UIStore.GetValue(GetKeyByUIMember(UIMember.BreadCrumbItems));
                            ucBreadCrumbBar.AddRangeItems((BreadCrumbItemCollection)lxValue);
                            // The bar is passed as the target for the stored current index.
                            this.UIStore.GetValue(GetKeyByUIMember(UIMember.CurrentItemIndex), ucBreadCrumbBar);
                        } finally {
                            ucBreadCrumbBar.EndChangingCurrentItem();
                        }
                    }
                } else {
                    this.RemoveUI(CurrentSet.ID);
                }
            }
        }

        public void RemoveUI(string aTuningSetID) {
            // All three entries for the given set ID are removed, whichever set is current.
            this.UIStore.Remove(GetKeyByUIMember(UIMember.BreadCrumbItems, aTuningSetID));
            this.UIStore.Remove(GetKeyByUIMember(UIMember.CurrentItemIndex, aTuningSetID));
            this.UIStore.Remove(GetKeyByUIMember(UIMember.CurrentImpactID, aTuningSetID));
        }
        #endregion UI persist

        private void hypViewLog_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            // Navigating to ProgressLog opens the log tab through the breadcrumb path.
            this.Navigate(AIMControl.ProgressLog);
            // Marking the event handled stops the hyperlink editor's own link handling.
            e.Handled = true;
        }

        private void hypReanalyze_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            // Starts a new analysis of the current set from the cost-only banner.
            this.RestartAnalyze(CurrentSet, true, true, true);
            e.Handled = true;
        }

        private void btnBack_KeyPress(object sender, KeyPressEventArgs e) {
        }

        private void btnForwrad_KeyPress(object sender, KeyPressEventArgs e) {
        }

        private void btnBack_EditValueChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Space acts as a click on the picture buttons.
        /// </summary>
        private void btnBack_KeyDown(object sender, KeyEventArgs e) {
            // KeyData includes modifier keys, so Shift+Space or Ctrl+Space does not count as a
            // click.
            if (e.KeyData == Keys.Space ) {
                this.ClickBack();
            }
        }

        private void btnForwrad_KeyDown(object sender, KeyEventArgs e) {
            // Only a plain Space moves forward. Space with a modifier is ignored.
            if (e.KeyData == Keys.Space) {
                this.ClickForward();
            }
        }

        private void txtOutdateMessage_TextChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Tab moves focus forward past the read-only message, wrapping around.
        /// </summary>
        private void txtOutdateMessage_KeyDown(object sender, KeyEventArgs e) {
            // Only a plain Tab matches, so Shift+Tab is left to the control. The arguments move
            // forward, to tab stops only, into nested controls, and wrap at the end.
            if (e.KeyData == Keys.Tab) {
                this.txtOutdateMessage.SelectNextControl(this.txtOutdateMessage, true, true, true, true);
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private DevExpressRichTextEdit txtOutdateMessage;
        private DevExpress.XtraEditors.PanelControl pnlBreadCrumb;
        private DevExpress.XtraEditors.PictureEdit btnBack;
        /// <summary>
        /// Its SelectionChanged, ItemAdded, HistoryActionChanged and RequestChildList events are
        /// wired in InitializeComponent.
        /// </summary>
        private ucBreadCrumb ucBreadCrumbBar;
        private System.Windows.Forms.TableLayoutPanel tlppnlBreadCrumb;
        private DevExpress.XtraEditors.PictureEdit picInfo;
        /// <summary>
        /// Holds the info picture and the read-only outdate message. CheckWhetherShowOutdateMessage
        /// hides it.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pnlYellow;
        private DevExpress.XtraEditors.PictureEdit btnForwrad;
        private System.Windows.Forms.HelpProvider hlpAIMResult;
        /// <summary>
        /// Its headers are hidden by Endisable, and the selected page changes only in code.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabSQL;
        private ucAIMImpactDetailSQLMidUI ucAIMImpactDetailSQLMidUI1;
        private DevExpress.XtraTab.XtraTabPage tabIndex;
        private ucAIMImpactDetailIndexMidUI ucAIMImpactDetailIndexMidUI1;
        private DevExpress.XtraTab.XtraTabPage tabSummary;
        private DevExpress.XtraTab.XtraTabPage tabSQLList;
        private ucAIMImpactDetailsSummary ucAIMImpactDetailsSummary1;
        /// <summary>
        /// Its ViewMode switches between CostOnly and Normal in OnBreadcrumbNavigate, and its rows
        /// are filtered by this page.
        /// </summary>
        private ucAIMImpactDetailListOfSQLMidUI ucAIMImpactDetailListOfSQLMidUICostOnly;
        private DevExpress.XtraTab.XtraTabPage tabReport;
        private ucAIMReport ucAIMReport1;
        /// <summary>
        /// Has no designer content. The progress control is moved into it at run time.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabProcessLog;
        private ucAIMImpactDetailDBDifferenceMidUI ucAIMImpactDetailDBDifferenceMidUI1;
        private DevExpress.XtraTab.XtraTabPage tabDBDifference;
        /// <summary>
        /// Banner above the SQL list, shown by Endisable only for JustCostOnlyOrInvalid results.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panCostOnlyTop;
        private DevExpressHyperLinkEdit hypViewLog;
        private DevExpress.XtraEditors.LabelControl lblCostOnly;
        private DevExpressHyperLinkEdit hypReanalyze;
        private DevExpress.XtraTab.XtraTabPage tabInvalidSQL;
        private ucAIMImpactDetailSQLInvalidMidUI ucAIMImpactDetailSQLInvalidMidUI1;
        private DevExpress.XtraTab.XtraTabPage tabIndexScript;
        private ucAIMImpactIndexScriptMidUI ucAIMIndexScriptMidUI1;
        private BaseTableLayoutPanel tlpSQLList;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private VSFlowLayoutPanel flpCostOnly_NextAction;
        private BaseTableLayoutPanel tlpAIMImpactMidUI;

        /// <summary>
        /// Disposes the designer component container. Child controls are disposed by the base
        /// Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A three-row table holds the outdate panel, the breadcrumb strip and the tab control, top
        /// to bottom. Layout of every container is suspended until all properties are set and then
        /// resumed.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactDetailMidUI));
            this.txtOutdateMessage = new DevExpressRichTextEdit();
            this.pnlBreadCrumb = new DevExpress.XtraEditors.PanelControl();
            this.tlppnlBreadCrumb = new System.Windows.Forms.TableLayoutPanel();
            this.btnBack = new DevExpress.XtraEditors.PictureEdit();
            this.btnForwrad = new DevExpress.XtraEditors.PictureEdit();
            this.ucBreadCrumbBar = new ucBreadCrumb();
            this.picInfo = new DevExpress.XtraEditors.PictureEdit();
            this.pnlYellow = new System.Windows.Forms.TableLayoutPanel();
            this.hlpAIMResult = new System.Windows.Forms.HelpProvider();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMImpactDetailsSummary1 = new ucAIMImpactDetailsSummary();
            this.tabSQLList = new DevExpress.XtraTab.XtraTabPage();
            this.tlpSQLList = new BaseTableLayoutPanel();
            this.ucAIMImpactDetailListOfSQLMidUICostOnly = new ucAIMImpactDetailListOfSQLMidUI();
            this.panCostOnlyTop = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
            this.lblCostOnly = new DevExpress.XtraEditors.LabelControl();
            this.flpCostOnly_NextAction = new VSFlowLayoutPanel();
            this.hypReanalyze = new DevExpressHyperLinkEdit();
            this.hypViewLog = new DevExpressHyperLinkEdit();
            this.tabSQL = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMImpactDetailSQLMidUI1 = new ucAIMImpactDetailSQLMidUI();
            this.tabIndex = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMImpactDetailIndexMidUI1 = new ucAIMImpactDetailIndexMidUI();
            this.tabReport = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMReport1 = new ucAIMReport();
            this.tabProcessLog = new DevExpress.XtraTab.XtraTabPage();
            this.tabDBDifference = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMImpactDetailDBDifferenceMidUI1 = new ucAIMImpactDetailDBDifferenceMidUI();
            this.tabInvalidSQL = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMImpactDetailSQLInvalidMidUI1 = new ucAIMImpactDetailSQLInvalidMidUI();
            this.tabIndexScript = new DevExpress.XtraTab.XtraTabPage();
            this.ucAIMIndexScriptMidUI1 = new ucAIMImpactIndexScriptMidUI();
            this.tlpAIMImpactMidUI = new BaseTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBreadCrumb)).BeginInit();
            this.pnlBreadCrumb.SuspendLayout();
            this.tlppnlBreadCrumb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForwrad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo.Properties)).BeginInit();
            this.pnlYellow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.tabSQLList.SuspendLayout();
            this.tlpSQLList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCostOnlyTop)).BeginInit();
            this.panCostOnlyTop.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.flpCostOnly_NextAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypReanalyze.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypViewLog.Properties)).BeginInit();
            this.tabSQL.SuspendLayout();
            this.tabIndex.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.tabDBDifference.SuspendLayout();
            this.tabInvalidSQL.SuspendLayout();
            this.tabIndexScript.SuspendLayout();
            this.tlpAIMImpactMidUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOutdateMessage
            // 
            resources.ApplyResources(this.txtOutdateMessage, "txtOutdateMessage");
            this.txtOutdateMessage.AutoSizeMode = RichEditAutoSizeMode.Vertical;
            this.txtOutdateMessage.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.txtOutdateMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutdateMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtOutdateMessage.LinkFontSize = 17;
            this.txtOutdateMessage.Name = "txtOutdateMessage";
            this.txtOutdateMessage.ReadOnly = true;
            this.txtOutdateMessage.RowHeightMargin = 4;
            this.hlpAIMResult.SetShowHelp(this.txtOutdateMessage, ((bool)(resources.GetObject("txtOutdateMessage.ShowHelp"))));
            this.txtOutdateMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtOutdateMessage_LinkClicked);
            this.txtOutdateMessage.TextChanged += new System.EventHandler(this.txtOutdateMessage_TextChanged);
            this.txtOutdateMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOutdateMessage_KeyDown);
            // 
            // pnlBreadCrumb
            // 
            this.pnlBreadCrumb.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlBreadCrumb.Appearance.BackColor")));
            this.pnlBreadCrumb.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlBreadCrumb.Appearance.BackColor2")));
            this.pnlBreadCrumb.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnlBreadCrumb.Appearance.GradientMode")));
            this.pnlBreadCrumb.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlBreadCrumb, "pnlBreadCrumb");
            this.pnlBreadCrumb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBreadCrumb.Controls.Add(this.tlppnlBreadCrumb);
            this.pnlBreadCrumb.Name = "pnlBreadCrumb";
            this.hlpAIMResult.SetShowHelp(this.pnlBreadCrumb, ((bool)(resources.GetObject("pnlBreadCrumb.ShowHelp"))));
            // 
            // tlppnlBreadCrumb
            // 
            resources.ApplyResources(this.tlppnlBreadCrumb, "tlppnlBreadCrumb");
            this.tlppnlBreadCrumb.BackColor = System.Drawing.Color.FromArgb(240, 241, 247);
            this.tlppnlBreadCrumb.Controls.Add(this.btnBack, 0, 0);
            this.tlppnlBreadCrumb.Controls.Add(this.btnForwrad, 1, 0);
            this.tlppnlBreadCrumb.Controls.Add(this.ucBreadCrumbBar, 2, 0);
            this.tlppnlBreadCrumb.Name = "tlppnlBreadCrumb";
            this.hlpAIMResult.SetShowHelp(this.tlppnlBreadCrumb, ((bool)(resources.GetObject("tlppnlBreadCrumb.ShowHelp"))));
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnBack.Properties.Appearance.BackColor")));
            this.btnBack.Properties.Appearance.Options.UseBackColor = true;
            this.btnBack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnBack.Properties.ShowMenu = false;
            this.hlpAIMResult.SetShowHelp(this.btnBack, ((bool)(resources.GetObject("btnBack.ShowHelp"))));
            this.btnBack.TabStop = true;
            this.btnBack.EditValueChanged += new System.EventHandler(this.btnBack_EditValueChanged);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBack_KeyDown);
            // 
            // btnForwrad
            // 
            resources.ApplyResources(this.btnForwrad, "btnForwrad");
            this.btnForwrad.Name = "btnForwrad";
            this.btnForwrad.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("btnForwrad.Properties.Appearance.BackColor")));
            this.btnForwrad.Properties.Appearance.Options.UseBackColor = true;
            this.btnForwrad.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnForwrad.Properties.ShowMenu = false;
            this.hlpAIMResult.SetShowHelp(this.btnForwrad, ((bool)(resources.GetObject("btnForwrad.ShowHelp"))));
            this.btnForwrad.TabStop = true;
            this.btnForwrad.Click += new System.EventHandler(this.btnForwrad_Click);
            this.btnForwrad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnForwrad_KeyDown);
            // 
            // ucBreadCrumbBar
            // 
            resources.ApplyResources(this.ucBreadCrumbBar, "ucBreadCrumbBar");
            this.ucBreadCrumbBar.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucBreadCrumbBar.Appearance.BackColor")));
            this.ucBreadCrumbBar.Appearance.Options.UseBackColor = true;
            this.ucBreadCrumbBar.Name = "ucBreadCrumbBar";
            this.hlpAIMResult.SetShowHelp(this.ucBreadCrumbBar, ((bool)(resources.GetObject("ucBreadCrumbBar.ShowHelp"))));
            this.ucBreadCrumbBar.SelectionChanged += new SelectionChangedEventHandler(this.ucBreadCrumbBar_SelectionChanged);
            this.ucBreadCrumbBar.ItemAdded += new ItemAddedEventHandler(this.ucBreadCrumbBar_ItemAdded);
            this.ucBreadCrumbBar.HistoryActionChanged += new System.EventHandler(this.ucBreadCrumbBar_HistoryActionChanged);
            this.ucBreadCrumbBar.RequestChildList += new RequestChildListEventHandler(this.ucBreadCrumbBar_RequestChildList);
            // 
            // picInfo
            // 
            resources.ApplyResources(this.picInfo, "picInfo");
            this.picInfo.Name = "picInfo";
            this.picInfo.Properties.AllowFocused = false;
            this.picInfo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("picInfo.Properties.Appearance.BackColor")));
            this.picInfo.Properties.Appearance.Options.UseBackColor = true;
            this.picInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfo.Properties.ShowMenu = false;
            this.hlpAIMResult.SetShowHelp(this.picInfo, ((bool)(resources.GetObject("picInfo.ShowHelp"))));
            // 
            // pnlYellow
            // 
            this.pnlYellow.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            resources.ApplyResources(this.pnlYellow, "pnlYellow");
            this.pnlYellow.Controls.Add(this.picInfo, 0, 0);
            this.pnlYellow.Controls.Add(this.txtOutdateMessage, 1, 0);
            this.pnlYellow.Name = "pnlYellow";
            this.hlpAIMResult.SetShowHelp(this.pnlYellow, ((bool)(resources.GetObject("pnlYellow.ShowHelp"))));
            this.pnlYellow.TabStop = true;
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xtraTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabSummary;
            this.hlpAIMResult.SetShowHelp(this.xtraTabControl1, ((bool)(resources.GetObject("xtraTabControl1.ShowHelp"))));
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSummary,
            this.tabSQLList,
            this.tabSQL,
            this.tabIndex,
            this.tabReport,
            this.tabProcessLog,
            this.tabDBDifference,
            this.tabInvalidSQL,
            this.tabIndexScript});
            this.xtraTabControl1.TabStop = false;
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.ucAIMImpactDetailsSummary1);
            this.tabSummary.Name = "tabSummary";
            this.hlpAIMResult.SetShowHelp(this.tabSummary, ((bool)(resources.GetObject("tabSummary.ShowHelp"))));
            resources.ApplyResources(this.tabSummary, "tabSummary");
            // 
            // ucAIMImpactDetailsSummary1
            // 
            resources.ApplyResources(this.ucAIMImpactDetailsSummary1, "ucAIMImpactDetailsSummary1");
            this.ucAIMImpactDetailsSummary1.Name = "ucAIMImpactDetailsSummary1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailsSummary1, ((bool)(resources.GetObject("ucAIMImpactDetailsSummary1.ShowHelp"))));
            // 
            // tabSQLList
            // 
            this.tabSQLList.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabSQLList.Appearance.PageClient.BackColor")));
            this.tabSQLList.Appearance.PageClient.Options.UseBackColor = true;
            this.tabSQLList.Controls.Add(this.tlpSQLList);
            this.tabSQLList.Name = "tabSQLList";
            this.hlpAIMResult.SetShowHelp(this.tabSQLList, ((bool)(resources.GetObject("tabSQLList.ShowHelp"))));
            resources.ApplyResources(this.tabSQLList, "tabSQLList");
            // 
            // tlpSQLList
            // 
            resources.ApplyResources(this.tlpSQLList, "tlpSQLList");
            this.tlpSQLList.Controls.Add(this.ucAIMImpactDetailListOfSQLMidUICostOnly, 0, 1);
            this.tlpSQLList.Controls.Add(this.panCostOnlyTop, 0, 0);
            this.tlpSQLList.Name = "tlpSQLList";
            this.hlpAIMResult.SetShowHelp(this.tlpSQLList, ((bool)(resources.GetObject("tlpSQLList.ShowHelp"))));
            // 
            // ucAIMImpactDetailListOfSQLMidUICostOnly
            // 
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.ChosenSQL = null;
            resources.ApplyResources(this.ucAIMImpactDetailListOfSQLMidUICostOnly, "ucAIMImpactDetailListOfSQLMidUICostOnly");
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.LoadNoChangeSQL = false;
            this.ucAIMImpactDetailListOfSQLMidUICostOnly.Name = "ucAIMImpactDetailListOfSQLMidUICostOnly";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailListOfSQLMidUICostOnly, ((bool)(resources.GetObject("ucAIMImpactDetailListOfSQLMidUICostOnly.ShowHelp"))));
            // 
            // panCostOnlyTop
            // 
            this.panCostOnlyTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panCostOnlyTop.Appearance.BackColor")));
            this.panCostOnlyTop.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panCostOnlyTop, "panCostOnlyTop");
            this.panCostOnlyTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCostOnlyTop.Controls.Add(this.baseTableLayoutPanel1);
            this.panCostOnlyTop.Name = "panCostOnlyTop";
            this.hlpAIMResult.SetShowHelp(this.panCostOnlyTop, ((bool)(resources.GetObject("panCostOnlyTop.ShowHelp"))));
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.lblCostOnly, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.flpCostOnly_NextAction, 0, 1);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.hlpAIMResult.SetShowHelp(this.baseTableLayoutPanel1, ((bool)(resources.GetObject("baseTableLayoutPanel1.ShowHelp"))));
            // 
            // lblCostOnly
            // 
            this.lblCostOnly.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCostOnly.Appearance.BackColor")));
            resources.ApplyResources(this.lblCostOnly, "lblCostOnly");
            this.lblCostOnly.Name = "lblCostOnly";
            this.hlpAIMResult.SetShowHelp(this.lblCostOnly, ((bool)(resources.GetObject("lblCostOnly.ShowHelp"))));
            // 
            // flpCostOnly_NextAction
            // 
            resources.ApplyResources(this.flpCostOnly_NextAction, "flpCostOnly_NextAction");
            this.flpCostOnly_NextAction.Controls.Add(this.hypReanalyze);
            this.flpCostOnly_NextAction.Controls.Add(this.hypViewLog);
            this.flpCostOnly_NextAction.Name = "flpCostOnly_NextAction";
            this.hlpAIMResult.SetShowHelp(this.flpCostOnly_NextAction, ((bool)(resources.GetObject("flpCostOnly_NextAction.ShowHelp"))));
            // 
            // hypReanalyze
            // 
            this.hypReanalyze.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.hypReanalyze, "hypReanalyze");
            this.hypReanalyze.FontLineStyle = TFontLineStyle.Underline;
            this.hypReanalyze.Name = "hypReanalyze";
            this.hypReanalyze.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypReanalyze.Properties.Appearance.BackColor")));
            this.hypReanalyze.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypReanalyze.Properties.Appearance.Font")));
            this.hypReanalyze.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypReanalyze.Properties.Appearance.ForeColor")));
            this.hypReanalyze.Properties.Appearance.Options.UseBackColor = true;
            this.hypReanalyze.Properties.Appearance.Options.UseFont = true;
            this.hypReanalyze.Properties.Appearance.Options.UseForeColor = true;
            this.hypReanalyze.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypReanalyze.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpAIMResult.SetShowHelp(this.hypReanalyze, ((bool)(resources.GetObject("hypReanalyze.ShowHelp"))));
            this.hypReanalyze.UseParentColorIfTransparent = true;
            this.hypReanalyze.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypReanalyze_OpenLink);
            // 
            // hypViewLog
            // 
            this.hypViewLog.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.hypViewLog, "hypViewLog");
            this.hypViewLog.FontLineStyle = TFontLineStyle.Underline;
            this.hypViewLog.Name = "hypViewLog";
            this.hypViewLog.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypViewLog.Properties.Appearance.BackColor")));
            this.hypViewLog.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypViewLog.Properties.Appearance.Font")));
            this.hypViewLog.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypViewLog.Properties.Appearance.ForeColor")));
            this.hypViewLog.Properties.Appearance.Options.UseBackColor = true;
            this.hypViewLog.Properties.Appearance.Options.UseFont = true;
            this.hypViewLog.Properties.Appearance.Options.UseForeColor = true;
            this.hypViewLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypViewLog.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpAIMResult.SetShowHelp(this.hypViewLog, ((bool)(resources.GetObject("hypViewLog.ShowHelp"))));
            this.hypViewLog.UseParentColorIfTransparent = true;
            this.hypViewLog.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypViewLog_OpenLink);
            // 
            // tabSQL
            // 
            this.tabSQL.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabSQL.Appearance.PageClient.BackColor")));
            this.tabSQL.Appearance.PageClient.Options.UseBackColor = true;
            this.tabSQL.Controls.Add(this.ucAIMImpactDetailSQLMidUI1);
            this.tabSQL.Name = "tabSQL";
            this.hlpAIMResult.SetShowHelp(this.tabSQL, ((bool)(resources.GetObject("tabSQL.ShowHelp"))));
            resources.ApplyResources(this.tabSQL, "tabSQL");
            // 
            // ucAIMImpactDetailSQLMidUI1
            // 
            resources.ApplyResources(this.ucAIMImpactDetailSQLMidUI1, "ucAIMImpactDetailSQLMidUI1");
            this.ucAIMImpactDetailSQLMidUI1.Name = "ucAIMImpactDetailSQLMidUI1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailSQLMidUI1, ((bool)(resources.GetObject("ucAIMImpactDetailSQLMidUI1.ShowHelp"))));
            // 
            // tabIndex
            // 
            this.tabIndex.Controls.Add(this.ucAIMImpactDetailIndexMidUI1);
            this.tabIndex.Name = "tabIndex";
            this.hlpAIMResult.SetShowHelp(this.tabIndex, ((bool)(resources.GetObject("tabIndex.ShowHelp"))));
            resources.ApplyResources(this.tabIndex, "tabIndex");
            // 
            // ucAIMImpactDetailIndexMidUI1
            // 
            resources.ApplyResources(this.ucAIMImpactDetailIndexMidUI1, "ucAIMImpactDetailIndexMidUI1");
            this.ucAIMImpactDetailIndexMidUI1.Name = "ucAIMImpactDetailIndexMidUI1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailIndexMidUI1, ((bool)(resources.GetObject("ucAIMImpactDetailIndexMidUI1.ShowHelp"))));
            // 
            // tabReport
            // 
            this.tabReport.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabReport.Appearance.PageClient.BackColor")));
            this.tabReport.Appearance.PageClient.Options.UseBackColor = true;
            this.tabReport.Controls.Add(this.ucAIMReport1);
            this.tabReport.Name = "tabReport";
            this.hlpAIMResult.SetShowHelp(this.tabReport, ((bool)(resources.GetObject("tabReport.ShowHelp"))));
            resources.ApplyResources(this.tabReport, "tabReport");
            // 
            // ucAIMReport1
            // 
            resources.ApplyResources(this.ucAIMReport1, "ucAIMReport1");
            this.ucAIMReport1.Name = "ucAIMReport1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMReport1, ((bool)(resources.GetObject("ucAIMReport1.ShowHelp"))));
            // 
            // tabProcessLog
            // 
            this.tabProcessLog.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabProcessLog.Appearance.PageClient.BackColor")));
            this.tabProcessLog.Appearance.PageClient.Options.UseBackColor = true;
            resources.ApplyResources(this.tabProcessLog, "tabProcessLog");
            this.tabProcessLog.Name = "tabProcessLog";
            this.hlpAIMResult.SetShowHelp(this.tabProcessLog, ((bool)(resources.GetObject("tabProcessLog.ShowHelp"))));
            // 
            // tabDBDifference
            // 
            this.tabDBDifference.Controls.Add(this.ucAIMImpactDetailDBDifferenceMidUI1);
            this.tabDBDifference.Name = "tabDBDifference";
            this.hlpAIMResult.SetShowHelp(this.tabDBDifference, ((bool)(resources.GetObject("tabDBDifference.ShowHelp"))));
            resources.ApplyResources(this.tabDBDifference, "tabDBDifference");
            // 
            // ucAIMImpactDetailDBDifferenceMidUI1
            // 
            this.ucAIMImpactDetailDBDifferenceMidUI1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMImpactDetailDBDifferenceMidUI1.Appearance.BackColor")));
            this.ucAIMImpactDetailDBDifferenceMidUI1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAIMImpactDetailDBDifferenceMidUI1, "ucAIMImpactDetailDBDifferenceMidUI1");
            this.ucAIMImpactDetailDBDifferenceMidUI1.Name = "ucAIMImpactDetailDBDifferenceMidUI1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailDBDifferenceMidUI1, ((bool)(resources.GetObject("ucAIMImpactDetailDBDifferenceMidUI1.ShowHelp"))));
            // 
            // tabInvalidSQL
            // 
            this.tabInvalidSQL.Controls.Add(this.ucAIMImpactDetailSQLInvalidMidUI1);
            this.tabInvalidSQL.Name = "tabInvalidSQL";
            this.hlpAIMResult.SetShowHelp(this.tabInvalidSQL, ((bool)(resources.GetObject("tabInvalidSQL.ShowHelp"))));
            resources.ApplyResources(this.tabInvalidSQL, "tabInvalidSQL");
            // 
            // ucAIMImpactDetailSQLInvalidMidUI1
            // 
            this.ucAIMImpactDetailSQLInvalidMidUI1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMImpactDetailSQLInvalidMidUI1.Appearance.BackColor")));
            this.ucAIMImpactDetailSQLInvalidMidUI1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAIMImpactDetailSQLInvalidMidUI1, "ucAIMImpactDetailSQLInvalidMidUI1");
            this.ucAIMImpactDetailSQLInvalidMidUI1.Name = "ucAIMImpactDetailSQLInvalidMidUI1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMImpactDetailSQLInvalidMidUI1, ((bool)(resources.GetObject("ucAIMImpactDetailSQLInvalidMidUI1.ShowHelp"))));
            // 
            // tabIndexScript
            // 
            this.tabIndexScript.Controls.Add(this.ucAIMIndexScriptMidUI1);
            this.tabIndexScript.Name = "tabIndexScript";
            this.hlpAIMResult.SetShowHelp(this.tabIndexScript, ((bool)(resources.GetObject("tabIndexScript.ShowHelp"))));
            resources.ApplyResources(this.tabIndexScript, "tabIndexScript");
            // 
            // ucAIMIndexScriptMidUI1
            // 
            resources.ApplyResources(this.ucAIMIndexScriptMidUI1, "ucAIMIndexScriptMidUI1");
            this.ucAIMIndexScriptMidUI1.Name = "ucAIMIndexScriptMidUI1";
            this.hlpAIMResult.SetShowHelp(this.ucAIMIndexScriptMidUI1, ((bool)(resources.GetObject("ucAIMIndexScriptMidUI1.ShowHelp"))));
            // 
            // tlpAIMImpactMidUI
            // 
            resources.ApplyResources(this.tlpAIMImpactMidUI, "tlpAIMImpactMidUI");
            this.tlpAIMImpactMidUI.Controls.Add(this.xtraTabControl1, 0, 2);
            this.tlpAIMImpactMidUI.Controls.Add(this.pnlBreadCrumb, 0, 1);
            this.tlpAIMImpactMidUI.Controls.Add(this.pnlYellow, 0, 0);
            this.tlpAIMImpactMidUI.Name = "tlpAIMImpactMidUI";
            this.hlpAIMResult.SetShowHelp(this.tlpAIMImpactMidUI, ((bool)(resources.GetObject("tlpAIMImpactMidUI.ShowHelp"))));
            // 
            // ucAIMImpactDetailMidUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpAIMImpactMidUI);
            this.Name = "ucAIMImpactDetailMidUI";
            this.hlpAIMResult.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnlBreadCrumb)).EndInit();
            this.pnlBreadCrumb.ResumeLayout(false);
            this.pnlBreadCrumb.PerformLayout();
            this.tlppnlBreadCrumb.ResumeLayout(false);
            this.tlppnlBreadCrumb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForwrad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo.Properties)).EndInit();
            this.pnlYellow.ResumeLayout(false);
            this.pnlYellow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSQLList.ResumeLayout(false);
            this.tabSQLList.PerformLayout();
            this.tlpSQLList.ResumeLayout(false);
            this.tlpSQLList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCostOnlyTop)).EndInit();
            this.panCostOnlyTop.ResumeLayout(false);
            this.panCostOnlyTop.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.flpCostOnly_NextAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hypReanalyze.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypViewLog.Properties)).EndInit();
            this.tabSQL.ResumeLayout(false);
            this.tabIndex.ResumeLayout(false);
            this.tabReport.ResumeLayout(false);
            this.tabDBDifference.ResumeLayout(false);
            this.tabInvalidSQL.ResumeLayout(false);
            this.tabIndexScript.ResumeLayout(false);
            this.tlpAIMImpactMidUI.ResumeLayout(false);
            this.tlpAIMImpactMidUI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
