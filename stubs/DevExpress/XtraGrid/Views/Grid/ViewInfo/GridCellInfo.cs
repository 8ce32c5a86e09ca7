// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (DevExpress, not served): a shown cell's bounds.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds) { Column = column; RowHandle = rowHandle; Bounds = bounds; }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
