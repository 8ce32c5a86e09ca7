// Stand-in for DevExpress.Xpf.Core.DXTabItem: a WPF TabItem.
namespace DevExpress.Xpf.Core
{
    public class DXTabItem : System.Windows.Controls.TabItem { }
}
