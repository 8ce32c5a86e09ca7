// Stand-in for DevExpress.XtraGrid.Registrator.BaseInfoRegistrator (DevExpress, not served): makes a kind of view and
// its view info, handler and painter, found by view name.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
        public abstract BaseViewInfo CreateViewInfo(BaseView view);
        public abstract BaseViewHandler CreateHandler(BaseView view);
        public abstract BaseViewPainter CreatePainter(BaseView view);
    }
}
