// Stand-in for DevExpress.XtraCharts.PaletteScaleMode (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public enum PaletteScaleMode { Repeat, Extrapolate }
}
