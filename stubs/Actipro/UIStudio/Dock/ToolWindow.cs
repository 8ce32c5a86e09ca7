// Stand-in for Actipro UIStudio Dock (not served by any registry): a dockable tool window; it fills its container.
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.UIStudio.Dock
{
    public class ToolWindow : ContainerControl
    {
        private DockManager FDockManager;

        public ToolWindow() { Dock = DockStyle.Fill; }

        public DockManager DockManager
        {
            get { return FDockManager; }
            set { FDockManager?.Unregister(this); FDockManager = value; FDockManager?.Register(this); }
        }

        public string Key { get; set; }
        public Size DockedSize { get; set; }
        public DefaultableBoolean CanClose { get; set; }
        public DefaultableBoolean CanFloat { get; set; }
        public DefaultableBoolean HasTitleBar { get; set; }

        public bool Active { get { return ContainsFocus; } }

        public void Activate()
        {
            Visible = true;
            BringToFront();
            Focus();
        }

        public void Close() { Visible = false; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) DockManager = null;
            base.Dispose(disposing);
        }
    }
}
