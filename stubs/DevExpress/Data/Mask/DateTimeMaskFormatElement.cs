// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElement (DevExpress, not served): one element of a date-time mask.
using System;

namespace DevExpress.Data.Mask
{
    public abstract class DateTimeMaskFormatElement
    {
        public abstract string Format(DateTime formattedDateTime);
    }
}
