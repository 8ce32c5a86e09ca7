// Written from its callers (ucUIAMainMidUI: the Result tab; the GenDetail requests of UIAGenDetailMidLvl and ucUIACollect);
// no file held it. Shows the result of the set's index search: its best generation's recommended indexes and their
// script (ucUIAGenIndexScriptMidUI), and opens the report.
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
        }

        internal void LinkBaseUserControl(ucUIABaseUI aBaseUI)
        {
            RegisterBaseUserControl(aBaseUI, UIAControl.GenDetail);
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
                }
            return null;
        }

        public void SaveLayout() { IndexScript.SaveLayout(); }
        public void LoadLayout() { IndexScript.LoadLayout(); }
        public static void ResetLayout() { ucUIAGenIndexScriptMidUI.ResetLayout(); }
    }
}
