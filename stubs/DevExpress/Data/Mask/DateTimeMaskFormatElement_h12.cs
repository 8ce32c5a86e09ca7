// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElement_h12 (DevExpress, not served): the 12-hour element.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatElement_h12 : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElement_h12(string mask, DateTimeFormatInfo dateTimeFormatInfo) : base(mask, dateTimeFormatInfo, DateTimePart.Time) { }

        public override DateTimeElementEditor CreateElementEditor(DateTime d) { return new DateTimeNumericRangeElementEditor((d.Hour + 11) % 12 + 1, 1, 12, 1, 2); }
        public override DateTime ApplyElement(int result, DateTime d) { return d.AddHours(result % 12 + (d.Hour >= 12 ? 12 : 0) - d.Hour); }
    }
}
