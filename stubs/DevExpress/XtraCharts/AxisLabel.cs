// Stand-in for DevExpress.XtraCharts.AxisLabel (DevExpress, not served): how an axis' labels are drawn; TextPattern
// may use {A} / {V} with a format ("{A:HH:mm}").
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class AxisLabel
    {
        public bool Visible { get; set; } = true;
        /// <summary>Tahoma 8.25 unless set (setting null restores it).</summary>
        public Font Font { get { return FFont; } set { FFont = value ?? DefaultFont; } }
        private static readonly Font DefaultFont = new Font("Tahoma", 8.25f);
        private Font FFont = DefaultFont;
        public Color TextColor { get; set; } = Color.Black;
        public string TextPattern { get; set; } = string.Empty;
        public int Angle { get; set; }
        public bool Antialiasing { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableAntialiasing { get; set; }
        public AxisLabelResolveOverlappingOptions ResolveOverlappingOptions { get; } = new AxisLabelResolveOverlappingOptions();
    }
}
