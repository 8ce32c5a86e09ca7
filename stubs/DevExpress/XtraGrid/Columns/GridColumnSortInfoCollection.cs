// Stand-in for DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection (DevExpress, not served): the sort of a view,
// first entry first; changing it re-sorts the view's rows.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView FView;
        private int FLock;

        public GridColumnSortInfoCollection(ColumnView view) { FView = view; }

        /// <summary>How many of the first entries group the rows.</summary>
        public int GroupCount { get; internal set; }

        public int IndexOf(GridColumn column)
        {
            for (int i = 0; i < Count; i++) if (this[i].Column == column) return i;
            return -1;
        }

        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            var i = new GridColumnSortInfo(column, sortOrder);
            Add(i);
            return i;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            FLock++;
            foreach (GridColumnSortInfo i in infos) Add(i);
            FLock--;
            Changed();
        }

        internal void SetColumnOrder(GridColumn column, ColumnSortOrder order)
        {
            int i = IndexOf(column);
            FLock++;
            if (order == ColumnSortOrder.None) { if (i >= 0) RemoveAt(i); }
            else if (i >= 0) this[i].SortOrder = order;
            else Add(new GridColumnSortInfo(column, order));
            FLock--;
            Changed();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            int old = IndexOf(item.Column);
            if (old >= 0) { base.RemoveItem(old); if (old < index) index--; }
            base.InsertItem(index, item);
            item.Column.SetSortOrderCore(item.SortOrder);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Column.SetSortOrderCore(ColumnSortOrder.None);
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (GridColumnSortInfo i in this.ToList()) i.Column.SetSortOrderCore(ColumnSortOrder.None);
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (FLock == 0) FView.OnSortInfoChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }
}
