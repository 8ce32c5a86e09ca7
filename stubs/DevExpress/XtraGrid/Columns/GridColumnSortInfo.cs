// Stand-in for DevExpress.XtraGrid.Columns.GridColumnSortInfo (DevExpress, not served): one column of a sort.
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; internal set; }

        /// <summary>True for the first GroupCount sort entries, which are the grouped columns.</summary>
        public bool IsGrouped { get { return Column.View != null && Column.View.SortInfo.IndexOf(this) < Column.View.SortInfo.GroupCount; } }
    }
}
