// Stand-in for Actipro UIStudio Dock (not served by any registry): the edge strip of auto-hidden windows' tabs;
// empty, so it takes no room.
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class AutoHideTabStripPanel : Panel
    {
        public AutoHideTabStripPanel() { Size = Size.Empty; Visible = false; }

        public DockManager DockManager { get; set; }
    }
}
