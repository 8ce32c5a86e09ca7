// Stand-in for Actipro UIStudio Dock (not served by any registry): a container that splits its dock containers in
// one direction: the first fills, the others take their windows' docked size (vertical: stacked top to bottom), each
// at most half of this container, so that the first keeps room. The designer sets Orientation after adding the
// containers, so they are docked again when it changes, and sized again when this container is.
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

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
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
                    if (lVertical) c.Height = System.Math.Min(DockManager.DockedSizeOf(c).Height, Height / 2);
                    else c.Width = System.Math.Min(DockManager.DockedSizeOf(c).Width, Width / 2);
                }
                c.Dock = i == 0 ? DockStyle.Fill : lVertical ? DockStyle.Top : DockStyle.Left;
            }
        }
    }
}
