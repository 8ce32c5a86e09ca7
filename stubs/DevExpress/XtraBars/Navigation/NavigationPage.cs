// Stand-in for DevExpress.XtraBars.Navigation.NavigationPage (DevExpress, not served): a navigation page, here a plain
// WinForms panel.
namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPage : System.Windows.Forms.Panel
    {
    }
}
