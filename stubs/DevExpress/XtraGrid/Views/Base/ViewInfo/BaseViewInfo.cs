// Stand-in for DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo (DevExpress, not served): the computed layout of
// a view.
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public abstract class BaseViewInfo
    {
        protected BaseViewInfo(BaseView view) { View = view; }

        public BaseView View { get; private set; }
        public bool IsReady { get; protected set; }
    }
}
