/*
 * Base control for these views. It keeps one current Set in a static field, so every instance and
 * subclass shares it. Changing that set fires OnSetChanging, stores the new set, merges extra
 * details for it from the controller, fires OnSetChanged, and finally strips the old set's loaded
 * data. It also offers helpers that route UI messages and controller commands for the current set.
 * Two static helpers classify messages: one says which messages need their destination control to
 * exist, and one maps a control to the message that ensures it exists.
 */
using System;
using System.Collections.Generic;

using Torritix.Tuning.SQLSvr.UIA;
using Torritix.Tuning.SQLSvr.ConnectionPool;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.SQLWorkload.Common;
using Torritix.Tuning.SQLSvr.Domain;
using Torritix.Tuning.SQLSvr.Domain.VICEntities;
using Torritix.Tuning.SQLSvr.Business.VisualTuning.VIC.Data.XMLLogReader;

using Torritix.Tuning.Common.Domain;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.MessageBox;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    #region UIAMidLvl:
	public class UIAMidLvl : CommonMidLvl<ucUIABaseUI, UIAControl, UIACommand, UIToUI, Processing>
    {
        /// <summary>
        /// Text returned by GetConcurrentRunningMessage when the base class finds another process
        /// already registered for this set.
        /// </summary>
        private const string Z_AnotherProcessIsRunningInThisTuningSetTryAgainWh = "Another process is running in this SQL Workload. Try again when the other process is finished.";

        /// <summary>
        /// Static, so a handler added by any instance hears every set change made through any
        /// instance; subscribers must remove themselves or the event keeps them reachable.
        /// </summary>
        protected static event CurrentSetChangeEventHandler OnSetChanged;
        protected static event CurrentSetChangeEventHandler OnSetChanging;

        /// <summary>
        /// Single current set shared by all instances; read and written only through CurrentSet.
        /// </summary>
        private static Set FCurrentSet;

        #region UIAMidLvl:
		public UIAMidLvl()
        {
           InitializeComponent();
        }
        #endregion

        #region CurrentSet:
		/// <summary>
		/// The setter's order matters. OnSetChanging handlers still see the old set through
		/// CurrentSet, and OnSetChanged handlers see the new set after its details are merged. The
		/// old set is stripped last, so both events can still read its data. Setting null fires
		/// both events and clears the old set but loads nothing.
		/// </summary>
		protected virtual Set CurrentSet
        {
            get { return FCurrentSet; }
            set { 
                    // Assigning the same set again does nothing: no events, no load, no cleanup.
                    if (FCurrentSet != value)
                    {
                        //Change old
                        Set oldSet = FCurrentSet;

                        //Firing Event: Set Changing
                        if (OnSetChanging != null) { 
                            // FCurrentSet is not yet updated here, so handlers reading CurrentSet
                            // get oldSet.
                            OnSetChanging(this, new CurrentSetChangeEventArgs(oldSet, value)); 
                        }

                        //Update our copy
                        FCurrentSet = value;

                        //Do load
                        if (FCurrentSet != null)   { LoadCurrentSet(); }

                        //Firing Event: Set Changed
                        if (OnSetChanged != null) {
                            // Runs after LoadCurrentSet, so state, profiles, criteria and schedule
                            // are already merged into the new set.
                            OnSetChanged(this, new CurrentSetChangeEventArgs(oldSet, value));
                        }

                        //Cleanup old
                        if (oldSet != null){
                            // Only loaded content is dropped; the old set's ID and other
                            // identifying fields stay, so it can still be compared with IsCurrent.
                            oldSet.Goal= Goal.Unknown;
                            oldSet.AdvancedOption   = null;
                            oldSet.Schedule         = null;
                            oldSet.StopCondition    = null;
							oldSet.CollectCriteria  = null;
                            oldSet.SQLs             = null;
                            oldSet.Gens             = null;   
                            oldSet.Progress         = null;
                            oldSet.UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;

                            // UIPersist and its GenPageCurrentGen may be null, so both are checked
                            // before their lists are cleared.
                            if (oldSet.UIPersist!=null && oldSet.UIPersist.GenPageCurrentGen!=null )
                            {
                                oldSet.UIPersist.GenPageCurrentGen.Indexes = null;
                                oldSet.UIPersist.GenPageCurrentGen.SQLs    = null;
                            }
                        }

                        
                    }
                  }
        }      
        #endregion

        #region IsCurrent:
		/// <summary>
		/// Compares by ID, not by reference, so a separate copy of the current set counts as
		/// current. It returns false when either side is null.
		/// </summary>
		protected bool IsCurrent(Set aSet)
        {
            return ((this.CurrentSet != null) && (aSet != null) && ((this.CurrentSet.ID == aSet.ID)));
        }
        #endregion

        #region IsCurrentSetID:
		protected bool IsCurrentSetID(string aSetID)
        {
            return ((this.CurrentSet != null) && (this.CurrentSet.ID == aSetID));
        }
        #endregion

        #region Navigate:
		protected void Navigate(object argument)
        {
            // Navigation requests always go to the MainMid control, which receives the argument
            // unchanged.
            BaseExecuteUIToUI(UIToUI.ShowUI, UIAControl.MainMid, argument);
        }
        #endregion

        #region CurrentPageEndisable:
		protected void CurrentPageEndisable()
        {
            BaseExecuteUIToUI(UIToUI.CurrentPageEndisable, UIAControl.MainMid, null);
        }
        #endregion

        #region DispatchPause:
		/// <summary>
		/// arg must be a non-null Set, otherwise aSet.ID throws. The Pause command is sent only
		/// when ConcurrentAdd accepts the pause for this set's ID. Endisable runs in both cases so
		/// control states refresh.
		/// </summary>
		protected void DispatchPause(object arg)
        {
            Set aSet = arg as Set;

            if (ConcurrentAdd(aSet.ID, Processing.Pause))
            {
                // The dispatcher receives an ID copy, not the caller's Set instance.
                ExecuteInController_Dispatcher(UIACommand.Pause, aSet.IDCopy());
            }
            Endisable();
            
        }
        #endregion 

        #region GetDDL:
		/// <summary>
		/// Needs a non-null CurrentSet. It builds the request from an ID copy of the current set,
		/// with the given profile, the criteria's database and the criteria themselves. It returns
		/// null if the controller's result is not a string.
		/// </summary>
		protected string GetDDL(string cp, ScanCriteria sc)
        {
            Set aparam = this.CurrentSet.IDCopy();
            aparam.ConnectionProfile = cp;
            aparam.Database  = sc.DBName;
            aparam.ScanCriteria = sc;
            string ddl = this.ExecuteInController(UIACommand.GetDDL, aparam) as string;
            return ddl;
        }
        #endregion

        #region LoadCurrentSet:
        /// <summary>
        /// Asks the controller for only the three datatypes below, then merges each returned set
        /// into CurrentSet. A field is copied only when it carries a real value (not Unknown, null
        /// or DEFAULT_NUMBER), so empty answers never erase what is already there. With several
        /// returned sets, later ones win. A null result merges nothing.
        /// </summary>
        private void LoadCurrentSet()
        {
            Set par = this.CurrentSet.IDCopy();
            par.Datatypes = new List<Datatype>(new Datatype[] { Datatype.UpdateRecentSortingDate, Datatype.CollectCriteria, Datatype.Schedule });

            List<Set> sets = this.ExecuteInController(UIACommand.LoadSet, par) as List<Set>;
            if (sets != null)
            {
                foreach (Set set in sets)
                {
                    if (set.State != SetState.UnKnown)
                        this.CurrentSet.State = set.State;
                    if (set.RunMode != RunMode.Unknown)
                        this.CurrentSet.RunMode = set.RunMode;
                    if (set.ConnectionProfile != null)
                        this.CurrentSet.ConnectionProfile = set.ConnectionProfile;
                    if (set.Database != null)
                        this.CurrentSet.Database = set.Database;
                    if (set.ParsingUser != null)
                        this.CurrentSet.ParsingUser = set.ParsingUser;
                    if (set.SourceConnectionProfile != null)
                        this.CurrentSet.SourceConnectionProfile = set.SourceConnectionProfile;
                    if (set.SourceDatabase != null)
                        this.CurrentSet.SourceDatabase = set.SourceDatabase;
                    if (set.SourceParsingUser != null)
                        this.CurrentSet.SourceParsingUser = set.SourceParsingUser;
                    if (set.CollectCriteria != null)
                        this.CurrentSet.CollectCriteria = set.CollectCriteria;
                    if (set.Schedule != null)
                        this.CurrentSet.Schedule = set.Schedule;
                    // The error message is copied only when the loaded set reports an error, so a
                    // stale message on CurrentSet is not cleared here.
                    if (set.HasError())
                        this.CurrentSet.ErrorMessage = set.ErrorMessage;

                    if (set.SearchTime != null)
                        this.CurrentSet.SearchTime = set.SearchTime;
                    if (set.UpdatedPlanSQLID != TSqlsvrCommon.DEFAULT_NUMBER)
                        this.CurrentSet.UpdatedPlanSQLID = set.UpdatedPlanSQLID;

                }
            }

            // With no source profile, the source side mirrors the destination. For example,
            // ConnectionProfile "P1" and ParsingUser "u1" with an empty source profile give
            // SourceConnectionProfile "P1" and SourceParsingUser "u1". SourceDatabase is not
            // copied.
            if (string.IsNullOrEmpty(this.CurrentSet.SourceConnectionProfile))
            {
                this.CurrentSet.SourceConnectionProfile = this.CurrentSet.ConnectionProfile;
                this.CurrentSet.SourceParsingUser = this.CurrentSet.ParsingUser;
            }
        }
        #endregion

        #region MustDestinationExists
        /// <summary>
        /// Returns true by default, including for null and for any object that is neither UIToUI
        /// nor ControllerAction. It returns false only for the listed update-style values. For
        /// example, UIToUI.EnDisable gives false, UIToUI.ShowUI gives true, and a string gives
        /// true.
        /// </summary>
        public static bool MustDestinationExists(object o)
        {
            bool b = true;

            if (o is UIToUI)
            {
                UIToUI aUIToUI = (UIToUI)o;
                switch (aUIToUI)
                {
                    case UIToUI.RefreshLatestGen:
                    case UIToUI.EnDisable:
                    case UIToUI.MarkViewedGen:
                    case UIToUI.ReturnGens:
                    case UIToUI.GenDetailPurged:
                        b = false;
                        break;
                    default:
                        break;
                }
            }
            else if (o is ControllerAction)
            {
                ControllerAction aAction  = (ControllerAction)o;
                switch (aAction)
                {
                    case ControllerAction.UpdateSetName:
                    case ControllerAction.UpdateSetState:
                    case ControllerAction.UpdateSetRunMode:
                    case ControllerAction.UpdateConnectionProfile:
                    case ControllerAction.UpdateSQLCounters:
                    case ControllerAction.UpdateSearchTime:
                    case ControllerAction.UpdateSetID:
                    case ControllerAction.UpdateErrorMessage:
                        b = false;
                        break;
                    default:
                        break;
                }
            }

            return b;
        }
        #endregion

        #region GetEnsureDestinationExistsEnum:
        /// <summary>
        /// Maps a control to the message that makes sure its mid-level UI exists. Any unlisted
        /// control, such as MainMid, gets UIToUI.None.
        /// </summary>
        public static UIToUI GetEnsureDestinationExistsEnum(UIAControl aUIAControl)
        {
            UIToUI aUIToUI = UIToUI.None;
            UIAControl aUIAControl1 = aUIAControl;
            switch (aUIAControl1)
            {
                case UIAControl.CollectCriteria:
                    aUIToUI = UIToUI.EnsureCollectCriteriaMidUIExists;
                    break;
                case UIAControl.Collect:
                    aUIToUI = UIToUI.EnsureCollectMidUIExists;
                    break;
                case UIAControl.Process:
                    aUIToUI = UIToUI.EnsureAdviseMidUIExists;
                    break;
                case UIAControl.GenDetail:
                    aUIToUI = UIToUI.EnsureGenDetailMidUIExists;
                    break;
                default:
                    break;
            }
            return aUIToUI;
        }
        #endregion 

        #region GetConcurrentRunningMessage
        override protected string GetConcurrentRunningMessage()
        {
            return Z_AnotherProcessIsRunningInThisTuningSetTryAgainWh;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; it is disposed only on an explicit
            // Dispose, then the base class disposes.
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
