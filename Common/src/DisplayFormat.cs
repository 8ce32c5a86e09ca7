/*
 * Turns dates, time spans and numbers into display strings using the current thread culture, and
 * parses numeric text by trying the current culture first and the invariant culture second. Most
 * members are extension methods that apply a standard .NET format string. TimeSpan text comes from
 * TCommon. ToTryParseDisplay chains the parsers to reformat text whose type is unknown. The static
 * constructor builds a shared optional-decimal pattern once, from the culture in effect when the
 * class is first used.
 */
using System;
using System.Threading;

namespace ZenmeMex.Common
{
    #region Class: DisplayFormat
    public static class DisplayFormat
    {
        /// <summary>
        /// Builds "#,#0." plus one '#' per default decimal digit of the current culture. For
        /// example, 2 digits give "#,#0.##", so fractional digits appear only when they are
        /// nonzero. It runs once before first use, so a later change of culture does not update the
        /// pattern.
        /// </summary>
        static DisplayFormat()
        {
            FormatConst.Number_Float_Optional = "#,#0." + string.Empty.PadRight(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalDigits, '#');
        }

        #region Global
        public static string ToDisplay(this DateTime arg)
        {
            return arg.ToString();
        }
        public static string ToDisplayFullLong(this DateTime arg)
        {
            return arg.ToLongDateString() + " " + arg.ToLongTimeString();
        }
        public static string ToDisplayFullShort(this DateTime arg)
        {
            return arg.ToShortDateString() + " " + arg.ToShortTimeString();
        }
        public static string ToDisplayHMS(this TimeSpan arg)
        {
            return TCommon.TimeSpanToString(arg);
        }
        public static string ToDisplayHMSMS(this TimeSpan arg)
        {
            return TCommon.TimeSpanToStringWithFloat(arg);
        }
        /// <summary>
        /// N0 adds group separators and no decimals; for example, 1234567 gives "1,234,567" under
        /// en-US.
        /// </summary>
        public static string ToDisplay(this int arg)
        {
            return arg.ToString("N0");
        }
        public static string ToDisplay(this long arg)
        {
            return arg.ToString("N0");
        }
        /// <summary>
        /// N uses the culture's default decimal count; for example, 1234.5 gives "1,234.50" under
        /// en-US.
        /// </summary>
        public static string ToDisplay(this double arg)
        {
            return arg.ToString("N");
        }
        public static string ToDisplay(this float arg)
        {
            return arg.ToString("N");
        }
        public static string ToDisplay(this decimal arg)
        {
            return arg.ToString("N");
        }
        /// <summary>
        /// Always three decimals; for example, 12.3456 gives "12.346".
        /// </summary>
        public static string ToDisplayTimeInMilliScond(this double arg)
        {
            return arg.ToString("N3");
        }
        /// <summary>
        /// Whole values drop their decimals: 3.0 gives "3", while 3.25 gives "3.25" under a culture
        /// with two decimal digits. The float and decimal overloads below work the same way.
        /// </summary>
        public static string ToDisplayFloatOptional(this double arg)
        {
            return arg.ToString((Math.Truncate(arg) == arg) ? "N0" : "N");
        }
        public static string ToDisplayFloatOptional(this float arg)
        {
            return arg.ToString((Math.Truncate(arg) == arg) ? "N0" : "N");
        }
        public static string ToDisplayFloatOptional(this decimal arg)
        {
            return arg.ToString((Math.Truncate(arg) == arg) ? "N0" : "N");
        }

        /// <summary>
        ///  function:   string을 숫자로 변환 가능여부를 확인
        ///  return:     out 되는 값까지 함께 return
        /// </summary> 
        public static bool TryParse(string str, out int result)
        {
            // NumberStyles.Number accepts a sign, group separators and a decimal point. Text that
            // fails under the current culture gets a second try with invariant separators. If both
            // attempts fail, result is 0.
            return int.TryParse(str, System.Globalization.NumberStyles.Number, Thread.CurrentThread.CurrentCulture.NumberFormat, out result) ||
                    int.TryParse(str, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out result);
        }

        /// <summary>
        ///  function:   string을 숫자로 변환 가능여부를 확인
        ///  return:     out 되는 값까지 함께 return
        /// </summary> 
        public static bool TryParse(string str, out long result)
        {
            return long.TryParse(str, System.Globalization.NumberStyles.Number, Thread.CurrentThread.CurrentCulture.NumberFormat, out result) ||
                    long.TryParse(str, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out result);
        }

        /// <summary>
        ///  function:   string을 숫자로 변환 가능여부를 확인
        ///  return:     out 되는 값까지 함께 return
        /// </summary> 
        public static bool TryParse(string str, out double result)
        {
            return double.TryParse(str, System.Globalization.NumberStyles.Number, Thread.CurrentThread.CurrentCulture.NumberFormat, out result) ||
                    double.TryParse(str, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out result);
        }
        /// <summary>
        /// Returns 0 for null or unparseable text, so a 0 result cannot be told apart from a real
        /// zero.
        /// </summary>
        public static double ParseDouble(string str)
        {
            double result = 0;
            TryParse(str, out result);

            return result;
        }

        /// <summary>
        /// Null becomes an empty string and is returned unchanged. Date is tried first, then
        /// integer, then double, each with the current culture's default styles. The first success
        /// is reformatted with the matching ToDisplay; otherwise the text is returned as is.
        /// </summary>
        public static string ToTryParseDisplay(this object obj)
        {
            string str = (obj ?? string.Empty).ToString();
            DateTime dt;
            if (DateTime.TryParse(str, out dt))
                return dt.ToDisplay();
            long lv;
            if (long.TryParse(str, out lv))
                return lv.ToDisplay();
            double dv;
            if (double.TryParse(str, out dv))
                return dv.ToDisplay();
            return str;
        }
        #endregion
    }
    #endregion
}
