// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridOptionsView (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class AdvBandedGridOptionsView : BandedGridOptionsView
    {
    }
}
