// Written from its callers (ucUIAMainMidUI, UIAController, the pages' UIToUI requests to UIAControl.Desc); no file held
// it. The module's home page: the saved sets (LoadSetList), "New" to create a set and open it, "Delete" for the sets
// selected, and the answers about sets the other pages ask for (default and unique names, another active set).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIAHomeMidUI : UIAPageMidLvl
    {
        private const string C_DefaultName = "Optimize Indexes {0}";
        public readonly ucUIASetList SetList = new ucUIASetList { Dock = DockStyle.Fill };
        public readonly SimpleButton btnNew = new SimpleButton { Text = "New", Dock = DockStyle.Top };
        public readonly SimpleButton btnDelete = new SimpleButton { Text = "Delete", Dock = DockStyle.Top };
        private ucUIASetList FOpened;

        public ucUIAHomeMidUI()
        {
            Controls.Add(SetList);
            Controls.Add(btnDelete);
            Controls.Add(btnNew);
            SetList.List.SelectionMode = SelectionMode.MultiExtended;
            btnNew.Click += (s, e) => NewSet();
            // The main page deletes them (after its concurrency check) and tells this page and the tab header.
            btnDelete.Click += (s, e) => { if (SetList.List.SelectedItems.Count > 0) BaseExecuteUIToUI(UIToUI.DeleteSet, UIAControl.MainMid, SetList.List.SelectedItems.Cast<Set>().ToList()); };
            SetList.OnOpenSet += OpenSet;
        }

        /// <summary>The list of opened sets that the tab header shows.</summary>
        public void SetOpenedList(ucUIASetList aOpened)
        {
            FOpened = aOpened;
        }

        /// <summary>Creates a set with the next default name through the engine and opens it.</summary>
        public Set NewSet()
        {
            Set vNew = new Set { Name = DefaultName(), State = SetState.SetupSource };
            List<Set> vResult = ExecuteInController(UIACommand.NewSet, vNew) as List<Set>;
            if (vResult == null || vResult.Count == 0)
                return null;
            SetList.AddOrUpdate(vResult[0]);
            OpenSet(vResult[0]);
            return vResult[0];
        }

        public void OpenSet(Set aSet)
        {
            FOpened?.AddOrUpdate(aSet);
            BaseExecuteUIToUI(UIToUI.SetCurrentSet, UIAControl.MainMid, aSet);
            Navigate(aSet);
        }

        /// <summary>The first "Optimize Indexes n" that no listed set has.</summary>
        private string DefaultName(string aOwnID = null)
        {
            int n = 1;
            while (SetList.Sets.Exists(s => s.ID != aOwnID && s.Name == string.Format(C_DefaultName, n)))
                n++;
            return string.Format(C_DefaultName, n);
        }

        public override void LoadPageContent()
        {
            base.LoadPageContent();
            List<Set> vSets = ExecuteInController(UIACommand.LoadSetList, false) as List<Set>;
            if (vSets != null)
                foreach (Set s in vSets)
                    SetList.AddOrUpdate(s);
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            Set vSet = aObject as Set;
            if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    case UIToUI.GetDefaultWorkloadName:
                        // The name the current set takes when its source is chosen: the first no other set holds.
                        return DefaultName(CurrentSet == null ? null : CurrentSet.ID);
                    case UIToUI.ValidateSetName:
                        // True when another set already has the name.
                        string[] vIDName = (string[])aObject;
                        return SetList.Sets.Exists(s => s.ID != vIDName[0] && string.Equals(s.Name, vIDName[1], StringComparison.OrdinalIgnoreCase));
                    case UIToUI.CheckIfAnyOtherActiveSession:
                        return SetList.Sets.Find(s => s.ID != (string)aObject && (UIAState.IsProcessWorking(s.State) || s.RunMode == RunMode.Scheduled));
                    case UIToUI.NotifySetDeleted:
                        foreach (Set s in (List<Set>)aObject)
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
                    case ControllerAction.UpdateSetRunMode:
                    case ControllerAction.UpdateSearchTime:
                        Set vListed = vSet == null ? null : SetList.Find(vSet.ID);
                        if (vListed != null)
                        {
                            if (vSet.Name != null) vListed.Name = vSet.Name;
                            if (vSet.State != SetState.None) vListed.State = vSet.State;
                            if (vSet.RunMode != RunMode.None) vListed.RunMode = vSet.RunMode;
                            SetList.AddOrUpdate(vListed);
                        }
                        break;
                    case ControllerAction.CheckIfAnyOtherActiveSession:
                        return SetList.Sets.Exists(s => UIAState.IsProcessWorking(s.State));
                    case ControllerAction.CloseAllOpenedSet:
                        FOpened?.List.Items.Clear();
                        break;
                }
            }
            return null;
        }

        /// <summary>The home page keeps no layout.</summary>
        public void SaveLayout() { }
        public void LoadLayout() { }
        public static void ResetDefaultLayout() { }
    }
}
