// Stand-in for DevExpress.XtraBars.Bar (DevExpress, not served): a toolbar: a ToolStrip of its item links, put in the
// manager's dock control for its DockStyle (or its standalone dock control).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class Bar : DevExpress.XtraBars.Utils.IDockableObject
    {
        private bool FVisible = true;
        private BarDockStyle FDockStyle = BarDockStyle.Top;

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (s, e) => Rebuild();
            Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, CanOverflow = true };
            OptionsBar.HiddenChanged = () => Strip.Visible = FVisible && !OptionsBar.Hidden;
        }

        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        internal ToolStrip Strip { get; private set; }

        public string BarName { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public BarManager Manager { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        /// <summary>
        /// Here this is the whole link collection, hidden links included; in DevExpress it holds
        /// only the visible links.
        /// </summary>
        public BarItemLinkCollection VisibleLinks { get { return ItemLinks; } }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public StateAppearances BarAppearance { get; } = new StateAppearances();
        public Rectangle Bounds { get { return Strip.Bounds; } }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public BarDockStyle DockStyle { get { return FDockStyle; } set { FDockStyle = value; Manager?.PlaceBars(); } }
        public bool Visible { get { return FVisible; } set { FVisible = value; Strip.Visible = value && !OptionsBar.Hidden; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) AddItem(i); }
        public void ClearLinks() { ItemLinks.Clear(); }

        internal void Rebuild()
        {
            Strip.SuspendLayout();
            foreach (ToolStripItem i in new System.Collections.ArrayList(Strip.Items)) i.Dispose();
            Strip.Items.Clear();
            foreach (BarItemLink l in ItemLinks)
            {
                if (!l.Visible) continue;
                if (l.BeginGroup && Strip.Items.Count > 0) Strip.Items.Add(new ToolStripSeparator());
                ToolStripItem v = l.Item.Attach(l, false);
                if (l.Item is BarStaticItem s && s.TextAlignment == StringAlignment.Far) v.Alignment = ToolStripItemAlignment.Right;
                Strip.Items.Add(v);
            }
            Strip.ResumeLayout();
        }
    }
}
