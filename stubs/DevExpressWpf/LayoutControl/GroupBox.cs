// Stand-in for DevExpress.Xpf.LayoutControl.GroupBox: a WPF GroupBox.
namespace DevExpress.Xpf.LayoutControl
{
    public class GroupBox : System.Windows.Controls.GroupBox { }
}
