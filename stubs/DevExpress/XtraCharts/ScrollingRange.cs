// Stand-in for DevExpress.XtraCharts.ScrollingRange (DevExpress, not served): the range an axis may be scrolled over.
namespace DevExpress.XtraCharts
{
    public class ScrollingRange : RangeBase
    {
    }
}
