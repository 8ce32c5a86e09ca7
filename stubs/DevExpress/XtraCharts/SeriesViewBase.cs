// Stand-in for DevExpress.XtraCharts.SeriesViewBase (DevExpress, not served): how a series is drawn; its colour (empty:
// the palette's).
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public abstract class SeriesViewBase : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        public Color Color { get; set; }
        internal abstract ViewType Kind { get; }
        internal Series Series { get; set; }
    }
}
