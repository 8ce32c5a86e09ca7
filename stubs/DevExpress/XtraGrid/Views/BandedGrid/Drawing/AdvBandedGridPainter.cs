// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.Drawing.AdvBandedGridPainter (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.BandedGrid.Drawing
{
    public class AdvBandedGridPainter : BandedGridPainter
    {
        public AdvBandedGridPainter(AdvBandedGridView view) : base(view) { }
    }
}
