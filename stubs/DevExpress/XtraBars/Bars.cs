// Stand-in for DevExpress.XtraBars.Bars (DevExpress, not served): the bars of a bar manager.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraBars
{
    public class Bars : Collection<Bar>
    {
        private readonly BarManager FManager;

        internal Bars(BarManager manager) { FManager = manager; }

        public Bar this[string barName] { get { return this.FirstOrDefault(b => b.BarName == barName); } }

        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = FManager;
        }
    }
}
