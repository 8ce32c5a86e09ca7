// Stand-in for DevExpress.Xpf.Core.DXTabControl: a WPF TabControl.
namespace DevExpress.Xpf.Core
{
    public class DXTabControl : System.Windows.Controls.TabControl { }
}
