// Stand-in for DevExpress.XtraVerticalGrid.LayoutViewStyle (DevExpress, not served): how a vertical grid lays out
// records.
namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
}
