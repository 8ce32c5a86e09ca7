// Stand-in for DevExpress.XtraTab.Registrator.BaseViewInfoRegistrator (DevExpress, not served): a paint style of tab
// controls, found by name: it makes the control's view info and header view info.
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab.Registrator
{
    public abstract class BaseViewInfoRegistrator
    {
        public abstract string ViewName { get; }

        public virtual BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl) { return new BaseTabControlViewInfo(tabControl); }
        public virtual BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo) { return new BaseTabHeaderViewInfo(viewInfo); }
    }
}
