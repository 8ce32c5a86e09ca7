// Written from its callers (ucUIAMainMidUI: the Process tab; UIAController: StartIndex replies and set updates to
// UIAControl.Process); no file held it. Starts the index search of the set's collected SQL and shows its progress:
// the state, the generations found and the goals' improvement chart.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAAdvise : UIAPageMidLvl
    {
        public readonly SimpleButton btnStart = new SimpleButton { Text = "Optimize", Dock = DockStyle.Top };
        public readonly SimpleButton btnResult = new SimpleButton { Text = "View result", Dock = DockStyle.Top };
        public readonly LabelControl lblState = new LabelControl { Dock = DockStyle.Top };
        public readonly ucUIAAdviseProgressGraph Graph = new ucUIAAdviseProgressGraph { Dock = DockStyle.Fill };

        public ucUIAAdvise()
        {
            Controls.Add(Graph);
            Controls.Add(lblState);
            Controls.Add(btnResult);
            Controls.Add(btnStart);
            btnStart.Click += (s, e) => StartIndex();
            btnResult.Click += (s, e) => Navigate(UIAControl.GenDetail);
        }

        /// <summary>Starts the index search of the current set, unless another set's search runs.</summary>
        public void StartIndex()
        {
            if (CurrentSet == null || CheckOtherActiveSet(CurrentSet.ID) != null || !ConcurrentNoHit_ShowError(CurrentSet.ID, Processing.Advise))
                return;
            ExecuteInController_Dispatcher(UIACommand.StartIndex, CurrentSet);
            Endisable();
        }

        public override void LoadPageContent()
        {
            // A set opened from Home holds its criteria and state only: its statements and result are loaded, as the collect page loads its SQLs.
            if (NeedLoad && CurrentSet != null && !CurrentSet.SQLs.HasElement())
            {
                Set vAsk = CurrentSet.IDCopy();
                vAsk.Datatypes = new List<Datatype> { Datatype.SQLs, Datatype.Gens, Datatype.BestGen };
                List<Set> vLoaded = ExecuteInController(UIACommand.LoadSet, vAsk) as List<Set>;
                if (vLoaded != null && vLoaded.Count > 0 && IsCurrent(vLoaded[0]))
                {
                    CurrentSet.SQLs = vLoaded[0].SQLs;
                    CurrentSet.Gens = vLoaded[0].Gens;
                    CurrentSet.Best = vLoaded[0].Best;
                }
            }
            base.LoadPageContent();
            Refresh(CurrentSet);
        }

        private void Refresh(Set aSet)
        {
            lblState.Text = aSet == null ? string.Empty : aSet.Name + ": " + aSet.State + (aSet.Gens == null ? string.Empty : ", " + aSet.Gens.Count + " generation(s)");
            Graph.Show(aSet);
        }

        public override void Endisable()
        {
            btnStart.Enabled = CurrentSet != null && !UIAState.IsProcessWorking(CurrentSet.State) && CurrentSet.SQLs != null && CurrentSet.SQLs.Count > 0;
            btnResult.Enabled = CurrentSet != null && CurrentSet.Best != null;
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            Set vSet = aObject as Set;
            if (vSet == null || CurrentSet == null || !IsCurrent(vSet))
                return null;
            // The search's time (UpdateSearchTime, and the search's replies) is the set's.
            if (vSet.SearchDuration != null) CurrentSet.SearchDuration = vSet.SearchDuration;
            if (aAction is CommandReturn)
            {
                // The search's replies carry the set's state and generations; the last one ends the search.
                if (vSet.Gens != null) CurrentSet.Gens = vSet.Gens;
                if (vSet.Best != null) CurrentSet.Best = vSet.Best;
                if (vSet.State != SetState.None) CurrentSet.State = vSet.State;
                if (((CommandReturn)aAction).Type != ReturnType.Content)
                    ConcurrentRemove(CurrentSet.ID, Processing.Advise);
            }
            else if (aAction is ControllerAction && vSet.State != SetState.None)
                CurrentSet.State = vSet.State;
            Refresh(CurrentSet);
            Endisable();
            return null;
        }

        public void SaveLayout() { }
        public void LoadLayout() { }
        public static void ResetLayout() { }
    }
}
