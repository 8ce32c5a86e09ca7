// Stand-in for DevExpress.Utils.Menu.DXSubMenuItem (DevExpress, not served): a menu item holding more items.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }

        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal override ToolStripItem CreateStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            foreach (DXMenuItem c in Items)
            {
                if (c.BeginGroup && i.DropDownItems.Count > 0) i.DropDownItems.Add(new ToolStripSeparator());
                i.DropDownItems.Add(c.CreateStripItem());
            }
            return i;
        }
    }
}
