// Stand-in for DevExpress.Data.Mask.DateTimeMaskManager (DevExpress, not served): a mask manager for date and time
// values, working through a DateTimeMaskManagerCore (CreateCore may give a custom one).
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskManager : MaskManager
    {
        public DateTimeMaskManager(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
        {
            Core = CreateCore(mask, isOperatorMask, culture, allowNull);
        }

        protected DateTimeMaskManagerCore Core { get; private set; }

        protected virtual DateTimeMaskManagerCore CreateCore(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
        {
            return new DateTimeMaskManagerCore(mask, isOperatorMask, culture, allowNull);
        }

        public override void SetInitialEditText(string initialEditText) { Core.SetInitialEditText(initialEditText); }
        public override void SetInitialEditValue(object initialEditValue) { Core.SetInitialEditValue(initialEditValue as System.DateTime?); }
        public override string GetCurrentEditText() { return Core.GetCurrentEditText(); }
        public override object GetCurrentEditValue() { return Core.GetCurrentEditValue(); }
    }
}
