// Stand-in for DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs (DevExpress, not served): a point is about to be
// drawn; a handler may change its draw options and label.
using System;

namespace DevExpress.XtraCharts
{
    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint seriesPoint, DrawOptions seriesDrawOptions, string labelText)
        {
            Series = series; SeriesPoint = seriesPoint; SeriesDrawOptions = seriesDrawOptions; LabelText = labelText;
        }

        public Series Series { get; private set; }
        public SeriesPoint SeriesPoint { get; private set; }
        public DrawOptions SeriesDrawOptions { get; private set; }
        public string LabelText { get; set; }
    }
}
