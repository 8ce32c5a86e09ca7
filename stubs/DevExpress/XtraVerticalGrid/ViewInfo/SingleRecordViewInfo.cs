// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.SingleRecordViewInfo (DevExpress, not served).
namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class SingleRecordViewInfo : BaseViewInfo
    {
        public SingleRecordViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting) { }
    }
}
