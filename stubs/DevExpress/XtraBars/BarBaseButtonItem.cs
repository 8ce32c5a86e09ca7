// Stand-in for DevExpress.XtraBars.BarBaseButtonItem (DevExpress, not served): a button item that can stay pressed
// (Down), alone or in a group (GroupIndex), or drop down a popup menu.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarBaseButtonItem : BarItem
    {
        private bool FDown;

        public BarButtonStyle ButtonStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;

        public bool Down
        {
            get { return FDown; }
            set
            {
                if (FDown == value) return;
                FDown = value;
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (BarItem i in Manager.Items)
                        if (i != this && i is BarBaseButtonItem b && b.GroupIndex == GroupIndex) b.Down = false;
                UpdateViews();
                OnDownChanged();
            }
        }

        internal virtual void OnDownChanged() { }

        internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = GroupIndex != 0 && !AllowAllUp ? true : !Down;
            // The drop-down menu opens at the mouse pointer in this stub, unlike DevExpress, which
            // drops it below the item's link.
            if (ActAsDropDown && DropDownControl != null) { DropDownControl.ShowPopup(Cursor.Position); return; }
            base.OnClick(link);
        }

        internal override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (v is ToolStripButton b) b.Checked = FDown;
            else if (v is ToolStripMenuItem m) m.Checked = FDown;
        }
    }
}
