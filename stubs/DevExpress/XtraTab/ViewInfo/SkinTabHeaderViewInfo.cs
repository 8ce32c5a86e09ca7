// Stand-in for DevExpress.XtraTab.ViewInfo.SkinTabHeaderViewInfo (DevExpress, not served).
namespace DevExpress.XtraTab.ViewInfo
{
    public class SkinTabHeaderViewInfo : BaseTabHeaderViewInfo
    {
        public SkinTabHeaderViewInfo(BaseTabControlViewInfo viewInfo) : base(viewInfo) { }
    }
}
