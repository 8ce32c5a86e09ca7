// Stand-in for DevExpress.Data.Mask.DateTimeNumericRangeElementEditor (DevExpress, not served): a numeric element
// editor: a number kept within min..max.
using System;

namespace DevExpress.Data.Mask
{
    public class DateTimeNumericRangeElementEditor : DateTimeElementEditor
    {
        private readonly int FMin, FMax;
        private readonly int FValue;

        public DateTimeNumericRangeElementEditor(int initialValue, int minValue, int maxValue, int minDigits, int maxDigits)
        {
            FValue = initialValue; FMin = minValue; FMax = maxValue;
        }

        public override int GetResult() { return Math.Max(FMin, Math.Min(FMax, FValue)); }
    }
}
