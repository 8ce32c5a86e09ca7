// Stand-in for DevExpress.XtraCharts.LegendDirection (DevExpress, not served): the order legend items are laid out in.
namespace DevExpress.XtraCharts
{
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
}
