// Stand-in for DevExpress.XtraCharts.PieSeriesLabelPosition (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public enum PieSeriesLabelPosition { Outside, Inside, TwoColumns, Radial, Tangent }
}
