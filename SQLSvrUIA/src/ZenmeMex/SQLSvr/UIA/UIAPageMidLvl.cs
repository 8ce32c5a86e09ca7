/*
 * Base for workload pages: it tracks whether a page must reload and writes status-bar text and
 * progress only for the current page and Set. It also maps a Set's state into a StateCase. Each
 * instance subscribes to the static OnSetChanged event, so a Set switch marks every live page for
 * reload and calls its CurrentSetChanged hook, and Dispose removes the subscription. DecideState
 * combines the stored state and run mode with the pause and advise entries registered for the
 * current Set. CheckOtherActiveSet reports an index search already running or scheduled for
 * another Set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
	public class UIAPageMidLvl : UIAMidLvl
	{

		private const string Z_ConfictWithSchedule = "An index search for SQL workload '{0}' is currently scheduled. You can run or schedule only one index search at a time.";
		private string Z_ConfictWithRuning = "An index search for SQL workload '{0}' is currently running. You can run or schedule only one index search at a time.";
		/// <summary>
		/// Starts true so a new page loads on first display. It is set again by any Set change or
		/// InvalidateContent and is cleared only by the base LoadPageContent.
		/// </summary>
		private bool FNeedLoad = true;

		#region Public Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NeedLoad
		{
			get
			{
				return FNeedLoad;
			}
		}

		#endregion Public Properties

		#region Constructor
		public UIAPageMidLvl()
		{
			InitializeComponent();
			// Handler on a static event: this instance stays referenced by it until Dispose
			// detaches the handler.
			OnSetChanged += new CurrentSetChangeEventHandler(SetChanged);
		}

		private void SetChanged(object sender, CurrentSetChangeEventArgs e)
		{
			FNeedLoad = true;
			CurrentSetChanged(e);
		}

		#endregion Constructor

		#region Protected Methods

		public void InvalidateContent()
		{
			FNeedLoad = true;
		}

		public virtual void LoadPageContent()
		{
			// Overrides that skip this base call leave NeedLoad true.
			FNeedLoad = false;
		}

		protected bool IsCurrentPage()
		{
			// HasBaseUI is checked first, so the request, whose reply is cast to bool, is sent
			// only when a base UI exists.
			return HasBaseUI() &&
			       (bool) BaseExecuteUIToUI(UIToUI.IsCurrentPage, UIAControl.MainMid, this);
		}

		public void RefreshCountText()
		{
			// Unlike the improvement and summary texts, the count is written only while this page
			// is current.
			if (IsCurrentPage())
				if (HasBaseUI())
					BaseUI.SetDisplayText(TStatusBarID.First, CountText());
		}

		public void RefreshResultImprovementText()
		{
			if (HasBaseUI())
				BaseUI.SetDisplayText(TStatusBarID.First, PrimaryGoalImprovementText());
		}

		public void RefreshResultSummaryText()
		{
			if (HasBaseUI())
				BaseUI.SetDisplayText(TStatusBarID.Second, ResultSummaryText());
		}

		protected void SetStatusText(TStatusBarID id, Set aSet, string s)
		{
			// The three checks keep a background Set or a hidden page from overwriting the visible
			// status bar.
			if (IsCurrent(aSet) &&
			    IsCurrentPage() &&
			    HasBaseUI())
				BaseUI.SetDisplayText(id, s);
		}

		protected void ClearStatusBar()
		{
			if (HasBaseUI())
			{
				BaseUI.SetDisplayText(TStatusBarID.First, "");
				BaseUI.SetDisplayText(TStatusBarID.Second, "");
				BaseUI.SetDisplayText(TStatusBarID.Third, "");

				BaseUI.SetProgressbarVisible(false);
			}
		}

		protected void RefreshProgressBar(Set aSet)
		{
			if (IsCurrent(aSet) &&
			    HasBaseUI())
			{
				// CurrentSet.ID equals aSet.ID here because IsCurrent passed; the bar shows only
				// while a CheckProgress entry is registered for it.
				bool hit = ConcurrentHit(CurrentSet.ID, Processing.CheckProgress);
				BaseUI.SetProgressbarVisible(hit);
			}
		}

		protected virtual string CountText()
		{
			return "";
		}

		protected virtual string PrimaryGoalImprovementText()
		{
			return "";
		}

		protected virtual string ResultSummaryText()
		{
			return "";
		}

		protected void SaveCollectCriteria(Set aSet, SetState aState)
		{
			if (CurrentSet != null && aSet != null)
			{
				// CurrentSet takes the new criteria and connection fields at once so the page
				// shows them without a reload; aSet, carrying the given state, is then sent with
				// ModifyCollectCriteria.
				aSet.State = aState;
				CurrentSet.CollectCriteria = aSet.CollectCriteria;
				CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
				CurrentSet.Database = aSet.Database;
				CurrentSet.ParsingUser = aSet.ParsingUser;
				CurrentSet.SourceConnectionProfile = aSet.SourceConnectionProfile;
				CurrentSet.SourceDatabase = aSet.SourceDatabase;
				CurrentSet.SourceParsingUser = aSet.SourceParsingUser;
				ExecuteInController.Invoke(UIACommand.ModifyCollectCriteria, aSet);
			}
		}

		protected void OpenSQLProfilerObj(Set aSet, SetState aState)
		{
			if (CurrentSet != null && aSet != null)
			{
				// Stamps the state like SaveCollectCriteria, but goes through
				// ExecuteInController_Dispatcher and copies nothing into CurrentSet.
				aSet.State = aState;
				ExecuteInController_Dispatcher(UIACommand.OpenSQLProfilerTraceObj, aSet);
			}
		}

		protected static void RefillCombo<T>(RepositoryItemComboBox cbe, List<T> ls, bool canAny, bool canDefault)
		{
			// Placeholders come first: with both flags true and two items in ls, the list reads
			// <All>, <Default>, then the two items, so item indexes shift by the number of
			// placeholders.
			cbe.Items.Clear();
			if (canAny)
				cbe.Items.Add("<All>");
			if (canDefault)
				cbe.Items.Add("<Default>");
			cbe.Items.AddRange(ls);
		}

		protected void ResetCollect(Object arg)
		{
			BaseExecuteUIToUI(UIToUI.ResetCollect, UIAControl.Collect, arg);
		}

		protected void ResetResult(Object arg)
		{
			// Sent to the Collect control, the same destination as ResetCollect.
			BaseExecuteUIToUI(UIToUI.ResetResult, UIAControl.Collect, arg);
		}

		protected virtual void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
		{ }

		/// <summary>
		/// Get a state argument.
		/// Authourative gateway to decide the state in all Sets' life circle.
		/// </summary>
		protected StateCase DecideState(SetState state, RunMode runMode, bool HasSchedule, bool HasError)
		{
			// With no current Set the result is None whatever the arguments; the pause and advise
			// flags are always read for CurrentSet, not for the state passed in.
			if (CurrentSet != null)
			{
				bool pauseHit = ConcurrentHit(CurrentSet.ID, Processing.CheckPause);
				bool adviseHit = ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise);
				
				// Here are the reasons to avoid using state as RunMode:
				// 1) RunMode is the end use concept when they operate a Set.
				// 2) Not all UIAction can be described with RunMode as argument.
				// 3) State can be the fundamental / bottom line to implement RunMode.

				if (state == SetState.SCAbortedSQL)
					return StateCase.AbortedMustReset;

				// Within each branch the order is pause, then advise, then error, then schedule;
				// SCAbortedSQL has already returned AbortedMustReset before any run mode is
				// checked.
				if (runMode == RunMode.Stopped)
				{
					//Action : Pause, Reset, File Input
					switch (state)
					{
						case SetState.SCFillingSQL:
						case SetState.SCAllFilled:
						case SetState.SCFillingPlan:
						case SetState.SCPausedPlan:
						case SetState.TLPausedTable:
						case SetState.ICPausedIndexCandidates:
						case SetState.GAPausedIndexes:
							if (pauseHit)
								return StateCase.Ending;
							if (adviseHit)
								return StateCase.BeginningOrEnding;
							if (HasError)
								return StateCase.Error;
							// Example: Stopped, SCFillingPlan, no concurrent hits, no error, and a
							// schedule that UIAUtil.ScheduleEnded reports as ended gives
							// EndBySchedule; a schedule that has not ended gives
							// StoppedCanSchedule.
							if (HasSchedule)
							{
								if (UIAUtil.ScheduleEnded(CurrentSet))
									return StateCase.EndBySchedule;
								return StateCase.StoppedCanSchedule;
							}
							return StateCase.StoppedCanStart;
					}
				}
				else if (runMode == RunMode.Started)
				{
					//Action : Cancel
					switch (state)
					{
                        case SetState.SCFillingSQL:
						case SetState.SCAllFilled:  //Not process
						case SetState.SCFillingPlan:

                        case SetState.TLAllFilled:
                        case SetState.TLFillingTable:

						case SetState.ICAllFilled:  //Not process
                        case SetState.ICFillingIndexCandidates:

                        case SetState.GAFillingIndexes:
							if (pauseHit)
								return StateCase.Ending;
							// While started, an advise hit gives StartRunning; with no hit and no
							// error the result falls back to StoppedCanStart.
							if (adviseHit)
								return StateCase.StartRunning;
							if (HasError)
								return StateCase.Error;
							return StateCase.StoppedCanStart;
					}
				}
                else if (runMode == RunMode.Scheduled)
                {
                    //Action : Reset
                    switch (state)
                    {
                        case SetState.SCFillingSQL:
                        case SetState.SCFillingPlan://Wait till it ready

                        case SetState.TLAllFilled:
                        case SetState.TLFillingTable:

                        case SetState.ICAllFilled:
                        case SetState.ICFillingIndexCandidates:

                        case SetState.GAFillingIndexes:
                            // Actively filling states map to ScheduleRunning and the waiting or
                            // error-still-scheduling states below map to ScheduleSleeping. An
                            // advise hit gives the same case as no hit, so only pause and error
                            // change the result.
                            if (pauseHit)
                                return StateCase.Ending;
                            if (adviseHit)
                                return StateCase.ScheduleRunning;
							if (HasError)
								return StateCase.ErrorStillScheduling;
                            return StateCase.ScheduleRunning;

                        case SetState.SCAllFilled:// Waiting other to be ready doesn't count "successfully scheduled"
                        case SetState.SCScheduled:
                        case SetState.SCErrorFillingPlanStillScheduling:

                        case SetState.TLErrorFillingTableStillScheduling:

                        case SetState.ICErrorFillingIndexCandidatesStillScheduling:

                        case SetState.GAErrorFillingIndexesStillScheduling:
                            if (pauseHit)
                                return StateCase.Ending;
							if (adviseHit)
                                return StateCase.ScheduleSleeping;
							if (HasError)
								return StateCase.ErrorStillScheduling;
                            return StateCase.ScheduleSleeping;
                    }
                }
				// States not listed for the run mode, and any other run mode, use these rules;
				// here a schedule gives StoppedCanSchedule without the ScheduleEnded check.
				if (pauseHit)
					return StateCase.Ending;
				if (adviseHit)
					return StateCase.BeginningOrEnding;
				if (HasError)
					return StateCase.Error;
				if (HasSchedule)
					return StateCase.StoppedCanSchedule;
				return StateCase.StoppedCanStart;
			}
			return StateCase.None;
		}

		/// <summary>
		/// To see if this UISet is executing some Run function
		/// </summary>
		protected Set CheckOtherActiveSet( string currID )
		{
			// Asks the Desc control for an active Set other than currID; a null reply means no
			// conflict and no message.
			Set s = BaseExecuteUIToUI(UIToUI.CheckIfAnyOtherActiveSession, UIAControl.Desc, currID) as Set;
			if (s != null)
			{
				String content = String.Empty;
				// The text depends on whether the conflicting Set is scheduled or running, and the
				// Set is still returned after the error box so the caller can tell a conflict
				// occurred.
				if (s.RunMode == RunMode.Scheduled)
				{
					content = String.Format(Z_ConfictWithSchedule, s.Name);
				}
				else
				{
					content = String.Format(Z_ConfictWithRuning, s.Name);
				}
				
				ShowMessage.Error(
					content,
					"Index Search Conflict",
					MessageBoxButtons.OK);
			}
			return s;
		}

		#endregion Protected Methods

		#region Component Designer generated code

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

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate for the same instance and method equals the subscribed one, so
				// this removes it; without it the static event would keep calling SetChanged on
				// disposed pages.
				OnSetChanged -= new CurrentSetChangeEventHandler(SetChanged);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	}
}
