// Stand-in for DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs (DevExpress, not served): the height a handler gives
// a row's part (such as its preview section).
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }

        public int RowHandle { get; private set; }
        public int RowHeight { get; set; }
    }
}
