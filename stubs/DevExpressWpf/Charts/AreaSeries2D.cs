// Stand-in for DevExpress.Xpf.Charts.AreaSeries2D.
namespace DevExpress.Xpf.Charts
{
    public class AreaSeries2D : Series { }
}
