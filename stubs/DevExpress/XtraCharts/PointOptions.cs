// Stand-in for DevExpress.XtraCharts.PointOptions (DevExpress, not served): the label text of points; Pattern may use
// {A} (argument), {V} (value) and {S} (series name).
using System.Globalization;

namespace DevExpress.XtraCharts
{
    public class PointOptions
    {
        public string Pattern { get; set; } = "{V}";
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();

        internal string Format(Series s, SeriesPoint p)
        {
            return Pattern.Replace("{A}", p.Argument?.ToString() ?? string.Empty).Replace("{V}", p.Value.ToString(CultureInfo.CurrentCulture)).Replace("{S}", s.Name);
        }
    }
}
