/*
 * Hosts the middle area of the UIA screen, which shows either the home page or a panel holding a
 * tab header and one visible page at a time. Requests come in through ExecuteInUIFromUserControl
 * as a CommandReturn, a ControllerAction or a UIToUI value. ShowPage asks DecidePage to turn a
 * Set, tab, control ID or set state into a page, and the collect, criteria, advise and detail
 * pages are built on first use. The page last shown on each tab is kept in CurrentPage, and for
 * the current set it is also stored in the set's UIPersist so that showing the set again returns
 * to the same tab and page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using Torritix.Tuning;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Common.Business;
using Torritix.Tuning.SQLSvr.Domain.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// It is itself a UIAPageMidLvl and overrides ExecuteInUIFromUserControl, so it can route
    /// requests from the base control to the pages it hosts.
    /// </summary>
    public class ucUIAMainMidUI : UIAPageMidLvl
    {
        #region Instance Fields

        /// <summary>
        /// Maps each tab to the page last shown on it. The constructor adds every key from
        /// TCommon.EnumValues&lt;UIATab&gt;() with a null value, so indexer reads find the key but
        /// may return null for a tab that has not been shown yet.
        /// </summary>
        Dictionary<UIATab, UIAPageMidLvl> CurrentPage = new Dictionary<UIATab, UIAPageMidLvl>();
        /// <summary>
        /// Tab of the page shown last, as worked out by GetTab in ShowPage. It holds the default
        /// UIATab value until the first ShowPage call.
        /// </summary>
        UIATab CurrentTab;

        #endregion

        #region Constructor, Destructor
        public ucUIAMainMidUI()
        {

            this.InitializeComponent();

            // Seeds every tab with a null page, so the CurrentPage[...] reads in ShowPage,
            // EnDisable and the DecidePage overloads find their key even before any page was shown
            // on that tab.
            foreach (UIATab tab in TCommon.EnumValues<UIATab>())
            {
                this.CurrentPage[tab] = null;
            }
        }
        #endregion Constructor, Destructor

        #region Private Enum Type
        /// <summary>
        /// Operations run through Action. Only DeleteSet has behaviour there; None passes through
        /// the switch, so Action returns null.
        /// </summary>
        private enum Actions
        {
            None,
            DeleteSet
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Points the help provider at the SQL help file and attaches the getting-started topic to
        /// this control.
        /// </summary>
        private void InitHelp()
        {
            this.hlpUIAMainMidUI.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(this.hlpUIAMainMidUI, this, HelpTopics.GetStarted);
        }
        /// <summary>
        /// Registers this control and its three designer-created children with the base control,
        /// each under its own UIAControl ID. It then hands the home page the tab header's SetList.
        /// </summary>
        internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
        {
            this.RegisterBaseUserControl(ucUIABaseUI, UIAControl.MainMid);
            this.ucUIADesc.RegisterBaseUserControl(ucUIABaseUI, UIAControl.Desc);
            this.ucUIASetTabMidUI1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.Tab);
            this.ucUIAChooseSource1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.ChooseSource);

            this.ucUIADesc.SetOpenedList(this.ucUIASetTabMidUI1.SetList);
        }

        /// <summary>
        /// The API called by middle level to control other part of UIA and get access to UIA Controller's services.
        /// </summary>
        /// <param name="aAction">
        /// CommandReturn meaning the ucUIAUpperLevelHost is supposed to receive the result of the Command
        /// stored in CommandReturn and take action if necessary.
        /// For Example: The user wants to create a new set, so use ucUIAMainMidUI calls this method to let UI Controller
        /// receive this command and implement the action.
        /// </param>
        /// <param name="aObject">the argument passed to Control and UIAController.
        /// usually contain a Set.
        /// </param>
        /// <returns></returns>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            // Only IsCurrentPage and DeleteSet put a value in r; GetCurrentSetConnection returns
            // at once, and every other branch ends with null.
            object r = null;
            // aObject is a Set only for some requests; for a tab, a control ID or a list of sets
            // this cast gives null and set goes unused.
            Set set = aObject as Set;
            if (aAction is CommandReturn)
            {
                CommandReturn ret = aAction as CommandReturn;
                UIACommand comm = ret.Command;

                switch (comm)
                {
                    // The controller reports that a reset finished; each handler acts only on
                    // success and only when the set is the one shown.
                    case UIACommand.ResetCollect:
                        this.ReturnResetCollect(ret, set);
                        break;

                    case UIACommand.ResetResult:
                        this.ReturnResetResult(ret, set);
                        break;
                }

            }
            else if (aAction is ControllerAction)
            {
                ControllerAction ca = (ControllerAction)aAction;
                switch (ca)
                {
                    case ControllerAction.UpdateConnectionProfile:
                        // Copies the new connection, database and parsing user onto the current
                        // set only when IsCurrent says the updated set is the one being shown;
                        // updates for other sets are ignored.
                        if (set != null && this.CurrentSet != null && this.IsCurrent(set))
                        {
                            this.CurrentSet.ConnectionProfile = set.ConnectionProfile;
                            this.CurrentSet.Database = set.Database;
                            this.CurrentSet.ParsingUser = set.ParsingUser;
                        }
                        break;
                    case ControllerAction.CloseAllOpenedSet:
                        // Closing all opened sets saves the layouts of the pages that exist.
                        this.SaveLayout();
                        break;
                }
            }
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {


                    // Changes the current set and refreshes the tab header's enabled state; it
                    // does not switch pages by itself.
                    case UIToUI.SetCurrentSet:
                        this.CurrentSet = set;
                        this.ucUIASetTabMidUI1.Endisable();
                        break;
                    case UIToUI.ShowUI:
                        // aObject may be a Set, UIAControl, SetState, UIATab or null;
                        // DecideUsingWhatToDecidePage sorts these out.
                        this.ShowPage(aObject);
                        break;

                    case UIToUI.IsCurrentPage:
                        // Reference comparison, boxed as bool: true only when aObject is the very
                        // page stored for the tab now shown.
                        r = (this.CurrentPage[this.CurrentTab] == aObject);
                        break;

                    case UIToUI.SyncTab:
                        break;

                    case UIToUI.CurrentPageEndisable:
                        // The tab may still hold its seeded null if no page was shown on it.
                        if (this.CurrentPage[this.CurrentTab] != null)
                        {
                            this.CurrentPage[this.CurrentTab].Endisable();
                        }
                        break;

                    case UIToUI.GetCurrentSetConnection:
                        return this.CurrentSet.ConnectionProfile;

                    case UIToUI.DeleteSet:
                        // Here aObject is a List<Set>. Action returns a boxed bool, which is false
                        // when the list is missing, when a set fails the concurrency check, or
                        // when the controller returns null.
                        r = this.Action(Actions.DeleteSet, aObject);
                        // The home page and the tab header receive NotifySetDeleted with the same
                        // list, but only after a successful delete.
                        if ((bool)r && aObject != null)
                        {
                            this.BaseExecuteUIToUI(UIToUI.NotifySetDeleted, UIAControl.Desc, aObject);
                            this.BaseExecuteUIToUI(UIToUI.NotifySetDeleted, UIAControl.Tab, aObject);
                        }



                        break;

                    // The four Ensure requests create the page if it is not built yet and do
                    // nothing otherwise; they leave r null.
                    case UIToUI.EnsureCollectMidUIExists:
                        this.EnsureCollectMidUIExists();
                        break;
                    case UIToUI.EnsureCollectCriteriaMidUIExists:
                        this.EnsureCollectCriteriaMidUIExists();
                        break;
                    case UIToUI.EnsureGenDetailMidUIExists:
                        this.EnsureGenDetailMidUIExists();
                        break;
                    case UIToUI.EnsureAdviseMidUIExists:
                        this.EnsureAdviseMidUIExists();
                        break;

                }

            }
            return r;
        }
        /// <summary>
        /// Maps a page to its tab by reference. The choose source, criteria and collect pages all
        /// belong to SQL, and any page not listed gives None.
        /// </summary>
        private UIATab GetTab(UIAPageMidLvl page)
        {
            if (page == this.ucUIADesc)
                return UIATab.Home;
            if (page == this.ucUIAChooseSource1 || page == this.ucUIACollectCriteria1 || page == this.ucUIACollect1)
                return UIATab.SQL;
            if (page == this.ucUIAAdvise1)
                return UIATab.Process;
            if (page == this.ucUIAGenDetailMidUI1)
                return UIATab.Result;
            return UIATab.None;
        }
        /// <summary>
        /// Shows the page chosen for aObject. It hides the other pages, loads content if the page
        /// needs it, and records the tab and page both in CurrentPage and on the current set.
        /// </summary>
        private void ShowPage(object aObject)
        {
            // Read before anything changes. With a current set, the progress bar is refreshed and
            // the chosen tab and page are saved into the set at the end.
            bool IsSetOrientedView = (this.CurrentSet != null);
            // Page of the previous tab, read before CurrentTab changes. It is used to tell whether
            // the screen really switches.
            UIAPageMidLvl currpage = this.CurrentPage[this.CurrentTab];
            UIAPageMidLvl page = this.DecidePage(aObject);
            if (page == null)
            {
                return;
            }
            // The home page is a sibling of pnlMain rather than a child, so showing it hides the
            // whole panel, and any other page needs the panel shown.
            if (page != this.ucUIADesc)
            {
                this.ShowUIA();
            }
            else
            {
                this.ShowHome();
            }
            // Layout stays suspended while pages load and change visibility. It resumes before
            // UIPersist is updated.
            this.SuspendLayout();

            
            // The tab follows from the page actually chosen, not from what was asked for, and the
            // tab header is told to select it.
            this.CurrentTab = this.GetTab(page);
            this.BaseExecuteUIToUI(UIToUI.SyncTab, UIAControl.Tab, this.CurrentTab);

            // Stored before loading so that EnDisable, which reads CurrentPage[CurrentTab], works
            // on the new page.
            this.CurrentPage[this.CurrentTab] = page;
            if (page != currpage)  //previous screen was something else
            {
                page.InvalidateContent(); //switching screens, cancel async ops if any happening in previous screen
            }
            // Content loads only when the page reports NeedLoad, and the status bar is cleared
            // first. Showing a page that is already loaded leaves its data as it is.
            if (page.NeedLoad)
            {
                ClearStatusBar();
                page.LoadPageContent();
            }
            //after content loading, endisable get chance to override basic loading endisabling
            //and also should refresh tabs here
            this.EnDisable(IsSetOrientedView);
                        
            // Hides every other UIAPageMidLvl in the panel; controls of other types are left as
            // they are.
            foreach ( Control c in this.pnlMain.Controls)
            {
                UIAPageMidLvl page1 = c as UIAPageMidLvl;
                if (page1 != null && page1 != page)
                {
                    page1.Visible = false;
                }
            }                    
            
            // Made visible before its own Endisable, so its enabled state is set last.
            page.Visible = true;
            page.Endisable();
            

            this.ResumeLayout();

            // UIPersist and its dictionary are created on first use. A later ShowUI with this Set,
            // or with a tab, reads them back in DecideUsingWhatToDecidePage.
            if (IsSetOrientedView)
            {
                if (this.CurrentSet.UIPersist == null)
                {
                    this.CurrentSet.UIPersist = new UIPersist();
                }
                this.CurrentSet.UIPersist.CurrentTab = this.CurrentTab;
                if (this.CurrentSet.UIPersist.CurrentPage == null)
                {
                    this.CurrentSet.UIPersist.CurrentPage = new Dictionary<UIATab, UIAPageMidLvl>();
                }
                this.CurrentSet.UIPersist.CurrentPage[this.CurrentTab] = page;
            }
        }
        /// <summary>
        /// Works in two steps: the argument is first reduced to a tab, control ID, set state or
        /// stored page, and the matching overload then picks the page. Anything unmatched or null
        /// ends on the home page. Example: a Set that is not current, with state SetupCriteria,
        /// gives SetState.SetupCriteria, which gives the criteria page after it is ensured.
        /// </summary>
        private UIAPageMidLvl DecidePage(object aObject)
        {
            UIAPageMidLvl r = null;
            object o = null;

            o = this.DecideUsingWhatToDecidePage(aObject);

            if (o is UIATab)
            {
                r = this.DecidePage((UIATab)o);
            }
            else if (o is UIAControl)
            {
                r = this.DecidePage((UIAControl)o);
            }
            else if (o is SetState)
            {
                r = this.DecidePage((SetState)o);
            }
            else if (o is UIAMidLvl)
            {
                r = o as UIAPageMidLvl;
            }

            if (r == null)
            {
                r = this.ucUIADesc;
            }
            return r;
        }
        /// <summary>
        /// Refreshes the count text of the current tab's page, except on the Result tab, and the
        /// progress bar of the current set when one exists. It does nothing while the tab has no
        /// stored page.
        /// </summary>
        private void EnDisable(bool IsSetOriented)
        {
            if (this.CurrentPage[this.CurrentTab] != null)
            {
                if (this.CurrentTab != UIATab.Result)
                {
                    this.CurrentPage[this.CurrentTab].RefreshCountText();
                }
                if (IsSetOriented)
                {
                    this.RefreshProgressBar(this.CurrentSet);
                }
            }
        }
        /// <summary>
        /// Turns the ShowUI argument into something DecidePage can map. Sets go through their own
        /// overload, control IDs and set states pass through unchanged, and null stays null.
        /// </summary>
        private object DecideUsingWhatToDecidePage(object aObject)
        {
            object r = null;

            if (aObject is Set)
            {
                r = this.DecideUsingWhatToDecidePage((Set)aObject);
            }
            else if (aObject is UIAControl)
            {
                r = aObject;
            }
            else if (aObject is SetState)
            {
                r = aObject;
            }
            else if (aObject is UIATab)
            {
                UIATab tab = (UIATab)aObject;
                if (this.CurrentSet != null)
                {
                    if (this.CurrentSet.UIPersist != null && this.CurrentSet.UIPersist.CurrentPage != null && this.CurrentSet.UIPersist.CurrentPage.ContainsKey(tab))
                    {
                        r = this.CurrentSet.UIPersist.CurrentPage[tab];
                    }
                    else
                    {
                        switch (tab)
                        {
                            case UIATab.SQL:
                                if (this.CurrentSet != null)
                                {
                                    r = UIAState.IsSetupStage(this.CurrentSet.State) ? UIAControl.ChooseSource : UIAControl.CollectCriteria;
                                }
                                else
                                {
                                    r = UIAControl.CollectCriteria;
                                }
                                break;
                            default:
                                r = tab;
                                break;
                        }
                    }
                }
                else
                {
                    r = this.CurrentPage[tab];
                }
            }
            else if (aObject == null)
            {
                r = null;
            }
            return r;
        }

        /// <summary>
        /// For the current set, if UIPersist holds a page for its saved tab, that page is returned
        /// so the set reopens where it was left. Otherwise the set's State is returned and the
        /// stage decides the page, so a set that is not current always goes by its state.
        /// </summary>
        private object DecideUsingWhatToDecidePage(Set aSet)
        {
            object r;
            if (this.IsCurrent(aSet) && this.CurrentSet.UIPersist != null && this.CurrentSet.UIPersist.CurrentPage != null && this.CurrentSet.UIPersist.CurrentPage.ContainsKey(this.CurrentSet.UIPersist.CurrentTab))
            {
                r = this.CurrentSet.UIPersist.CurrentPage[this.CurrentSet.UIPersist.CurrentTab];
            }
            else
            {
                r = aSet.State;
            }
            return r;
        }
        /// <summary>
        /// Default page for each tab. SQL maps to criteria here, and any other tab keeps the page
        /// now shown on the current tab.
        /// </summary>
        private UIAPageMidLvl DecidePage(UIATab tab)
        {
            switch (tab)
            {
                case UIATab.Home:
                    return this.ucUIADesc;
                case UIATab.SQL:
                    this.EnsureCollectCriteriaMidUIExists();
                    return this.ucUIACollectCriteria1;
                case UIATab.Process:
                    this.EnsureAdviseMidUIExists();
                    return this.ucUIAAdvise1;
                case UIATab.Result:
                    this.EnsureGenDetailMidUIExists();
                    return this.ucUIAGenDetailMidUI1;
                default:
                    return this.CurrentPage[this.CurrentTab];
            }
        }
        /// <summary>
        /// Listed states come first: SetupSource gives choose source, SetupCriteria and
        /// SCErrorResetCollect give criteria, and SCRestarted and SCErrorResetResult give collect.
        /// Any other state in the process stage gives advise; the rest keep the current tab's page,
        /// which may be null and then becomes the home page.
        /// </summary>
        private UIAPageMidLvl DecidePage(SetState state)
        {
            switch (state)
            {
                case SetState.SetupSource:
                    return this.ucUIAChooseSource1;
                case SetState.SetupCriteria:
                case SetState.SCErrorResetCollect:
                    this.EnsureCollectCriteriaMidUIExists();
                    return this.ucUIACollectCriteria1;
                case SetState.SCRestarted:
                case SetState.SCErrorResetResult:
                    this.EnsureCollectMidUIExists();
                    return this.ucUIACollect1;
            }

            if (UIAState.IsProcessStage(state))
            {
                this.EnsureAdviseMidUIExists();
                return this.ucUIAAdvise1;
            }
            return this.CurrentPage[this.CurrentTab];
        }
        /// <summary>
        /// Maps control IDs one-to-one to pages, ensuring the lazily built ones; unknown IDs keep
        /// the current tab's page.
        /// </summary>
        private UIAPageMidLvl DecidePage(UIAControl controlID)
        {
            switch (controlID)
            {
                case UIAControl.Desc:
                    return this.ucUIADesc;
                case UIAControl.CollectCriteria:
                    this.EnsureCollectCriteriaMidUIExists();
                    return this.ucUIACollectCriteria1;
                case UIAControl.Collect:
                    this.EnsureCollectMidUIExists();
                    return this.ucUIACollect1;
                case UIAControl.Process:
                    this.EnsureAdviseMidUIExists();
                    return this.ucUIAAdvise1;
                case UIAControl.GenDetail:
                    this.EnsureGenDetailMidUIExists();
                    return this.ucUIAGenDetailMidUI1;
                case UIAControl.ChooseSource:
                    return this.ucUIAChooseSource1;
                default:
                    return this.CurrentPage[this.CurrentTab];
            }
        }

        #region Ensure Existence
        /// <summary>
        /// Builds the collect page on first request with the designer pages' docking and size, and
        /// adds it hidden to pnlMain. It is registered with BaseUI as Collect before its saved
        /// layout loads; once built, later calls do nothing.
        /// </summary>
        private void EnsureCollectMidUIExists()
        {
            if (this.ucUIACollect1 == null)
            {
                this.ucUIACollect1 = new ucUIACollect();
                this.ucUIACollect1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIACollect1.Appearance.Options.UseBackColor = true;
                this.ucUIACollect1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIACollect1.Location = new System.Drawing.Point(0, 24);
                this.ucUIACollect1.Name = "ucUIACollect1";
                this.ucUIACollect1.Size = new System.Drawing.Size(924, 671);
                this.ucUIACollect1.TabIndex = 1;
                this.ucUIACollect1.Visible = false;
                this.pnlMain.Controls.Add(this.ucUIACollect1);

                // Brings the page to the front of the z-order so it is docked last and fills the
                // space left below the top-docked tab header.
                this.ucUIACollect1.BringToFront();
                this.ucUIACollect1.RegisterBaseUserControl(this.BaseUI, UIAControl.Collect);
                this.ucUIACollect1.LoadLayout();
            }
        }
        /// <summary>
        /// Unlike the collect and advise pages, the criteria page is connected through its own
        /// LinkBaseUserControl, and no layout is loaded here.
        /// </summary>
        private void EnsureCollectCriteriaMidUIExists()
        {
            if (this.ucUIACollectCriteria1 == null)
            {
                this.ucUIACollectCriteria1 = new ucUIACriteriaInputMidUI();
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
                this.pnlMain.Controls.Add(this.ucUIACollectCriteria1);
                this.ucUIACollectCriteria1.BringToFront();
                this.ucUIACollectCriteria1.LinkBaseUserControl(this.BaseUI);
            }
        }
        /// <summary>
        /// Same pattern as the collect page, registered with BaseUI as Process and given its saved
        /// layout.
        /// </summary>
        private void EnsureAdviseMidUIExists()
        {
            if (this.ucUIAAdvise1 == null)
            {
                this.ucUIAAdvise1 = new ucUIAAdvise();
                this.ucUIAAdvise1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIAAdvise1.Appearance.Options.UseBackColor = true;
                this.ucUIAAdvise1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIAAdvise1.Location = new System.Drawing.Point(0, 24);
                this.ucUIAAdvise1.Name = "ucUIAAdvise1";
                this.ucUIAAdvise1.Size = new System.Drawing.Size(924, 671);
                this.ucUIAAdvise1.TabIndex = 2;
                this.ucUIAAdvise1.Visible = false;
                this.pnlMain.Controls.Add(this.ucUIAAdvise1);

                this.ucUIAAdvise1.BringToFront();
                this.ucUIAAdvise1.RegisterBaseUserControl(this.BaseUI, UIAControl.Process);
                this.ucUIAAdvise1.LoadLayout();
            }
        }
        /// <summary>
        /// Same pattern as the other pages, connected through LinkBaseUserControl and then given
        /// its saved layout.
        /// </summary>
        private void EnsureGenDetailMidUIExists()
        {
            if (this.ucUIAGenDetailMidUI1 == null)
            {
                this.ucUIAGenDetailMidUI1 = new ucUIAGenDetailMidUI();
                this.ucUIAGenDetailMidUI1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
                this.ucUIAGenDetailMidUI1.Appearance.Options.UseBackColor = true;
                this.ucUIAGenDetailMidUI1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucUIAGenDetailMidUI1.Location = new System.Drawing.Point(0, 24);
                this.ucUIAGenDetailMidUI1.Name = "ucUIAGenDetailMidUI1";
                this.ucUIAGenDetailMidUI1.Size = new System.Drawing.Size(924, 671);
                this.ucUIAGenDetailMidUI1.TabIndex = 3;
                this.ucUIAGenDetailMidUI1.Visible = false;
                this.pnlMain.Controls.Add(this.ucUIAGenDetailMidUI1);
                this.ucUIAGenDetailMidUI1.BringToFront();
                this.ucUIAGenDetailMidUI1.LinkBaseUserControl(this.BaseUI);
                this.ucUIAGenDetailMidUI1.LoadLayout();
            }
        }
        #endregion

        /// <summary>
        /// The home page and pnlMain are both docked to fill this control, so exactly one of them
        /// is shown.
        /// </summary>
        private void ShowHome()
        {
            this.pnlMain.Visible = false;
            this.ucUIADesc.Visible = true;
        }
        private void ShowUIA()
        {
            this.pnlMain.Visible = true;
            this.ucUIADesc.Visible = false;
        }
        /// <summary>
        /// At run time the control starts on the home page; in the designer nothing is navigated.
        /// </summary>
        private void ucUIAMainMidUI_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                this.Navigate(UIAControl.Desc);
            }
        }


        #endregion

        #region Actions

        /// <summary>
        /// For DeleteSet, each set is checked with ConcurrentNoHit_ShowError, stopping at the first
        /// false. The controller deletes the list only if every check passed, and a non-null reply
        /// counts as success; the sets' detail UIs are then removed if that page exists. Example:
        /// with three sets where the second is busy, r turns false at the second, the loop stops,
        /// and the controller is never called. Endisable runs whatever the outcome.
        /// </summary>
        private object Action(Actions action, object arg)
        {
            object r = null;
            List<Set> aSetList = arg as List<Set>;
            switch (action)
            {
                case Actions.DeleteSet:
                    r = false;

                    //Since Process contains Collection, if Concurrent Error shows, then disallow.
                    if (aSetList != null)
                    {
                        foreach (Set Set in aSetList)
                        {
                            r = this.ConcurrentNoHit_ShowError(Set.ID, Processing.DeleteSet);
                            if (!(bool)r)
                            {
                                break;
                            }
                        }
                        if ((bool)r)
                        {
                            r = this.ExecuteInController(UIACommand.DeleteSet, aSetList) != null;
                        }
                        if ((bool)r && this.ucUIAGenDetailMidUI1 != null)
                        {
                            foreach (Set Set in aSetList)
                            {
                                this.ucUIAGenDetailMidUI1.RemoveUI(Set.ID);
                            }
                        }

                    }
                    break;
            }
            this.Endisable();
            return r;
        }

        /// <summary>
        /// On success for the set being shown, navigates to the page for its state and clears its
        /// SQLs and error message. Failures and other sets change nothing here.
        /// </summary>
        private void ReturnResetCollect(CommandReturn aResult, Set aSet)
        {
            ReturnType rtype = aResult.Type;
            switch (rtype)
            {
                case ReturnType.Success:
                    if (aSet != null && this.CurrentSet != null)
                    {
                        if (this.IsCurrent(aSet))
                        {
                            this.Navigate(aSet.State);
                            this.CurrentSet.SQLs = null;
                            this.CurrentSet.ErrorMessage = null;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Like ReturnResetCollect, but clears only the error message and keeps the set's SQLs.
        /// </summary>
        private void ReturnResetResult(CommandReturn aResult, Set aSet)
        {
            ReturnType rtype = aResult.Type;
            switch (rtype)
            {
                case ReturnType.Success:
                    if (aSet != null && this.CurrentSet != null)
                    {
                        if (this.IsCurrent(aSet))
                        {
                            this.Navigate(aSet.State);
                            this.CurrentSet.ErrorMessage = null;
                        }
                    }
                    break;
            }
        }


        #endregion

        #region Layout
        /// <summary>
        /// The home page is always saved; the lazily built collect, advise and detail pages are
        /// saved only once they exist. The criteria and choose source pages are not part of this.
        /// </summary>
        public void SaveLayout()
        {
            this.ucUIADesc.SaveLayout();
            if (this.ucUIACollect1 != null)
            {
                this.ucUIACollect1.SaveLayout();
            }
            if (this.ucUIAAdvise1 != null)
            {
                this.ucUIAAdvise1.SaveLayout();
            }
            if (this.ucUIAGenDetailMidUI1 != null)
            {
                this.ucUIAGenDetailMidUI1.SaveLayout();
            }
        }
        /// <summary>
        /// Loads the same pages SaveLayout saves, with layout suspended so the control is laid out
        /// once at the end.
        /// </summary>
        public void LoadLayout()
        {
            this.SuspendLayout();
            this.ucUIADesc.LoadLayout();
            if (this.ucUIACollect1 != null)
            {
                this.ucUIACollect1.LoadLayout();
            }
            if (this.ucUIAAdvise1 != null)
            {
                this.ucUIAAdvise1.LoadLayout();
            }
            if (this.ucUIAGenDetailMidUI1 != null)
            {
                this.ucUIAGenDetailMidUI1.LoadLayout();
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Static, so it needs no instance: it resets the stored layouts of the page types and of
        /// ucUIASetList.
        /// </summary>
        internal static void ResetLayout()
        {
            ucUIAHomeMidUI.ResetDefaultLayout();
            ucUIACollect.ResetLayout();
            ucUIAAdvise.ResetLayout();
            ucUIAGenDetailMidUI.ResetLayout();
            ucUIASetList.ResetLayout();

        }
        #endregion

        #region Windows Generated Code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucUIASetTabMidUI1 = new Torritix.Tuning.SQLSvr.UIA.ucUIASetTabHeadMidUI();
            this.ucUIAChooseSource1 = new Torritix.Tuning.SQLSvr.UIA.ucUIAChooseSource();
            this.ucUIADesc = new Torritix.Tuning.SQLSvr.UIA.ucUIAHomeMidUI();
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

        /// <summary>
        /// These four pages are built by the Ensure methods and stay null until then. Code outside
        /// those methods either checks for null or calls the matching Ensure first.
        /// </summary>
        private Torritix.Tuning.SQLSvr.UIA.ucUIACollect ucUIACollect1;
        private ucUIACriteriaInputMidUI ucUIACollectCriteria1;
        private ucUIAAdvise ucUIAAdvise1;
        private ucUIAGenDetailMidUI ucUIAGenDetailMidUI1;
        #endregion
        /// <summary>
        /// Created in InitializeComponent, so they exist for the whole life of the control; the
        /// home page sits directly on this control, and the others sit in pnlMain.
        /// </summary>
        private ucUIASetTabHeadMidUI ucUIASetTabMidUI1;
        private ucUIAHomeMidUI ucUIADesc;
        private ucUIAChooseSource ucUIAChooseSource1;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private HelpProvider hlpUIAMainMidUI;
    }

    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        /// <summary>
        /// Private three-valued mode of ucUIACriteriaInputMidUI, the page type that
        /// EnsureCollectCriteriaMidUIExists creates.
        /// </summary>
        private enum CollectButtonMode
        {
            None,
            View,
            Start
        }
    }
}
