// Stand-in for DevExpress.XtraGrid.Columns.GridColumnReadOnlyCollection (DevExpress, not served): a read-only list of
// columns (the visible, sorted or grouped ones).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list) { }
    }
}
