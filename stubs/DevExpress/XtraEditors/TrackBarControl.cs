// Stand-in for DevExpress.XtraEditors.TrackBarControl (DevExpress, not served): a WinForms TrackBar.
namespace DevExpress.XtraEditors
{
    public class TrackBarControl : System.Windows.Forms.TrackBar
    {
    }
}
