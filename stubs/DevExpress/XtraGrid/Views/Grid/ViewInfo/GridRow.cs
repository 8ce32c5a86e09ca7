// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRow (DevExpress, not served): a row chosen to be shown.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRow
    {
        public GridRow(int rowHandle, int visibleIndex, int level, int rowHeight, object rowKey, bool forcedRow)
        {
            RowHandle = rowHandle; VisibleIndex = visibleIndex; Level = level; RowHeight = rowHeight; RowKey = rowKey; ForcedRow = forcedRow;
        }

        public int RowHandle { get; private set; }
        public int VisibleIndex { get; private set; }
        public int Level { get; private set; }
        public int RowHeight { get; private set; }
        public object RowKey { get; private set; }
        public bool ForcedRow { get; private set; }
    }
}
