/*
 * Decides which page fills the impact-analysis middle area and switches to it. A request (a Set, a
 * tab, a control ID or a set state) is first reduced by DecideUsingWhatToDecidePage to a key.
 * DecidePage then maps that key to a page, creating most pages lazily through the Ensure methods.
 * ShowPage swaps between the home description and the panel of pages, hides the other panel pages,
 * loads content when needed, and records the chosen page per tab both here and in the current
 * Set's UIPersist, where later requests for that set read it back. The Load handler must add every
 * tab key to CurrentPage before the first ShowPage, because several paths index that dictionary
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.AnalyzeImpact
{ 
    public partial class ucAIMMainMidUI : AIMPageMidLvl
    {
        /// <summary>
        /// Commands handled by Action; only DeleteSet does any work there, and any other value
        /// makes Action return null.
        /// </summary>
        private enum Actions
        {
            None,
            DeleteSet
        }
        #region Private Class Fields
        /// <summary>
        /// The pages in this group are null until their Ensure method first runs, so every later
        /// use checks for null or calls the Ensure method first.
        /// </summary>
        ucAIMSQLCollectMidUI FAIMSQLCollectMidUI;
        ucAIMImpactDetailMidUI FAIMImpactDetailMidUI;
        ucAIMAdviseMidUI FAIMAdviseMidUI;
        ucCriteriaInputMidUI FCriteriaInputMidUI;
        ucAIMImpactProgressMidUI FImpactProgressMidUI;
        /// <summary>
        /// The tab of the page ShowPage last displayed, computed by GetTab from the page itself
        /// rather than from the request.
        /// </summary>
        private AIMTab CurrentTab;
        /// <summary>
        /// Last page shown on each tab, kept independent of any set and used when no set is current
        /// or when a request matches nothing. Its indexer throws on a missing key, which is why
        /// Load adds a null entry for each AIMTab value.
        /// </summary>
        private Dictionary<AIMTab, AIMPageMidLvl> CurrentPage = new Dictionary<AIMTab, AIMPageMidLvl>();
        #endregion

        # region Constructor
        public ucAIMMainMidUI()
        {
            InitializeComponent();
            // Copies the back colour that InitializeComponent gave the choose-source page into its
            // rich text editor, so this has to run after InitializeComponent.
            this.ucAIMChooseSourcePage.SetRichTextEditBackColor(this.ucAIMChooseSourcePage.Appearance.BackColor);
        }
        #endregion

        #region Private Functions 
        /// <summary>
        /// The description page and pnlMainMid are both docked Fill directly in this control, so
        /// only one of them is made visible at a time.
        /// </summary>
        private void ShowHome()
        {
            this.pnlMainMid.Visible = false;
            this.ucAIMDesc.Visible = true;
        }

        private void ShowImpact()
        {
            this.pnlMainMid.Visible = true;
            this.ucAIMDesc.Visible = false;
        }

        /// <summary>
        /// Creates the impact detail page once and adds it to pnlMainMid hidden. BringToFront makes
        /// it dock after the Top-docked tab strip, so it fills the space below the strip instead of
        /// lying under it. It is linked to BaseUI before its saved layout is restored, and repeated
        /// calls do nothing.
        /// </summary>
        private void EnsureImpactDetailMidUIExists()
        {
            if (this.FAIMImpactDetailMidUI == null)
            {
                this.FAIMImpactDetailMidUI = new ucAIMImpactDetailMidUI();
                this.FAIMImpactDetailMidUI.Appearance.BackColor = Color.FromArgb(254, 254, 254);
                this.FAIMImpactDetailMidUI.Appearance.Options.UseBackColor = true;
                this.FAIMImpactDetailMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
                this.FAIMImpactDetailMidUI.Location = new System.Drawing.Point(0, 24);
                this.FAIMImpactDetailMidUI.Name = "FAIMImpactDetailMidUI";
                this.FAIMImpactDetailMidUI.Size = new System.Drawing.Size(924, 671);
                this.FAIMImpactDetailMidUI.TabIndex = 3;
                this.FAIMImpactDetailMidUI.Visible = false;
                this.FAIMImpactDetailMidUI.Margin = new Padding(0,0,0,0);
                this.pnlMainMid.Controls.Add(this.FAIMImpactDetailMidUI);
                this.FAIMImpactDetailMidUI.BringToFront();
                this.FAIMImpactDetailMidUI.LinkBaseUserControl(this.BaseUI);
                this.FAIMImpactDetailMidUI.LoadLayout();
            }

        }

        /// <summary>
        /// Same one-time creation as the impact detail page, for the page that serves the Process
        /// tab and all the Process detail controls.
        /// </summary>
        private void EnsureAdviseMidUIExists()
        {
            if (this.FAIMAdviseMidUI == null)
            {
                this.FAIMAdviseMidUI = new ucAIMAdviseMidUI();
                this.FAIMAdviseMidUI.Appearance.BackColor = Color.FromArgb(254, 254, 254);
                this.FAIMAdviseMidUI.Appearance.Options.UseBackColor = true;
                this.FAIMAdviseMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
                this.FAIMAdviseMidUI.Location = new System.Drawing.Point(0, 24);
                this.FAIMAdviseMidUI.Name = "FAIMAdviseMidUI";
                this.FAIMAdviseMidUI.Size = new System.Drawing.Size(924, 671);
                this.FAIMAdviseMidUI.TabIndex = 2;
                this.FAIMAdviseMidUI.Visible = false;
                this.FAIMAdviseMidUI.Margin = new Padding(0, 0, 0, 0);
                this.pnlMainMid.Controls.Add(this.FAIMAdviseMidUI);
                this.FAIMAdviseMidUI.BringToFront();
                this.FAIMAdviseMidUI.LinkBaseUserControl(this.BaseUI);
                this.FAIMAdviseMidUI.LoadLayout();
            }
        }

        /// <summary>
        /// One-time creation of the SQL collect page, hidden, in front of the tab strip and with
        /// its saved layout restored.
        /// </summary>
        private void EnsureCollectMidUIExists()
        {
            if (this.FAIMSQLCollectMidUI == null)
            {
                this.FAIMSQLCollectMidUI = new ucAIMSQLCollectMidUI();
                this.FAIMSQLCollectMidUI.Appearance.BackColor = Color.FromArgb(254, 254, 254);
                this.FAIMSQLCollectMidUI.Appearance.Options.UseBackColor = true;
                this.FAIMSQLCollectMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
                this.FAIMSQLCollectMidUI.Location = new System.Drawing.Point(0, 24);
                this.FAIMSQLCollectMidUI.Name = "FAIMSQLCollectMidUI";
                this.FAIMSQLCollectMidUI.Size = new System.Drawing.Size(924, 671);
                this.FAIMSQLCollectMidUI.TabIndex = 999;
                this.FAIMSQLCollectMidUI.Visible = false;
                this.FAIMSQLCollectMidUI.Margin = new Padding(0, 0, 0, 0);
                this.pnlMainMid.Controls.Add(this.FAIMSQLCollectMidUI);
                this.FAIMSQLCollectMidUI.BringToFront();
                this.FAIMSQLCollectMidUI.LinkBaseUserControl(this.BaseUI);
                this.FAIMSQLCollectMidUI.LoadLayout();
            }
        }

        /// <summary>
        /// One-time creation of the criteria page, using the same white-to-blue vertical gradient
        /// as the choose-source page; no saved layout is loaded for it.
        /// </summary>
        private void EnsureCollectCriteriaMidUIExists()
        {
            if (this.FCriteriaInputMidUI == null)
            {
                this.FCriteriaInputMidUI = new ucCriteriaInputMidUI();
                this.FCriteriaInputMidUI.Appearance.BackColor = Color.White;
                this.FCriteriaInputMidUI.Appearance.BackColor2 = Color.FromArgb(229, 236, 255);
                this.FCriteriaInputMidUI.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                this.FCriteriaInputMidUI.Appearance.Options.UseBackColor = true;
                this.FCriteriaInputMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
                this.FCriteriaInputMidUI.Location = new System.Drawing.Point(0, 24);
                this.FCriteriaInputMidUI.Name = "FCriteriaInputMidUI";
                this.FCriteriaInputMidUI.Size = new System.Drawing.Size(924, 671);
                this.FCriteriaInputMidUI.Visible = false;
                this.FCriteriaInputMidUI.Margin = new Padding(0, 0, 0, 0);
                this.FCriteriaInputMidUI.TabIndex = 4;
                this.FCriteriaInputMidUI.TabStop = true;
                this.pnlMainMid.Controls.Add(this.FCriteriaInputMidUI);
                this.FCriteriaInputMidUI.BringToFront();
                this.FCriteriaInputMidUI.LinkBaseUserControl(this.BaseUI);
            }
        }

        /// <summary>
        /// Unlike the other pages, the progress page is not added to pnlMainMid when it is created;
        /// EnsureImpactProgressMidUIFilled below does that.
        /// </summary>
        private void EnsureImpactProgressMidUIExists()
        {
            if (this.FImpactProgressMidUI == null)
            {
                FImpactProgressMidUI = new ucAIMImpactProgressMidUI();
                FImpactProgressMidUI.Appearance.BackColor = Color.FromArgb(254, 254, 254);
                FImpactProgressMidUI.Appearance.Options.UseBackColor = true;
                FImpactProgressMidUI.AutoScroll = true;
                FImpactProgressMidUI.AutoScrollMinSize = new System.Drawing.Size(600, 300);
                FImpactProgressMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
                FImpactProgressMidUI.Location = new System.Drawing.Point(0, 24);
                FImpactProgressMidUI.Name = "FImpactProgressMidUI";
                FImpactProgressMidUI.Size = new System.Drawing.Size(924, 671);
                FImpactProgressMidUI.TabIndex = 99;
                FImpactProgressMidUI.Visible = false;
                FImpactProgressMidUI.Margin= new Padding(0, 0, 0, 0);
                FImpactProgressMidUI.LinkBaseUserControl(this.BaseUI);
            }
            // Runs even when the page already exists, because the page may have been moved into
            // another container since it was last shown here.
            EnsureImpactProgressMidUIFilled();
        }

        // Assumes FImpactProgressMidUI has been created.
        private void EnsureImpactProgressMidUIFilled()
        {
            // Unlike the other pages, the progress page is not added to pnlMainMid when created;
            // setting Parent here does it. This runs on every ensure and from ShowPage, so the
            // page is always put back into pnlMainMid, filled and in front before being shown.
            // Back from the Result page's Log tab (Go Log) it comes hidden: only ShowPage shows it.
            if (this.FImpactProgressMidUI.Parent != this.pnlMainMid)
                this.FImpactProgressMidUI.Visible = false;
            // Assigning Parent also removes the control from whatever container held it before.
            this.FImpactProgressMidUI.Parent = this.pnlMainMid;
            this.FImpactProgressMidUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FImpactProgressMidUI.BringToFront();
        }


        /// <summary>
        /// Reduces a show request to an AIMTab, AIMControl, SetState or page object for DecidePage.
        /// Controls and states pass through unchanged. A tab, when a set is current, resolves to
        /// that set's saved page for the tab; without one, the SQL tab picks ChooseSource or
        /// CollectCriteria from the set's state, and other tabs pass through. With no current set,
        /// a tab resolves to the page last shown on it, which is null right after Load and then
        /// ends on the description page. Any other type gives null.
        /// </summary>
        private object DecideUsingWhatToDecidePage(object aObject)
        {
            object objectResult = null;
            
            // The cast makes the call bind to the Set overload at compile time; without it the
            // call would resolve back to this method.
            if (aObject is Set)
            {
                objectResult = DecideUsingWhatToDecidePage((Set)aObject);
            }
            else if (aObject is AIMControl)
                objectResult = aObject;
            else if (aObject is SetState)
                objectResult = aObject;
            else if (aObject is AIMTab)
            {
                // For example, clicking the SQL tab on a current set that has no saved SQL page
                // and is still in the source-setup stage yields AIMControl.ChooseSource, and
                // DecidePage returns ucAIMChooseSourcePage.
                AIMTab tab = (AIMTab)aObject;
                if (this.CurrentSet != null)
                {
                    if (this.CurrentSet.UIPersist != null
                        && this.CurrentSet.UIPersist.CurrentPage != null
                        && this.CurrentSet.UIPersist.CurrentPage.ContainsKey(tab))
                    {
                        objectResult = this.CurrentSet.UIPersist.CurrentPage[tab];
                    }
                    else
                    {
                        if (tab == AIMTab.SQL)
                        {
                            if (this.CurrentSet != null)
                            {
                                objectResult = AIMState.IsSetupSourceStage(this.CurrentSet.State) ? AIMControl.ChooseSource
                                                    : AIMControl.CollectCriteria;
                            }
                            else
                            {
                                objectResult = AIMControl.CollectCriteria;
                            }
                        }
                        else
                        {
                            objectResult = tab;
                        }
                    }
                }
                else
                {
                    // Relies on Load having added every tab key to CurrentPage.
                    objectResult = this.CurrentPage[tab];
                }
            }
            else
            {
                if (aObject == null)
                    objectResult = null;
            }
            return objectResult;
        }

        /// <summary>
        /// Only the current set can restore the page saved for its last tab. A set that is not
        /// current, or one with no saved page, yields its State, so DecidePage(SetState) picks the
        /// page from the set's stage in the workflow.
        /// </summary>
        private object DecideUsingWhatToDecidePage(Set aSet)
        {
            object objectResult;
            if (IsCurrent(aSet) && this.CurrentSet.UIPersist != null
            && this.CurrentSet.UIPersist.CurrentPage != null
            && this.CurrentSet.UIPersist.CurrentPage.ContainsKey(this.CurrentSet.UIPersist.CurrentTab))
            {
                objectResult = this.CurrentSet.UIPersist.CurrentPage[this.CurrentSet.UIPersist.CurrentTab];
            }
            else
            {
                objectResult = aSet.State;
            }
            return objectResult;
        }

        /// <summary>
        /// Maps control IDs to pages and creates lazy pages as needed. The five Process controls
        /// all share the single advise page, and any unlisted ID falls back to the description
        /// page.
        /// </summary>
        private AIMPageMidLvl DecidePage(AIMControl aControlID)
        {
            AIMPageMidLvl resultObj = null;
            switch (aControlID)
            {
                case AIMControl.Desc:
                    {
                        resultObj = this.ucAIMDesc;
                        break;
                    }
                
                case AIMControl.CollectCriteria : 
                    {
                        EnsureCollectCriteriaMidUIExists();
                        resultObj = FCriteriaInputMidUI;
                        break;
                    }

                case AIMControl.Collect:
                    {
                        EnsureCollectMidUIExists();
                        resultObj = this.FAIMSQLCollectMidUI;
                        break;
                    }

                case AIMControl.ChooseSource:
                    {
                        resultObj = this.ucAIMChooseSourcePage;
                        break;
                    }
                
                case AIMControl.ImpactDetail:
                    {
                        this.EnsureImpactDetailMidUIExists();
                        resultObj = this.FAIMImpactDetailMidUI;
                        break;
                    }
                
                case AIMControl.Process:
                case AIMControl.ProcessDBDetail:
                case AIMControl.ProcessParaDetail:
                case AIMControl.ProcessIdxDetail:
                case AIMControl.ProcessScriptDetail:
                    {
                        this.EnsureAdviseMidUIExists();    
                        resultObj = this.FAIMAdviseMidUI;
                        break;
                    }
                
                case AIMControl.ProgressLog:
                    {
                        this.EnsureImpactProgressMidUIExists();
                        resultObj = this.FImpactProgressMidUI;
                        break;
                    }
                
                default:
                    {
                        resultObj = this.ucAIMDesc;
                        break;
                    }
            }
            return resultObj as AIMPageMidLvl;
        }

        /// <summary>
        /// The SQL tab always maps to the criteria page here; the choice of the source or collect
        /// page for that tab is made earlier, in DecideUsingWhatToDecidePage. An unlisted tab
        /// returns the page last shown on the current tab, which can be null; the caller then
        /// substitutes the description page.
        /// </summary>
        private AIMPageMidLvl DecidePage(AIMTab tab)
        {
            AIMPageMidLvl resultObj = null;
            switch (tab)
            {
                case AIMTab.Home :
                    {
                        resultObj = this.ucAIMDesc;
                        break;
                    }
                case AIMTab.SQL:
                    {
                        EnsureCollectCriteriaMidUIExists();
                        return FCriteriaInputMidUI;
                    }
                case AIMTab.Process:
                    {
                        EnsureAdviseMidUIExists();
                        resultObj = this.FAIMAdviseMidUI;
                        break;
                    }
                case AIMTab.Impact:
                    {
                        this.EnsureImpactDetailMidUIExists();
                        return this.FAIMImpactDetailMidUI;
                    }
                default:
                    {
                        return this.CurrentPage[this.CurrentTab];
                    }
            }

            return resultObj as AIMPageMidLvl;
        }

        /// <summary>
        /// Maps a set's state to the page for that stage. The four analysis-run states go to the
        /// progress page, and an analyzed set goes to the impact detail page.
        /// </summary>
        private AIMPageMidLvl DecidePage(SetState state)
        {
            switch (state)
            {
                case SetState.SetupAnalyzeSetting:
                {
                    this.EnsureAdviseMidUIExists();
                    return FAIMAdviseMidUI;
                }

                case SetState.SetupSource : 
                {
                    return this.ucAIMChooseSourcePage;
                }

                case SetState.SetupCriteria: 
                {
                    this.EnsureCollectCriteriaMidUIExists();
                    return FCriteriaInputMidUI;
                }

                case SetState.AnalyzeAnalysisNotStarted :
                case SetState.AnalyzeAnalysisStarting :
                case SetState.AnalyzeAnalysisStarted :
                case SetState.AnalyzeAnalysisStopping :
                    {
                        this.EnsureImpactProgressMidUIExists();
                        return this.FImpactProgressMidUI;
                    }

                case SetState.AIAnalyzed:
                {
                    this.EnsureImpactDetailMidUIExists();
                    return this.FAIMImpactDetailMidUI;
                }
            }

            // Tested only after the switch, so the explicitly listed states take precedence over
            // the collect-stage check.
            if(AIMState.IsSetSourceCollectStage(state))
            { 
                this.EnsureCollectMidUIExists();
                return FAIMSQLCollectMidUI;
            }

            // No state matched, so the current tab keeps whatever page it last showed.
            return this.CurrentPage[this.CurrentTab];
        }

        /// <summary>
        /// Two-step resolution: first the request becomes a key, then the key matching the runtime
        /// type picks the page. A null result always ends on the description page, so ShowPage
        /// never receives null from here.
        /// </summary>
        private AIMPageMidLvl DecidePage(object aObject)
        {
            AIMPageMidLvl resultPageMidLvl = null;
            object decideobj = null;
            decideobj = DecideUsingWhatToDecidePage(aObject);

            if (decideobj is AIMTab)
            {
                resultPageMidLvl = DecidePage((AIMTab)decideobj);
            }
            else if (decideobj is AIMControl)
            {
                resultPageMidLvl = DecidePage((AIMControl)decideobj);
            }
            else if (decideobj is SetState)
            {
                resultPageMidLvl = DecidePage((SetState)decideobj);
            }
            else if (decideobj is AIMMidLvl)
            {
                // A page object saved in UIPersist is used as is; if the as-cast yields null, the
                // check below falls back to the description page.
                resultPageMidLvl = decideobj as AIMPageMidLvl;
            }

            if (resultPageMidLvl == null)
                resultPageMidLvl = this.ucAIMDesc;
            return resultPageMidLvl;
        }

        /// <summary>
        /// Shows the page chosen for aObject and hides the others. It updates CurrentTab and the
        /// tab strip, loads the page content when the page asks for it, and saves the choice into
        /// the current set's UIPersist.
        /// </summary>
        private void ShowPage(object aObject)
        {
            Set cSet = this.CurrentSet;
            bool ok = (cSet != null);
            // Captured before CurrentTab is reassigned below, so the page-change checks later
            // compare against the page that was actually on screen.
            AIMPageMidLvl oldCurrPage = this.CurrentPage[this.CurrentTab];
            AIMPageMidLvl pageMidLvl = DecidePage(aObject);

            if (pageMidLvl == null)
                return;


            if (pageMidLvl != ucAIMDesc)
            {
                ShowImpact();
                if (pageMidLvl == FImpactProgressMidUI) // just to be safe
                    EnsureImpactProgressMidUIFilled();
                else if (pageMidLvl == FAIMImpactDetailMidUI && CurrentSet != null && CurrentSet.Impacts.HasElement()
                        && CurrentSet.Impacts[0].Summary != null && CurrentSet.Impacts[0].Summary.Outcome() == ImpactSummaryOutcome.NoImpact)
                {
                    // An analyzed set whose first impact summary has the NoImpact outcome shows
                    // the progress page instead of the detail page. GetTab still maps the progress
                    // page to the Impact tab, so the tab strip does not change.
                    this.EnsureImpactProgressMidUIExists();
                    pageMidLvl = FImpactProgressMidUI;
                }
            }
            else
                ShowHome();


            // Layout stays suspended while the tab, the content and the visibility of the panel
            // pages are switched, so the panel is laid out once instead of once per step.
            this.SuspendLayout();

            // The tab comes from the page finally chosen, not from the request, and the tab strip
            // is then told to select it.
            this.CurrentTab = GetTab(pageMidLvl);
            BaseExecuteUIToUI(UIToUI.SyncTab, AIMControl.Tab, this.CurrentTab);
            this.CurrentPage[this.CurrentTab] = pageMidLvl;

            // A page being switched to is marked for refresh; showing the same page again skips
            // this, so only NeedLoad decides whether it reloads.
            if (pageMidLvl != oldCurrPage)
                pageMidLvl.InvalidateContent();
            if (pageMidLvl.NeedLoad)
            {
                ClearStatusBar();
                pageMidLvl.LoadPageContent();
            }
            // Controls that are not pages fail the as-cast and are left alone. Every other page
            // loses its visibility and its tab stop, so keyboard focus cannot move into a hidden
            // page.
            foreach (object bi in this.pnlMainMid.Controls)
            {
                AIMPageMidLvl bi2 = bi as AIMPageMidLvl;
                if (bi2 != null)
                    if (bi2 != pageMidLvl)
                    {
                        bi2.Visible = false;
                        bi2.TabStop = false; 
                    }
            }
            pageMidLvl.Visible = true;
            pageMidLvl.TabStop = true;
            pageMidLvl.Endisable();
            this.ResumeLayout();
            
            // ok was taken at the start, so nothing is saved when no set was current. UIPersist
            // and its dictionary are created on first use, and the saved page is what
            // DecideUsingWhatToDecidePage later reads back for this set.
            if (ok)
            {
                this.CurrentSet.UIPersist = CurrentSet.UIPersist ?? new UIPersist();
                CurrentSet.UIPersist.CurrentTab = this.CurrentTab;
                CurrentSet.UIPersist.CurrentPage = CurrentSet.UIPersist.CurrentPage ?? new Dictionary<AIMTab, AIMPageMidLvl>();
                CurrentSet.UIPersist.CurrentPage[this.CurrentTab] = pageMidLvl;
            }

            // Focus moves to the tab strip only when the page actually changed.
            if (pageMidLvl != oldCurrPage)
                this.ucAIMSessionTab.Focus(); 
        }

        /// <summary>
        /// The reverse of DecidePage: the source, criteria and collect pages belong to the SQL tab,
        /// the advise page to Process, and the progress and detail pages to Impact. Any other page
        /// gives None.
        /// </summary>
        private AIMTab GetTab(AIMPageMidLvl aPage)
        {
            if (aPage == this.ucAIMDesc)
                return AIMTab.Home;
            else if (aPage == this.ucAIMChooseSourcePage || aPage == this.FCriteriaInputMidUI || aPage == this.FAIMSQLCollectMidUI)
                return AIMTab.SQL;
            else if (aPage == this.FAIMAdviseMidUI)
                return AIMTab.Process;
            else if (aPage == this.FImpactProgressMidUI || aPage == this.FAIMImpactDetailMidUI)
                return AIMTab.Impact;
            return AIMTab.None; 
        }

        #endregion

        /// <summary>
        /// For DeleteSet, every set in the list is checked with ConcurrentNoHit_ShowError, stopping
        /// at the first one that fails. The controller delete runs only if all of them pass, and it
        /// counts as success only when it returns non-null. The advise page's UI for each deleted
        /// set is then removed. The result is false when arg is not a List&lt;Set&gt; or when the
        /// list is empty, since the flag starts false and an empty loop never sets it.
        /// </summary>
        private object Action(Actions action, object arg)
        {
            object objectResult = null;
            var setList = arg as List<Set>;
            
            if (action == Actions.DeleteSet)
            {
                objectResult = false;
                if (setList != null)
                {
                    foreach (Set cSet in setList)
                    {
                        objectResult = ConcurrentNoHit_ShowError(cSet.ID, Processing.DeleteSet);
                        if (!((bool)objectResult))
                            break;
                    }
                    if ((bool)objectResult)
                    {
                        objectResult = ExecuteInController(AIMCommand.DeleteSet, setList) != null;
                    }
                    if ((bool)objectResult)
                    {
                        if (FAIMAdviseMidUI != null)
                        {
                            foreach (var cSet in setList)
                            {
                                FAIMAdviseMidUI.RemoveUI(cSet.ID); 
                            }
                        }
                    }
                }
            }

            return objectResult;
        }

        /// <summary>
        /// On scaling, the criteria page's minimum scroll size is rescaled from 850 by 566 with
        /// aFactor; nothing happens if that page has not been created yet.
        /// </summary>
        protected override void CustomScaleControl(SizeF aFactor, System.Windows.Forms.BoundsSpecified aSpecified)
        {
            if (FCriteriaInputMidUI != null)
            {
                FCriteriaInputMidUI.AutoScrollMinSize = ZenmeMex.MessageBox.DPI.Scale(new Size(850, 566), aFactor);
                FCriteriaInputMidUI.AutoScroll = true;
            }
        }

        #region public functions
        /// <summary>
        /// Dispatches on the runtime type of aAction. CommandReturn is ignored.
        /// UpdateConnectionProfile copies the connection profile and parsing user onto CurrentSet
        /// only when aObject is a Set that IsCurrent reports as the current one. UIToUI commands
        /// switch pages or create them. The return value is null except for IsCurrentPage,
        /// DeleteSet and GetProcessLogPage.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, Object aObject)
        {
            object objResult = null;

            Set aSet = aObject as Set;
            if (aAction is CommandReturn)
            {
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction action = (ControllerAction)aAction;
                if (action == ControllerAction.UpdateConnectionProfile && aSet != null && this.CurrentSet != null && IsCurrent(aSet) == true)
                {
                    this.CurrentSet.ConnectionProfile = ((Set)aSet).ConnectionProfile;
                    this.CurrentSet.ParsingUser = ((Set)aSet).ParsingUser;
                }
            }
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    case UIToUI.SetCurrentSet:
                        {
                            // aSet comes from an as-cast, so passing anything other than a Set
                            // here clears the current set.
                            this.CurrentSet = aSet;
                            this.ucAIMSessionTab.Endisable();
                            break;
                        }
                    case UIToUI.ShowUI:
                        {
                            ShowPage(aObject);
                            break;
                        }
                    case UIToUI.ChangeValidateSQLConnection:
                        {
                            // Reads CurrentSet.AnalyzeType, so it needs a current set. Each listed
                            // type shows its matching advise detail and then forwards the same
                            // command targeted at that detail; unlisted types do nothing.
                            switch (this.CurrentSet.AnalyzeType)
                            {
                                case AnalyzeType.DatabaseVersion:
                                    this.ShowPage(AIMControl.ProcessDBDetail);
                                    BaseExecuteUIToUI(UIToUI.ChangeValidateSQLConnection, AIMControl.ProcessDBDetail, null);
                                    break;
                                case AnalyzeType.Indexing:
                                    this.ShowPage(AIMControl.ProcessIdxDetail);
                                    BaseExecuteUIToUI(UIToUI.ChangeValidateSQLConnection, AIMControl.ProcessIdxDetail, null);
                                    break;
                                case AnalyzeType.ParametersChanges:
                                    this.ShowPage(AIMControl.ProcessParaDetail);
                                    BaseExecuteUIToUI(UIToUI.ChangeValidateSQLConnection, AIMControl.ProcessParaDetail, null);
                                    break;
                                case AnalyzeType.Custom:
                                    this.ShowPage(AIMControl.ProcessScriptDetail);
                                    BaseExecuteUIToUI(UIToUI.ChangeValidateSQLConnection, AIMControl.ProcessScriptDetail, null);
                                    break;
                            }
                            break;
                        }
                    case UIToUI.IsCurrentPage:
                        {
                            // Compares references, so this is true only when aObject is the very
                            // page instance shown on the current tab.
                            return this.CurrentPage[this.CurrentTab] == aObject;
                        }
                    case UIToUI.CurrentPageEndisable:
                        {
                            if (this.CurrentPage[this.CurrentTab] != null)
                                this.CurrentPage[this.CurrentTab].Endisable();
                            break;
                        }
                    case UIToUI.DeleteSet:
                        {
                            // For DeleteSet, Action always returns a bool, so the cast below
                            // holds. The description page is notified only after a successful
                            // delete.
                            objResult = Action(Actions.DeleteSet, aObject);
                            if ((bool)objResult && aObject != null)
                                BaseExecuteUIToUI(UIToUI.NotifySetDeleted, AIMControl.Desc, aObject);

                            break;
                        }

                    case UIToUI.EnsureCollectMidUIExists :
                        {
                            this.EnsureCollectMidUIExists();
                            break;
                        }

                    case UIToUI.EnsureImpactDetailMidUIExists:
                        {
                            this.EnsureImpactDetailMidUIExists();
                            break;
                        }

                    case UIToUI.EnsureAdviseMidUIExists:
                        {
                            this.EnsureAdviseMidUIExists();
                            break;
                        }

                    case UIToUI.EnsureCollectCriteriaMidUIExists:
                        {
                            this.EnsureCollectCriteriaMidUIExists();
                            break;
                        }

                    case UIToUI.EnsureImpactProgressMidUIExists:
                        {
                            this.EnsureImpactProgressMidUIExists();
                            break;
                        }
                    case UIToUI.GetProcessLogPage:
                        {
                            // Returns the progress page after making sure it exists and is back in
                            // pnlMainMid, filled and in front, though still possibly hidden.
                            this.EnsureImpactProgressMidUIExists();
                            objResult = FImpactProgressMidUI;
                            break;
                        }

                   
                }
            }
            return objResult;
        }

        /// <summary>
        /// Stores the base UI and adds this control to it under aID.
        /// </summary>
        public void RegisterBaseUserControl(ucAIMBaseUI aBaseUI, AIMControl aID)
        {
            this.BaseUserControlObj = aBaseUI;
            AddUserControlToBase(aID, this);
        }

        /// <summary>
        /// Registers this control and the children built by InitializeComponent under their IDs.
        /// Lazily created pages link themselves to BaseUI in their Ensure methods instead.
        /// </summary>
        public void LinkBaseUserControl(ucAIMBaseUI ucBaseUI)
        {
            RegisterBaseUserControl(ucBaseUI, AIMControl.MainMid);

            ucAIMDesc.RegisterBaseUserControl(ucBaseUI, AIMControl.Desc);
            ucAIMSessionTab.RegisterBaseUserControl(ucBaseUI, AIMControl.Tab);

            this.ucAIMChooseSourcePage.RegisterBaseUserControl(ucBaseUI, AIMControl.ChooseSource);
                        
            // Gives the description page the tab strip's SetList.
            this.ucAIMDesc.SetOpenedList(this.ucAIMSessionTab.SetList); 
        }

        /// <summary>
        /// Skipped in the designer. At run time it adds a null entry for each tab before the first
        /// navigation, which the direct CurrentPage lookups in ShowPage and DecidePage depend on.
        /// </summary>
        private void ucAIMMainMidUI_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            { 
                foreach(AIMTab t in TCommon.EnumValues<AIMTab>())
                {
                    this.CurrentPage[t] = null;
                }
                Navigate(AIMControl.Desc);
            }
        }

        #endregion

        /// <summary>
        /// Saves layouts only for pages that have been created; the criteria and progress pages
        /// have no layout call here.
        /// </summary>
        public void SaveLayout()
        {
            if (FAIMSQLCollectMidUI != null)
                FAIMSQLCollectMidUI.SaveLayout();
            if (FAIMImpactDetailMidUI != null)
                FAIMImpactDetailMidUI.SaveLayout();
            if (FAIMAdviseMidUI != null)
                FAIMAdviseMidUI.SaveLayout();
        }
        /// <summary>
        /// Restores saved layouts of created pages under a single suspended layout pass.
        /// </summary>
        public void LoadLayout()
        {
            this.SuspendLayout();
            if(FAIMSQLCollectMidUI != null)
                FAIMSQLCollectMidUI.LoadLayout();
            if (FAIMImpactDetailMidUI != null)
                FAIMImpactDetailMidUI.LoadLayout();
            if (FAIMAdviseMidUI != null)
                FAIMAdviseMidUI.LoadLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Static, so it resets the stored layouts of the page types and the set list whether or
        /// not any instance exists.
        /// </summary>
        public static void ResetLayout()
        {
            ucAIMImpactDetailMidUI.ResetLayout();
            ucAIMSQLCollectMidUI.ResetLayout();
            ucAIMAdviseMidUI.ResetLayout();
            ucAIMSetList.ResetLayout();
        }

        /// <summary>
        /// Returns the wait-events topic only while the progress page exists and is visible, and
        /// null otherwise.
        /// </summary>
        internal HelpTopics? GetHelpTopic()
        {
            if (FImpactProgressMidUI != null && FImpactProgressMidUI.Visible)
                return HelpTopics.View_ACTUAL_SQL_WAIT_EVENTS;

            return null;
        }
    }
}
