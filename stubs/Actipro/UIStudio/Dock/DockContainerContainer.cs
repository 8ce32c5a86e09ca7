// Stand-in for Actipro UIStudio Dock (not served by any registry): a container that splits its dock containers in
// one direction: the first fills, the others take their windows' docked size (vertical: stacked top to bottom).
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class DockContainerContainer : Panel
    {
        public DockManager DockManager { get; set; }
        public Orientation Orientation { get; set; }
        public ToolWindow SelectedToolWindow { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            bool lVertical = Orientation == Orientation.Vertical;
            for (int i = 0; i < Controls.Count; i++)
            {
                Control c = Controls[i];
                if (i > 0)
                {
                    if (lVertical) c.Height = DockManager.DockedSizeOf(c).Height;
                    else c.Width = DockManager.DockedSizeOf(c).Width;
                }
                c.Dock = i == 0 ? DockStyle.Fill : lVertical ? DockStyle.Top : DockStyle.Left;
            }
        }
    }
}
