// Stand-in for DevExpress.XtraCharts.Legend (DevExpress, not served): the legend: a column (or, left to right, a row)
// of series markers and names at its alignment.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class Legend
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public DefaultBoolean Visibility { get { return Visible ? DefaultBoolean.True : DefaultBoolean.False; } set { Visible = value != DefaultBoolean.False; } }
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Color BackColor { get; set; }
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;
        public LegendDirection Direction { get; set; } = LegendDirection.TopToBottom;
        public bool EquallySpacedItems { get; set; } = true;
        public RectangleIndents Margins { get; } = new RectangleIndents(5);
        public Size MarkerSize { get; set; } = new Size(20, 16);
    }
}
