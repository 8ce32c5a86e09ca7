// Stand-in for DevExpress.XtraTab.XtraTabPageCollection (DevExpress, not served): all pages of a tab control, shown or
// hidden, in order.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl FControl;

        internal XtraTabPageCollection(XtraTabControl control) { FControl = control; }

        public XtraTabPage Add(string text) { var p = new XtraTabPage { Text = text }; Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        public void Move(int newIndex, XtraTabPage page) { Remove(page); Insert(System.Math.Min(newIndex, Count), page); }

        protected override void InsertItem(int index, XtraTabPage item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.TabControl = FControl;
            FControl.SyncPages();
        }

        protected override void RemoveItem(int index)
        {
            XtraTabPage p = this[index];
            base.RemoveItem(index);
            p.TabControl = null;
            FControl.SyncPages();
        }

        protected override void ClearItems()
        {
            foreach (XtraTabPage p in this) p.TabControl = null;
            base.ClearItems();
            FControl.SyncPages();
        }
    }
}
