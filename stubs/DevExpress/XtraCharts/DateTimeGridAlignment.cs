// Stand-in for DevExpress.XtraCharts.DateTimeGridAlignment (DevExpress, not served): the unit axis grid lines and labels of a date-time axis step by.
namespace DevExpress.XtraCharts
{
    public enum DateTimeGridAlignment { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
}
