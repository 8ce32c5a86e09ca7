// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo (DevExpress, not served): a shown row's bounds.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, int visibleIndex) { RowHandle = rowHandle; VisibleIndex = visibleIndex; }

        public int RowHandle { get; private set; }
        public int VisibleIndex { get; private set; }
        public Rectangle Bounds { get; set; }
        public Rectangle IndicatorRect { get; set; }
        public Rectangle DataBounds { get; set; }
    }
}
