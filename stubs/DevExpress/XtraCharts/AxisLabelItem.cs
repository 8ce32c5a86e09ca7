// Stand-in for DevExpress.XtraCharts.AxisLabelItem (DevExpress, not served): one label of an axis about to be drawn
// (or hit): its axis, value, text, colour and font.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class AxisLabelItem
    {
        internal AxisLabelItem(AxisBase axis, object axisValue, string text, Color textColor, Font font)
        {
            Axis = axis; AxisValue = axisValue; Text = text; TextColor = textColor; Font = font;
        }

        public AxisBase Axis { get; private set; }
        public object AxisValue { get; private set; }
        public string Text { get; set; }
        public Color TextColor { get; set; }
        public Font Font { get; set; }
        internal Rectangle Bounds { get; set; }
    }
}
