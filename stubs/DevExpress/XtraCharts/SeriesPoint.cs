// Stand-in for DevExpress.XtraCharts.SeriesPoint (DevExpress, not served): a point of a series: an argument (text,
// number or date-time) and values.
using System;
using System.Globalization;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraCharts
{
    public class SeriesPoint
    {
        private object FArgument;

        public SeriesPoint() : this(null, new double[0]) { }
        public SeriesPoint(object argument, params double[] values) { FArgument = argument; Values = values ?? new double[0]; }
        public SeriesPoint(object argument, params object[] values) : this(argument, (values ?? new object[0]).Select(v => ChartCore.ToNumber(v)).ToArray()) { }

        public string Argument
        {
            get { return FArgument is DateTime d ? d.ToString(CultureInfo.CurrentCulture) : Convert.ToString(FArgument, CultureInfo.CurrentCulture) ?? string.Empty; }
            set { FArgument = value; }
        }

        public DateTime DateTimeArgument
        {
            get { DateTime d; return FArgument is DateTime t ? t : DateTime.TryParse(Argument, out d) ? d : DateTime.MinValue; }
        }

        public double NumericalArgument
        {
            get { double n = ChartCore.ToNumber(FArgument); return double.IsNaN(n) ? 0 : n; }
        }

        public double[] Values { get; set; }
        public object Tag { get; set; }
        public Color Color { get; set; }

        /// <summary>The argument as given (text, number or date-time).</summary>
        internal object ArgumentValue { get { return FArgument; } }
        internal double Value { get { return Values.Length > 0 ? Values[0] : 0; } }
    }
}
