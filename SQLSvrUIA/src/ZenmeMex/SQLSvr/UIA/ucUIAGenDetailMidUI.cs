// Written from its callers (ucUIAMainMidUI: the Result tab; the GenDetail and GenDetailSummary requests of UIAGenDetailMidLvl,
// ucUIACollect and ucUIAWorkloadReport);
// no file held it. Shows the result of the set's index search: its best generation's recommended indexes and their
// script (ucUIAGenIndexScriptMidUI), and opens the report (ucUIAWorkloadReport).
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAGenDetailMidUI : UIAGenDetailMidLvl
    {
        public readonly ucUIAGenIndexScriptMidUI IndexScript = new ucUIAGenIndexScriptMidUI { Dock = DockStyle.Fill };
        public readonly SimpleButton btnReport = new SimpleButton { Text = "Report", Dock = DockStyle.Top };
        public event System.Action<Set, Gen> OnOpenReport;

        public ucUIAGenDetailMidUI()
        {
            Controls.Add(IndexScript);
            Controls.Add(btnReport);
            btnReport.Click += (s, e) => OnOpenReport?.Invoke(CurrentSet, CurrentGen);
            OnOpenReport += OpenReport;
        }

        private ucUIABaseUI FBaseUI;
        /// <summary>The report page (ucUIAWorkloadReport), in its own window: made once, hidden when closed.</summary>
        public ucUIAWorkloadReport WorkloadReport { get; private set; }

        private void OpenReport(Set aSet, Gen aGen)
        {
            if (WorkloadReport == null)
            {
                WorkloadReport = new ucUIAWorkloadReport { Dock = DockStyle.Fill };
                WorkloadReport.RegisterBaseUserControl(FBaseUI, UIAControl.WorkloadReport);
                XtraForm vForm = new XtraForm { Text = "Optimize Indexes Report", Width = 1000, Height = 700 };
                vForm.Controls.Add(WorkloadReport);
                vForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; vForm.Hide(); } };
            }
            WorkloadReport.Set(aGen);
            WorkloadReport.ShowReport();
            WorkloadReport.FindForm().Show();
        }

        internal void LinkBaseUserControl(ucUIABaseUI aBaseUI)
        {
            FBaseUI = aBaseUI;
            RegisterBaseUserControl(aBaseUI, UIAControl.GenDetail);
            // It shows the result's summary too: the report asks it for one statement's indexes (LoadGenSQLDetail).
            RegisterBaseUserControl(aBaseUI, UIAControl.GenDetailSummary);
            IndexScript.RegisterBaseUserControl(aBaseUI, UIAControl.GenDetailIndexScript);
        }

        /// <summary>The best generation of the current set (else its latest) is shown.</summary>
        public override void LoadPageContent()
        {
            base.LoadPageContent();
            Gen vGen = CurrentSet == null ? null : CurrentSet.Best ?? (CurrentSet.Gens == null ? null : CurrentSet.Gens.GetLatest());
            if (vGen != null)
                IndexScript.Set(vGen);
            btnReport.Enabled = vGen != null;
        }

        /// <summary>A deleted set's result is no longer shown.</summary>
        public void RemoveUI(string aSetID)
        {
            if (CurrentGen != null && CurrentSet != null && CurrentSet.ID == aSetID)
                CurrentGen = null;
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            if (aAction is UIToUI)
                switch ((UIToUI)aAction)
                {
                    case UIToUI.ClearGen:
                        CurrentGen = null;
                        break;
                    case UIToUI.GetCurrentBreadcrumbTag:
                        return RestoreFocusBreadcrumbTag;
                    case UIToUI.LoadGenSQLDetail:
                        // The generation of the set's statement (aObject: a set of one Gen of one SQL) with the indexes it uses.
                        System.Collections.Generic.List<Set> vSets = ExecuteInController(UIACommand.LoadGenSQLDetail, aObject) as System.Collections.Generic.List<Set>;
                        return vSets == null || vSets.Count == 0 || vSets[0].Gens == null || vSets[0].Gens.Count == 0 ? null : vSets[0].Gens[0];
                }
            return null;
        }

        public void SaveLayout() { IndexScript.SaveLayout(); }
        public void LoadLayout() { IndexScript.LoadLayout(); }
        public static void ResetLayout() { ucUIAGenIndexScriptMidUI.ResetLayout(); }
    }
}
