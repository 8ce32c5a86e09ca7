// Stand-in for DevExpress.XtraCharts.ResolveOverlappingMode (DevExpress, not served): how overlapping series labels are resolved.
namespace DevExpress.XtraCharts
{
    public enum ResolveOverlappingMode { None, Default, HideOverlapped, JustifyAroundPoint, JustifyAllAroundPoint }
}
