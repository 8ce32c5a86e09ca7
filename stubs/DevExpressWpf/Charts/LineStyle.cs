// Stand-in for DevExpress.Xpf.Charts.LineStyle: a line's thickness.
namespace DevExpress.Xpf.Charts
{
    public class LineStyle
    {
        public LineStyle() : this(1) { }
        public LineStyle(int aThickness) { Thickness = aThickness; }
        public int Thickness { get; set; }
    }
}
