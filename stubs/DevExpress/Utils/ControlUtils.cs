// Stand-in for DevExpress.Utils.ControlUtils (DevExpress, not served): control placement helpers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class ControlUtils
    {
        /// <summary>Where a window of size opens: at location when it fits on that screen, else above alternateLocation; kept
        /// within the screen's width.</summary>
        public static Point CalcLocation(Point location, Point alternateLocation, Size size)
        {
            Rectangle area = Screen.FromPoint(location).WorkingArea;
            int y = location.Y + size.Height <= area.Bottom ? location.Y : Math.Max(area.Top, alternateLocation.Y - size.Height);
            int x = Math.Max(area.Left, Math.Min(location.X, area.Right - size.Width));
            return new Point(x, y);
        }
    }
}
