// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventArgs (DevExpress, not served): a hyperlink is about to open; a handler may open it itself (Handled) or change it.
namespace DevExpress.XtraEditors.Controls
{
    public class OpenLinkEventArgs : System.EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; } = false;
    }
}
