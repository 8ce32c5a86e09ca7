// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.MultiRecordViewInfo (DevExpress, not served).
namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class MultiRecordViewInfo : BaseViewInfo
    {
        public MultiRecordViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting) { }
    }
}
