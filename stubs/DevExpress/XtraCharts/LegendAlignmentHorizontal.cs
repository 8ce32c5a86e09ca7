// Stand-in for DevExpress.XtraCharts.LegendAlignmentHorizontal (DevExpress, not served): where the legend stands across.
namespace DevExpress.XtraCharts
{
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
}
