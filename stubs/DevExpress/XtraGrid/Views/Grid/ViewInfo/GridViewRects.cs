// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewRects (DevExpress, not served): the areas of a grid
// view.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewRects
    {
        public Rectangle Bounds { get; set; }
        public Rectangle Client { get; set; }
        public Rectangle GroupPanel { get; set; }
        public Rectangle ColumnPanel { get; set; }
        public Rectangle Rows { get; set; }
    }
}
