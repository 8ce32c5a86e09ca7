// Stand-in for DevExpress.XtraGrid.Drawing.GridColumnInfoArgs (DevExpress, not served): a column header's bounds and
// what it shows.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds) { Column = column; Bounds = bounds; }

        public GridColumn Column { get; private set; }
    }
}
