// Stand-in for DevExpress.XtraCharts.ConstantLine (DevExpress, not served): a line drawn across the diagram at one value
// of its axis (vertical on an argument axis, horizontal on a value axis); moved or shown/hidden, its chart is redrawn.
using System;
using System.Drawing;
using System.Globalization;

namespace DevExpress.XtraCharts
{
    public class ConstantLine
    {
        public ConstantLine() : this(string.Empty) { }
        public ConstantLine(string name) { Name = name; }
        public ConstantLine(string name, object axisValue) : this(name) { AxisValue = axisValue; }

        private object FAxisValue;
        private bool FVisible = true;

        internal ConstantLineCollection Collection { get; set; }

        public string Name { get; set; }
        public object AxisValue { get { return FAxisValue; } set { FAxisValue = value; Redraw(); } }
        public Color Color { get; set; } = Color.Firebrick;
        public bool Visible { get { return FVisible; } set { FVisible = value; Redraw(); } }
        public bool ShowBehind { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public string LegendText { get; set; }
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();

        private void Redraw() { (Collection?.Axis?.Owner?.Core?.Sender as System.Windows.Forms.Control)?.Invalidate(); }

        public string AxisValueSerializable
        {
            get { return Convert.ToString(AxisValue, CultureInfo.InvariantCulture); }
            set
            {
                double d;
                AxisValue = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : value;
            }
        }
    }
}
