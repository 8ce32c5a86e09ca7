// Stand-in for DevExpress.Data.Mask.DateTimeMaskManagerCore (DevExpress, not served): holds the edited date and time and
// formats it element by element with its format info.
using System;
using System.Globalization;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskManagerCore
    {
        protected DateTimeMaskFormatInfo fFormatInfo;
        protected DateTimeFormatInfo fInitialDateTimeFormatInfo;
        private DateTime? FValue;
        private readonly bool FAllowNull;

        public DateTimeMaskManagerCore(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
        {
            fInitialDateTimeFormatInfo = (culture ?? CultureInfo.CurrentCulture).DateTimeFormat;
            fFormatInfo = new DateTimeMaskFormatInfo(mask, fInitialDateTimeFormatInfo);
            FAllowNull = allowNull;
        }

        /// <summary>Drops the element being typed in (none is kept by this stand-in).</summary>
        protected void KillCurrentElementEditor() { }

        public void SetInitialEditValue(DateTime? initialEditValue) { FValue = initialEditValue ?? (FAllowNull ? (DateTime?)null : DateTime.MinValue); }

        public virtual void SetInitialEditText(string initialEditText)
        {
            KillCurrentElementEditor();
            DateTime d;
            SetInitialEditValue(DateTime.TryParse(initialEditText, fInitialDateTimeFormatInfo, DateTimeStyles.None, out d) ? d : (DateTime?)null);
        }

        public string GetCurrentEditText() { return FValue.HasValue ? fFormatInfo.Format(FValue.Value) : string.Empty; }
        public DateTime? GetCurrentEditValue() { return FValue; }
    }
}
