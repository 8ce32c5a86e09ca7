// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElement_H24 (DevExpress, not served): the 24-hour element.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatElement_H24 : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElement_H24(string mask, DateTimeFormatInfo dateTimeFormatInfo) : base(mask, dateTimeFormatInfo, DateTimePart.Time) { }

        public override DateTimeElementEditor CreateElementEditor(DateTime d) { return new DateTimeNumericRangeElementEditor(d.Hour, 0, 23, 1, 2); }
        public override DateTime ApplyElement(int result, DateTime d) { return d.AddHours(result - d.Hour); }
    }
}
