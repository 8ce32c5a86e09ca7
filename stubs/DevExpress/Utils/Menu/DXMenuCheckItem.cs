// Stand-in for DevExpress.Utils.Menu.DXMenuCheckItem (DevExpress, not served): a menu item with a check mark that
// flips when clicked.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuCheckItem : DXMenuItem
    {
        private bool FChecked;

        public event EventHandler CheckedChanged;

        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }

        public bool Checked
        {
            get { return FChecked; }
            set { if (FChecked == value) return; FChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnClick() { Checked = !Checked; base.OnClick(); }

        internal override ToolStripItem CreateStripItem()
        {
            var i = (ToolStripMenuItem)base.CreateStripItem();
            i.Checked = FChecked;
            return i;
        }
    }
}
