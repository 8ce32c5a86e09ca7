// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (DevExpress, not served): an editor's value
// was refused by its Validating handlers; a handler sets the text shown for the error.
namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : System.EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }

        public string ErrorText { get; set; }
        public object Value { get; private set; }
    }
}
