// Stand-in for DevExpress.XtraBars.BarProperties (DevExpress, not served): shared bar settings.
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class BarProperties
    {
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
        public bool AllowLinkLighting { get; set; } = true;
    }
}
