// Stand-in for DevExpress.XtraPrinting.BrickStyle (DevExpress, not served): the look of a brick's text.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class BrickStyle
    {
        public TextAlignment TextAlignment { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public Font Font { get; set; }
    }
}
