// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElement_d (DevExpress, not served): the day element.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatElement_d : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElement_d(string mask, DateTimeFormatInfo dateTimeFormatInfo) : base(mask, dateTimeFormatInfo, DateTimePart.Date) { }

        public override DateTimeElementEditor CreateElementEditor(DateTime d) { return new DateTimeNumericRangeElementEditor(d.Day, 1, DateTime.DaysInMonth(d.Year, d.Month), 1, 2); }
        public override DateTime ApplyElement(int result, DateTime d) { return d.AddDays(result - d.Day); }
    }
}
