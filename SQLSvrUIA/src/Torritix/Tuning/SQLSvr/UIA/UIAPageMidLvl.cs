/*
 * Base class for pages built on the shared current set. Each instance subscribes to the static
 * OnSetChanged event in its constructor, so every live page is flagged for reload and told through
 * CurrentSetChanged whenever the set changes. LoadPageContent clears that flag, and Dispose
 * unsubscribes. Status-bar helpers write through BaseUI, some only when this page is the shown
 * one, using virtual text hooks that subclasses fill in. DecideState turns a set's state, run
 * mode, schedule and error flags, plus the pause and advise checks for the current set, into a
 * StateCase. CheckOtherActiveSet reports a conflicting running or scheduled set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.Domain;
using Torritix.Tuning.Common.Domain;
using Torritix.Tuning.Common;
using Torritix.Tuning.MessageBox;
using Torritix.Tuning.Common.Business;
namespace Torritix.Tuning.SQLSvr.UIA
{
    #region UIAPageMidLvl:
    public class UIAPageMidLvl: UIAMidLvl
    {

        /// <summary>
        /// Format string whose {0} takes the conflicting set's Name; CheckOtherActiveSet uses it
        /// when that set's RunMode is Scheduled.
        /// </summary>
        private const string Z_ConfictWithSchedule = "An index search for SQL workload '{0}' is currently scheduled. You can run or schedule only one index search at a time.";

        /// <summary>
        /// Starts true so a new page loads its content the first time it is needed.
        /// </summary>
        private bool FNeedLoad = true;
        /// <summary>
        /// Same pattern as Z_ConfictWithSchedule, used for any other run mode of the conflicting
        /// set.
        /// </summary>
        private string Z_ConfictWithRuning = "An index search for SQL workload '{0}' is currently running. You can run or schedule only one index search at a time.";
        #region UIAPageMidLvl:
        public UIAPageMidLvl()
        {
           InitializeComponent();
           // Subscribing to a static event keeps this instance reachable until Dispose removes the
           // handler.
           UIAMidLvl.OnSetChanged+=new CurrentSetChangeEventHandler(SetChanged);
        }
        #endregion 

        #region SetChanged:
        /// <summary>
        /// Every page instance gets this call on each set change, shown or not; it marks the
        /// content stale before the subclass hook runs.
        /// </summary>
        private void SetChanged(object sender, CurrentSetChangeEventArgs e)
        {
            FNeedLoad = true;
            CurrentSetChanged(e);
            
        }
        #endregion

        #region NeedLoad:
        /// <summary>
        /// Hidden from the designer and property grid because it is runtime state with no setter.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool NeedLoad
        {
            get { return FNeedLoad; }
        }
        #endregion 

        #region InvalidateContent:
        public void InvalidateContent()
        {
            FNeedLoad = true;
        }
        #endregion // InvalidateContent

        #region LoadPageContent:
        /// <summary>
        /// Overrides must call the base method, or the stale flag never clears.
        /// </summary>
        public virtual void LoadPageContent()
        {
            FNeedLoad = false;
        }
        #endregion

        #region IsCurrentPage:
        protected bool IsCurrentPage()
        {
            // HasBaseUI is checked first, so without a base UI no message is sent. MainMid
            // receives this instance and must answer with a bool, because the result is cast
            // directly.
            return (HasBaseUI() && (bool)this.BaseExecuteUIToUI(UIToUI.IsCurrentPage, UIAControl.MainMid, this));
        }
        #endregion

        #region RefreshCountText
        public void RefreshCountText()
        {
            //Checking CurrentPage using baseUI message
            if (IsCurrentPage() && HasBaseUI())
            {
                // Updates only when this page is the shown one; TotalData is the same slot
                // RefreshResultImprovementText writes.
                BaseUI.SetDisplayText(TStatusBarID.TotalData, this.CountText());  //fired
            }
        }
        #endregion

        #region RefreshResultImprovementText
        public void RefreshResultImprovementText()
        {
            if (HasBaseUI())
            {
                // Unlike RefreshCountText, this does not check for the current page. It writes to
                // TotalData, overwriting any count text there.
                BaseUI.SetDisplayText(TStatusBarID.TotalData, this.PrimaryGoalImprovementText()); //fired
            }

        }
        #endregion

        #region RefreshResultSummaryText
        public void RefreshResultSummaryText()
        {
            if (HasBaseUI())
            {
                // Writes to the SelectedData slot, also without a current-page check.
                BaseUI.SetDisplayText(TStatusBarID.SelectedData, this.ResultSummaryText());  //fired
            }

        }
        #endregion

        #region SetStatusText:
        /// <summary>
        /// All three conditions must hold: the set is the current one by ID, this page is shown,
        /// and a base UI exists. Updates for other sets or hidden pages are dropped.
        /// </summary>
        protected void SetStatusText(TStatusBarID id, Set aSet, string s)
        {
            //Checking CurrentPage using baseUI message
            if (IsCurrent(aSet) && IsCurrentPage() && HasBaseUI())
            {
                BaseUI.SetDisplayText(id, s);   //fired
            }
        }
        #endregion

        #region ClearStatusBar:
        /// <summary>
        /// Empties the three text slots and hides the progress bar.
        /// </summary>
        protected void ClearStatusBar()
        {
            if (HasBaseUI())
            {
                BaseUI.SetDisplayText(TStatusBarID.TotalData, "");   //fired
                BaseUI.SetDisplayText(TStatusBarID.SelectedData, "");   //fired
                BaseUI.SetDisplayText(TStatusBarID.ProgressMessage, "");  //fired

                BaseUI.SetProgressbarVisible(false);
            }
        }
        #endregion

        #region RefreshProgressBar:
        /// <summary>
        /// The bar is shown exactly when ConcurrentHit reports a CheckProgress process for the
        /// current set's ID. If aSet is not current, nothing changes.
        /// </summary>
        protected void RefreshProgressBar(Set aSet)
        {
            if (IsCurrent(aSet) && HasBaseUI())
            {

                bool bLongTermProcessing = this.ConcurrentHit(CurrentSet.ID, Processing.CheckProgress);
                BaseUI.SetProgressbarVisible(bLongTermProcessing);
            }
        }
        #endregion

        #region CountText:
        /// <summary>
        /// Default hooks return empty text, so a page that does not override them blanks its
        /// status-bar slot.
        /// </summary>
        virtual protected string CountText()
        {
            return (string)"";
        }
        #endregion

        #region PrimaryGoalImprovementText:
        virtual protected string PrimaryGoalImprovementText()
        {
            return (string)"";
        }
        #endregion

        #region ResultSummaryText:
        virtual protected string ResultSummaryText()
        {
            return (string)"";
        }
        #endregion


        #region SaveCollectCriteria:
        /// <summary>
        /// Does nothing if either set is null. Otherwise it sets the new state on aSet, mirrors the
        /// criteria and connection fields into CurrentSet so the UI sees them at once, and then
        /// sends aSet to the controller.
        /// </summary>
        protected void SaveCollectCriteria(Set aSet, SetState aState)
        {
            if ((this.CurrentSet != null) && (aSet != null))
            {
                aSet.State = aState;
                this.CurrentSet.CollectCriteria = aSet.CollectCriteria;
                this.CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
                this.CurrentSet.Database = aSet.Database;
                this.CurrentSet.ParsingUser = aSet.ParsingUser;
                this.CurrentSet.SourceConnectionProfile = aSet.SourceConnectionProfile;
                this.CurrentSet.SourceDatabase = aSet.SourceDatabase;
                this.CurrentSet.SourceParsingUser = aSet.SourceParsingUser;
                this.ExecuteInController(UIACommand.ModifyCollectCriteria, aSet);
            }
        }
        #endregion 


        #region OpenSQLProfilerObj:
        /// <summary>
        /// Same guard as SaveCollectCriteria, but CurrentSet is not updated and the command goes
        /// through the dispatcher call.
        /// </summary>
        protected void OpenSQLProfilerObj(Set aSet, SetState aState)
        {
            if ((this.CurrentSet != null) && (aSet != null))
            {
                aSet.State = aState;

                this.ExecuteInController_Dispatcher(UIACommand.OpenSQLProfilerTraceObj, aSet);
            }
        }
        #endregion 

        #region RefillCombo:
        /// <summary>
        /// Rebuilds the list from scratch: optional "&lt;All&gt;", then optional "&lt;Default&gt;",
        /// then the items in order. For example, canAny true, canDefault false and items [a, b]
        /// give "&lt;All&gt;", a, b.
        /// </summary>
        protected static void RefillCombo<T>(RepositoryItemComboBox cbe, List<T> ls, bool canAny, bool canDefault) 
        {
            cbe.Items.Clear();
            if (canAny)
            {
                cbe.Items.Add("<All>");
            }
            if (canDefault)
            {
                cbe.Items.Add("<Default>");
            }
            cbe.Items.AddRange(ls);        
        }
        #endregion // RefillCombo<T>

        #region ResetAll:
        /// <summary>
        /// Both reset requests go to the Collect control and differ only in the message.
        /// </summary>
        protected void ResetCollect(object arg)
        {
            this.BaseExecuteUIToUI(UIToUI.ResetCollect, UIAControl.Collect, arg);
        }

        protected void ResetResult(object arg)
        {
            this.BaseExecuteUIToUI(UIToUI.ResetResult, UIAControl.Collect, arg);
        }
        #endregion

        #region CurrentSetChanged:
        virtual protected void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
        {
        }
        #endregion
        #region DecideState:
        /// <summary>
        /// Returns None when there is no current set. pausing and advising are checked against
        /// CurrentSet's ID, not the parameters. SCAbortedSQL wins over everything. After that, each
        /// run mode checks its own list of states in the order pausing, then advising, then error,
        /// then schedule. For example, Scheduled with SCScheduled and no pause, advise or error
        /// gives ScheduleSleeping.
        /// </summary>
        protected StateCase DecideState(SetState state, RunMode runMode, Boolean HasSchedule, Boolean HasError)
        {
            if (CurrentSet != null)
            {
                bool pausing = this.ConcurrentHit(CurrentSet.ID, Processing.CheckPause);
                bool advising = this.ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise);

                if (state == SetState.SCAbortedSQL)
                {
                    return StateCase.AbortedMustReset;
                }

                switch (runMode)
                {
                    case RunMode.Stopped:

                        switch (state)
                        {
                            case SetState.SCFillingSQL:
                            case SetState.SCAllFilled:
                            case SetState.SCFillingPlan:
                            case SetState.SCPausedPlan:
                            case SetState.TLPausedTable:
                            case SetState.ICPausedIndexCandidates:
                            case SetState.GAPausedIndexes:

                                if (pausing)
                                {
                                    return StateCase.Ending;
                                }
                                else if (advising)
                                {
                                    return StateCase.BeginningOrEnding;
                                }
                                else if (HasError)
                                {
                                    return StateCase.Error;
                                }
                                else if (HasSchedule)
                                {
                                    // In the Stopped branch only, a schedule whose end has passed
                                    // gives EndBySchedule instead of StoppedCanSchedule.
                                    if (UIAUtil.ScheduleEnded(CurrentSet))
                                    {
                                     return StateCase.EndBySchedule;
                                    }
                                    return StateCase.StoppedCanSchedule;
                                }

                                return StateCase.StoppedCanStart;
                        }
                        break;

                    case RunMode.Started:

                        switch (state)
                        {
                            case SetState.SCFillingSQL:
                            case SetState.SCAllFilled:
                            case SetState.SCFillingPlan:
                            case SetState.TLAllFilled:
                            case SetState.TLFillingTable:
                            case SetState.ICAllFilled:
                            case SetState.ICFillingIndexCandidates:
                            case SetState.GAFillingIndexes:

                                if (pausing)
                                {
                                    return StateCase.Ending;
                                }
                                else if (advising)
                                {
                                    // While Started, an active advise process means the run is in
                                    // progress.
                                    return StateCase.StartRunning;
                                }
                                else if (HasError)
                                {
                                    return StateCase.Error;
                                }

                                return StateCase.StoppedCanStart;
                        }
                        break;

                    case RunMode.Scheduled:

                        switch (state)
                        {
                            case SetState.SCFillingSQL:
                            case SetState.SCFillingPlan:
                            case SetState.TLAllFilled:
                            case SetState.TLFillingTable:
                            case SetState.ICAllFilled:
                            case SetState.ICFillingIndexCandidates:
                            case SetState.GAFillingIndexes:

                                if (pausing)
                                {
                                    return StateCase.Ending;
                                }
                                else if (advising)
                                {
                                    // Under Scheduled, HasSchedule is ignored; running-state sets
                                    // report ScheduleRunning whether or not advising is active.
                                    return StateCase.ScheduleRunning;
                                }
                                else if (HasError)
                                {
                                    return StateCase.ErrorStillScheduling;
                                }

                                return StateCase.ScheduleRunning;

                            // Waiting or errored states under a schedule are treated as sleeping
                            // between runs unless a pause is in progress or an error is set.
                            case SetState.SCAllFilled:
                            case SetState.SCScheduled:
                            case SetState.SCErrorFillingPlanStillScheduling:
                            case SetState.TLErrorFillingTableStillScheduling:
                            case SetState.ICErrorFillingIndexCandidatesStillScheduling:
                            case SetState.GAErrorFillingIndexesStillScheduling:

                                if (pausing)
                                {
                                    return StateCase.Ending;
                                }
                                else if (advising)
                                {
                                    return StateCase.ScheduleSleeping;
                                }
                                else if (HasError)
                                {
                                    return StateCase.ErrorStillScheduling;
                                }

                                return StateCase.ScheduleSleeping;
                        }
                        break;

                    default:
                        break;
                }

                // Reached for other run modes and for states not listed under their run mode. It
                // uses the same priority but never checks ScheduleEnded. For example, Stopped with
                // TLAllFilled and HasSchedule true gives StoppedCanSchedule.
                if (pausing)
                {
                    return StateCase.Ending;
                }
                else if (advising)
                {
                    return StateCase.BeginningOrEnding;
                }
                else if (HasError)
                {
                    return StateCase.Error;
                }
                else if (HasSchedule)
                {
                    return StateCase.StoppedCanSchedule;
                }

                return StateCase.StoppedCanStart;
            }
            return StateCase.None;
        }
        #endregion 

        #region CheckOtherActiveSet
        /// <summary>
        /// Asks the Desc control for any other active set besides currID. If one exists, the
        /// conflict dialog is shown here and the set is returned; null means no conflict.
        /// </summary>
        protected Set CheckOtherActiveSet(String currID)
        {
            Set s = this.BaseExecuteUIToUI(UIToUI.CheckIfAnyOtherActiveSession, UIAControl.Desc, currID) as Set;
            if (s != null)
            {
                string msg = string.Empty;
                // Only Scheduled uses the schedule message; every other run mode is reported as
                // running.
                if (s.RunMode == RunMode.Scheduled)
                {
                    msg = string.Format(Z_ConfictWithSchedule, s.Name);
                }
                else
                {
                    msg = string.Format(Z_ConfictWithRuning, s.Name);
                }
                ShowMessage.Error(msg, "Index Search Conflict", MessageBoxButtons.OK);

            }
            return s;
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A new delegate with the same target and method removes the handler added in the
            // constructor, ending this page's static subscription.
            if (disposing)
            {
                UIAMidLvl.OnSetChanged -= new CurrentSetChangeEventHandler(SetChanged);
            }
            // After the unsubscribe, designer components are released, then the base class
            // disposes its own.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
    #endregion
}
