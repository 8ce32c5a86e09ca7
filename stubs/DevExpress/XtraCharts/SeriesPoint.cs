// Stand-in for DevExpress.XtraCharts.SeriesPoint (DevExpress, not served): a point of a series: an argument and values.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class SeriesPoint
    {
        public SeriesPoint() : this(null) { }
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values ?? new double[0]; }

        public object Argument { get; set; }
        public double[] Values { get; set; }
        public object Tag { get; set; }
        public Color Color { get; set; }

        internal double Value { get { return Values.Length > 0 ? Values[0] : 0; } }
    }
}
