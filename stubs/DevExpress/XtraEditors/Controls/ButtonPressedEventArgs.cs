// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventArgs (DevExpress, not served): an editor button was pressed.
namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : System.EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }
}
