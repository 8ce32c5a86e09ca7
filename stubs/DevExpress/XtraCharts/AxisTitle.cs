// Stand-in for DevExpress.XtraCharts.AxisTitle (DevExpress, not served): the title drawn beside an axis (hidden unless
// made visible).
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class AxisTitle : Title
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public bool Antialiasing { get; set; }
        /// <summary>An axis title without a font of its own (none set, or null set) has the default font.</summary>
        public new Font Font { get { return base.Font ?? System.Windows.Forms.Control.DefaultFont; } set { base.Font = value; } }
        internal override bool VisibleByDefault { get { return false; } }
    }
}
