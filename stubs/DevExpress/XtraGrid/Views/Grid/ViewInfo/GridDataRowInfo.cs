// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridDataRowInfo (DevExpress, not served): a shown data row and
// its cells.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridDataRowInfo : GridRowInfo
    {
        public GridDataRowInfo(int rowHandle, int visibleIndex) : base(rowHandle, visibleIndex) { }

        public List<GridCellInfo> Cells { get; } = new List<GridCellInfo>();
        /// <summary>The row's preview section (empty when the view shows none).</summary>
        public Rectangle PreviewBounds { get; set; }
    }
}
