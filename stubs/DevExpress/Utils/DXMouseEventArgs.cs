// Stand-in for DevExpress.Utils.DXMouseEventArgs (DevExpress, not served): mouse event data a handler can mark as
// handled to stop the control's own handling.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        /// <summary>e itself when it is a DXMouseEventArgs, else a copy of it.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
