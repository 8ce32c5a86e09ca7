// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatElementLiteral (DevExpress, not served): literal mask text.
using System;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatElementLiteral : DateTimeMaskFormatElement
    {
        private readonly string FText;

        public DateTimeMaskFormatElementLiteral(string text) { FText = text; }

        public override string Format(DateTime formattedDateTime) { return FText; }
    }
}
