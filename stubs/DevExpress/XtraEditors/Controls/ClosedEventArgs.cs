// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventArgs (DevExpress, not served): a popup closed, and how.
namespace DevExpress.XtraEditors.Controls
{
    public class ClosedEventArgs : System.EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }
}
