// Stand-in for Actipro UIStudio Dock (not served by any registry): the slide-out container of auto-hidden windows;
// no window auto-hides here, so it stays hidden.
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class AutoHideContainer : Panel
    {
        public AutoHideContainer() { Visible = false; }

        public DockManager DockManager { get; set; }
        public AutoHideTabStripPanel AutoHideTabStripPanel { get; set; }
    }
}
