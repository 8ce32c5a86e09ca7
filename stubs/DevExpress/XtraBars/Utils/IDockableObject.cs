// Stand-in for DevExpress.XtraBars.Utils.IDockableObject (DevExpress, not served): a bar docked in a dock control.
using System.Drawing;

namespace DevExpress.XtraBars.Utils
{
    public interface IDockableObject
    {
        Rectangle Bounds { get; }
    }
}
