// Written for the build: no copy came with the source. The base of Analyze Impact's mid-level controls (on the model
// of Optimize Indexes' UIAMidLvl): the current set shared by every page, navigation and the controller calls.
using System;
using System.Collections.Generic;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class AIMMidLvl : CommonMidLvl<ucAIMBaseUI, AIMControl, AIMCommand, UIToUI, Processing>
    {
        private const string Z_AnotherProcessIsRunning = "Another process is running in this analysis. Try again when the other process is finished.";
        private static Set FCurrentSet;

        public static event CurrentSetChangeEventHandler OnSetChanging;
        protected static event CurrentSetChangeEventHandler OnSetChanged;

        /// <summary>The set shown by every page; changing it raises OnSetChanging before and OnSetChanged after.</summary>
        protected virtual Set CurrentSet
        {
            get { return FCurrentSet; }
            set
            {
                if (FCurrentSet == value)
                    return;
                Set old = FCurrentSet;
                if (OnSetChanging != null)
                    OnSetChanging(this, new CurrentSetChangeEventArgs(old, value));
                FCurrentSet = value;
                if (OnSetChanged != null)
                    OnSetChanged(this, new CurrentSetChangeEventArgs(old, value));
            }
        }

        protected bool IsCurrent(Set aSet)
        {
            return CurrentSet != null && aSet != null && CurrentSet.ID == aSet.ID;
        }

        protected bool IsCurrentSetID(string aSetID)
        {
            return CurrentSet != null && CurrentSet.ID == aSetID;
        }

        protected void Navigate(object argument)
        {
            BaseExecuteUIToUI(UIToUI.ShowUI, AIMControl.MainMid, argument);
        }

        protected void CurrentPageEndisable()
        {
            BaseExecuteUIToUI(UIToUI.CurrentPageEndisable, AIMControl.MainMid, null);
        }

        /// <summary>Commands whose page must exist before the command reaches it (the set updates go to existing pages only).</summary>
        public static bool MustDestinationExists(object o)
        {
            if (o is UIToUI)
                return (UIToUI)o != UIToUI.EnDisable;
            if (o is ControllerAction)
                return false;
            return true;
        }

        public static UIToUI GetEnsureDestinationExistsEnum(AIMControl aControl)
        {
            switch (aControl)
            {
                case AIMControl.CollectCriteria: return UIToUI.EnsureCollectCriteriaMidUIExists;
                case AIMControl.Collect: return UIToUI.EnsureCollectMidUIExists;
                case AIMControl.Process: return UIToUI.EnsureAdviseMidUIExists;
                case AIMControl.ImpactDetail: return UIToUI.EnsureImpactDetailMidUIExists;
                case AIMControl.ProgressLog: return UIToUI.EnsureImpactProgressMidUIExists;
                default: return UIToUI.None;
            }
        }

        protected string GetDDL(string aConnProfile, ScanCriteria aScanCriteria)
        {
            Set set = CurrentSet.IDCopy();
            set.ConnectionProfile = aConnProfile;
            set.ScanCriteria = aScanCriteria;
            return ExecuteInController(AIMCommand.GetDDL, set) as string;
        }

        /// <summary>Another set that is busy (collecting, validating or analysing), asked of the home page; null when none is.</summary>
        protected Set CheckOtherActiveSet(string aSetID)
        {
            return BaseExecuteUIToUI(UIToUI.CheckIfAnyOtherActiveSession, AIMControl.Desc, aSetID) as Set;
        }

        private static readonly Processing[] FBusy = { Processing.Collect, Processing.ValidateSQL, Processing.Analyze, Processing.RestartAnalyze, Processing.ManualScan };

        /// <summary>False, with the running warning, when a process still runs for one of the sets.</summary>
        protected bool CheckIfAllowCloseSet_ShowError(System.Collections.Generic.List<Set> aSets)
        {
            foreach (Set set in aSets)
                foreach (Processing process in FBusy)
                    if (!ConcurrentNoHit_ShowError(set.ID, process))
                        return false;
            return true;
        }

        /// <summary>Loads the set's impacts with their summaries into it; its callers read them as soon as this returns.</summary>
        protected void LoadImpactSummary(Set aSet)
        {
            if (aSet == null)
                return;
            foreach (Set loaded in ExecuteInController(AIMCommand.LoadImpactSummary, aSet.IDCopy()) as List<Set> ?? new List<Set>())
                if (loaded.ID == aSet.ID && loaded.Impacts != null)
                    aSet.Impacts = loaded.Impacts;
        }

        protected override string GetConcurrentRunningMessage()
        {
            return Z_AnotherProcessIsRunning;
        }
    }
}
