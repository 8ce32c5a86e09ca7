// Stand-in for DevExpress.XtraCharts.ViewType (DevExpress, not served): the kind of a series view.
namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, SideBySideStackedBar, Pie, Line, Point, Area }
}
