// Stand-in for DevExpress.XtraCharts.WholeRange (DevExpress, not served): the whole range an axis may show.
namespace DevExpress.XtraCharts
{
    public class WholeRange : RangeBase
    {
    }
}
