// Written from its callers (ucUIAHomeMidUI, ucUIASetTabHeadMidUI, ucUIAMainMidUI.ResetLayout); no file held it. The list
// of sets: each row a set's name and state; a double click opens the set.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIASetList : XtraUserControl
    {
        public readonly ListBox List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        public event System.Action<Set> OnOpenSet;

        public ucUIASetList()
        {
            Controls.Add(List);
            List.DoubleClick += (s, e) => { if (Selected != null) OnOpenSet?.Invoke(Selected); };
        }

        public List<Set> Sets { get { return List.Items.Cast<Set>().ToList(); } }
        public Set Selected { get { return List.SelectedItem as Set; } }

        /// <summary>The set with aID in the list, null when none is.</summary>
        public Set Find(string aID) { return Sets.Find(s => s.ID == aID); }

        /// <summary>Adds aSet, or puts it in place of the listed set with its ID.</summary>
        public void AddOrUpdate(Set aSet)
        {
            int i = Sets.FindIndex(s => s.ID == aSet.ID);
            if (i < 0) List.Items.Add(aSet); else List.Items[i] = aSet;
        }

        public void Remove(string aID)
        {
            Set s = Find(aID);
            if (s != null) List.Items.Remove(s);
        }

        /// <summary>The list keeps no layout of its own.</summary>
        public static void ResetLayout() { }
    }
}
