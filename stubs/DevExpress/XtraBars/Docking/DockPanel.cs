// Stand-in for DevExpress.XtraBars.Docking.DockPanel (DevExpress, not served): a dock panel, here a plain WinForms
// panel.
namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : System.Windows.Forms.Panel
    {
    }
}
