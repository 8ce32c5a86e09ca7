// Stand-in for DevExpress.XtraCharts.CustomDrawSeriesEventArgs (DevExpress, not served): a series is about to be drawn;
// a handler may change its colour and its legend entry.
using System;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class CustomDrawSeriesEventArgs : EventArgs
    {
        internal CustomDrawSeriesEventArgs(Series series, Color color, string legendText)
        {
            Series = series;
            SeriesDrawOptions = new DrawOptions { Color = color };
            LegendDrawOptions = new DrawOptions { Color = color };
            LegendText = legendText;
        }

        public Series Series { get; private set; }
        public DrawOptions SeriesDrawOptions { get; private set; }
        public DrawOptions LegendDrawOptions { get; private set; }
        public string LegendText { get; set; }
        public Color LegendTextColor { get; set; } = Color.Black;
    }
}
