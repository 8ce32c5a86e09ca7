// Stand-in for DevExpress.Xpf.Charts.AxisX2D.
namespace DevExpress.Xpf.Charts
{
    public class AxisX2D : Axis2D { }
}
