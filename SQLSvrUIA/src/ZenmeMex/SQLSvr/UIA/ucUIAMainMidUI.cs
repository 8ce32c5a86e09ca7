/*
 * Hosts the workload pages and switches between them: the home page sits directly on this control,
 * and every other page lives in pnlMain under a top-docked tab header. Requests arrive through
 * ExecuteInUIFromUserControl, which dispatches on the runtime type of the action (command return,
 * controller action or UI-to-UI message). To show a page, ShowPage turns the argument into a
 * decider, maps that decider to a page through the DecidePage overloads, and falls back to the
 * home page. It records the chosen page per tab in CurrentPage and in the current set's UIPersist,
 * so reopening a set restores its page. The collect, criteria, advise and detail pages are created
 * only when first needed, so layout saving and loading check each one for null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAMainMidUI : UIAPageMidLvl
    {
        /// <summary>
        /// Stays null until EnsureCollectMidUIExists creates it; the same holds for the criteria,
        /// advise and detail page fields below.
        /// </summary>
        private ucUIACollect ucUIACollect1;
        private ucUIACriteriaInputMidUI ucUIACollectCriteria1;
        private ucUIAAdvise ucUIAAdvise1;
        private ucUIAGenDetailMidUI ucUIAGenDetailMidUI1;
        /// <summary>
        /// Holds the enum's default value until ShowPage first assigns it.
        /// </summary>
        private UIATab CurrentTab;
        System.ComponentModel.IContainer components;
        private ucUIASetTabHeadMidUI ucUIASetTabMidUI1;
        /// <summary>
        /// The home page is a sibling of pnlMain, not a child of it; ShowHome and ShowUIA make
        /// exactly one of the two visible.
        /// </summary>
        private ucUIAHomeMidUI ucUIADesc;
        private ucUIAChooseSource ucUIAChooseSource1;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private HelpProvider hlpUIAMainMidUI;
        /// <summary>
        /// Last page shown for each tab; the constructor gives every tab a key so the indexer
        /// lookups by tab never hit a missing key, though the value may be null.
        /// </summary>
        private Dictionary<UIATab, UIAPageMidLvl> CurrentPage = new Dictionary<UIATab, UIAPageMidLvl>();
        public ucUIAMainMidUI()
        {
            InitializeComponent();
            // Seeds a null entry per tab; DecideUsingWhatToDecidePage and EnDisable read
            // CurrentPage[tab] without checking for the key.
            foreach (UIATab tab in TCommon.EnumValues<UIATab>())
                CurrentPage[tab] = null;
        }
        private void InitHelp()
        {
            // Points the help provider at the SQL help file and assigns this control's topic to
            // it.
            hlpUIAMainMidUI.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hlpUIAMainMidUI, this, HelpTopics.UIAchord);
        }
        /// <summary>
        /// Registers this control and the three pages created in InitializeComponent with the base
        /// UI under their control ids, then gives the home page the tab header's set list.
        /// </summary>
        internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
        {
            RegisterBaseUserControl(ucUIABaseUI, UIAControl.MainMid);
            ucUIADesc.RegisterBaseUserControl(ucUIABaseUI, UIAControl.Desc);
            ucUIASetTabMidUI1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.Tab);
            ucUIAChooseSource1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.ChooseSource);
            ucUIADesc.SetOpenedList(ucUIASetTabMidUI1.SetList);
        }
        /// <summary>
        /// aObject is cast to Set for the branches that need it, so it is null for other argument
        /// types. The result is null except for IsCurrentPage (a boxed bool),
        /// GetCurrentSetConnection and DeleteSet (a boxed bool).
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object rResult = null;
            Set set = aObject as Set;

            if (aAction is ZenmeMex.SQLSvr.Common.CommandReturn)
            {
                ZenmeMex.SQLSvr.Common.CommandReturn result = aAction as ZenmeMex.SQLSvr.Common.CommandReturn;
                UIACommand cmd = result.Command;
                switch (cmd)
                {
                    case UIACommand.ResetCollect:
                        ReturnResetCollect(result, set);
                        break;
                    case UIACommand.ResetResult:
                        ReturnResetResult(result, set);
                        break;
                }
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction action = (ControllerAction)aAction;
                switch (action)
                {
                    case ControllerAction.UpdateConnectionProfile:
                        // Copies the connection fields only when the incoming set is the one
                        // currently shown.
                        if ((set != null) && (CurrentSet != null) && IsCurrent(set))
                        {
                            CurrentSet.ConnectionProfile = set.ConnectionProfile;
                            CurrentSet.Database = set.Database;
                            CurrentSet.ParsingUser = set.ParsingUser;
                        }
                        break;

                    case ControllerAction.CloseAllOpenedSet:
                        // Closing all sets saves the layouts of the pages created so far.
                        SaveLayout();
                        break;
                }
            }
            else if (aAction is UIToUI)
            {
                UIToUI action = (UIToUI)aAction;
                switch (action)
                {
                    case UIToUI.SetCurrentSet:
                        CurrentSet = set;
                        // Refreshes the tab header's enabled state for the newly current set.
                        ucUIASetTabMidUI1.Endisable();
                        break;
                    case UIToUI.ShowUI:
                        ShowPage(aObject);
                        break;
                    case UIToUI.IsCurrentPage:
                        // Compares by reference with the page shown for the active tab.
                        rResult = (CurrentPage[CurrentTab] == aObject);
                        break;
                    case UIToUI.SyncTab:
                        break;
                    case UIToUI.CurrentPageEndisable:
                        if (CurrentPage[CurrentTab] != null)
                            CurrentPage[CurrentTab].Endisable();
                        break;
                    case UIToUI.GetCurrentSetConnection:
                        // Requires a current set; CurrentSet is read with no null check.
                        rResult = CurrentSet.ConnectionProfile;
                        break;
                    case UIToUI.DeleteSet:
                        // Expects aObject to be a List<Set>. Home and the tab header are told
                        // about the deletion only when the delete succeeded.
                        rResult = Action(Actions.DeleteSet, aObject);
                        if (((bool)rResult) && (aObject != null))
                        {
                            BaseExecuteUIToUI(UIToUI.NotifySetDeleted, UIAControl.Desc, aObject);
                            BaseExecuteUIToUI(UIToUI.NotifySetDeleted, UIAControl.Tab, aObject);
                        }
                        break;
                    case UIToUI.EnsureCollectMidUIExists:
                        EnsureCollectMidUIExists();
                        break;
                    case UIToUI.EnsureCollectCriteriaMidUIExists:
                        EnsureCollectCriteriaMidUIExists();
                        break;
                    case UIToUI.EnsureGenDetailMidUIExists:
                        EnsureGenDetailMidUIExists();
                        break;
                    case UIToUI.EnsureAdviseMidUIExists:
                        EnsureAdviseMidUIExists();
                        break;
                }
            }
            return rResult;
        }
        /// <summary>
        /// Maps a page back to its tab; the choose source, criteria and collect pages all share the
        /// SQL tab, and any other page gives None.
        /// </summary>
        private UIATab GetTab(UIAPageMidLvl page)
        {
            if (page == ucUIADesc)
                return UIATab.Home;
            if (page == ucUIAChooseSource1 || page == ucUIACollectCriteria1 || page == ucUIACollect1)
                return UIATab.SQL;
            if (page == ucUIAAdvise1)
                return UIATab.Process;
            if (page == ucUIAGenDetailMidUI1)
                return UIATab.Result;
            return UIATab.None;
        }
        /// <summary>
        /// Resolves the page, switches between the home view and pnlMain, syncs the tab header,
        /// loads content if needed, hides the other pages, and finally remembers the page on the
        /// current set.
        /// </summary>
        private void ShowPage(object aObject)
        {
            // Captured before the switch; it decides later whether the progress bar is refreshed
            // and whether the page is persisted on the set.
            bool set = (CurrentSet != null);
            // The page of the tab active before the switch, so a move to another tab also counts
            // as a page change.
            UIAPageMidLvl previousPage = CurrentPage[CurrentTab];
            UIAPageMidLvl page = DecidePage(aObject);

            // DecidePage(object) substitutes the home page for null, so this return is only a
            // guard.
            if (page == null)
                return;

            if (page != ucUIADesc)
                ShowUIA();
            else
                ShowHome();

            SuspendLayout();
            // CurrentTab is updated before SyncTab so the header receives the new tab; the page is
            // then recorded under that tab.
            CurrentTab = GetTab(page);
            BaseExecuteUIToUI(UIToUI.SyncTab, UIAControl.Tab, CurrentTab);
            CurrentPage[CurrentTab] = page;

            // Content is invalidated only when the page actually changed, so showing the same page
            // again keeps its state.
            if (page != previousPage)                   //page changed
                page.InvalidateContent();

            if (page.NeedLoad)
            {
                // The status bar is cleared before a reload so old text does not remain while the
                // new content loads.
                ClearStatusBar();
                page.LoadPageContent();
            }

            //must call after NeedLoad call, need to load RecordCount
            EnDisable(set);

            // Hides every other page in pnlMain; controls that are not UIAPageMidLvl are left
            // untouched.
            foreach (Control c in pnlMain.Controls)
            {
                UIAPageMidLvl ucPage = c as UIAPageMidLvl;
                if (ucPage != null && ucPage != page)
                    (ucPage).Visible = false;
            }

            page.Visible = true;
            page.Endisable();
            ResumeLayout();

            if (set)
            {
                // Creates UIPersist and its page dictionary on first use.
                // DecideUsingWhatToDecidePage reads them back to restore this tab and page for the
                // set.
                CurrentSet.UIPersist = CurrentSet.UIPersist ?? new UIPersist();
                CurrentSet.UIPersist.CurrentTab = CurrentTab;
                CurrentSet.UIPersist.CurrentPage = CurrentSet.UIPersist.CurrentPage ?? new Dictionary<UIATab, UIAPageMidLvl>();
                CurrentSet.UIPersist.CurrentPage[CurrentTab] = page;
            }
        }
        /// <summary>
        /// Works in two steps: first obtain a decider (a tab, a control id, a set state or a page),
        /// then map it to a page. Any null outcome becomes the home page.
        /// </summary>
        private UIAPageMidLvl DecidePage(object aObject)
        {
            UIAPageMidLvl rResult = null;
            object decider = null;

            decider = DecideUsingWhatToDecidePage(aObject);
            if (decider is UIATab)
            {
                rResult = DecidePage((UIATab)decider);
            }
            else if (decider is UIAControl)
            {
                rResult = DecidePage((UIAControl)decider);
            }
            else if (decider is SetState)
            {
                rResult = DecidePage((SetState)decider);
            }
            else if (decider is UIAMidLvl)
            {
                // The decider is tested as UIAMidLvl but cast with as to UIAPageMidLvl, so any
                // other UIAMidLvl gives null and then the home page.
                rResult = decider as UIAPageMidLvl;
            }

            if (rResult == null)
                rResult = ucUIADesc;

            return rResult;
        }
        /// <summary>
        /// Refreshes the count text on every tab except Result. The progress bar is refreshed only
        /// if a set was current when ShowPage started.
        /// </summary>
        private void EnDisable(bool IsSetOriented)
        {
            if (CurrentPage[CurrentTab] != null)
            {
                if (CurrentTab != UIATab.Result)
                    CurrentPage[CurrentTab].RefreshCountText();
                if (IsSetOriented)
                    RefreshProgressBar(CurrentSet);
            }
        }
        /// <summary>
        /// A Set defers to the Set overload, and a control id or a state passes through unchanged.
        /// A tab returns, when a set is current, the page remembered for that tab, or a default;
        /// with no set it returns CurrentPage[tab]. Any other type gives null. Example: the SQL tab
        /// with a current set that has no UIPersist and is in setup stage gives ChooseSource, which
        /// DecidePage then maps to ucUIAChooseSource1.
        /// </summary>
        private object DecideUsingWhatToDecidePage(object aObject)
        {
            object rResult = null;

            if (aObject is Set)
            {
                rResult = DecideUsingWhatToDecidePage((Set)aObject);
            }
            else if (aObject is UIAControl)
            {
                rResult = aObject;
            }
            else if (aObject is SetState)
            {
                rResult = aObject;
            }
            else if (aObject is UIATab)
            {
                UIATab tab = (UIATab)aObject;

                if (CurrentSet != null)
                {
                    if (CurrentSet.UIPersist != null 
                        && CurrentSet.UIPersist.CurrentPage != null 
                        && CurrentSet.UIPersist.CurrentPage.ContainsKey(tab))
                    {
                        rResult = CurrentSet.UIPersist.CurrentPage[tab];
                    }
                    else
                    {
                        switch (tab)
                        {
                            case UIATab.SQL:
                                if (CurrentSet != null)
                                {
                                    var state = CurrentSet.State;
                                    // A set still in setup goes to source selection; any other
                                    // state goes to the criteria page.
                                    rResult = UIAState.IsSetupStage(state) ? UIAControl.ChooseSource : UIAControl.CollectCriteria;
                                }
                                else
                                {
                                    rResult = UIAControl.CollectCriteria;
                                }
                                break;
                            default:
                                // Other tabs with no remembered page pass on the tab itself, which
                                // DecidePage(UIATab) maps.
                                rResult = tab;
                                break;
                        }
                    }
                }
                else
                {
                    // May be null if the tab was never shown, and the caller then falls back to
                    // the home page.
                    rResult = CurrentPage[tab];
                }
            }
            else if (aObject == null)
            {
                rResult = null;
            }

            return rResult;
        }
        /// <summary>
        /// Uses the page remembered under the remembered tab only when aSet is the current set.
        /// Otherwise it returns the set's state, so DecidePage(SetState) chooses a page by stage.
        /// </summary>
        private object DecideUsingWhatToDecidePage(Set aSet)
        {
            object rResult = null;

            if (IsCurrent(aSet)
                    && CurrentSet.UIPersist != null
                    && CurrentSet.UIPersist.CurrentPage != null
                    && CurrentSet.UIPersist.CurrentPage.ContainsKey(CurrentSet.UIPersist.CurrentTab))
                rResult = CurrentSet.UIPersist.CurrentPage[CurrentSet.UIPersist.CurrentTab];
            else
                rResult = aSet.State;

            return rResult;
        }
        /// <summary>
        /// Maps a tab to its default page and creates that page if needed. A tab without a case,
        /// such as None, keeps the page of the active tab.
        /// </summary>
        private UIAPageMidLvl DecidePage(UIATab tab)
        {
            switch (tab)
            {
                case UIATab.Home:
                    return ucUIADesc;
                case UIATab.SQL:
                    EnsureCollectCriteriaMidUIExists();
                    return ucUIACollectCriteria1;
                case UIATab.Process:
                    EnsureAdviseMidUIExists();
                    return ucUIAAdvise1;                    
                case UIATab.Result:
                    EnsureGenDetailMidUIExists();
                    return ucUIAGenDetailMidUI1;
            }
            return CurrentPage[CurrentTab];
        }
        /// <summary>
        /// Maps a set state to a page. Setup and collect-reset states get their fixed pages, and
        /// any process-stage state gets the advise page.
        /// </summary>
        private UIAPageMidLvl DecidePage(SetState state)
        {
            switch (state)
            {
                case SetState.SetupSource:
                    return ucUIAChooseSource1;
                case SetState.SetupCriteria:
                case SetState.SCErrorResetCollect:
                    EnsureCollectCriteriaMidUIExists();
                    return ucUIACollectCriteria1;
                case SetState.SCRestarted:
                case SetState.SCErrorResetResult:
                    EnsureCollectMidUIExists();
                    return ucUIACollect1;
                default:
                    if (UIAState.IsProcessStage(state))
                    {
                        EnsureAdviseMidUIExists();
                        return ucUIAAdvise1;
                    }
                    break;
            }
            // Any other state keeps the page of the active tab, which can be null and then becomes
            // the home page.
            return CurrentPage[CurrentTab];
        }
        /// <summary>
        /// Maps a control id to its page and creates the page if needed; an unlisted id keeps the
        /// page of the active tab.
        /// </summary>
        private UIAPageMidLvl DecidePage(UIAControl controlID)
        {
            switch (controlID)
            {
                case UIAControl.Desc:
                    return ucUIADesc;
                case UIAControl.CollectCriteria:
                    EnsureCollectCriteriaMidUIExists();
                    return ucUIACollectCriteria1;
                case UIAControl.Collect:
                    EnsureCollectMidUIExists();
                    return ucUIACollect1;
                case UIAControl.Process:
                    EnsureAdviseMidUIExists();
                    return ucUIAAdvise1;
                case UIAControl.GenDetail:
                    EnsureGenDetailMidUIExists();
                    return ucUIAGenDetailMidUI1;
                case UIAControl.ChooseSource:
                    return ucUIAChooseSource1;
            }
            return CurrentPage[CurrentTab];
        }
        /// <summary>
        /// Builds the collect page on first call and returns at once on later calls. It is styled
        /// like the designer pages, added hidden so ShowPage alone controls visibility, registered
        /// with the base UI, and loaded with its saved layout.
        /// </summary>
        private void EnsureCollectMidUIExists()
        {
            if (ucUIACollect1 == null)
            {
                ucUIACollect1 = new ucUIACollect();
                this.ucUIACollect1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIACollect1.Appearance.Options.UseBackColor = true;
                this.ucUIACollect1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIACollect1.Location = new System.Drawing.Point(0, 24);
                this.ucUIACollect1.Name = "ucUIACollect1";
                this.ucUIACollect1.Size = new System.Drawing.Size(924, 671);
                this.ucUIACollect1.TabIndex = 1;
                this.ucUIACollect1.Visible = false;
                pnlMain.Controls.Add(ucUIACollect1);
                // A Fill-docked control brought to the front is docked last, so it takes only the
                // space left below the top-docked tab header.
                ucUIACollect1.BringToFront();
                ucUIACollect1.RegisterBaseUserControl(BaseUI, UIAControl.Collect);
                ucUIACollect1.LoadLayout();
            }
        }
        /// <summary>
        /// Unlike the other lazy pages, the criteria page is linked through LinkBaseUserControl and
        /// does not load a layout; SaveLayout and LoadLayout also skip it.
        /// </summary>
        private void EnsureCollectCriteriaMidUIExists()
        {
            if (ucUIACollectCriteria1 == null)
            {
                ucUIACollectCriteria1 = new ucUIACriteriaInputMidUI();
                this.ucUIACollectCriteria1.Appearance.BackColor = System.Drawing.Color.White;
                this.ucUIACollectCriteria1.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
                this.ucUIACollectCriteria1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                this.ucUIACollectCriteria1.Appearance.Options.UseBackColor = true;
                this.ucUIACollectCriteria1.AutoScroll = true;
                this.ucUIACollectCriteria1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIACollectCriteria1.Location = new System.Drawing.Point(0, 24);
                this.ucUIACollectCriteria1.Name = "ucUIACollectCriteria1";
                this.ucUIACollectCriteria1.Size = new System.Drawing.Size(924, 671);
                this.ucUIACollectCriteria1.TabIndex = 1;
                this.ucUIACollectCriteria1.Visible = false;
                pnlMain.Controls.Add(ucUIACollectCriteria1);
                ucUIACollectCriteria1.BringToFront();
                ucUIACollectCriteria1.LinkBaseUserControl(BaseUI);
            }
        }
        /// <summary>
        /// Builds the advise page on first call, using the same steps as the collect page but
        /// registered as Process.
        /// </summary>
        private void EnsureAdviseMidUIExists()
        {
            if (ucUIAAdvise1 == null)
            {
                ucUIAAdvise1 = new ucUIAAdvise();
                this.ucUIAAdvise1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIAAdvise1.Appearance.Options.UseBackColor = true;
                this.ucUIAAdvise1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIAAdvise1.Location = new System.Drawing.Point(0, 24);
                this.ucUIAAdvise1.Name = "ucUIAAdvise1";
                this.ucUIAAdvise1.Size = new System.Drawing.Size(924, 671);
                this.ucUIAAdvise1.TabIndex = 2;
                this.ucUIAAdvise1.Visible = false;
                pnlMain.Controls.Add(ucUIAAdvise1);
                ucUIAAdvise1.BringToFront();
                ucUIAAdvise1.RegisterBaseUserControl(BaseUI, UIAControl.Process);
                ucUIAAdvise1.LoadLayout();
            }
        }
        /// <summary>
        /// Builds the detail page on first call; it is linked through LinkBaseUserControl and then
        /// loads its layout.
        /// </summary>
        private void EnsureGenDetailMidUIExists()
        {
            if (ucUIAGenDetailMidUI1 == null)
            {
                ucUIAGenDetailMidUI1 = new ucUIAGenDetailMidUI();
                this.ucUIAGenDetailMidUI1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIAGenDetailMidUI1.Appearance.Options.UseBackColor = true;
                this.ucUIAGenDetailMidUI1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIAGenDetailMidUI1.Location = new System.Drawing.Point(0, 24);
                this.ucUIAGenDetailMidUI1.Name = "ucUIAGenDetailMidUI1";
                this.ucUIAGenDetailMidUI1.Size = new System.Drawing.Size(924, 671);
                this.ucUIAGenDetailMidUI1.TabIndex = 3;
                this.ucUIAGenDetailMidUI1.Visible = false;
                pnlMain.Controls.Add(ucUIAGenDetailMidUI1);
                ucUIAGenDetailMidUI1.BringToFront();
                ucUIAGenDetailMidUI1.LinkBaseUserControl(BaseUI);
                ucUIAGenDetailMidUI1.LoadLayout();
            }
        }
        /// <summary>
        /// Shows the home page and hides the panel that holds every other page.
        /// </summary>
        private void ShowHome()
        {
            pnlMain.Visible = false;
            ucUIADesc.Visible = true;
        }
        private void ShowUIA()
        {
            pnlMain.Visible = true;
            ucUIADesc.Visible = false;
        }
        private void ucUIAMainMidUI_Load(object sender, EventArgs e)
        {
            // Outside the designer, the control opens on the home page when it loads.
            if (!DesignMode)
                Navigate(UIAControl.Desc);
        }
        private enum Actions
        {
            None,
            DeleteSet
        }
        /// <summary>
        /// For DeleteSet, each set is first checked with ConcurrentNoHit_ShowError, stopping at the
        /// first failure. Only if all pass is the controller asked to delete, and success means a
        /// non-null return. A non-list argument or an empty list returns false, because result
        /// starts false and the loop never runs. Endisable runs for every action.
        /// </summary>
        private object Action(Actions action, object arg)
        {
            object result = null;
            List<Set> sets = arg as List<Set>;

            switch (action)
            {
                case Actions.DeleteSet:
                    result = false;
                    if (sets != null)
                    {
                        //No Hit
                        foreach (Set set in sets)
                        {
                            result = ConcurrentNoHit_ShowError(set.ID, Processing.DeleteSet);
                            if (!((bool)result))
                                break;
                        }
                        if ((bool)result)
                            result = (ExecuteInController(UIACommand.DeleteSet, sets) != null);
                        // Detail views of deleted sets are removed only if the detail page was
                        // ever created.
                        if (((bool)result) && (ucUIAGenDetailMidUI1 != null))
                        {
                            foreach (Set set in sets)
                            {
                                ucUIAGenDetailMidUI1.RemoveUI(set.ID);
                            }
                        }
                    }
                    break;
            }

            Endisable();
            return result;
        }
        /// <summary>
        /// On Complete for the current set, navigates to the page for its new state and clears its
        /// SQLs and error message; other return types are ignored.
        /// </summary>
        private void ReturnResetCollect(ZenmeMex.SQLSvr.Common.CommandReturn aResult, Set aSet)
        {
            ZenmeMex.SQLSvr.Common.ReturnType rResult = aResult.Type;
            switch (rResult)
            {
                case ZenmeMex.SQLSvr.Common.ReturnType.Complete:
                    if ((aSet != null) && (CurrentSet != null) && IsCurrent(aSet))
                    {
                        Navigate(aSet.State);
                        CurrentSet.SQLs = null;
                        CurrentSet.ErrorMessage = null;
                    }
                    break;
            }
        }
        /// <summary>
        /// Same as ReturnResetCollect, but it clears only the error message and keeps the set's
        /// SQLs.
        /// </summary>
        private void ReturnResetResult(ZenmeMex.SQLSvr.Common.CommandReturn aResult, Set aSet)
        {
            ZenmeMex.SQLSvr.Common.ReturnType rResult = aResult.Type;
            switch (rResult)
            {
                case ZenmeMex.SQLSvr.Common.ReturnType.Complete:
                    if ((aSet != null) && (CurrentSet != null) && IsCurrent(aSet))
                    {
                        Navigate(aSet.State);
                        CurrentSet.ErrorMessage = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// The home page always saves its layout; the lazy pages save theirs only if they exist.
        /// The criteria page is not saved here.
        /// </summary>
        public void SaveLayout()
        {
            ucUIADesc.SaveLayout();
            if (ucUIACollect1 != null)
                ucUIACollect1.SaveLayout();
            if (ucUIAAdvise1 != null)
                ucUIAAdvise1.SaveLayout();
            if (ucUIAGenDetailMidUI1 != null)
                ucUIAGenDetailMidUI1.SaveLayout();
        }
        public void LoadLayout()
        {
            // Layout is suspended so the pages reload their layouts without repeated relayout.
            SuspendLayout();
            ucUIADesc.LoadLayout();
            if (ucUIACollect1 != null)
                ucUIACollect1.LoadLayout();
            if (ucUIAAdvise1 != null)
                ucUIAAdvise1.LoadLayout();
            if (ucUIAGenDetailMidUI1 != null)
                ucUIAGenDetailMidUI1.LoadLayout();
            ResumeLayout();
        }
        /// <summary>
        /// Resets the stored default layouts for each page type and the set list, whether or not
        /// any instance exists.
        /// </summary>
        internal static void ResetLayout()
        {
            ucUIAHomeMidUI.ResetDefaultLayout();
            ucUIACollect.ResetLayout();
            ucUIAAdvise.ResetLayout();
            ucUIAGenDetailMidUI.ResetLayout();
            ucUIASetList.ResetLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose; base.Dispose runs in
            // both cases.
            if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates only the tab header, source selection page, home page, panel and help provider.
		/// The header and source page go into pnlMain, while pnlMain and the home page are both
		/// added to this control. The other pages are added to pnlMain later by the Ensure methods.
		/// </summary>
		private void InitializeComponent() 
		{
            this.ucUIASetTabMidUI1 = new ucUIASetTabHeadMidUI();
            this.ucUIAChooseSource1 = new ucUIAChooseSource();
            this.ucUIADesc = new ucUIAHomeMidUI();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.hlpUIAMainMidUI = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucUIASetTabMidUI1
            // 
            this.ucUIASetTabMidUI1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.ucUIASetTabMidUI1.Appearance.Options.UseBackColor = true;
            this.ucUIASetTabMidUI1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucUIASetTabMidUI1.Location = new System.Drawing.Point(0, 0);
            this.ucUIASetTabMidUI1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.ucUIASetTabMidUI1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucUIASetTabMidUI1.Name = "ucUIASetTabMidUI1";
            this.ucUIASetTabMidUI1.Size = new System.Drawing.Size(924, 24);
            this.ucUIASetTabMidUI1.TabIndex = 0;
            // 
            // ucUIAChooseSource1
            // 
            this.ucUIAChooseSource1.Appearance.BackColor = System.Drawing.Color.White;
            this.ucUIAChooseSource1.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.ucUIAChooseSource1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.ucUIAChooseSource1.Appearance.Options.UseBackColor = true;
            this.ucUIAChooseSource1.AutoScroll = true;
            this.ucUIAChooseSource1.AutoScrollMinSize = new System.Drawing.Size(500, 0);
            this.ucUIAChooseSource1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUIAChooseSource1.Location = new System.Drawing.Point(0, 24);
            this.ucUIAChooseSource1.Name = "ucUIAChooseSource1";
            this.ucUIAChooseSource1.Size = new System.Drawing.Size(924, 671);
            this.ucUIAChooseSource1.TabIndex = 4;
            // 
            // ucUIADesc
            // 
            this.ucUIADesc.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(210)))), ((int)(((byte)(241)))));
            this.ucUIADesc.Appearance.Options.UseBackColor = true;
            this.ucUIADesc.AutoScroll = true;
            this.ucUIADesc.AutoScrollMinSize = new System.Drawing.Size(1109, 750);
            this.ucUIADesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUIADesc.Location = new System.Drawing.Point(0, 0);
            this.ucUIADesc.Name = "ucUIADesc";
            this.ucUIADesc.Size = new System.Drawing.Size(924, 695);
            this.ucUIADesc.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.ucUIAChooseSource1);
            this.pnlMain.Controls.Add(this.ucUIASetTabMidUI1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(924, 695);
            this.pnlMain.TabIndex = 5;
            // 
            // ucUIAMainMidUI
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.ucUIADesc);
            this.Name = "ucUIAMainMidUI";
            this.Size = new System.Drawing.Size(924, 695);
            this.Load += new System.EventHandler(this.ucUIAMainMidUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
