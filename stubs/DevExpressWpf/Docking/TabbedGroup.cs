// Stand-in for DevExpress.Xpf.Docking.TabbedGroup: a layout group whose panels stand as tabs.
namespace DevExpress.Xpf.Docking
{
    public class TabbedGroup : LayoutGroup { }
}
