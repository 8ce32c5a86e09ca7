// Stand-in for DevExpress.XtraBars.BarItems (DevExpress, not served): the items of a bar manager.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraBars
{
    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager FManager;

        internal BarItems(BarManager manager) { FManager = manager; }

        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }

        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            if (item.Manager != FManager) item.Manager = FManager;
        }
    }
}
