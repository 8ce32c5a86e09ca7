/*
 * Shows the progress, result and log of an impact analysis for the set on screen. Controller
 * results arrive through ExecuteInUIFromUserControl. ReturnAnalyze turns Start, Success and Fail
 * returns into flag and page changes, and Populate merges each incoming set's present fields into
 * CurrentSet. Endisable redraws the buttons, panels, labels and progress bar from that state, and
 * a one-second timer calls it while a run is active so the elapsed time and end estimate keep
 * moving. The estimate extrapolates from progress samples that RecordPastProgress records at most
 * once a minute. Concurrency flags keyed by set ID (ConcurrentAdd, ConcurrentHit,
 * ConcurrentRemove) gate analyze, abort and rollback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.Preferences;
using ZenmeMex.SQLWorkload;
using DevExpress.Data;
using DevExpress.Utils;
using ZenmeMex.Common.DevExpressCtrls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMImpactProgressMidUI : AIMImpactDetailMidLvl // AIM656
    {
        /// <summary>
        /// Link IDs handed to RichEditLink; rchEdtEnd_LinkClicked compares the clicked LinkID with
        /// the first two, while the rollback handler reacts to any click on its text.
        /// </summary>
        private const string Z_JustCostOnlyOrInvalid        = "ID_JustCostOnlyOrInvalid";
        private const string Z_Error                        = "ID_Error";
        private const string Z_Rollback                     = "ID_Rollback";

        /// <summary>
        /// One progress sample: when it was seen and the percent at that moment. EstimateEndTime
        /// uses the oldest sample kept as the baseline for its rate.
        /// </summary>
        private struct PastProgress
        {
            public DateTime Time;
            public double Percent;
        }

        /// <summary>
        /// The error icon is converted to GIF bytes once and shared by every instance; it is the
        /// Type column value for error log rows, because the picture repository item is fed bytes
        /// rather than images.
        /// </summary>
        private static byte[] byteArrayError = ByteImageConverter.ToByteArray(rcAIM.qso_error, System.Drawing.Imaging.ImageFormat.Gif);

        /// <summary>
        /// Time and percent of the last recomputed estimate. Clear resets both, and a default time
        /// is far enough in the past that the next call recomputes at once.
        /// </summary>
        DateTime lastEstimateTimeAt;
        double lastEstimatePercentAt;
        /// <summary>
        /// A new estimate is made when more than 10 percentage points or more than 10 seconds have
        /// passed since the last one, whichever comes first.
        /// </summary>
        private double estimatePercentFrequnecy = 10;
        private TimeSpan estimateTimeFrequency = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Samples are recorded at most once a minute; a sample older than five minutes becomes a
        /// candidate for dropping, so the rate follows recent speed rather than the whole run.
        /// </summary>
        TimeSpan samplingFrequency = new TimeSpan(0, 1, 0);
        TimeSpan sampleDiscardTimespan = new TimeSpan(0, 5, 0);
        /// <summary>
        /// Lower bound of the estimate, so it never shows less than one second left.
        /// </summary>
        TimeSpan oneSecond = new TimeSpan(0, 0, 1);

        /// <summary>
        /// Progress samples in time order, oldest first; emptied by Clear and when a run succeeds
        /// or fails.
        /// </summary>
        List<PastProgress> pastProgresses = new List<PastProgress>();

        public ucAIMImpactProgressMidUI()
        {
            InitializeComponent();
            // The rollback message never changes, so its text and link are built once here;
            // whether it is visible is decided later from CurrentSet.Rollbacks.
            rchEdtRollback.RtfFormatWithLink(RTF.WrapInHeaderBlackBlue(rcAIM.ImpactAnalysisWasNotProperlyCompletedClick0ToRollbackTheChanges, 0), 
                new RichEditLink(rcAIM.Here, Z_Rollback));
            // Ties the log grid to the user's data-grid font setting and attaches the shared grid
            // popup actions to popGrid.
            CustomFontUtil.Subscribe(CustomFontUserType.DataGrid, gridViewLog);
            TCommonPopupActions.GridView.AttachMenu(barManager1, popGrid, gridViewLog);
        }

        internal void LinkBaseUserControl(ucAIMBaseUI ucBaseUI)
        {
            // Registers this page under AIMControl.ProgressLog, the same value Populate passes to
            // Navigate when a run starts.
            base.RegisterBaseUserControl(ucBaseUI, AIMControl.ProgressLog);
        }

        /// <summary>
        /// Entry point for messages from the controller and other pages; the runtime type of
        /// aAction picks the branch. A CommandReturn for StartCollect or Analyze goes to
        /// ReturnAnalyze, UpdateErrorMessage copies the error only for the set on screen, and
        /// UIToUI.Analyze starts a run through Action. The result is always null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object result = null;
            // aObject is not always a Set (for UIToUI.Analyze it may be a bool), so set can be
            // null here; IsCurrent and ReturnAnalyze receive it as is.
            Set set = aObject as Set;

            if (aAction is CommandReturn) 
            {
                CommandReturn aResult = aAction as CommandReturn;
                switch (aResult.Command)
                {
                    case AIMCommand.StartCollect:
                    case AIMCommand.Analyze:
                        ReturnAnalyze(aResult, set);
                        break;
                    default:
                        break;
                }
            }
            else if (aAction is ControllerAction) 
            {
                switch ((ControllerAction)aAction)
                {
                    case ControllerAction.UpdateErrorMessage:
                        if (IsCurrent(set))
                        {
                            CurrentSet.ErrorMessage = set.ErrorMessage;
                            // The new error message may change the end panel, so the page is
                            // redrawn at once.
                            Endisable();
                        }  
                        break;
                    default:
                        break;
                }
            }
            else if (aAction is UIToUI) 
            {
                UIToUI uiToUI = (UIToUI)aAction;
                switch (uiToUI)
                {
                    case UIToUI.Analyze:
                        // aObject is passed on unchanged; Action reads a true bool as a request to
                        // revalidate.
                        Action(AIMCommand.Analyze, aObject);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts an analysis of CurrentSet only when no other set is active and this set's Analyze
        /// flag could be added; otherwise nothing happens. Because &amp;&amp; short-circuits,
        /// ConcurrentAdd runs last, so a refused check leaves no flag behind. Usage statistics are
        /// sent before the request is dispatched.
        /// </summary>
        private object Action(AIMCommand aCommand, object aObject)
        {
            // AIM654: disable concurrent analyzing (specifically, while the Analyze may be launched in CollectWorkload wizard)
            if (aCommand == AIMCommand.Analyze
                && CheckOtherActiveSet(CurrentSet.ID) == null 
                && ConcurrentAdd(CurrentSet.ID, Processing.Analyze))
            {
                // The statistics helpers take no set argument; they read the set from this static
                // property, so it must be assigned before any Collect_ call.
                AIMCustomUsageStatistics.CurrentSet = CurrentSet;
                Collect_UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size();
                Collect_UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage();
                Collect_UsageStatistics_Custom_AnalyzeImpact_Analyze_Type();
                if (CurrentSet.AnalyzeType == AnalyzeType.Indexing)
                {
                    Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created();
                }
                if (CurrentSet.AnalyzeType == AnalyzeType.ParametersChanges)
                {
                    Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed();
                }
                // The previous error is cleared before dispatch so it does not show against the
                // new run.
                CurrentSet.ErrorMessage = null;
                Set wSet = CurrentSet.IDCopy();
                // A true bool replaces the copied Datatypes with a list holding only Revalidate.
                if (aObject is bool && (bool)aObject)
                {
                    wSet.Datatypes = new List<Datatype>(); // for resetting AskRevalidate
                    wSet.Datatypes.Add(Datatype.Revalidate);
                }
                // Unlike ExecuteInController.Invoke in LoadContent, no result is read here;
                // progress and the outcome come back later as CommandReturn values with Start,
                // Success or Fail.
                ExecuteInController_Dispatcher(AIMCommand.Analyze, wSet);
            }
            return null;
        }

        /// <summary>
        /// Handles the life-cycle returns of a StartCollect or Analyze command for aSet, which need
        /// not be the set on screen.
        /// </summary>
        void ReturnAnalyze(CommandReturn aResult, Set aSet)
        {
            switch (aResult.Type)
            {
                case ReturnType.Start:
                    // AIM654: disable concurrent analyzing (specifically, while the Analyze may be launched in CollectWorkload wizard)
                    if (aResult.Command == AIMCommand.Analyze)
                    {
                        ConcurrentAdd(aSet.ID, Processing.Analyze);
                    }
                    // Start: the timer begins one-second refreshes, and Populate with ongoing true
                    // may bring this page forward and reset it for a new run.
                    timer1.Enabled = true;
                    Populate(aSet, true);
                    break;
                case ReturnType.Success:
                    // Success: both abort flags are always dropped; the Analyze flag is dropped
                    // only when no CheckCollect flag is hit for the set.
                    ConcurrentRemove(aSet.ID, Processing.Abort);
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL); // AIM666
                    // AIM654: check existence of "CheckCollect" as per the concurrent processing mechanism
                    if (aResult.Command == AIMCommand.Analyze && ConcurrentHit(aSet.ID, Processing.CheckCollect) == false)
                    {
                        ConcurrentRemove(aSet.ID, Processing.Analyze);
                    }
                    // The end of an analysis (started by Analyze, Reanalyze or Analyze Again): its new impact is the one shown.
                    bool restarted = aResult.Command == AIMCommand.Analyze && aSet.State == SetState.AIAnalyzed && ConcurrentHit(aSet.ID, Processing.RestartAnalyze);
                    if (aResult.Command == AIMCommand.Analyze && (aSet.State == SetState.AIAnalyzed || aSet.State == SetState.AIErrorAnalyze || aSet.State == SetState.AIStoppedAnalyze))
                        ConcurrentRemove(aSet.ID, Processing.RestartAnalyze);
                    // Only the set on screen updates this page; for any other set the Tab control
                    // is told the analysis finished.
                    if (IsCurrent(aSet))
                    {
                        // Samples are dropped and the timer stopped, so the estimate and elapsed
                        // time stop updating.
                        pastProgresses.Clear();
                        // AIM879
                        timer1.Enabled = false;
                        AIMCustomUsageStatistics.CurrentSet = CurrentSet;
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary();
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets();
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost();
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU();
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime();
                        Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL();
                        if (aSet.AnalyzeType == AnalyzeType.DatabaseVersion)
                        {
                            Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found();
                        }
                        if (aSet.AnalyzeType == AnalyzeType.Indexing)
                        {
                            Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used();
                        }
                        // Jump to the detail page when the result has a structure impact or ends an
                        // analysis started on this page (Reanalyze, Analyze Again), as the first
                        // Analyze does; otherwise the user stays on the log. An ended analysis's
                        // impact is loaded anew first.
                        if (restarted)
                        {
                            // For a restarted run the detail page first gets a null impact, and
                            // stored impacts are cleared before LoadImpactSummary reloads them, so
                            // CurrentImpact ends as the new run's first impact or stays null.
                            BaseExecuteUIToUI(UIToUI.SetImpact, AIMControl.ImpactDetail, null);
                            // The page is chosen by the ended analysis's own impact, not the previous run's still stored.
                            CurrentSet.ClearImpact();
                            CurrentImpact = null;
                            LoadImpactSummary(CurrentSet);
                            if (TCommon.HasElement(CurrentSet.Impacts))
                                CurrentImpact = CurrentSet.Impacts[0];
                        }
                        // && binds tighter than ||, so this means a structure impact, or a
                        // restarted run while this page is current. Example: a restarted run
                        // without structure impact navigates only if the user is on this page.
                        if (CurrentSet.HasStructureImpact() || restarted && IsCurrentPage())
                        {
                            // A restarted run already sent SetImpact with null above, so
                            // CurrentImpact is not sent again.
                            if (!restarted)
                                BaseExecuteUIToUI(UIToUI.SetImpact, AIMControl.ImpactDetail, CurrentImpact);
                            Navigate(AIMControl.ImpactDetail);
                            // A result without impact is shown on this page: its impact is read again.
                            if (restarted && IsCurrentPage())
                                LoadContent();
                        }
                        CurrentPageEndisable();
                    }
                    else
                    {
                        BaseExecuteUIToUI(UIToUI.FinishAnalyze, AIMControl.Tab, aSet);
                    }
                    break;
                case ReturnType.Fail:
                    // The failed run's samples are dropped and the per-second refresh is stopped;
                    // the log grid keeps its entries.
                    pastProgresses.Clear();
                    // Stopping the timer here also stops the elapsed time from counting on after
                    // the failure.
                    timer1.Enabled = false;
                    CurrentPageEndisable();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Merges the fields present in aSet into CurrentSet and ignores sets not on screen. A
        /// field counts as present when it is non-null, not Unknown, has elements, or differs from
        /// DEFAULT_DATETIME, and each present field marks refresh so Endisable runs once. ongoing
        /// is true only for Start returns; with it, an impact-stage state navigates here, and the
        /// Analyzing state also resets the page.
        /// </summary>
        private void Populate(Set aSet, bool ongoing)
        {
            if (IsCurrent(aSet))
            {
                bool refresh = false;

                if (aSet.State != SetState.Unknown)
                {
                    CurrentSet.State = aSet.State;

                    if (ongoing && AIMState.IsImpactStage(aSet.State))
                    {
                        Navigate(AIMControl.ProgressLog);
                        if (aSet.State == SetState.AIAnalyzing)
                        {
                            // A new run empties the page, estimate state and stored impact before
                            // the incoming data below is merged; RefreshForLogsChange then rebinds
                            // the grid to the set's log list.
                            Clear();
                            CurrentImpact = null;
                            CurrentSet.ClearImpact(); // AIM255 clear impact also after abort and then start
                            RefreshForLogsChange();
                            refresh = true;
                        }
                    }
                }

                if (TCommon.HasElement(aSet.Impacts))
                {
                    CurrentSet.Impacts = CurrentSet.Impacts ?? new Impacts();
                    // Only the first incoming impact is stored, replacing a matching stored impact
                    // or adding it; CurrentImpact is set only when none was chosen yet.
                    CurrentSet.Impacts.Store(aSet.Impacts[0], Found.Replace, NotFound.Add);
                    CurrentImpact = CurrentImpact ?? aSet.Impacts[0];
                    refresh = true;
                }
                if (aSet.ErrorMessage != null)
                {
                    CurrentSet.ErrorMessage = aSet.ErrorMessage;
                    refresh = true;
                }
                // AIM879
                if (aSet.Progress != null)
                {
                    // Sampled before the new progress is stored; RecordPastProgress ignores
                    // updates less than a minute after the last sample.
                    RecordPastProgress(aSet.Progress.Percent);                    
                    CurrentSet.Progress = aSet.Progress;
                    refresh = true;
                }
                // DEFAULT_DATETIME marks an unset time, so a return without start or end time
                // leaves the stored ones alone.
                if (aSet.LastStart != TOracleCommon.DEFAULT_DATETIME)
                {
                    CurrentSet.Info = CurrentSet.Info ?? new SetInfo();
                    CurrentSet.Info.LastStart = aSet.LastStart;
                    refresh = true;
                }
                if (aSet.LastEnd != TOracleCommon.DEFAULT_DATETIME)
                {
                    CurrentSet.Info = CurrentSet.Info ?? new SetInfo();
                    CurrentSet.Info.LastEnd = aSet.LastEnd;
                    refresh = true;
                }
                if (aSet.Rollbacks != null)
                {
                    CurrentSet.Rollbacks = aSet.Rollbacks;
                    refresh = true;
                }
                if (aSet.AskRevalidate.HasValue)
                {
                    CurrentSet.AskRevalidate = aSet.AskRevalidate;
                    refresh = true;
                }
                if (refresh) 
                {
                    Endisable();
                }

                // Incoming logs are merged with Store into a different existing list, or adopted
                // when the set has none or it is the same list; the grid is then refreshed and
                // scrolled to the newest row.
                if (aSet.Snapshot != null && TCommon.HasElement(aSet.Snapshot.Logs))
                {
                    CurrentSet.Snapshot = CurrentSet.Snapshot ?? aSet.Snapshot;
                    if (CurrentSet.Snapshot.Logs != null && CurrentSet.Snapshot.Logs != aSet.Snapshot.Logs)
                    {
                        CurrentSet.Snapshot.Logs.Store(aSet.Snapshot.Logs);
                    }
                    else
                    {
                        CurrentSet.Snapshot.Logs = aSet.Snapshot.Logs;
                    }
                    RefreshForLogsChange();
                }
                // Runs even when no field changed, so the current page's controls stay in step.
                CurrentPageEndisable();
            }
        }

        public override void Endisable()
        {
            // The timer, Populate and the button handlers call this wrapper, which routes the
            // redraw through ConciseInvoke.Call rather than calling EndisableCore directly.
            ConciseInvoke.Call(new ConciseInvoke.Procedure(EndisableCore));
        }

        /// <summary>
        /// Derives the controls from the CheckAnalyze and CheckAbort flags and the set state. Abort
        /// is enabled only while analyzing with no abort pending. The ongoing and end panels are
        /// never both visible; both are hidden when not analyzing and the state is none of the
        /// three end states.
        /// </summary>
        private void EndisableCore()
        {
            if (CurrentSet != null)
            {
                bool analyzing = ConcurrentHit(CurrentSet.ID, Processing.CheckAnalyze);
                btnAbort.Enabled = analyzing && !ConcurrentHit(CurrentSet.ID, Processing.CheckAbort);

                // && binds tighter than ||, so the NoImpact checks apply only to AIAnalyzed; error
                // and stopped states show Reanalyze regardless of impact.
                btnReanalyze.Visible = !analyzing && (
                    CurrentSet.State == SetState.AIErrorAnalyze || 
                    CurrentSet.State == SetState.AIStoppedAnalyze || 
                    CurrentSet.State == SetState.AIAnalyzed 
                        && CurrentImpact != null 
                        && CurrentImpact.Summary != null 
                        && CurrentImpact.Summary.Outcome() == ImpactSummaryOutcome.NoImpact);

                pnlOngoing.Visible = analyzing;
                pnlEnd.Visible = !analyzing 
                    && (CurrentSet.State == SetState.AIAnalyzed 
                        || CurrentSet.State == SetState.AIErrorAnalyze 
                        || CurrentSet.State == SetState.AIStoppedAnalyze);

                // Labels are filled before the progress bar is refreshed from the same CurrentSet.
                DisplayAnalyzeProgress();
                RefreshProgressBar(CurrentSet);
            }
        }

        public void RefreshForLogsChange()
        {
            // Makes sure a log list exists, so the grid and the message column handler read the
            // same list object; the data source is reassigned only when it is a different object.
            CurrentSet.Snapshot = CurrentSet.Snapshot ?? new ImpactSnapshot();
            CurrentSet.Snapshot.Logs = CurrentSet.Snapshot.Logs ?? new AnalyzeLogs();
            if (gridControlLog.DataSource != CurrentSet.Snapshot.Logs)
            {
                gridControlLog.DataSource = CurrentSet.Snapshot.Logs;
            }
            ConciseInvoke.Call(new ConciseInvoke.Procedure(RefreshForLogsChangeCore));
        }
        private void RefreshForLogsChangeCore()
        {
            // After the data refresh the view moves to the last visible row, keeping the newest
            // log entry in view.
            gridControlLog.RefreshDataSource();
            gridViewLog.MoveLastVisible();
        }

        /// <summary>
        /// Fills the end panel title, text and icon from the state, then the latest message,
        /// progress bar and start time, and finally either the live elapsed time with estimate or
        /// the finished run's duration.
        /// </summary>
        public void DisplayAnalyzeProgress()
        {
            // Cleared first, so states not listed below, such as a run in progress, leave the
            // title and text empty.
            lblEndTitle.Text = string.Empty;
            rchEdtEnd.Clear();
            switch (CurrentSet.State)
            {
                case SetState.AIAnalyzed:
                    lblEndTitle.Text = rcAIM.ImpactAnalysisCompleted; 
                    // The outcome comes from the first impact's summary; without one, the title
                    // stays the generic completed text and the body stays empty.
                    if (TCommon.HasElement(CurrentSet.Impacts) &&
                        CurrentSet.Impacts[0].Summary != null)
                    {
                        switch (CurrentSet.Impacts[0].Summary.Outcome())
                        {
                            case ImpactSummaryOutcome.NoImpact:
                                lblEndTitle.Text = rcAIM.ImpactAnalysisCompletedWithNoImpactedSQLFound;
                                rchEdtEnd.Rtf = RTF.WrapInHeader(rcAIM.NoImpactedSQLFoundDuringTheAnalysis);
                                break;
                            case ImpactSummaryOutcome.JustCostOnlyOrInvalid:
                                lblEndTitle.Text = rcAIM.ImpactAnalysisCompletedWithNoValidSQLHavingStructureChange;
                                rchEdtEnd.RtfFormatWithLink(RTF.WrapInHeader(rcAIM.TheImpactAnalysisCouldOnlyFindImpactedSQLThatEitherHaveCostDifferenceOnlyOrBecomeInvalidClick0ToViewSQL),
                                    new RichEditLink(rcAIM.Here, Z_JustCostOnlyOrInvalid));
                                break;
                            case ImpactSummaryOutcome.HasStructureChange:
                                lblEndTitle.Text = rcAIM.ImpactAnalysisCompletedSuccessfully;
                                // AIM931
                                rchEdtEnd.Text = rcAIM.YouCanReferToTheLogForProgressDetails;
                                break;
                            default:
                                break;
                        }
                    }
                    picEdtEnd.Image = rcAIM.qso_completed48;
                    break;
                case SetState.AIErrorAnalyze:
                    lblEndTitle.Text = rcAIM.ErrorOccuredDuringImpactAnalysis;
                    rchEdtEnd.RtfFormatWithLink(RTF.WrapInHeaderBlackBlue(rcAIM.Click0ToViewTheErrorDetails, 0),
                        new RichEditLink(rcAIM.Here, Z_Error));
                    picEdtEnd.Image = rcAIM.qso_error48;
                    break;
                case SetState.AIStoppedAnalyze:
                    lblEndTitle.Text = rcAIM.ImpactAnalysisHasBeenStopped;
                    rchEdtEnd.Text = string.Empty;
                    picEdtEnd.Image = rcAIM.qso_error48;
                    break;
                default:
                    break;
            }

            // AIM253
            rchEdtRollback.Visible = TCommon.HasElement(CurrentSet.Rollbacks);

            if (CurrentSet.Snapshot != null && TCommon.HasElement(CurrentSet.Snapshot.Logs))
            {
                // The label shows the newest log row; Connect rows carry a connection string in
                // MessageHeader that is passed through ReverseConnectionString before display.
                AnalyzeLog last = CurrentSet.Snapshot.Logs[CurrentSet.Snapshot.Logs.Count-1];
                if (last.Type == AnalyzeLogType.Connect)
                {
                    lblLatestMessage.Text = string.Format(rcAIM.lblLatestMessage_Connect, ReverseConnectionString(last.MessageHeader)); // AIM739
                }
                else
                {
                    lblLatestMessage.Text = last.MessageHeader;
                }
            }
            else
            {
                lblLatestMessage.Text = string.Empty;
            }

            if (CurrentSet.Progress != null)
            {
                progressBarControl1.EditValue = CurrentSet.Progress.Percent;
            }
            else
            {
                // Without progress data the bar shows empty.
                progressBarControl1.EditValue = 0;
            }

            if (CurrentSet.LastStart != TOracleCommon.DEFAULT_DATETIME)
            {
                lblStartTime.Text = DisplayFormat.ToDisplay(CurrentSet.LastStart);
            }
            else
            {
                lblStartTime.Text = rcAIM.NotAvailable;
            }

            // While analyzing, elapsed time runs to now so each tick advances it; otherwise it is
            // end minus start, or NotAvailable when either is unset. Example: start 10:00:00 and
            // end 10:12:30 give twelve and a half minutes through ToDisplayHMS.
            if (ConcurrentHit(CurrentSet.ID, Processing.CheckAnalyze))
            {
                EstimateEndTime(); // AIM957

                if (CurrentSet.LastStart != TOracleCommon.DEFAULT_DATETIME)
                {
                    lblElapsedTime.Text = DisplayFormat.ToDisplayHMS(DateTime.Now - CurrentSet.LastStart);
                }
                else
                {
                    lblElapsedTime.Text = string.Empty;
                }
            }
            else
            {
                // The estimate is blanked once the run is no longer analyzing.
                lblEstimateEndTime.Text = string.Empty;
                if (CurrentSet.LastEnd != TOracleCommon.DEFAULT_DATETIME
                    && CurrentSet.LastStart != TOracleCommon.DEFAULT_DATETIME)
                {
                    lblElapsedTime.Text = DisplayFormat.ToDisplayHMS(CurrentSet.LastEnd - CurrentSet.LastStart);
                }
                else
                {
                    lblElapsedTime.Text = rcAIM.NotAvailable;
                }
            }
        }

        /// <summary>
        /// Estimates remaining time by linear extrapolation from the oldest kept sample to now. It
        /// needs a start time and progress, and recomputes only after 10 seconds or a rise of more
        /// than 10 points. In the Pre stage it shows Estimating without moving the last-estimate
        /// marks, so the next tick tries again. With no usable baseline the previous text stays.
        /// </summary>
        private void EstimateEndTime()
        {
            if (CurrentSet.LastStart != TOracleCommon.DEFAULT_DATETIME
                && CurrentSet.Progress != null)
            {
                if (DateTime.Now - lastEstimateTimeAt > estimateTimeFrequency ||
                    CurrentSet.Progress.Percent - lastEstimatePercentAt > estimatePercentFrequnecy)
                {
                    if (CurrentSet.Progress.Stage == "Pre")
                    {
                        lblEstimateEndTime.Text = rcAIM.Estimating;
                    }
                    else
                    {
                        lastEstimatePercentAt = CurrentSet.Progress.Percent;
                        lastEstimateTimeAt = DateTime.Now;

                        int subIdxToFormatpastProgress = -1;

                        // Finds the last index, excluding the newest sample, whose sample is more
                        // than five minutes old and whose percent differs from the current one.
                        for (int listIdx = 0; listIdx < pastProgresses.Count - 1; listIdx++)
                        {
                            if (DateTime.Now - pastProgresses[listIdx].Time > sampleDiscardTimespan && pastProgresses[listIdx].Percent != CurrentSet.Progress.Percent)
                            {
                                subIdxToFormatpastProgress = listIdx;
                            }
                        }

                        // Drops the samples before that index and keeps it as the baseline.
                        // Example: ages 8, 7, 6, 4, 2, 0 minutes give index 2, so the two oldest
                        // go and the six-minute sample remains. Index 0 or -1 removes nothing.
                        if (subIdxToFormatpastProgress - 1 >= 0)
                        {
                            pastProgresses.RemoveRange(0, subIdxToFormatpastProgress); // too old percent values are discarded
                        }

                        // Requiring the percent to exceed the baseline keeps pAmount_done above
                        // zero, so the division below cannot divide by zero or go negative.
                        if (pastProgresses.Count > 0 && CurrentSet.Progress.Percent > pastProgresses[0].Percent)
                        {
                            double pAmount_left = 100 - CurrentSet.Progress.Percent;
                            double pAmount_done = CurrentSet.Progress.Percent - pastProgresses[0].Percent;
                            TimeSpan tAmount_done = DateTime.Now - pastProgresses[0].Time;
                            // Remaining ticks are percent left times ticks per percent done.
                            // Example: baseline 20% six minutes ago, now 50%: 30 points in 360 s
                            // is 12 s per point, and 50 points left gives 600 s. Math.Max keeps
                            // the result at one second or more.
                            double tAmount_left = Math.Max(oneSecond.Ticks, pAmount_left * (tAmount_done.Ticks / pAmount_done));
                            lblEstimateEndTime.Text = DisplayFormat.ToDisplayHMS(TimeSpan.FromTicks((long)tAmount_left));
                        }
                    }
                }
            }
        }

        private void RecordPastProgress(double percent)
        {
            // Adds a sample when the list is empty or the newest one is more than a minute old, so
            // kept samples are at least a minute apart.
            if (pastProgresses.Count == 0 ||
                DateTime.Now - pastProgresses[pastProgresses.Count - 1].Time > samplingFrequency)
            {
                PastProgress pastProgress;
                pastProgress.Time = DateTime.Now;
                pastProgress.Percent = percent;
                pastProgresses.Add(pastProgress);
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms while enabled; it is enabled on Start and disabled on Success or
            // Fail, so the page redraws each second only during a run.
            Endisable();
        }

        #region "gridViewLog"
        /// <summary>
        /// Turns raw cell values into text: Category becomes a phase title, Time uses
        /// DateTime.ToString, and Message shows the header, wrapped in a click hint when the row
        /// has detail. Rows are skipped without a set or value.
        /// </summary>
        private void gridViewLog_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value != null && CurrentSet != null)
            {
                if (e.Column == gridColumnCategory)
                {
                    if (e.Value is AnalyzeLogCategory == true)
                    {
                        AnalyzeLogCategory category = (AnalyzeLogCategory)e.Value;
                        switch (category)
                        {
                            case AnalyzeLogCategory.Environment:
                                e.DisplayText = rcAIM.PreparingEnvironment;
                                break;

                            case AnalyzeLogCategory.Analysis:
                                // The Analysis phase names the compared connection for
                                // DatabaseVersion analyses and the validate-SQL connection for
                                // every other type.
                                string wConnProfile = "";
                                if (CurrentSet.AnalyzeType == AnalyzeType.DatabaseVersion)
                                {
                                    wConnProfile = ReverseConnectionString(CurrentSet.ComparedConnProfile);
                                }
                                else
                                {
                                    wConnProfile = ReverseConnectionString(CurrentSet.ValidateSQLConnProfile);
                                }
                                e.DisplayText = string.Format(rcAIM.gridColumnMessage_Analyzing, wConnProfile);
                                break;

                            case AnalyzeLogCategory.Summary:
                                e.DisplayText = rcAIM.Finalizing;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (e.Column == gridColumnTime)
                {
                    if (e.Value is DateTime)
                    {
                        DateTime dTime = (DateTime)e.Value;
                        e.DisplayText = dTime.ToString();
                    }
                }
                else if (e.Column == gridColumnMessage)
                {
                    // Indexes CurrentSet.Snapshot.Logs with ListSourceRowIndex, which matches
                    // because that list is the grid's data source, bound in RefreshForLogsChange.
                    AnalyzeLog log = CurrentSet.Snapshot.Logs[e.ListSourceRowIndex];
                    if (log != null)
                    {
                        // AIM739
                        string wMessage = log.MessageHeader; 
                        if (log.Type == AnalyzeLogType.Connect)
                        {
                            wMessage = string.Format(rcAIM.gridColumnMessage_Connected, ReverseConnectionString(wMessage));
                        }
                        if (string.IsNullOrEmpty(log.MessageDetail))
                        {
                            e.DisplayText = wMessage;
                        }
                        else
                        {
                            e.DisplayText = string.Format(rcAIM.gridColumnMessage_Click, wMessage); // AIM761
                        }
                    }
                }
            }
        }

        private void gridViewLog_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Supplies the two unbound picture columns with image bytes: the error icon or a
            // transparent GIF for Type, and a status icon by log status with a transparent GIF for
            // other statuses. Only get requests are answered.
            AnalyzeLog wLog = e.Row as AnalyzeLog;
            if (e.IsGetData && wLog != null)
            {
                if (e.Column == gridColumnType)
                {
                    e.Value = (wLog.Type == AnalyzeLogType.Error) ? byteArrayError : TOracleCommonDraw.TransparentGifInByteArray;
                }
                else if (e.Column == gridColumnStatus)
                {
                    switch (wLog.Status)
                    {
                        case AnalyzeLogStatus.Initial:
                            e.Value = TJobStatus_Image.GetStatusImageByteArray(TJobStatus_Image.StatusImageIdx.imgIdxWorking);
                            break;
                        case AnalyzeLogStatus.Done:
                            e.Value = TJobStatus_Image.GetStatusImageByteArray(TJobStatus_Image.StatusImageIdx.imgIdxCompleted);
                            break;
                        case AnalyzeLogStatus.Fail:
                            e.Value = TJobStatus_Image.GetStatusImageByteArray(TJobStatus_Image.StatusImageIdx.imgIdxAborted);
                            break;
                        default:
                            e.Value = TOracleCommonDraw.TransparentGifInByteArray;
                            break;
                    }
                }
            }
        }

        private void gridViewLog_MouseUp(object sender, MouseEventArgs e)
        {
            // A release on a data row's message cell opens the detail popup; group rows have
            // negative handles and are excluded by the handle check.
            GridHitInfo hitInfo = gridViewLog.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hitInfo.InRow && hitInfo.Column == gridColumnMessage && hitInfo.RowHandle > -1)
            {
                PopupMessage(hitInfo.RowHandle);
            }
        }

        void PopupMessage(int rowhandle)
        {
            // Shows nothing for rows without detail. The detail is RTF-escaped before going into
            // the error template, OverrideFont applies the user's grid font, and the popup is
            // anchored to the row's message cell.
            AnalyzeLog analyzeLog = gridViewLog.GetRow(rowhandle) as AnalyzeLog;
            if (analyzeLog != null 
                && string.IsNullOrEmpty(analyzeLog.MessageDetail) == false)
            {
                // AIM770
                richTextBox1.Rtf = OverrideFont(DevExpressRichTextEdit.RtfFormat(RTF.Template_Popup_Error, rcAIM.Error, RTF.RTFEscape(analyzeLog.MessageDetail)));
                devExpressPopupContainerControl1.Show(gridViewLog, rowhandle, gridColumnMessage);
            }
        }
        #endregion

        private void gridViewLog_KeyUp(object sender, KeyEventArgs e)
        {
            // Space with no modifier on a focused data row's message cell opens the same popup,
            // the keyboard counterpart of the mouse release.
            if (e.Modifiers == Keys.None 
                && e.KeyCode == Keys.Space 
                && gridViewLog.FocusedColumn == gridColumnMessage
                && gridViewLog.IsDataRow(gridViewLog.FocusedRowHandle))
            {
                PopupMessage(gridViewLog.FocusedRowHandle);
            }
        }

        private void gridViewLog_MouseMove(object sender, MouseEventArgs e)
        {
            // A hand cursor appears over message cells that have detail, hinting that a click
            // opens it; elsewhere the cursor is reset to the default.
            GridHitInfo hitInfo = gridViewLog.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hitInfo.InRow && hitInfo.Column == gridColumnMessage && hitInfo.RowHandle > -1)
            {
                AnalyzeLog analyzeLog = gridViewLog.GetRow(hitInfo.RowHandle) as AnalyzeLog;
                if (analyzeLog != null)
                {
                    gridViewLog.GridControl.Cursor = string.IsNullOrEmpty(analyzeLog.MessageDetail) ? Cursors.Default : Cursors.Hand;
                }
            }
            else
            {
                gridViewLog.GridControl.Cursor = Cursors.Default;
            }
        }

        void Clear()
        {
            // Resets the page to empty: the grid is unbound, the end text cleared, the estimate
            // marks and samples reset, and the controls redrawn from the current state.
            lblEndTitle.Text = string.Empty;
            rchEdtEnd.Clear();
            gridControlLog.DataSource = null;
            gridControlLog.RefreshDataSource();
            lastEstimatePercentAt = 0;
            lastEstimateTimeAt = default(DateTime);
            pastProgresses.Clear();
            Endisable();
        }

        public override void LoadPageContent()
        {            
            // Reloads only when NeedLoad is set and a set is chosen; the base call runs either
            // way.
            if (NeedLoad && CurrentSet != null)
            {
                Clear();
                LoadContent();
            }

            base.LoadPageContent();
        }
        
        public void LoadContent()
        {
            // Asks the controller synchronously for the set's logs and rollbacks and merges each
            // result with Populate; ongoing false means loading never navigates or resets. A
            // completed set without a chosen impact then loads its summary and takes the first
            // impact.
            Set wSet = CurrentSet.IDCopy(); // copy only ID and Datatypes
            // AIM399: load information for Analyzing
            wSet.Datatypes = new List<Datatype>(new Datatype[] { Datatype.LoadLogs, Datatype.LoadRollbacks });
            List<Set> wResults = ExecuteInController.Invoke(AIMCommand.LoadSet, wSet) as List<Set>;
            if (TCommon.HasElement(wResults))
            {
                foreach (Set aSet in wResults)
                {
                    Populate(aSet, false);
                }
            }

            if (CurrentSet.State == SetState.AIAnalyzed && CurrentImpact == null)
            {
                LoadImpactSummary(CurrentSet);
                if (TCommon.HasElement(CurrentSet.Impacts))
                {
                    CurrentImpact = CurrentSet.Impacts[0];
                }
            }

            Endisable();
        }

        private void btnReanalyze_Click(object sender, EventArgs e)
        {
            // The three flags go unchanged to the base RestartAnalyze.
            RestartAnalyze(CurrentSet, true, true, false); // AIM813
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Abort is sent only if the Abort flag could be added, so clicks while one is pending
            // do nothing; the Success branch of ReturnAnalyze removes the flag again.
            if (ConcurrentAdd(CurrentSet.ID, Processing.Abort))
            {
                //AIM957
                ExecuteInController_Dispatcher(AIMCommand.Abort, CurrentSet.IDCopy());
                Endisable();
            }
        }

        private void rchEdtEnd_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Non-QLink arguments are ignored. The cost-only link filters the detail SQL list to
            // that outcome, hands over the current impact and opens the detail page; the error
            // link shows the stored error in the popup, only when there is one.
            QLinkClickedEventArgs qLinkClickedEventArgs = e as QLinkClickedEventArgs;
            if (qLinkClickedEventArgs != null)
            {
                if (qLinkClickedEventArgs.LinkID == Z_JustCostOnlyOrInvalid)
                {
                    // automatically filtering SQL for JustCostOnlyOrInvalid
                    BaseExecuteUIToUI(UIToUI.ImpactSQLListFilter, AIMControl.ImpactDetail, ImpactSummaryOutcome.JustCostOnlyOrInvalid);
                    BaseExecuteUIToUI(UIToUI.SetImpact, AIMControl.ImpactDetail, CurrentImpact);
                    Navigate(AIMControl.ImpactDetail);
                }
                else if (qLinkClickedEventArgs.LinkID == Z_Error && string.IsNullOrEmpty(CurrentSet.ErrorMessage) == false)
                {
                    // AIM770:
                    richTextBox1.Rtf = OverrideFont(DevExpressRichTextEdit.RtfFormat(RTF.Template_Popup_Error, rcAIM.Error, RTF.RTFEscape(CurrentSet.ErrorMessage)));
                    // AIM907
                    devExpressPopupContainerControl1.EditorParent = pnlEnd;
                    devExpressPopupContainerControl1.Show(pnlEnd.PointToClient(Control.MousePosition));
                }
            }
        }

        // AIM253
        private void rchEdtRollback_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Any click in the rollback text lands here. It lists each profile's connection, asks
            // for confirmation, and requires no progress flag hit and all profiles valid before
            // running the rollback synchronously.
            if (TCommon.HasElement(CurrentSet.Rollbacks))
            {
                string totals = "";
                List<string> profiles = new List<string>();
                foreach (RollbackProfile profile in CurrentSet.Rollbacks)
                {
                    totals += string.Format("{0}\n", ReverseConnectionString(profile.ConnectionProfile));
                    profiles.Add(profile.ConnectionProfile);
                }
                // Checks run in order and short-circuit: answering No skips the progress and
                // connection checks entirely.
                if (ShowMessage.Confirmation(string.Format(rcAIM.rchEdtRollback_LinkClick_Msg, totals), rcAIM.rchEdtRollback_LinkClick_Question, "", MessageBoxButtons.YesNo)
                    == System.Windows.Forms.DialogResult.Yes
                    && ConcurrentNoHit_ShowError(CurrentSet.ID, Processing.CheckProgress)
                    && TConnectionManager.IsConnectionProfileValid(profiles.ToArray(), TBaseCommon.ProductModule.None) == 0) // AIM926 acquire and release in Controller.
                {
                    Cursor = Cursors.WaitCursor;
                    List<Set> results = ExecuteInController.Invoke(AIMCommand.Rollback, CurrentSet.IDCopy()) as List<Set>;
                    // Rollbacks are cleared before the results are read; a result still carrying
                    // rollbacks holds the failed items, whose scripts and errors are joined into
                    // one message. Rollbacks left non-null therefore mean something failed, and
                    // the link stays visible.
                    CurrentSet.Rollbacks = null;
                    string totalError = "";
                    if (TCommon.HasElement(results))
                    {
                        foreach (Set aSet in results)
                        {
                            if (aSet.Rollbacks != null)
                            {
                                CurrentSet.Rollbacks = aSet.Rollbacks;
                                foreach (RollbackProfile profile in aSet.Rollbacks)
                                {
                                    foreach (RollbackData data in profile.Items)
                                    {
                                        totalError += data.Script + System.Environment.NewLine + System.Environment.NewLine + data.Error
                                            + System.Environment.NewLine + System.Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                    if (CurrentSet.Rollbacks != null)
                    {
                        string caption = rcAIM.UnableToRollback;
                        ShowMessage.Error(totalError, caption, MessageBoxButtons.OK);
                    }
                    // Endisable hides the rollback link once no rollbacks remain.
                    Cursor = Cursors.Default;
                    Endisable();
                }
            }
        }

        #region Collect custom usage statistics
        private void Collect_UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size()
        {
            // Each Collect_ method reads one metric dictionary from AIMCustomUsageStatistics and
            // sends it under the AnalyzeImpact feature with its own event name. The explicit cast
            // throws InvalidCastException if the helper returns another type.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact SQL Workload Size", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact SELECT Statements Percentage", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Analyze_Type()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Analyze_Type());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Analyze Type", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed()
        {
            // Sent only when a ParametersChanges analysis is started through Action.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Number of parameters changed", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created()
        {
            // Sent only when an Indexing analysis is started through Action.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Number of indexes created", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary()
        {
            // This and the result metrics below are sent only after a successful run of the set on
            // screen.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Impact Analysis Result Summary", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Improvement on Buffer Gets", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Improvement on Cost", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Improvement on CPU", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Improvement on Elapsed Time", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found()
        {
            // Sent only after a DatabaseVersion analysis succeeds.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Number of different database parameters found", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used()
        {
            // Sent only after an Indexing analysis succeeds.
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Created Index Used", feature);
        }

        private void Collect_UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL()
        {
            Dictionary<string, string> feature =
                ((Dictionary<System.String, System.String>)AIMCustomUsageStatistics
                .UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL());

            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Custom AnalyzeImpact Percentage of Affected SQL", feature);
        }
        #endregion

        static string OverrideFont(string aRTF)
        {
            // Swaps the template's Tahoma font name and \fs17 size for the user's grid font. RTF
            // counts size in half-points, so a 9-point font becomes \fs18. Without a custom font
            // the text is returned unchanged.
            string replaced = aRTF;
            Font font = CustomFontUtil.GetFont(CustomFontUserType.DataGrid);
            if (font != null)
            {
                replaced = replaced.Replace("Tahoma", font.Name).Replace("\\fs17", string.Format("\\fs{0}", (int)(font.Size * 2)));
            }
            return replaced;
        }
        private void gridViewLog_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The grid function items are rebuilt every time, then the menu opens at the mouse
            // position.
            TCommonPopupActions.GridView.CreateGridFunctionsItems(gridViewLog, popGrid);
            popGrid.ShowPopup(barManager1, System.Windows.Forms.Control.MousePosition);
        }
    }
}
