/*
 * Provides a DevExpress time editor whose value is a TimeSpan, so hours and days can go past one
 * day. The masked editing runs on DateTime values that carry the TimeSpan's ticks: the mask
 * properties build a patched mask manager, its format info swaps the first day or hour mask
 * element for one that counts whole days or total hours, and those elements read and write the
 * ticks as a TimeSpan. TimeSpanHelper parses text with more than 23 hours and formats a TimeSpan
 * either as days plus clock time or as total hours.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Data.Mask;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;


namespace ZenmeMex.Common.DevExpressCtrls
{
    // Time edit control that holds a TimeSpan as its edit value.

    // It uses a RepositoryItemTimeSpanEdit as its Properties object.

    // CreateMaskManager is overridden to create the mask manager from a
    // CustomTimeEditMaskProperties object. The DateTimes that are edited
    // internally carry the ticks of the TimeSpans being edited.

    // The DateTimeMaskFormatElement_Hxxx and DateTimeMaskFormatElement_Dxxx
    // classes override Format, ApplyElement and CreateElementEditor, and the
    // resulting objects are inserted in place of the original ones (for h/H
    // and d types of elements) in the CustomDateTimeMaskFormatInfo, so that
    // the hours are not limited to a single day.

    public class TimeSpanEdit : TimeEdit
    {
        /// <summary>
        /// Runs once before the first instance is created, so the editor type is registered with
        /// DevExpress before any Properties object is made.
        /// </summary>
        static TimeSpanEdit()
        {
            // TimeSpan type registration. No need to do this elsewhere
            RepositoryItemTimeSpanEdit.RegisterTimeSpanEdit();
        }
        public TimeSpanEdit()
            : base()
        {
            // Sets both the current and previous edit values of the base editor to a zero
            // TimeSpan, so the control never starts out holding a DateTime.
            fOldEditValue = fEditValue = new TimeSpan(0);
        }
        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemTimeSpanEdit.TimeSpanEditName;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeSpanEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemTimeSpanEdit;
            }
        }

        public override object EditValue
        {
            get
            {
                // With ExportMode.DisplayText the getter returns the formatted display text
                // instead of the stored TimeSpan.
                if (this.Properties.ExportMode == ExportMode.DisplayText)
                {
                    return this.Properties.GetDisplayText(null, base.EditValue);
                }
                return base.EditValue;
            }
            set
            {
                // A DateTime arriving from the mask editor is converted back through its ticks, so
                // a DateTime built from 30 hours of ticks is stored as a 30-hour TimeSpan.
                if (value is DateTime)
                {
                    DateTime fakeTime = (DateTime)value;
                    base.EditValue = new TimeSpan(fakeTime.Ticks);
                }
                else if (value is TimeSpan)
                {
                    base.EditValue = value;
                }
                else if (value is string)
                {
                    base.EditValue = TimeSpanHelper.Parse((string)value);
                }
                else
                {
                    // Any other type, including null, resets the value to zero.
                    base.EditValue = new TimeSpan(0, 0, 0);
                }
            }
        }
        public TimeSpan TimeSpan
        {
            get
            {
                return (TimeSpan)EditValue;
            }
            set
            {
                this.EditValue = value;
            }
        }

        /// <summary>
        /// Copies the incoming mask settings into the patched mask properties, replaces the edit
        /// mask with the one Properties.GetFormatMaskAccessFunction returns for that mask and
        /// culture, and builds the mask manager from them.
        /// </summary>
        protected override MaskManager CreateMaskManager(MaskProperties mask) {
            CustomTimeEditMaskProperties properties = new CustomTimeEditMaskProperties();
            properties.Assign(mask);
            properties.EditMask = this.Properties.GetFormatMaskAccessFunction(mask.EditMask, mask.Culture);
            return properties.CreatePatchedMaskManager();
        }
    }

    public class CustomTimeEditMaskProperties : TimeEditMaskProperties
    {
        public CustomTimeEditMaskProperties() : base() {}

        /// <summary>
        /// Falls back to the current culture when no culture is set and to an empty string when no
        /// edit mask is set, so the mask manager is never built from nulls.
        /// </summary>
        public virtual MaskManager CreatePatchedMaskManager() {
            System.Globalization.CultureInfo currentCulture = Culture;
            if (currentCulture == null) {
                currentCulture = System.Globalization.CultureInfo.CurrentCulture;
            }
            string maskString = EditMask;
            if (maskString == null){
                maskString = string.Empty;
            }
            return new CustomDateTimeMaskManager(maskString, false, currentCulture, true);
        }
    }

    /// <summary>
    /// Patches the initial edit value
    /// </summary>
    public class CustomDateTimeMaskManagerCore : DevExpress.Data.Mask.DateTimeMaskManagerCore
    {
        public CustomDateTimeMaskManagerCore(string mask, bool isOperatorMask, System.Globalization.CultureInfo culture, bool allowNull)
            : base(mask, isOperatorMask, culture, allowNull)
        {
            // Replaces the format info built by the base constructor with one whose day or hour
            // element is not limited to a single day.
            fFormatInfo = new CustomDateTimeMaskFormatInfo(mask, fInitialDateTimeFormatInfo);
        }
        public override void SetInitialEditText(string initialEditText)
        {
            // Drops any element editor still open before the value is reset.
            KillCurrentElementEditor();

            // Starts from a zero-tick DateTime, so empty or unparseable text yields a zero span;
            // parse errors are swallowed. For example "30:15:00" becomes a DateTime holding 30
            // hours 15 minutes of ticks.
            DateTime? initialEditValue = new DateTime(0);
            if (!string.IsNullOrEmpty(initialEditText))
            {
                try
                {
                    initialEditValue = new DateTime(TimeSpanHelper.Parse(initialEditText).Ticks);
                }
                catch
                {
                }
            }
            SetInitialEditValue(initialEditValue);
        }
    }

    public class CustomDateTimeMaskFormatInfo : DevExpress.Data.Mask.DateTimeMaskFormatInfo
    {
        public CustomDateTimeMaskFormatInfo(string mask, System.Globalization.DateTimeFormatInfo dateTimeFormatInfo)
            : base(mask, dateTimeFormatInfo)
        {
            int n = this.Count;
            // Only the first day or hour element found is replaced; the loop stops right after the
            // swap.
            for (int i = 0; i < n; i++ )
            {
                if (innerList[i] is DateTimeMaskFormatElement_d || innerList[i] is DateTimeMaskFormatElement_d)
                {
                    innerList[i] = new DateTimeMaskFormatElement_Dxxx("H", dateTimeFormatInfo);
                    break;    
                }
                if (innerList[i] is DateTimeMaskFormatElement_H24 || innerList[i] is DateTimeMaskFormatElement_h12)
                {
                    innerList[i] = new DateTimeMaskFormatElement_Hxxx("H", dateTimeFormatInfo);
                    break;    
                }
            }
        }
    }


    public class DateTimeMaskFormatElement_Hxxx : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElement_Hxxx(string mask, System.Globalization.DateTimeFormatInfo dateTimeFormatInfo)
            : base(mask, dateTimeFormatInfo, DateTimePart.Time)
        {
        }
        public override DateTimeElementEditor CreateElementEditor(DateTime editedDateTime)
        {
            // The hour element edits the total hour count of the span, from 0 up to 24,000,000.
            return new DateTimeNumericRangeElementEditor(GetHours(editedDateTime), 0, 24 * 1000000, 1, 8);
        }
        public override DateTime ApplyElement(int result, DateTime editedDateTime)
        {
            // Keeps the minutes and seconds of the edited value and sets the hours to the entered
            // number, which may exceed 23; 30 entered over 00:15:00 gives 30:15:00.
            TimeSpan ts = new TimeSpan(result, editedDateTime.Minute, editedDateTime.Second);
            return new DateTime(ts.Ticks);
        }
        public override string Format(DateTime formattedDateTime)
        {
            // Pads to at least two digits: 5 hours show as "05", 26 as "26", 130 as "130".
            int h = GetHours(formattedDateTime);
            if (h > 9)
            {
                return h.ToString();
            }
            else
            {
                return "0" + h.ToString();
            }
        }
        protected virtual int GetHours(DateTime dt)
        {
            return ZenmeMex.Common.Foundation.Utils.TimeUtils.TotalHours(new TimeSpan(dt.Ticks));
        }
    }

    public class DateTimeMaskFormatElement_Dxxx : DateTimeNumericRangeFormatElementEditable
    {
        public DateTimeMaskFormatElement_Dxxx(string mask, System.Globalization.DateTimeFormatInfo dateTimeFormatInfo)
            : base(mask, dateTimeFormatInfo, DateTimePart.Time)
        {
        }
        public override DateTimeElementEditor CreateElementEditor(DateTime editedDateTime)
        {
            TimeSpan ts = new TimeSpan(editedDateTime.Ticks);
            // The day element edits the whole days of the span, from 0 to 1,000,000.
            return new DateTimeNumericRangeElementEditor(ts.Days, 0, 1000000, 1, 7);
        }
        public override DateTime ApplyElement(int result, DateTime editedDateTime)
        {
            // Rebuilds the span from the entered day count plus the hour, minute and second of the
            // edited DateTime.
            TimeSpan ts = new TimeSpan(result, editedDateTime.Hour, editedDateTime.Minute, editedDateTime.Second);
            return new DateTime(ts.Ticks);
        }
        public override string Format(DateTime formattedDateTime)
        {
            TimeSpan ts = new TimeSpan(formattedDateTime.Ticks);
            return ts.Days.ToString();
        }
    }

    public class TimeSpanHelper
    {
        private const char timeSeparator = ':';
        private const char daySeparator = '.';
        
        /// <summary>
        /// Tries the standard TimeSpan.Parse first. When it throws OverflowException, such as for
        /// "30:15:00" with hours above 23, the text before the first ':' is taken as the hours and
        /// the rest is parsed with "00" in its place: "30:15:00" becomes "00:15:00", giving minutes
        /// 15 and seconds 0, so 30:15:00 is returned. Any other failure returns a zero span.
        /// </summary>
        public static TimeSpan Parse(string str)
        {
            try
            {
                return TimeSpan.Parse(str);
            }
            catch (OverflowException)
            {
                int h = 0;
                int n = str.IndexOf(TimeSeparator);
                string H = str.Substring(0, n);
                str = str.Remove(0, n);
                str = str.Insert(0, "00");
                try
                {
                    h = int.Parse(H);
                }
                catch
                {
                    return new TimeSpan(0);
                }
                try
                {
                    TimeSpan ret = TimeSpan.Parse(str);
                    return new TimeSpan(h, ret.Minutes, ret.Seconds);
                }
                catch
                {
                    return new TimeSpan(0);
                }
            }
            catch
            {
                return new TimeSpan(0, 0, 0);
            }
        }

        /// <summary>
        /// With day input the result has the form days.hh:mm:ss, so 1 day 2:03:04 gives
        /// "1.02:03:04". Without it the hour count from TimeUtils.TotalHours is padded to two
        /// digits and followed by minutes and seconds, for example "05:03:04".
        /// </summary>
        public static string TimeSpanToString(TimeSpan value, bool alloDayInput)
        {
            if (alloDayInput)
            {
                return value.Days + daySeparator.ToString() + value.Hours.ToString("00") + timeSeparator.ToString() +
                       value.Minutes.ToString("00") + timeSeparator.ToString() + value.Seconds.ToString("00");
            }
            int h = ZenmeMex.Common.Foundation.Utils.TimeUtils.TotalHours(value);
            string t = h.ToString("0");
            if (h < 10)
                t = "0" + t;
            return  t + timeSeparator.ToString() + value.Minutes.ToString("00") + timeSeparator.ToString() + value.Seconds.ToString("00");
        }

        public static char TimeSeparator
        {
            get
            {
                return timeSeparator;
            }
        }

        public static char DaySeparator
        {
            get
            {
                return daySeparator;
            }
        }

    }
}
