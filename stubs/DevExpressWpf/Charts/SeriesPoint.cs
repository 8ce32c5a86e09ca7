// Stand-in for DevExpress.Xpf.Charts.SeriesPoint: one point (argument, value and the row it came from as Tag).
namespace DevExpress.Xpf.Charts
{
    public class SeriesPoint
    {
        public object Argument { get; set; }
        public double Value { get; set; }
        public object Tag { get; set; }
    }
}
