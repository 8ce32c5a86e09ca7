// Stand-in for DevExpress.XtraTab.Registrator.SkinViewInfoRegistrator (DevExpress, not served): the skin paint style.
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab.Registrator
{
    public class SkinViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override string ViewName { get { return "Skin"; } }
        public override BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl) { return new SkinTabControlViewInfo(tabControl); }
        public override BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo) { return new SkinTabHeaderViewInfo(viewInfo); }
    }
}
