// Stand-in for Actipro UIStudio Dock (not served by any registry): a container that splits its dock containers in
// one direction: the first fills, the others take their windows' docked size (vertical: stacked top to bottom).
// The designer sets Orientation after adding the containers, so they are docked again when it changes.
using System.Windows.Forms;

namespace ActiproSoftware.UIStudio.Dock
{
    public class DockContainerContainer : Panel
    {
        private Orientation FOrientation;

        public DockManager DockManager { get; set; }
        public ToolWindow SelectedToolWindow { get; set; }

        public Orientation Orientation
        {
            get { return FOrientation; }
            set { FOrientation = value; DockContainers(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DockContainers();
        }

        private void DockContainers()
        {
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
