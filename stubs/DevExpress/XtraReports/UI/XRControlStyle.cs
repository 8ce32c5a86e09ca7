// Stand-in for DevExpress.XtraReports.UI.XRControlStyle (DevExpress, not served): a named set of colours and font the
// report's controls can share.
using System.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyle
    {
        public string Name { get; set; } = string.Empty;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BorderColor { get; set; } = Color.Black;
        public Font Font { get; set; }
        public DevExpress.XtraPrinting.BorderSide Borders { get; set; }
    }
}
