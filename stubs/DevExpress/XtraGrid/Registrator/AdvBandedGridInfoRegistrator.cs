// Stand-in for DevExpress.XtraGrid.Registrator.AdvBandedGridInfoRegistrator (DevExpress, not served): the parts of an
// AdvBandedGridView.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>
    /// Gets GridHandler by inheritance here, where DevExpress uses AdvBandedGridHandler.
    /// </summary>
    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new AdvBandedGridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new AdvBandedGridViewInfo((AdvBandedGridView)view); }
        public override BaseViewPainter CreatePainter(BaseView view) { return new AdvBandedGridPainter((AdvBandedGridView)view); }
    }
}
