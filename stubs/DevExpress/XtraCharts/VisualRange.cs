// Stand-in for DevExpress.XtraCharts.VisualRange (DevExpress, not served): the range an axis shows now.
namespace DevExpress.XtraCharts
{
    public class VisualRange : RangeBase
    {
    }
}
