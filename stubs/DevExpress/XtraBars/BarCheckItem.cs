// Stand-in for DevExpress.XtraBars.BarCheckItem (DevExpress, not served): a bar or menu item with a check state that a
// click flips.

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarBaseButtonItem
    {
        public event ItemClickEventHandler CheckedChanged;

        public BarCheckItem() { ButtonStyle = BarButtonStyle.Check; }
        public BarCheckItem(BarManager manager, bool check) : this() { Manager = manager; Checked = check; }

        public bool Checked { get { return Down; } set { Down = value; } }
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }

        internal override void OnDownChanged() { CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
    }
}
