// Stand-in for DevExpress.XtraGrid.Drawing.GridColumnInfoArgs (DevExpress, not served):
// a column header's bounds.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds) { Column = column; Bounds = bounds; }

        public GridColumn Column { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
