// Stand-in for DevExpress.XtraBars.PopupMenu (DevExpress, not served): a context menu of bar item links, shown as a
// ContextMenuStrip; BeforePopup may cancel it, Popup and CloseUp tell when it opens and closes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip FStrip;

        public event EventHandler Popup, CloseUp;
        public event CancelEventHandler BeforePopup;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public string Name { get; set; } = string.Empty;
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public bool Visible { get { return FStrip != null && FStrip.Visible; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) AddItem(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The manager argument is ignored in this stub, while DevExpress shows the menu through
        /// the bar manager that is passed.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint) { ShowPopup(screenPoint); }

        public void ShowPopup(Point screenPoint)
        {
            var c = new CancelEventArgs();
            BeforePopup?.Invoke(this, c);
            if (c.Cancel) return;
            HidePopup();
            FStrip = new ContextMenuStrip();
            BarItemLinkCollection.Fill(FStrip.Items, ItemLinks);
            if (FStrip.Items.Count == 0) return;
            FStrip.Opened += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            ContextMenuStrip strip = FStrip;
            FStrip.Closed += (s, e) => { CloseUp?.Invoke(this, EventArgs.Empty); };
            FStrip.Show(screenPoint);
        }

        public void HidePopup() { if (FStrip != null && FStrip.Visible) FStrip.Close(); }
    }
}
