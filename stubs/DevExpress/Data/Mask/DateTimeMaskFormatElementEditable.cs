// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElementEditable (DevExpress, not served): an element the user can
// type in: it makes an element editor, and applies the typed number to the date-time.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public abstract class DateTimeMaskFormatElementEditable : DateTimeMaskFormatElement
    {
        protected DateTimeMaskFormatElementEditable(string mask, DateTimeFormatInfo dateTimeFormatInfo, DateTimePart dateTimePart)
        {
            Mask = mask; DateTimeFormatInfo = dateTimeFormatInfo; DateTimePart = dateTimePart;
        }

        public string Mask { get; private set; }
        public DateTimeFormatInfo DateTimeFormatInfo { get; private set; }
        public DateTimePart DateTimePart { get; private set; }

        public abstract DateTimeElementEditor CreateElementEditor(DateTime editedDateTime);
        public abstract DateTime ApplyElement(int result, DateTime editedDateTime);

        /// <summary>The value formatted with this element's .NET pattern (a one-letter pattern gets a leading %).</summary>
        public override string Format(DateTime formattedDateTime)
        {
            return formattedDateTime.ToString(Mask.Length == 1 ? "%" + Mask : Mask, DateTimeFormatInfo);
        }
    }
}
