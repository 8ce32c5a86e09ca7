// Stand-in for DevExpress.XtraCharts.AxisLabel (DevExpress, not served): how an axis' labels are drawn; TextPattern
// may use {A} / {V} with a format ("{A:HH:mm}").
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class AxisLabel
    {
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public string TextPattern { get; set; } = string.Empty;
        public int Angle { get; set; }
        public bool Antialiasing { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableAntialiasing { get; set; }
        public AxisLabelResolveOverlappingOptions ResolveOverlappingOptions { get; } = new AxisLabelResolveOverlappingOptions();
    }
}
