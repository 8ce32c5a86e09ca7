// Stand-in for DevExpress.XtraTab.XtraTabControl (DevExpress, not served): a WinForms TabControl over an XtraTabPage
// list (hidden pages are taken off the WinForms control and put back in order). It raises SelectedPageChanging (which
// may cancel) and SelectedPageChanged, HotTrackedPageChanged as the mouse moves over headers, draws close buttons on
// the headers ClosePageButtonShowMode names (a click on one raises CloseButtonClick), and can hide its headers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.Registrator;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Derives from the WinForms TabControl, unlike DevExpress's XtraTabControl, which is not a
    /// TabControl, so the base TabControl members are exposed here as well.
    /// </summary>
    public class XtraTabControl : TabControl, IXtraTab, ISupportInitialize
    {
        private XtraTabPage FPrevPage, FHotPage;
        private bool FSyncing;
        private TabHeaderLocation FHeaderLocation;
        private DefaultBoolean FShowTabHeader = DefaultBoolean.Default;
        private ClosePageButtonShowMode FCloseMode;
        private object FImages;
        private BaseTabControlViewInfo FViewInfo;
        private string FPaintStyleName = "Default";

        public event TabPageChangedEventHandler SelectedPageChanged, HotTrackedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event EventHandler CloseButtonClick;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); FitHeaderHeight(); }

        public new XtraTabPageCollection TabPages { get; private set; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        /// <summary>
        /// LookAndFeel and ShowHeaderFocus are only stored and never read here, so skins and the
        /// header focus frame have no effect, unlike DevExpress.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public ToolTipController ToolTipController { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        public virtual string PaintStyleName
        {
            get { return FPaintStyleName; }
            set { FPaintStyleName = value; FViewInfo = null; }
        }

        protected internal BaseTabControlViewInfo ViewInfo
        {
            get
            {
                if (FViewInfo != null) return FViewInfo;
                // DefaultPaintStyles starts empty in this stub, so unless code registers a style,
                // every name falls back to the skin style, while DevExpress ships with registered
                // paint styles.
                BaseViewInfoRegistrator r = PaintStyleCollection.DefaultPaintStyles[FPaintStyleName] ?? new SkinViewInfoRegistrator();
                FViewInfo = r.CreateViewInfo(this);
                FViewInfo.Registrator = r;
                return FViewInfo;
            }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return FHeaderLocation; }
            set
            {
                FHeaderLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return FShowTabHeader; }
            set
            {
                FShowTabHeader = value;
                if (value == DefaultBoolean.False) { base.Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
                else { base.Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; FitHeaderHeight(); }
            }
        }

        // Mono sizes the headers by the first page's caption, so a blank one collapses them: they take the font's height.
        private void FitHeaderHeight() { if (FShowTabHeader != DefaultBoolean.False) ItemSize = new Size(0, TextRenderer.MeasureText("a", Font).Height + Padding.Y * 2); }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeaderHeight(); }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        public ClosePageButtonShowMode ClosePageButtonShowMode
        {
            get { return FCloseMode; }
            set { FCloseMode = value; DrawMode = value == ClosePageButtonShowMode.Default ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed; Padding = new Point(value == ClosePageButtonShowMode.Default ? 6 : 14, 3); }
        }

        public object Images
        {
            get { return FImages; }
            set
            {
                FImages = value;
                if (value is ImageList il) ImageList = il;
                else if (value is ImageCollection ic)
                {
                    var list = new ImageList { ImageSize = ic.ImageSize };
                    for (int i = 0; i < ic.Images.Count; i++) if (ic.Images[i] != null) list.Images.Add(ic.Images[i]);
                    ImageList = list;
                }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            // Mono's TabControl keeps a stale selected index after its pages leave it, and SelectedTab then throws.
            get { return SelectedIndex >= 0 && SelectedIndex < Controls.Count ? SelectedTab as XtraTabPage : null; }
            set { if (value == null) SelectedIndex = -1; else if (value.PageVisible && base.TabPages.Contains(value)) SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>
        /// BeginInit does nothing here, unlike DevExpress, which holds off layout until EndInit;
        /// EndInit here only syncs the pages.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { SyncPages(); }
        public void LayoutChanged() { FViewInfo = null; Invalidate(); }

        /// <summary>Makes the WinForms pages the visible XtraTabPages, in order.</summary>
        internal void SyncPages()
        {
            if (FSyncing) return;
            FSyncing = true;
            try
            {
                XtraTabPage selected = SelectedTabPage;
                XtraTabPage[] shown = TabPages.Where(p => p.PageVisible).ToArray();
                if (!base.TabPages.Cast<TabPage>().SequenceEqual(shown))
                {
                    SuspendLayout();
                    for (int i = base.TabPages.Count - 1; i >= 0; i--) if (!shown.Contains(base.TabPages[i])) base.TabPages.RemoveAt(i);
                    for (int i = 0; i < shown.Length; i++)
                    {
                        if (i < base.TabPages.Count && base.TabPages[i] == shown[i]) continue;
                        if (base.TabPages.Contains(shown[i])) base.TabPages.Remove(shown[i]);
                        base.TabPages.Insert(i, shown[i]);
                    }
                    ResumeLayout();
                }
                if (selected != null && shown.Contains(selected) && SelectedTab != selected) SelectedTab = selected;
                FPrevPage = SelectedTabPage;
            }
            finally { FSyncing = false; }
            FViewInfo = null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!FSyncing && e.Control is XtraTabPage p && !TabPages.Contains(p)) TabPages.Add(p);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (FSyncing) return;
            var p = e.TabPage as XtraTabPage;
            if (p != null && !p.PageEnabled) { e.Cancel = true; return; }
            var c = new TabPageChangingEventArgs(FPrevPage, p);
            SelectedPageChanging?.Invoke(this, c);
            e.Cancel = c.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (FSyncing) return;
            XtraTabPage prev = FPrevPage;
            FPrevPage = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, FPrevPage));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            XtraTabPage hot = CalcHitInfo(e.Location).Page;
            if (hot == FHotPage) return;
            XtraTabPage prev = FHotPage;
            FHotPage = hot;
            HotTrackedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, hot));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (FHotPage == null) return;
            XtraTabPage prev = FHotPage;
            FHotPage = null;
            HotTrackedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, null));
        }

        /// <summary>
        /// Close buttons are never reported, so InPageControlBox is always false here, while
        /// DevExpress reports PageHeaderButtons over header buttons.
        /// </summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            for (int i = 0; i < base.TabPages.Count; i++)
                if (GetTabRect(i).Contains(point)) return new XtraTabHitInfo(XtraTabHitTest.PageHeader, base.TabPages[i] as XtraTabPage, point);
            return new XtraTabHitInfo(DisplayRectangle.Contains(point) ? XtraTabHitTest.PageClient : XtraTabHitTest.None, null, point);
        }

        /// <summary>The control size that gives pages a client area of clientSize.</summary>
        public Size CalcSizeByPageClient(Size clientSize)
        {
            Rectangle d = DisplayRectangle;
            return new Size(clientSize.Width + Width - d.Width, clientSize.Height + Height - d.Height);
        }

        private bool HasCloseButton(int index)
        {
            // A page's own ShowCloseButton is ignored, unlike DevExpress, where a page may
            // override the mode; the tab-control-header modes and the mouse-hover mode put the
            // button on the selected page only.
            switch (FCloseMode)
            {
                case ClosePageButtonShowMode.InAllTabPageHeaders: case ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader: return true;
                case ClosePageButtonShowMode.Default: return false;
                default: return index == SelectedIndex;
            }
        }

        private Rectangle CloseRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - 14, r.Top + (r.Height - 9) / 2, 9, 9);
        }

        /// <summary>
        /// Owner drawing runs only when ClosePageButtonShowMode is not Default, so with Default,
        /// AppearancePage has no effect; even here the page Image and the HeaderDisabled and
        /// HeaderHotTracked appearances are not drawn, unlike DevExpress.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            TabPage p = base.TabPages[e.Index];
            bool active = e.Index == SelectedIndex;
            AppearanceObject a = active ? AppearancePage.HeaderActive : AppearancePage.Header;
            Rectangle r = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, p.Text, a.FontSet ?? Font, new Rectangle(r.X + 3, r.Y, r.Width - 18, r.Height),
                a.ForeColor.IsEmpty ? (p.Enabled ? SystemColors.ControlText : SystemColors.GrayText) : a.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (!HasCloseButton(e.Index)) return;
            Rectangle c = CloseRect(e.Index);
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, c.Left, c.Top, c.Right, c.Bottom);
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, c.Left, c.Bottom, c.Right, c.Top);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (FCloseMode == ClosePageButtonShowMode.Default || e.Button != MouseButtons.Left) return;
            for (int i = 0; i < base.TabPages.Count; i++)
                if (HasCloseButton(i) && Rectangle.Inflate(CloseRect(i), 2, 2).Contains(e.Location))
                    CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(base.TabPages[i] as XtraTabPage));
        }
    }
}
