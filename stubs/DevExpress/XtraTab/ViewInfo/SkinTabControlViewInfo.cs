// Stand-in for DevExpress.XtraTab.ViewInfo.SkinTabControlViewInfo (DevExpress, not served).
namespace DevExpress.XtraTab.ViewInfo
{
    public class SkinTabControlViewInfo : BaseTabControlViewInfo
    {
        public SkinTabControlViewInfo(IXtraTab tabControl) : base(tabControl) { }
    }
}
