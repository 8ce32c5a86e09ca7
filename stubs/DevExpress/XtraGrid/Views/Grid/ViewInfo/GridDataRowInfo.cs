// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridDataRowInfo (DevExpress, not served): a shown data row and
// its cells.
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridDataRowInfo : GridRowInfo
    {
        public GridDataRowInfo(int rowHandle, int visibleIndex) : base(rowHandle, visibleIndex) { }

        public List<GridCellInfo> Cells { get; } = new List<GridCellInfo>();
    }
}
