// Stand-in for DevExpress.Xpf.Charts.AxisY2D.
namespace DevExpress.Xpf.Charts
{
    public class AxisY2D : Axis2D { }
}
