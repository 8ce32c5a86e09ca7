// Stand-in for DevExpress.XtraBars.BarManager (DevExpress, not served): owns a form's bars and items. It puts each bar's
// tool strip in the dock control for the bar's dock style, raises ItemClick for any item, shows a popup menu on a
// right click of a control given to SetPopupContextMenu, and saves or restores its bars' visibility and docking.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, PopupMenu> FContextMenus = new Dictionary<Control, PopupMenu>();
        private Control FForm;
        private int FInit;

        public event ItemClickEventHandler ItemClick;
        public event QueryShowPopupMenuEventHandler QueryShowPopupMenu;
        public event ShowToolbarsContextMenuEventHandler ShowToolbarsContextMenu;

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public BarAndDockingController Controller { get; set; }
        public bool DockingEnabled { get; set; } = true;
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool CloseButtonAffectAllTabs { get; set; } = true;
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }

        public Control Form
        {
            get { return FForm; }
            set { FForm = value; PlaceBars(); }
        }

        public void BeginUpdate() { FInit++; }
        public void EndUpdate() { if (FInit > 0 && --FInit == 0) PlaceBars(); }
        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }
        public void ForceInitialize() { PlaceBars(); }

        /// <summary>The manager's service of type serviceType (its selection info), or null.</summary>
        public object InternalGetService(Type serviceType) { return serviceType == typeof(ViewInfo.BarSelectionInfo) ? new ViewInfo.BarSelectionInfo() : null; }

        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        /// <summary>Puts every bar's strip in its dock control.</summary>
        internal void PlaceBars()
        {
            if (FInit > 0) return;
            foreach (Bar b in Bars.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
            {
                BarDockControl target = b.DockStyle == BarDockStyle.Standalone ? b.StandaloneBarDockControl : DockControls.FirstOrDefault(d => d.Dock == Map(b.DockStyle));
                if (target == null) continue;
                b.Rebuild();
                bool vertical = b.DockStyle == BarDockStyle.Left || b.DockStyle == BarDockStyle.Right || (target as StandaloneBarDockControl)?.IsVertical == true;
                b.Strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                b.Strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                if (b.Strip.Parent != target) target.Controls.Add(b.Strip);
            }
        }

        private static DockStyle Map(BarDockStyle s)
        {
            return s == BarDockStyle.Left ? DockStyle.Left : s == BarDockStyle.Right ? DockStyle.Right : s == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
        }

        public PopupMenu GetPopupContextMenu(Control control) { PopupMenu m; return FContextMenus.TryGetValue(control, out m) ? m : null; }

        /// <summary>Shows menu when control is right-clicked (null detaches it).</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null) return;
            if (!FContextMenus.ContainsKey(control)) control.MouseUp += Control_MouseUp;
            if (menu == null) { FContextMenus.Remove(control); control.MouseUp -= Control_MouseUp; }
            else FContextMenus[control] = menu;
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            var c = (Control)sender;
            PopupMenu m;
            if (e.Button != MouseButtons.Right || !FContextMenus.TryGetValue(c, out m)) return;
            var q = new QueryShowPopupMenuEventArgs(m, c, c.PointToScreen(e.Location));
            QueryShowPopupMenu?.Invoke(this, q);
            if (!q.Cancel) m.ShowPopup(q.Position);
        }

        /// <summary>Shows the toolbars menu (one check item per bar) at a screen point.</summary>
        internal void ShowToolbarsMenu(System.Drawing.Point screen)
        {
            if (!AllowShowToolbarsPopup) return;
            var links = new BarItemLinkCollection(this);
            foreach (Bar b in Bars)
            {
                var i = new BarCheckItem { Caption = b.Text, Checked = b.Visible };
                Bar bar = b;
                i.CheckedChanged += (s, e) => bar.Visible = i.Checked;
                links.Add(i);
            }
            ShowToolbarsContextMenu?.Invoke(this, new ShowToolbarsContextMenuEventArgs(links));
            var strip = new ContextMenuStrip();
            BarItemLinkCollection.Fill(strip.Items, links);
            strip.Show(screen);
        }

        public void SaveToXml(string path) { using (var fs = File.Create(path)) SaveToStream(fs); }
        public void RestoreFromXml(string path) { using (var fs = File.OpenRead(path)) RestoreFromStream(fs); }

        /// <summary>
        /// Only each bar's name, visibility and dock style are written here; a DevExpress layout
        /// also keeps bar positions such as DockRow, DockCol and Offset, and the bars' links.
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("BarManager");
            doc.AppendChild(root);
            foreach (Bar b in Bars)
            {
                XmlElement e = doc.CreateElement("Bar");
                e.SetAttribute("Name", b.BarName);
                e.SetAttribute("Visible", b.Visible.ToString());
                e.SetAttribute("DockStyle", b.DockStyle.ToString());
                root.AppendChild(e);
            }
            doc.Save(stream);
        }

        public void RestoreFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            foreach (XmlElement e in doc.GetElementsByTagName("Bar"))
            {
                Bar b = Bars[e.GetAttribute("Name")];
                if (b == null) continue;
                bool v;
                if (bool.TryParse(e.GetAttribute("Visible"), out v)) b.Visible = v;
                BarDockStyle d;
                if (Enum.TryParse(e.GetAttribute("DockStyle"), out d)) b.DockStyle = d;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (Control c in FContextMenus.Keys.ToList()) c.MouseUp -= Control_MouseUp;
            base.Dispose(disposing);
        }
    }
}
