// Stand-in for DevExpress.XtraBars.BarItemLinkCollection (DevExpress, not served): the item links of a bar, menu or sub
// item, in order.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : ReadOnlyCollection<BarItemLink>
    {
        private readonly object FOwner;

        internal BarItemLinkCollection(object owner) : base(new System.Collections.Generic.List<BarItemLink>()) { FOwner = owner; }

        internal event System.EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            var l = new BarItemLink(item, FOwner);
            Items.Add(l);
            item.Links.Items.Add(l);
            Changed?.Invoke(this, System.EventArgs.Empty);
            return l;
        }

        public void Remove(BarItemLink link) { Items.Remove(link); link.Item.Links.Items.Remove(link); Changed?.Invoke(this, System.EventArgs.Empty); }

        public void Clear() { foreach (BarItemLink l in this.ToList()) l.Item.Links.Items.Remove(l); Items.Clear(); Changed?.Invoke(this, System.EventArgs.Empty); }

        /// <summary>Adds a menu view of each link to items (separators before BeginGroup links).</summary>
        internal static void Fill(ToolStripItemCollection items, BarItemLinkCollection links)
        {
            foreach (BarItemLink l in links)
            {
                if (!l.Visible) continue;
                if (l.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(l.Item.Attach(l, true));
            }
        }
    }
}
