// Stand-in for Actipro UIStudio Dock (not served by any registry): a docked container of tool windows; the window
// brought to front shows. With more than one window a strip of tabs below (each window's text, else its key) brings
// the clicked one to front.
using System.Linq;
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class ToolWindowContainer : Panel
    {
        private readonly FlowLayoutPanel FTabs = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 24, Visible = false };

        public DockManager DockManager { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ToolWindow lWindow = e.Control as ToolWindow;
            if (lWindow == null)
                return;
            if (FTabs.Parent == null)
                Controls.Add(FTabs);
            FTabs.SendToBack();
            Button lTab = new Button { AutoSize = true, Height = 22 };
            // The key is set after the window is added, so the text is taken when the tab shows and when it changes.
            System.EventHandler lLabel = (s, a) => lTab.Text = string.IsNullOrEmpty(lWindow.Text) ? lWindow.Key : lWindow.Text;
            lTab.HandleCreated += lLabel;
            lWindow.TextChanged += lLabel;
            lTab.Click += (s, a) => lWindow.Activate();
            FTabs.Controls.Add(lTab);
            FTabs.Visible = Controls.OfType<ToolWindow>().Count() > 1;
        }
    }
}
