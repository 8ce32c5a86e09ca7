// Written from its callers (ucUIAMainMidUI, UIAController's requests to UIAControl.Tab); no file held it. The bar above
// the set's pages: the opened sets and the buttons of the four tabs (Home, SQL, Process, Result).
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIASetTabHeadMidUI : UIAMidLvl
    {
        public readonly ucUIASetList SetList = new ucUIASetList { Dock = DockStyle.Left, Width = 160, List = { IntegralHeight = true } };
        private readonly FlowLayoutPanel FTabs = new FlowLayoutPanel { Dock = DockStyle.Fill };

        public ucUIASetTabHeadMidUI()
        {
            Controls.Add(FTabs);
            Controls.Add(SetList);
            foreach (UIATab t in new[] { UIATab.Home, UIATab.SQL, UIATab.Process, UIATab.Result })
            {
                UIATab vTab = t;
                SimpleButton b = new SimpleButton { Text = t.ToString(), Tag = t, AutoSize = true };
                b.Click += (s, e) => Navigate(vTab);
                FTabs.Controls.Add(b);
            }
            SetList.OnOpenSet += s => { BaseExecuteUIToUI(UIToUI.SetCurrentSet, UIAControl.MainMid, s); Navigate(s); };
        }

        /// <summary>The tab shown now; its button is the one disabled.</summary>
        public UIATab CurrentTab { get; private set; }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    case UIToUI.SyncTab:
                        CurrentTab = (UIATab)aObject;
                        foreach (Control b in FTabs.Controls)
                            b.Enabled = !Equals(b.Tag, CurrentTab);
                        // The strip is one row high: the set on screen is the row it shows.
                        SetList.List.SelectedItem = CurrentSet == null ? null : SetList.Find(CurrentSet.ID);
                        SetList.List.TopIndex = System.Math.Max(0, SetList.List.SelectedIndex);
                        break;
                    case UIToUI.NotifySetDeleted:
                        foreach (Set s in (System.Collections.Generic.List<Set>)aObject)
                            SetList.Remove(s.ID);
                        break;
                }
            }
            else if (aAction is ControllerAction)
            {
                switch ((ControllerAction)aAction)
                {
                    case ControllerAction.UpdateSetName:
                    case ControllerAction.UpdateSetState:
                        Set vSet = aObject as Set, vListed = vSet == null ? null : SetList.Find(vSet.ID);
                        if (vListed != null && vSet.Name != null) vListed.Name = vSet.Name;
                        if (vListed != null && vSet.State != SetState.None) vListed.State = vSet.State;
                        if (vListed != null) SetList.AddOrUpdate(vListed);
                        break;
                    // Nothing here stops the program from closing or detaching.
                    case ControllerAction.PromptQuit:
                        return false;
                    case ControllerAction.CheckIfAllowDistachUI:
                        return true;
                }
            }
            return null;
        }
    }
}
