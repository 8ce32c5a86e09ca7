// Stand-in for DevExpress.Xpf.Bars.BarEditItem.
namespace DevExpress.Xpf.Bars
{
    public class BarEditItem : BarItem { }
}
