/*
 * Runs the header strip of an impact-analysis session ("set") and keeps a list of the sets opened
 * or created during this run. The tab control's three pages map to the Process, SQL and Impact
 * views; page changes, close, home and rename events from that control turn into navigation
 * requests, controller commands or messages to other named controls through BaseExecuteUIToUI.
 * Other controls drive it back through ExecuteInUIFromUserControl, which creates, opens and syncs
 * sets and updates their name or state. After any state change, Endisable must run again so the
 * pages that can be reached match the current set's stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.TabComponent;
using ZenmeMex.MessageBox;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Oracle.Common;
using System.ComponentModel;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMSetTabHeadMidUI : AIMMidLvl
    {
        #region Members

        /// <summary>
        /// Sets opened or created here; sets are added only once (Equals-based check) and removed
        /// when closed. CheckIfAllowCloseSet walks this list.
        /// </summary>
        public BindingList<Set> SetList { get { return FSetList; } }
        private BindingList<Set> FSetList = new BindingList<Set>();
        /// <summary>
        /// Help topic for the first page, chosen from the analyze type in
        /// InitDefaultAnalyzeTypeHelp and read by SetTabPageHelp.
        /// </summary>
        private HelpTopics DefaultAnalyzeTypeHelpTopic;
        #endregion

        #region Constructor/Destructor

        public ucAIMSetTabHeadMidUI()
        {
            InitializeComponent();
        }

        #endregion

        #region AIMMidLvl Override member
        /// <summary>
        /// Enables the second page once analyze settings are complete, and the third once the set
        /// is in an impact stage or a restart-analyze concurrency hit is reported. If the selected
        /// page is about to be disabled, selection moves back first, so the control never shows a
        /// disabled page.
        /// </summary>
        public override void Endisable()
        {
            Set lSet = CurrentSet;
            if (lSet != null)
            {
                Boolean lbEnableFirstStep = AIMState.IsSetAnalyzeSettingCompletedStage(lSet.State);
                // Example: settings complete but not analyzed and no concurrency hit gives
                // first=true, third=false; if the third page was selected it moves to the second.
                Boolean lbEnableThirdStep = AIMState.IsImpactStage(lSet.State) || base.ConcurrentHit(CurrentSet.ID, Processing.CheckRestartAnalyze);

                if (ucTabControl.SelectedTabPage == ucTabControl.PageSecond)
                {
                    if (!lbEnableFirstStep)
                        ucTabControl.SelectedTabPage = ucTabControl.PageFirst;
                }
                else if (ucTabControl.SelectedTabPage == ucTabControl.PageThird)
                {
                    if (!lbEnableThirdStep)
                    {
                        // Falls back two steps when the second page is also unavailable, since
                        // moving to it would also land on a disabled page.
                        if (!lbEnableFirstStep)
                            ucTabControl.SelectedTabPage = ucTabControl.PageFirst;
                        else
                            ucTabControl.SelectedTabPage = ucTabControl.PageSecond;
                    }
                }

                ucTabControl.PageThird.PageEnabled = lbEnableThirdStep;
                ucTabControl.PageSecond.PageEnabled = lbEnableFirstStep;
            }
            else
            {
                // With no current set, only the first page stays reachable.
                ucTabControl.PageThird.PageEnabled = false;
                ucTabControl.PageSecond.PageEnabled = false;
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Only NewSet and ModifySetName go to the controller; any other command returns null, and
        /// callers treat null as no result.
        /// </summary>
        private Object Action(AIMCommand action, Object arg)
        {
            if (action == AIMCommand.NewSet || action == AIMCommand.ModifySetName)
                return this.ExecuteInController(action, arg);

            return null;
        }

        /// <summary>
        /// A null set is ignored, which leaves both the main control's current set and the shown
        /// session name unchanged.
        /// </summary>
        private void SetCurrentSet(Set aSet)
        {
            if (aSet != null)
            {
                this.BaseExecuteUIToUI(UIToUI.SetCurrentSet, AIMControl.MainMid, aSet);
                ucTabControl.SessionName = aSet.Name;
            }
        }

        /// <summary>
        /// Clears the main control's current set before navigating to the description view, so
        /// nothing there still points at the closed set.
        /// </summary>
        private void GoHome()
        {
            this.BaseExecuteUIToUI(UIToUI.SetCurrentSet, AIMControl.MainMid, null);

            Navigate(AIMControl.Desc);
        }

        /// <summary>
        /// The default name comes from the description control for the given type. The tab text and
        /// help topic are updated before the controller call, so they are ready even if creation
        /// returns nothing.
        /// </summary>
        private void CreateSet(AnalyzeType aAnalyzeType)
        {
            Set lSet = new Set();
            lSet.Name = (string)this.BaseExecuteUIToUI(UIToUI.GetDefaultImpactSessionName, AIMControl.Desc, aAnalyzeType);
            lSet.AnalyzeType = aAnalyzeType;

            AnalyzeTypeChanged(aAnalyzeType);

            List<Set> lSets = Action(AIMCommand.NewSet, lSet) as List<Set>;

            // The controller is expected to return a list; a null, wrong-typed or empty result
            // means nothing is opened and the set list stays unchanged.
            if (lSets != null && lSets.HasElement())
            {
                // The returned set takes the name chosen here. It becomes current before the
                // Process view is shown and told to set up the analysis, and it is added to the
                // list last.
                lSets[0].Name = lSet.Name;
                SetCurrentSet(lSets[0]);
                Navigate(AIMControl.Process);
                this.BaseExecuteUIToUI(UIToUI.SetupAnalyze, AIMControl.Process, null);

                AddSetIntoList(lSets[0]);
            }
        }

        /// <summary>
        /// Contains uses Equals, so a set already present (for example, opened twice) is not added
        /// again; null is ignored.
        /// </summary>
        private void AddSetIntoList(Set aSet)
        {
            if (aSet != null && !FSetList.Contains(aSet))
                FSetList.Add(aSet);
        }

        /// <summary>
        /// Asks the collect-criteria control to keep its input, but only while the current set is
        /// still in the SetupCriteria state.
        /// </summary>
        private void SaveCriteria()
        {
            Set lSet = CurrentSet;
            if (lSet != null && lSet.State == SetState.SetupCriteria)
            {
                this.BaseExecuteUIToUI(UIToUI.PreserveCollectCriteria, AIMControl.CollectCriteria, null);
            }
        }

        /// <summary>
        /// Loads the impact summary lazily for analyzed sets that have none yet, then picks the
        /// view to show from the result and the saved tab.
        /// </summary>
        private void OpenSet(Set aSet)
        {                
            if(aSet != null)
            {
                this.SetCurrentSet(aSet);

                AnalyzeTypeChanged(aSet.AnalyzeType);
                if (aSet.State == SetState.AIAnalyzed && aSet.Impacts == null)
                    LoadImpactSummary(this.CurrentSet);

                // A set whose first impact reports no impact goes to the progress log instead of
                // the saved view when no tab was saved or the saved tab was Impact.
                if (CurrentSet.Impacts.HasElement() && CurrentSet.Impacts[0].Summary != null 
                    && CurrentSet.Impacts[0].Summary.Outcome() == ImpactSummaryOutcome.NoImpact &&
                    (CurrentSet.UIPersist == null || CurrentSet.UIPersist.CurrentTab == AIMTab.Impact))
                {
                    Navigate(AIMControl.ProgressLog);
                    AddSetIntoList(aSet);
                    return;
                }

                if (CurrentSet.State == SetState.SetupCriteria)
                {
                    // The criteria control is told the saved source before it is shown, so it can
                    // start from that source.
                    if (CurrentSet.CollectCriteria != null)
                        this.BaseExecuteUIToUI(UIToUI.CollectCriteriaStartingSource, AIMControl.CollectCriteria, CurrentSet.CollectCriteria.Source);
                    Navigate(AIMControl.CollectCriteria);
                }
                else
                {
                    // Any other state uses the Navigate overload that takes the set itself.
                    Navigate(aSet);
                }
                AddSetIntoList(aSet);
            }

        }

        /// <summary>
        /// Returns false as soon as any listed set reports a close-set concurrency hit; an empty
        /// list gives true.
        /// </summary>
        private Boolean CheckIfAllowCloseSet()
        {
            Boolean lbAllowCloseSet = true;

            foreach (Set item in FSetList)
            {
                lbAllowCloseSet = !base.ConcurrentHit(item.ID, Processing.CheckAllowCloseSet) ;
                if (!lbAllowCloseSet)
                    break;
            }

            return lbAllowCloseSet;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Keeps the first tab's text and its help topic in step with the analyze type; both create
        /// and open paths call it.
        /// </summary>
        public void AnalyzeTypeChanged(AnalyzeType aAnalyzeType)
        {
            ucTabControl.FirstTabText = AIMString.ToDisplayTextDetail(aAnalyzeType);
            InitDefaultAnalyzeTypeHelp(aAnalyzeType);
        }
        private void InitDefaultAnalyzeTypeHelp(AnalyzeType aAnalyzeType)
        {
            // AnalyzeType.None and any unlisted type fall back to the general impact-analysis
            // topic.
            switch (aAnalyzeType)
            {
                case AnalyzeType.Custom:
                    DefaultAnalyzeTypeHelpTopic = HelpTopics.AIMCustomAnalyze;
                    break;
                case AnalyzeType.DatabaseVersion:
                    DefaultAnalyzeTypeHelpTopic = HelpTopics.AIMDatabaseVersionAnalyze;
                    break;
                case AnalyzeType.Indexing:
                    DefaultAnalyzeTypeHelpTopic = HelpTopics.AIMIndexingAnalyze;
                    break;
                case AnalyzeType.ParametersChanges:
                    DefaultAnalyzeTypeHelpTopic = HelpTopics.AIMParametersChangesAnalyze;
                    break;
                default:
                    DefaultAnalyzeTypeHelpTopic = HelpTopics.AnalyseImpact;
                    break;
            }
        }

        /// <summary>
        /// Returns null for CommandReturn and for any action it does not handle. Per action, the
        /// result is a bool for close checks, quit prompts and the SQL workflow, otherwise null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            Object result = null;

            Set lSet = aObject as Set;

            if (!(aAction is CommandReturn))
            {
                if (aAction is ControllerAction)
                {
                    switch ((ControllerAction)aAction)
                    {
                        case ControllerAction.CheckIfAnyOtherActiveSession:
                            result = CheckIfAllowCloseSet();
                            break;

                        case ControllerAction.PromptQuit:
                            // Quitting is always accepted here.
                            result = true;
                            break;

                        case ControllerAction.UpdateSetName:
                            if (lSet == null)
                                break;

                            ucTabControl.SessionName = lSet.Name;

                            {
                                // Lookup uses Equals on the passed set; if it is not in the list,
                                // only the shown name changes. The break inside the block leaves
                                // the switch.
                                int lPos = FSetList.IndexOf(lSet);
                                if (lPos == -1)
                                    break;

                                FSetList[lPos].Name = lSet.Name;
                            }
                            break;

                        case ControllerAction.UpdateSetState:
                            if (lSet == null || FSetList == null)
                                break;
                            {
                                int lPos = FSetList.IndexOf(lSet);
                                // The listed copy takes the new state, then Endisable re-evaluates
                                // which pages are reachable.
                                if (lPos != -1) FSetList[lPos].State = lSet.State;
                            }
                            Endisable();
                            break;

                        case ControllerAction.NewIndexingWorkflow:
                            // Criteria still being set up are saved before a new set replaces the
                            // current one.
                            if (CurrentSet != null && AIMState.IsSetupSourceStage(CurrentSet.State))
                            {
                                this.BaseExecuteUIToUI(UIToUI.PreserveCollectCriteria, AIMControl.CollectCriteria, null);
                            }
                            CreateSet(AnalyzeType.Indexing);
                            break;

                        case ControllerAction.NewSQLWorkflow:
                            // A non-null result from CheckOtherActiveSet("-1") blocks the workflow
                            // and reports false.
                            if (CheckOtherActiveSet("-1") != null)
                            {
                                result = false;
                                break;
                            }
                            if (CurrentSet != null && AIMState.IsSetupSourceStage(CurrentSet.State))
                            {
                                this.BaseExecuteUIToUI(UIToUI.PreserveCollectCriteria, AIMControl.CollectCriteria, null);
                            }
                            Navigate(AIMControl.Desc);
                            // The type dialog is disposed after use; cancelling creates nothing
                            // and returns false.
                            using (frmImpactType qfrmImpactType = new frmImpactType())
                            {
                                bool lbOk = qfrmImpactType.ShowDialog(this) == DialogResult.OK;

                                if (lbOk)
                                    CreateSet(qfrmImpactType.AnalyzeType);

                                result = lbOk;
                            }

                            break;
                    }
                }
                else if (aAction is UIToUI)
                {
                    switch ((UIToUI)aAction)
                    {
                        case UIToUI.NewSet:
                            {
                                // A null argument creates a set of type None, which gets the
                                // general help topic.
                                AnalyzeType lAnalyzeType = AnalyzeType.None;
                                if (aObject != null)
                                    lAnalyzeType = (AnalyzeType)aObject;

                                CreateSet(lAnalyzeType);
                                SetTabPageHelp();
                            }
                            break;

                        case UIToUI.SyncTab:
                            if (aObject == null)
                                break;

                            // The handler is detached while the page is selected in code, so
                            // syncing does not cause another navigation and criteria save; it is
                            // attached again afterward.
                            ucTabControl.SelectedPageChanged -= ucTabControl_SelectedPageChanged;
                            switch ((AIMTab)aObject)
                            {
                                case AIMTab.SQL:
                                    ucTabControl.SelectedTabPage = ucTabControl.PageSecond;
                                    break;

                                case AIMTab.Process:
                                    ucTabControl.SelectedTabPage = ucTabControl.PageFirst;
                                    break;

                                case AIMTab.Impact:
                                    ucTabControl.SelectedTabPage = ucTabControl.PageThird;
                                    break;
                            }
                            ucTabControl.SelectedPageChanged += ucTabControl_SelectedPageChanged;
                            SetTabPageHelp();
                            break;

                        case UIToUI.OpenSet:
                            if (lSet == null)
                                break;

                            this.OpenSet(lSet);
                            SetTabPageHelp();
                            break;

                        case UIToUI.FinishAnalyze:
                            if (lSet != null && FSetList != null)
                            {
                                int lPos = FSetList.IndexOf(lSet);

                                if (lPos != -1)
                                {
                                    Set lpSet = FSetList[lPos];                                              
                                    // A missing UIPersist is created before its saved page is
                                    // cleared.
                                    lpSet.UIPersist = lpSet.UIPersist ?? new UIPersist();
                                    lpSet.UIPersist.CurrentPage = null;
                                }

                                this.Endisable();
                            }
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A set still in SetupAnalyzeSetting with no content is deleted through the main control.
        /// Otherwise, when it has content or is in any later stage, it is only removed from the
        /// list after the close check. Home is shown only when that step succeeds; with no current
        /// set nothing happens.
        /// </summary>
        private void ucTabControl_CloseButtonClick(object sender, EventArgs e)
        {
            Boolean lbDeleteSuccess = false;
            Set currentSet = CurrentSet;
            List<Set> sets = null;
            if (currentSet != null)
            {
                if (currentSet.State == SetState.SetupAnalyzeSetting)
                {
                    if (IsAnalyzeSettingHaveContent(currentSet))
                    {
                        sets = new List<Set>();
                        sets.Add(currentSet);
                        lbDeleteSuccess = DeleteSet(sets, true);
                    }
                    else
                    {
                        sets = new List<Set>();
                        sets.Add(currentSet);
                        lbDeleteSuccess = DeleteSet(sets);
                    }
                }
                else
                {
                    sets = new List<Set>();
                    sets.Add(currentSet);
                    lbDeleteSuccess = DeleteSet(sets, true);
                }
            }
            if (lbDeleteSuccess)
            {
                GoHome();
            }
        }

        /// <summary>
        /// True if a validation connection profile is set, or the type-specific setting has data.
        /// Example: an Indexing set with two available indexes gives true even without a profile.
        /// Types other than the four listed depend on the profile alone.
        /// </summary>
        private Boolean IsAnalyzeSettingHaveContent(Set aSet)
        {
            Boolean lbHaveScriptTab = false;
            Boolean lbHaveWorkloadTab = false;

            if (aSet != null)
            {
                if (!string.IsNullOrEmpty(aSet.ValidateSQLConnProfile))
                {
                    lbHaveScriptTab = true;
                }
                switch (aSet.AnalyzeType)
                {
                    case AnalyzeType.Indexing:
                        if (aSet.AvailableIndex != null && aSet.AvailableIndex.Count > 0)
                        {
                            lbHaveWorkloadTab = true;
                        }
                        break;
                    case AnalyzeType.DatabaseVersion:
                        if (!string.IsNullOrEmpty(aSet.ComparedConnProfile))
                        {
                            lbHaveWorkloadTab = true;
                        }
                        break;
                    case AnalyzeType.ParametersChanges:
                        if (aSet.ChangedSessionParameters != null && aSet.ChangedSessionParameters.Count > 0)
                        {
                            lbHaveWorkloadTab = true;
                        }
                        break;
                    case AnalyzeType.Custom:
                        if (aSet.PreScript != null && aSet.PreScript.HasContent())
                        {
                            lbHaveWorkloadTab = true;
                        }
                        break;
                }
            }

            return lbHaveScriptTab || lbHaveWorkloadTab;
        }

        private Boolean DeleteSet(List<Set> aSets)
        {
            return DeleteSet(aSets, false);
        }

        /// <summary>
        /// The controller gets ID copies, but the original objects are removed from the list, since
        /// they are the ones stored there. A null list does nothing and returns true.
        /// </summary>
        private Boolean DeleteSet(List<Set> aSets, Boolean aJustRemoveFromList)
        {
            bool result = true;

            if (aSets != null)
            {
                List<Set> sets = new List<Set>();
                foreach (Set item in aSets)
                {
                    sets.Add(item.IDCopy());
                }
                if (!aJustRemoveFromList)
                {
                    result = (Boolean)this.BaseExecuteUIToUI(UIToUI.DeleteSet, AIMControl.MainMid, sets);
                }
                else
                {
                    result = CheckIfAllowCloseSet_ShowError(sets);
                }

                if (result)
                {
                    foreach (Set lSessionSettingSet in aSets)
                        FSetList.Remove(lSessionSettingSet);
                }
            }

            return result;
        }

        /// <summary>
        /// Criteria are saved before leaving, since GoHome clears the current set.
        /// </summary>
        private void ucTabControl_HomeButtonClick(object sender, EventArgs e)
        {
            this.SaveCriteria();

            GoHome();
        }

        private void ucTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The view switch comes before SaveCriteria and the help update, which read the new
            // selection.
            if (e.Page == ucTabControl.PageFirst)
                Navigate(AIMTab.Process);
            else if (e.Page == ucTabControl.PageSecond)
                Navigate(AIMTab.SQL);
            else if (e.Page == ucTabControl.PageThird)
                Navigate(AIMTab.Impact);

            SaveCriteria();
            SetTabPageHelp();
        }
        private void SetTabPageHelp()
        {
            // The help file is reassigned on every call before the topic is chosen; an unmatched
            // selection gets the general topic.
            this.hlpAIMSetTabHeader.HelpNamespace = TOracleCommon.GetOracleHelpFile();

            if (ucTabControl.SelectedTabPage == ucTabControl.PageFirst)
            {                
                THelpFile.AssignHelpTopicCascade(this.hlpAIMSetTabHeader, this, DefaultAnalyzeTypeHelpTopic);
            }
            else if (ucTabControl.SelectedTabPage == ucTabControl.PageSecond)
            {              
                THelpFile.AssignHelpTopicCascade(this.hlpAIMSetTabHeader, this, HelpTopics.AIMSQLTab);
            }
            else if (ucTabControl.SelectedTabPage == ucTabControl.PageThird)
            {                
                THelpFile.AssignHelpTopicCascade(this.hlpAIMSetTabHeader, this, HelpTopics.AIMImpactTab);
            }
            else
            {
                THelpFile.AssignHelpTopicCascade(this.hlpAIMSetTabHeader, this, HelpTopics.AnalyseImpact);
            }
        }

        private void ucTabControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// The name is written to the current set first, then an ID copy carrying only that name is
        /// sent to the controller to be saved.
        /// </summary>
        private void ucTabControl_SessionNameChanged(object sender, EventArgs e)
        {
            CurrentSet.Name = ucTabControl.SessionName;
            var lSet = CurrentSet.IDCopy();
            lSet.Name = CurrentSet.Name;
            Action(AIMCommand.ModifySetName, lSet);
        }

        private void ucTabControl_SessionNameChanging(object sender, ChangingEventArgs e)
        {
            // Whitespace-only names count as empty; cancelling keeps the old name in the tab.
            if (String.IsNullOrEmpty(e.NewValue.ToString().Trim()))
            {
                ShowMessage.Error(rcAIM.TheSessionNameCannotBeEmptyString, MessageBoxButtons.OK);
                e.Cancel = true;
            }
            else if ((Boolean)this.BaseExecuteUIToUI(UIToUI.ValidateSetName, AIMControl.Desc, new String[] { CurrentSet.ID, e.NewValue.ToString() }))
            {
                // ValidateSetName gets the current ID and the proposed name; a true result is
                // taken to mean another session already uses the name.
                ShowMessage.Warning(String.Format(rcAIM.TheName0IsAlreadyInUseByAnotherSession, e.NewValue.ToString()), MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        #endregion

    }
}
