// Written for the build: no copy came with the source. The base of Analyze Impact's pages (on the model of Optimize
// Indexes' UIAPageMidLvl): a page reloads its content after the current set changed.
using System.ComponentModel;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class AIMPageMidLvl : AIMMidLvl
    {
        private bool FNeedLoad = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NeedLoad
        {
            get { return FNeedLoad; }
        }

        public AIMPageMidLvl()
        {
            OnSetChanged += SetChanged;
        }

        private void SetChanged(object sender, CurrentSetChangeEventArgs e)
        {
            FNeedLoad = true;
            CurrentSetChanged(e);
        }

        protected virtual void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
        {
        }

        public void InvalidateContent()
        {
            FNeedLoad = true;
        }

        public virtual void LoadPageContent()
        {
            FNeedLoad = false;
        }

        protected bool IsCurrentPage()
        {
            return HasBaseUI() && true.Equals(BaseExecuteUIToUI(UIToUI.IsCurrentPage, AIMControl.MainMid, this));
        }

        protected virtual string CountText()
        {
            return "";
        }

        public void RefreshCountText()
        {
            if (HasBaseUI() && IsCurrentPage())
                BaseUI.SetDisplayText(TStatusBarID.LeftText, CountText());
        }

        /// <summary>Shows the text for the set only when it is the current set and this page is shown.</summary>
        protected void SetStatusText(TStatusBarID aID, Set aSet, string aText)
        {
            if (IsCurrent(aSet) && IsCurrentPage() && HasBaseUI())
                BaseUI.SetDisplayText(aID, aText);
        }

        protected void ClearStatusBar()
        {
            if (!HasBaseUI())
                return;
            BaseUI.SetDisplayText(TStatusBarID.LeftText, "");
            BaseUI.SetDisplayText(TStatusBarID.AnalyzeImpact, "");
            BaseUI.SetProgressbarVisible(false);
        }

        /// <summary>The progress bar shows while a progress check is registered for the current set.</summary>
        public void RefreshProgressBar(Set aSet)
        {
            if (IsCurrent(aSet) && HasBaseUI())
                BaseUI.SetProgressbarVisible(ConcurrentHit(CurrentSet.ID, Processing.CheckProgress));
        }

        /// <summary>Stores the set's criteria and state on the current set and sends them to the controller.</summary>
        protected void SaveCollectCriteria(Set aSet, SetState aState)
        {
            if (CurrentSet == null || aSet == null)
                return;
            aSet.State = aState;
            CurrentSet.CollectCriteria = aSet.CollectCriteria;
            CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
            CurrentSet.ParsingUser = aSet.ParsingUser;
            CurrentSet.SourceConnectionProfile = aSet.SourceConnectionProfile;
            CurrentSet.SourceParsingUser = aSet.SourceParsingUser;
            ExecuteInController(AIMCommand.ModifyCollectCriteria, aSet);
        }




        protected void LoadSet(Set aSet, bool aShowPage)
        {
            if (aSet != null && ConcurrentAdd(aSet.ID, Processing.LoadSet))
            {
                ExecuteInController_Dispatcher(AIMCommand.LoadSet, aSet.IDCopy());
                if (aShowPage)
                    Navigate(aSet);
            }
        }


        /// <summary>Validates the current set's SQL on its validation connection.</summary>
        protected void ValidateSQL()
        {
            if (CurrentSet != null && IsActionAllowedCheckConnection(CurrentSet.ID, Processing.ValidateSQL, CurrentSet.ValidateSQLConnProfile, CurrentSet.ValidateSQLConnProfile))
                ExecuteInController_Dispatcher(AIMCommand.ValidateSQL, CurrentSet.IDCopy());
        }

        protected void RestartAnalyze(Set aSet, bool aResetResult)
        {
            RestartAnalyze(aSet, aResetResult, true, true);
        }

        /// <summary>Analyses the set again: the results are reset first when asked, then Analyze is sent.</summary>
        protected void RestartAnalyze(Set aSet, bool aResetResult, bool aCheckConnection, bool aShowProgress)
        {
            if (aSet == null || !ConcurrentAdd(aSet.ID, Processing.RestartAnalyze))
                return;
            if (aCheckConnection && !CheckConnection(aSet.ValidateSQLConnProfile))
            {
                ConcurrentRemove(aSet.ID, Processing.RestartAnalyze);
                return;
            }
            if (aResetResult)
                ExecuteInController(AIMCommand.ResetAnalyze, aSet.IDCopy());
            ExecuteInController_Dispatcher(AIMCommand.Analyze, aSet.IDCopy());
            if (aShowProgress)
                Navigate(AIMControl.ProgressLog);
        }

        public void ResetCollect(object arg)
        {
            BaseExecuteUIToUI(UIToUI.ResetCollect, AIMControl.Collect, arg);
        }

        protected void ResetAnalyze(Set aSet)
        {
            if (aSet != null)
                ExecuteInController(AIMCommand.ResetAnalyze, aSet);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OnSetChanged -= SetChanged;
            base.Dispose(disposing);
        }
    }
}
