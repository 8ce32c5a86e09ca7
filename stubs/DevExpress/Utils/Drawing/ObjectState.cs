// Stand-in for DevExpress.Utils.Drawing.ObjectState (DevExpress, not served): the mouse state an element is drawn in.
using System;

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
}
