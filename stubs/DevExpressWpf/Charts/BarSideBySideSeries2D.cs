// Stand-in for DevExpress.Xpf.Charts.BarSideBySideSeries2D.
namespace DevExpress.Xpf.Charts
{
    public class BarSideBySideSeries2D : Series { }
}
