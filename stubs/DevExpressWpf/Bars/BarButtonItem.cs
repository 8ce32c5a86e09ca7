// Stand-in for DevExpress.Xpf.Bars.BarButtonItem.
namespace DevExpress.Xpf.Bars
{
    public class BarButtonItem : BarItem { }
}
