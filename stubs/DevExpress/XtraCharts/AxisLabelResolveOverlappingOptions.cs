// Stand-in for DevExpress.XtraCharts.AxisLabelResolveOverlappingOptions (DevExpress, not served): what may be done to
// axis labels that overlap.
namespace DevExpress.XtraCharts
{
    public class AxisLabelResolveOverlappingOptions
    {
        public bool AllowHide { get; set; } = true;
        public bool AllowRotate { get; set; } = true;
        public bool AllowStagger { get; set; } = true;
    }
}
