// Stand-in for DevExpress.XtraGrid.Registrator.GridInfoRegistrator (DevExpress, not served): the parts of a GridView.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }
        public override BaseView CreateView(GridControl grid) { return new GridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new GridViewInfo((GridView)view); }
        public override BaseViewHandler CreateHandler(BaseView view) { return new GridHandler((GridView)view); }
        public override BaseViewPainter CreatePainter(BaseView view) { return new GridPainter((GridView)view); }
    }
}
