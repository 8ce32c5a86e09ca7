// Stand-in for DevExpress.XtraCharts.ConstantLine (DevExpress, not served): a line drawn across the diagram at one value
// of its axis (vertical on an argument axis, horizontal on a value axis).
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

        public string Name { get; set; }
        public object AxisValue { get; set; }
        public Color Color { get; set; } = Color.Firebrick;
        public bool Visible { get; set; } = true;
        public bool ShowBehind { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public string LegendText { get; set; }
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();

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
