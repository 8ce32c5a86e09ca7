// Stand-in for DevExpress.XtraCharts.LegendAlignmentVertical (DevExpress, not served): where the legend stands up and down.
namespace DevExpress.XtraCharts
{
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
}
