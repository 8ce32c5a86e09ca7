// Stand-in for DevExpress.XtraEditors.SplitterControl (DevExpress, not served): a WinForms Splitter.
namespace DevExpress.XtraEditors
{
    public class SplitterControl : System.Windows.Forms.Splitter
    {
    }
}
