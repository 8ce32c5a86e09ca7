// Stand-in for DevExpress.XtraCharts.DateTimeScaleOptions (DevExpress, not served): how a date-time axis is measured
// and labelled.
namespace DevExpress.XtraCharts
{
    public class DateTimeScaleOptions
    {
        public DateTimeMeasureUnit MeasureUnit { get; set; } = DateTimeMeasureUnit.Day;
        public DateTimeGridAlignment GridAlignment { get; set; } = DateTimeGridAlignment.Day;
        public bool AutoGrid { get; set; } = true;
    }
}
