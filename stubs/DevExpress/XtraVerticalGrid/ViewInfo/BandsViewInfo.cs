// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.BandsViewInfo (DevExpress, not served).
namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BandsViewInfo : BaseViewInfo
    {
        public BandsViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting) { }
    }
}
