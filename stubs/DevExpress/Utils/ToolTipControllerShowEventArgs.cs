// Stand-in for DevExpress.Utils.ToolTipControllerShowEventArgs (DevExpress, not served): the hint about to be shown.
using System;

namespace DevExpress.Utils
{
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public object SelectedObject { get; set; }
        public System.Windows.Forms.Control SelectedControl { get; set; }
        public bool Show { get; set; } = true;
    }
}
