// Stand-in for DevExpress.XtraEditors.Controls.CloseUpEventArgs (DevExpress, not served): a popup is closing with a value; a handler may change it or refuse it.
namespace DevExpress.XtraEditors.Controls
{
    public class CloseUpEventArgs : System.EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue)
        {
            Value = value; AcceptValue = acceptValue;
        }

        public object Value { get; set; }
        public bool AcceptValue { get; set; }
    }
}
