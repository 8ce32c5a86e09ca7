// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress, not served): two SplitGroupPanels with a WinForms
// splitter between them; Horizontal puts them side by side, SplitterPosition is the fixed panel's width (or height),
// PanelVisibility shows only one of them; the fixed panel keeps at least its MinSize.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly Splitter FSplitter = new Splitter();
        private bool FHorizontal = true;
        private int FPosition = 100;
        private SplitFixedPanel FFixedPanel = SplitFixedPanel.Panel1;
        private SplitPanelVisibility FVisibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.AddRange(new Control[] { Panel2, FSplitter, Panel1 });
            FSplitter.SplitterMoved += (s, e) => FPosition = FFixedPanel == SplitFixedPanel.Panel2 ? Extent(Panel2) : Extent(Panel1);
            Arrange();
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }

        public bool Horizontal { get { return FHorizontal; } set { FHorizontal = value; Arrange(); } }
        public int SplitterPosition { get { return FPosition; } set { FPosition = value; Arrange(); } }
        public SplitFixedPanel FixedPanel { get { return FFixedPanel; } set { FFixedPanel = value; Arrange(); } }
        public SplitPanelVisibility PanelVisibility { get { return FVisibility; } set { FVisibility = value; Arrange(); } }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { Arrange(); }

        private int Extent(Control c) { return FHorizontal ? c.Width : c.Height; }

        private void Arrange()
        {
            SuspendLayout();
            // FixedPanel None is handled here as Panel1, so Panel1 keeps SplitterPosition and
            // Panel2 fills the rest. In DevExpress, None resizes both panels in proportion when
            // the control's size changes.
            SplitGroupPanel fixedPanel = FFixedPanel == SplitFixedPanel.Panel2 ? Panel2 : Panel1, fill = fixedPanel == Panel1 ? Panel2 : Panel1;
            bool second = fixedPanel == Panel2;
            DockStyle side = FHorizontal ? (second ? DockStyle.Right : DockStyle.Left) : (second ? DockStyle.Bottom : DockStyle.Top);
            fixedPanel.Dock = side;
            FSplitter.Dock = side;
            fill.Dock = DockStyle.Fill;
            int extent = System.Math.Max(FPosition, fixedPanel.MinSize);
            if (FHorizontal) fixedPanel.Width = extent; else fixedPanel.Height = extent;
            FSplitter.MinSize = System.Math.Max(1, fixedPanel.MinSize);
            FSplitter.MinExtra = System.Math.Max(1, fill.MinSize);
            Panel1.Visible = FVisibility != SplitPanelVisibility.Panel2;
            Panel2.Visible = FVisibility != SplitPanelVisibility.Panel1;
            FSplitter.Visible = FVisibility == SplitPanelVisibility.Both;
            if (!Panel1.Visible || !Panel2.Visible) (Panel1.Visible ? Panel1 : Panel2).Dock = DockStyle.Fill;
            Controls.SetChildIndex(fill, 0);
            ResumeLayout();
        }
    }
}
