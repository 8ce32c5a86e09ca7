// Stand-in for DevExpress.XtraBars.BarSubItem (DevExpress, not served): a bar or menu item that drops down more item
// links.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; }

        public event System.EventHandler GetItemData;

        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem i in items) AddItem(i); }
        public void ClearLinks() { ItemLinks.Clear(); }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem v = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            v.DropDownOpening += (s, e) =>
            {
                GetItemData?.Invoke(this, System.EventArgs.Empty);
                v.DropDownItems.Clear();
                BarItemLinkCollection.Fill(v.DropDownItems, ItemLinks);
            };
            v.DropDownItems.Add(new ToolStripMenuItem());
            return v;
        }
    }
}
