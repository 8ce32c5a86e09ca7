// Stand-in for DevExpress.XtraVerticalGrid.Rows.VGridRows (DevExpress, not served): the rows of a grid or parent row.
using System.Collections.ObjectModel;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControlBase FGrid;
        private readonly BaseRow FParent;

        internal VGridRows(VGridControlBase grid, BaseRow parent) { FGrid = grid; FParent = parent; }

        public void AddRange(BaseRow[] rows) { foreach (BaseRow r in rows) Add(r); }

        protected override void InsertItem(int index, BaseRow item)
        {
            item.ParentRow = FParent;
            base.InsertItem(index, item);
            FGrid?.LayoutChanged();
        }
    }
}
