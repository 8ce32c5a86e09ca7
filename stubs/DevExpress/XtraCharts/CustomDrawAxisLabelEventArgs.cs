// Stand-in for DevExpress.XtraCharts.CustomDrawAxisLabelEventArgs (DevExpress, not served): an axis label is about to
// be drawn; a handler may change its text, colour or font.
using System;

namespace DevExpress.XtraCharts
{
    public class CustomDrawAxisLabelEventArgs : EventArgs
    {
        internal CustomDrawAxisLabelEventArgs(AxisLabelItem item) { Item = item; }

        public AxisLabelItem Item { get; private set; }
    }
}
