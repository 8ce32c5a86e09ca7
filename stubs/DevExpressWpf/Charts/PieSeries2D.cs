// Stand-in for DevExpress.Xpf.Charts.PieSeries2D.
namespace DevExpress.Xpf.Charts
{
    public class PieSeries2D : Series { }
}
