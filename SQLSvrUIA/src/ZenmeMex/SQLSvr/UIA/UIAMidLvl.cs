/*
 * Holds the workload Set that all mid-level controls share through a static field and announces
 * changes through static OnSetChanging and OnSetChanged events. Assigning CurrentSet raises
 * OnSetChanging, stores the value, and fills it from the controller with LoadCurrentSet when it is
 * not null. It then raises OnSetChanged and strips the old Set's loaded data. Helpers compare Sets
 * by ID, send navigation and enable requests to the main control, and pass pause and DDL commands
 * to the controller. Two static helpers classify messages for the destination-exists check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
	//Implement and Encapsulate basic Utils for Mid level
	public partial class UIAMidLvl :
		CommonMidLvl<ucUIABaseUI, UIAControl, UIACommand, UIToUI, Processing>
	{
		/// <summary>
		/// Returned by GetConcurrentRunningMessage as the text shown when another process already
		/// holds this workload.
		/// </summary>
		private const string Z_AnotherProcessIsRunningInThisTuningSetTryAgainWh = "Another process is running in this SQL Workload. Try again when the other process is finished.";		

		private static Set FCurrentSet;

		#region Protected Static Events

		protected static event CurrentSetChangeEventHandler OnSetChanged;
		protected static event CurrentSetChangeEventHandler OnSetChanging;

		#endregion Static Events

		#region Constructor

		public UIAMidLvl()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Protected Properties

		protected virtual Set CurrentSet
		{
			get
			{
				return FCurrentSet;
			}
			set
			{
				// Reassigning the same Set does nothing: no events, no reload and no clearing.
				if (FCurrentSet != value)
				{
					Set aOldSet = FCurrentSet;
					// Handlers run before the switch, while CurrentSet still returns the old Set.
					if (OnSetChanging != null)
						OnSetChanging(this, new CurrentSetChangeEventArgs(aOldSet, value));

					FCurrentSet = value;
					// The field must be stored first because LoadCurrentSet reads and fills
					// CurrentSet; a null assignment skips loading.
					if (FCurrentSet != null)
						LoadCurrentSet();

					if (OnSetChanged != null)
					{
						OnSetChanged(this, new CurrentSetChangeEventArgs(aOldSet, value));
					}
                    // After listeners have handled the switch, the old Set drops its goal,
                    // options, schedule, SQLs, gens, progress and persisted gen lists, so it no
                    // longer carries loaded data once it stops being current.
                    if (aOldSet != null)
                    {
		                aOldSet.Goal = ZenmeMex.SQLWorkload.Goal.Time;
						aOldSet.AdvancedOption = null;
                        aOldSet.Schedule = null;
                        aOldSet.StopCondition = null;
                        aOldSet.CollectCriteria = null;
                        aOldSet.SQLs = null;
                        aOldSet.Gens = null;
                        aOldSet.Progress = null;
                        aOldSet.UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;

                        if (aOldSet.UIPersist != null && aOldSet.UIPersist.GenPageCurrentGen != null)
                        {
                            aOldSet.UIPersist.GenPageCurrentGen.Indexes = null;
                            aOldSet.UIPersist.GenPageCurrentGen.SQLs = null;
                        }
                    }
				}
			}
		}

		#endregion Protected Properties

        #region CurrentSet Helper

        protected bool IsCurrent(Set aSet)
        {
            // Compares by ID, so another object for the same workload still counts as current;
            // false when either is null.
            if (CurrentSet != null && aSet != null && CurrentSet.ID == aSet.ID)
                return true;
            return false;
        }

        protected bool IsCurrentSetID(String aSetID)
        {
            if (CurrentSet != null && CurrentSet.ID == aSetID)
                return true;
            return false;
        }

        #endregion CurrentSet Helper

        protected void Navigate(Object argument)
		{
			BaseExecuteUIToUI(UIToUI.ShowUI, UIAControl.MainMid, argument);
		}

		protected void CurrentPageEndisable()
		{
			BaseExecuteUIToUI(UIToUI.CurrentPageEndisable, UIAControl.MainMid, null);
		}

		protected void DispatchPause(object arg)
		{
			Set aSet = arg as Set;
			// The pause command is dispatched only when ConcurrentAdd registers a Pause for this
			// Set's ID; Endisable runs in both cases.
			if (ConcurrentAdd(aSet.ID, Processing.Pause))
				ExecuteInController_Dispatcher(UIACommand.Pause, aSet.IDCopy());
			Endisable();
		}

		protected String GetDDL(String cp, ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc)
		{
			// Works on the object returned by IDCopy rather than on CurrentSet. Profile, database
			// and scan criteria come from the arguments, and a reply that is not a string yields
			// null.
			Set workLoad = CurrentSet.IDCopy();
			workLoad.ConnectionProfile = cp;
			workLoad.Database = sc.DBName;
			workLoad.ScanCriteria = sc;

            String mydll = ExecuteInController.Invoke(UIACommand.GetDDL, workLoad) as String;
			return mydll;
		}

		/// <summary>
		/// Load connection profile and databases those will enabled for this Workload.
		/// </summary>
		private void LoadCurrentSet()
		{
			Set predicate = CurrentSet.IDCopy();
			predicate.Datatypes = new List<Datatype>
				(new Datatype[]{					
					Datatype.UpdateRecentSortingDate
					, Datatype.CollectCriteria
					, Datatype.Schedule});
            List<Set> SetList = ExecuteInController.Invoke(UIACommand.LoadSet, predicate) as List<Set>;
			if (SetList != null)
			{
				// Merges each returned Set into CurrentSet field by field, copying only values
				// that are set (not Empty, null or DEFAULT_NUMBER), so absent data never erases
				// what is there; when several Sets come back, later ones win.
				foreach (Set aLoadedWorkload in SetList)
				{
					if(aLoadedWorkload.State != SetState.Empty)
						CurrentSet.State = aLoadedWorkload.State;
					if(aLoadedWorkload.RunMode != RunMode.Empty)
						CurrentSet.RunMode = aLoadedWorkload.RunMode;
					if(aLoadedWorkload.ConnectionProfile != null)
						CurrentSet.ConnectionProfile = aLoadedWorkload.ConnectionProfile;
					if(aLoadedWorkload.Database != null)
						CurrentSet.Database = aLoadedWorkload.Database;
					if(aLoadedWorkload.ParsingUser != null)
						CurrentSet.ParsingUser = aLoadedWorkload.ParsingUser;
					if(aLoadedWorkload.SourceConnectionProfile != null)
						CurrentSet.SourceConnectionProfile = aLoadedWorkload.SourceConnectionProfile;
					if(aLoadedWorkload.SourceDatabase != null)
						CurrentSet.SourceDatabase = aLoadedWorkload.SourceDatabase;
					if (aLoadedWorkload.SourceParsingUser != null)
						CurrentSet.SourceParsingUser = aLoadedWorkload.SourceParsingUser;
					if (aLoadedWorkload.CollectCriteria != null)
						CurrentSet.CollectCriteria = aLoadedWorkload.CollectCriteria;
					if (aLoadedWorkload.Schedule != null)
						CurrentSet.Schedule = aLoadedWorkload.Schedule;
					if (aLoadedWorkload.HasError())
						CurrentSet.ErrorMessage = aLoadedWorkload.ErrorMessage;
					if (aLoadedWorkload.SearchTime != null)
						CurrentSet.SearchTime = aLoadedWorkload.SearchTime;
					if (aLoadedWorkload.UpdatedPlanSQLID !=
					    TSqlsvrCommon.DEFAULT_NUMBER)
						CurrentSet.UpdatedPlanSQLID = aLoadedWorkload.UpdatedPlanSQLID;
				}
			}

			// Without its own source profile, the source falls back to the destination profile and
			// parsing user; SourceDatabase is left unchanged.
			if (string.IsNullOrEmpty(CurrentSet.SourceConnectionProfile))
			{
				CurrentSet.SourceConnectionProfile = CurrentSet.ConnectionProfile;
				CurrentSet.SourceParsingUser = CurrentSet.ParsingUser;
			}
		}

		public static bool MustDestinationExists(object o)
		{
			// Returns false only for the listed UIToUI and ControllerAction values; any other
			// value or type, such as UIToUI.ShowUI or a string, returns true.
			if (o is UIToUI)
			{
				switch ((UIToUI)o)
				{
					case UIToUI.RefreshLatestGen:
					case UIToUI.EnDisable:
					case UIToUI.MarkViewedGen:
					case UIToUI.ReturnGens:
					case UIToUI.GenDetailPurged:
						return false;
				}
			}
			else if (o is ControllerAction)
			{
				switch ((ControllerAction)o)
				{
					case ControllerAction.UpdateSetName:
					case ControllerAction.UpdateSetState:
					case ControllerAction.UpdateSetRunMode:
					case ControllerAction.UpdateConnectionProfile:
					case ControllerAction.UpdateSQLCounters:
					case ControllerAction.UpdateSearchTime:
					case ControllerAction.UpdateSetID:
					case ControllerAction.UpdateErrorMessage:
						return false;
				}
			}
			return true;
		}

		public static UIToUI GetEnsureDestinationExistsEnum(UIAControl aUIAControl)
		{
			// Maps the four controls that have an ensure-exists message; any other control gets
			// UIToUI.None.
			switch (aUIAControl)
			{
				case UIAControl.CollectCriteria:
					return UIToUI.EnsureCollectCriteriaMidUIExists;
				case UIAControl.Collect:
					return UIToUI.EnsureCollectMidUIExists;
				case UIAControl.Process:
					return UIToUI.EnsureAdviseMidUIExists;
				case UIAControl.GenDetail:
					return UIToUI.EnsureGenDetailMidUIExists;
				default:
					return UIToUI.None;
			}
		}

		protected override String GetConcurrentRunningMessage()
		{
			return Z_AnotherProcessIsRunningInThisTuningSetTryAgainWh;
		}
	}
}
