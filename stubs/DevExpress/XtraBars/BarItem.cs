// Stand-in for DevExpress.XtraBars.BarItem (DevExpress, not served): a command shown by links on bars and popup menus;
// each shown link is a ToolStripItem that follows the item's caption, glyph, enabled state and visibility. A click
// raises the item's ItemClick and then the manager's.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private string FCaption = string.Empty;
        private bool FEnabled = true;
        private BarItemVisibility FVisibility;
        private Image FGlyph;
        private int FImageIndex = -1;
        private BarManager FManager;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;

        public BarItem() { Links = new BarItemLinkCollection(null); }

        public string Name { get; set; } = string.Empty;
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public BarItemPaintStyle PaintStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarItemLinkCollection Links { get; private set; }
        public Keys ItemShortcut { get; set; }
        public Shortcut ShortCut { get { return (Shortcut)ItemShortcut; } set { ItemShortcut = (Keys)value; } }
        public SuperToolTip SuperTip { get { return FSuperTip; } set { FSuperTip = value; UpdateViews(); } }
        private SuperToolTip FSuperTip;
        public int Width { get; set; }

        public BarManager Manager
        {
            get { return FManager; }
            set { FManager = value; if (value != null && !value.Items.Contains(this)) value.Items.Add(this); }
        }

        public string Caption { get { return FCaption; } set { FCaption = value ?? string.Empty; UpdateViews(); } }
        public bool Enabled { get { return FEnabled; } set { FEnabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return FVisibility; } set { FVisibility = value; UpdateViews(); } }
        public Image Glyph { get { return FGlyph; } set { FGlyph = value; UpdateViews(); } }
        public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; UpdateViews(); } }

        public void PerformClick() { OnClick(null); }

        internal virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            FManager?.RaiseItemClick(e);
        }

        /// <summary>A new view of this item for a toolbar (inMenu false) or a menu.</summary>
        internal virtual ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem v = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            v.Click += (s, e) => OnClick(link);
            return v;
        }

        internal ToolStripItem Attach(BarItemLink link, bool inMenu)
        {
            ToolStripItem v = CreateView(link, inMenu);
            v.Tag = inMenu;
            Views.Add(v);
            v.Disposed += (s, e) => Views.Remove(v);
            UpdateView(v);
            return v;
        }

        protected void UpdateViews() { foreach (ToolStripItem v in Views.ToArray()) UpdateView(v); }

        internal virtual void UpdateView(ToolStripItem v)
        {
            bool inMenu = v.Tag is bool b && b;
            Image img = FGlyph ?? ImageFromManager();
            bool caption = inMenu || PaintStyle == BarItemPaintStyle.Caption || PaintStyle == BarItemPaintStyle.CaptionGlyph || img == null;
            v.Text = caption ? FCaption : string.Empty;
            v.Image = PaintStyle == BarItemPaintStyle.Caption || (inMenu && PaintStyle == BarItemPaintStyle.CaptionInMenu) ? null : img;
            // The SuperTip appears here only as plain WinForms tooltip text, one line per item,
            // unlike DevExpress, which draws a formatted super tip window.
            v.ToolTipText = FSuperTip != null ? FSuperTip.ToString() : string.IsNullOrEmpty(Hint) ? FCaption : Hint;
            v.Enabled = FEnabled;
            v.Visible = FVisibility == BarItemVisibility.Always || FVisibility == BarItemVisibility.OnlyInRuntime;
            if (v is ToolStripMenuItem mi && ItemShortcut != Keys.None) mi.ShortcutKeys = ItemShortcut;
        }

        private Image ImageFromManager()
        {
            if (FImageIndex < 0 || FManager == null) return null;
            if (FManager.Images is ImageList il) return FImageIndex < il.Images.Count ? il.Images[FImageIndex] : null;
            return (FManager.Images as ImageCollection)?.Images[FImageIndex];
        }
    }
}
