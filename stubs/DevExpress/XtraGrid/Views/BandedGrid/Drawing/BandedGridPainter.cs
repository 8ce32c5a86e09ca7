// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.Drawing.BandedGridPainter (DevExpress, not served): draws a banded
// view as a grid view.
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace DevExpress.XtraGrid.Views.BandedGrid.Drawing
{
    public class BandedGridPainter : GridPainter
    {
        public BandedGridPainter(BandedGridView view) : base(view) { }
    }
}
