// Stand-in for DevExpress.Xpf.Charts.CustomDrawSeriesPointEventArgs: lets the handler choose a point's colour.
using System;

namespace DevExpress.Xpf.Charts
{
    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series aSeries, SeriesPoint aPoint, DrawOptions aOptions)
        {
            Series = aSeries; SeriesPoint = aPoint; DrawOptions = aOptions;
        }

        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public DrawOptions DrawOptions { get; }
    }
}
