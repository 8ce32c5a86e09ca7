// Stand-in for DevExpress.XtraGrid.Registrator.BandedGridInfoRegistrator (DevExpress, not served): the parts of a
// BandedGridView.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>
    /// Gets GridHandler by inheritance here, where DevExpress uses BandedGridHandler.
    /// </summary>
    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new BandedGridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new BandedGridViewInfo((BandedGridView)view); }
        public override BaseViewPainter CreatePainter(BaseView view) { return new BandedGridPainter((BandedGridView)view); }
    }
}
