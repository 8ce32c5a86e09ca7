// Part of the DevExpress stand-ins (DevExpress, not served): an element formatted with its .NET pattern (minutes,
// seconds, month, year, AM/PM), typed as a number in its range.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatElementPattern : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElementPattern(string mask, DateTimeFormatInfo dateTimeFormatInfo) : base(mask, dateTimeFormatInfo, DateTimePart.Both) { }

        public override DateTimeElementEditor CreateElementEditor(DateTime editedDateTime)
        {
            switch (Mask[0])
            {
                case 'm': return new DateTimeNumericRangeElementEditor(editedDateTime.Minute, 0, 59, 1, 2);
                case 's': return new DateTimeNumericRangeElementEditor(editedDateTime.Second, 0, 59, 1, 2);
                case 'M': return new DateTimeNumericRangeElementEditor(editedDateTime.Month, 1, 12, 1, 2);
                case 'y': return new DateTimeNumericRangeElementEditor(editedDateTime.Year, 1, 9999, 1, 4);
                default: return new DateTimeNumericRangeElementEditor(editedDateTime.Day, 1, 31, 1, 2);
            }
        }

        public override DateTime ApplyElement(int result, DateTime d)
        {
            switch (Mask[0])
            {
                case 'm': return d.AddMinutes(result - d.Minute);
                case 's': return d.AddSeconds(result - d.Second);
                case 'M': return d.AddMonths(result - d.Month);
                case 'y': return d.AddYears(result - d.Year);
                default: return d.AddDays(result - d.Day);
            }
        }
    }
}
