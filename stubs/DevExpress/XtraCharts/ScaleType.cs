// Stand-in for DevExpress.XtraCharts.ScaleType (DevExpress, not served): the scale of a series' arguments or values.
namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
}
