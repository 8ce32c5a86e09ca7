// Stand-in for DevExpress.Xpf.Charts.SecondaryAxisY2D.
namespace DevExpress.Xpf.Charts
{
    public class SecondaryAxisY2D : AxisY2D { }
}
