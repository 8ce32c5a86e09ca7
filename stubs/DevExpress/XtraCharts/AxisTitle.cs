// Stand-in for DevExpress.XtraCharts.AxisTitle (DevExpress, not served): the title drawn beside an axis (hidden unless
// made visible).
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class AxisTitle : Title
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public bool Antialiasing { get; set; }
        internal override bool VisibleByDefault { get { return false; } }
    }
}
