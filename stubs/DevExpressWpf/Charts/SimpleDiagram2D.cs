// Stand-in for DevExpress.Xpf.Charts.SimpleDiagram2D (pie charts).
namespace DevExpress.Xpf.Charts
{
    public class SimpleDiagram2D : Diagram { }
}
