// Stand-in for DevExpress.Xpf.Charts.Pane: one pane of an XY diagram.
namespace DevExpress.Xpf.Charts
{
    public class Pane : System.Windows.Controls.Control { }
}
