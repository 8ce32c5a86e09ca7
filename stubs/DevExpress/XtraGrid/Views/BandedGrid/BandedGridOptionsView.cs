// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsView (DevExpress, not served).
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridOptionsView : GridOptionsView
    {
        public bool ShowBands { get; set; } = true;
    }
}
