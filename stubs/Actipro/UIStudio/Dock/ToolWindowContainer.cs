// Stand-in for Actipro UIStudio Dock (not served by any registry): a docked container of tool windows; the window
// brought to front shows.
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class ToolWindowContainer : Panel
    {
        public DockManager DockManager { get; set; }
    }
}
