// Stand-in for DevExpress.XtraCharts.AxisRange (DevExpress, not served): the shown range of an axis (older API), with
// the scrolling range; SetInternalMinMaxValues fixes it in internal units (a qualitative axis counts arguments 0, 1, ...).
namespace DevExpress.XtraCharts
{
    public class AxisRange : RangeBase
    {
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();

        internal double InternalMin { get; private set; } = double.NaN;
        internal double InternalMax { get; private set; } = double.NaN;

        public void SetInternalMinMaxValues(double min, double max) { InternalMin = min; InternalMax = max; Auto = false; }
    }
}
