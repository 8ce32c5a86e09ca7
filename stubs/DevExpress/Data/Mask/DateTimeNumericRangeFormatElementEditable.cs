// Stand-in for DevExpress.Data.Mask.DateTimeNumericRangeFormatElementEditable (DevExpress, not served): an editable
// element holding a number in a range (days, hours, minutes ...).
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public abstract class DateTimeNumericRangeFormatElementEditable : DateTimeMaskFormatElementEditable
    {
        protected DateTimeNumericRangeFormatElementEditable(string mask, DateTimeFormatInfo dateTimeFormatInfo, DateTimePart dateTimePart)
            : base(mask, dateTimeFormatInfo, dateTimePart) { }
    }
}
