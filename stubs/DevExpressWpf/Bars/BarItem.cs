// Stand-in for DevExpress.Xpf.Bars.BarItem: an item a BarManager holds.
namespace DevExpress.Xpf.Bars
{
    public class BarItem : System.Windows.FrameworkContentElement { }
}
