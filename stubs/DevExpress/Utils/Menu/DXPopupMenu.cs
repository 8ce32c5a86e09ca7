// Stand-in for DevExpress.Utils.Menu.DXPopupMenu (DevExpress, not served): a context menu, shown as a
// ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        public void Show(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem c in Items)
            {
                if (!c.Visible) continue;
                if (c.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(c.CreateStripItem());
            }
            strip.Closed += (s, e) => control.BeginInvoke((MethodInvoker)strip.Dispose);
            strip.Show(control, point);
        }
    }
}
