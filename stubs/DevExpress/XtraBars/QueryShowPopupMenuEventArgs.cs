// Stand-in for DevExpress.XtraBars.QueryShowPopupMenuEventArgs (DevExpress, not served): a context menu is about to show
// for a control; a handler may cancel it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class QueryShowPopupMenuEventArgs : CancelEventArgs
    {
        public QueryShowPopupMenuEventArgs(PopupMenu menu, Control control, Point position) { Menu = menu; Control = control; Position = position; }

        public PopupMenu Menu { get; private set; }
        public Control Control { get; private set; }
        public Point Position { get; private set; }
    }
}
