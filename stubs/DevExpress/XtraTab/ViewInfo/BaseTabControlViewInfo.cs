// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo (DevExpress, not served): the layout of a tab control,
// read from the WinForms control.
namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabControlViewInfo
    {
        private BaseTabHeaderViewInfo FHeaderInfo;

        public BaseTabControlViewInfo(IXtraTab tabControl) { TabControl = tabControl; }

        public IXtraTab TabControl { get; private set; }
        internal Registrator.BaseViewInfoRegistrator Registrator { get; set; }

        public BaseTabHeaderViewInfo HeaderInfo
        {
            get { return FHeaderInfo ?? (FHeaderInfo = Registrator?.CreateHeaderViewInfo(this) ?? new BaseTabHeaderViewInfo(this)); }
        }
    }
}
