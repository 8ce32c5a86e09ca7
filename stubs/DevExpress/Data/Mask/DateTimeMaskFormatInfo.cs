// Stand-in for DevExpress.Data.Mask.DateTimeMaskFormatInfo (DevExpress, not served): a date-time mask split into
// elements (d, H, h, m, s, M, y, t runs and literal text); a standard one-letter mask stands for the culture's pattern.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Mask
{
    public class DateTimeMaskFormatInfo
    {
        protected List<DateTimeMaskFormatElement> innerList = new List<DateTimeMaskFormatElement>();

        public DateTimeMaskFormatInfo(string mask, DateTimeFormatInfo dateTimeFormatInfo)
        {
            string m = mask ?? string.Empty;
            // Only T, t, d, D, g and G become culture patterns here; DevExpress, following .NET,
            // also takes standard masks such as f, F, M, s and Y, which this stub instead reads as
            // custom runs or literal text.
            if (m.Length == 1)
                m = m == "T" ? dateTimeFormatInfo.LongTimePattern : m == "t" ? dateTimeFormatInfo.ShortTimePattern
                    : m == "d" ? dateTimeFormatInfo.ShortDatePattern : m == "D" ? dateTimeFormatInfo.LongDatePattern
                    : m == "g" ? dateTimeFormatInfo.ShortDatePattern + " " + dateTimeFormatInfo.ShortTimePattern
                    : m == "G" ? dateTimeFormatInfo.ShortDatePattern + " " + dateTimeFormatInfo.LongTimePattern : m;
            var literal = new StringBuilder();
            for (int i = 0; i < m.Length;)
            {
                char c = m[i];
                if (c == '\'' || c == '"')
                {
                    int end = m.IndexOf(c, i + 1);
                    if (end < 0) end = m.Length;
                    literal.Append(m, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                if ("dHhmsMyt".IndexOf(c) < 0) { literal.Append(c); i++; continue; }
                int j = i;
                while (j < m.Length && m[j] == c) j++;
                if (literal.Length > 0) { innerList.Add(new DateTimeMaskFormatElementLiteral(literal.ToString())); literal.Clear(); }
                string run = m.Substring(i, j - i);
                innerList.Add(c == 'd' && run.Length <= 2 ? new DateTimeMaskFormatElement_d(run, dateTimeFormatInfo)
                    : c == 'H' ? new DateTimeMaskFormatElement_H24(run, dateTimeFormatInfo)
                    : c == 'h' ? new DateTimeMaskFormatElement_h12(run, dateTimeFormatInfo)
                    : (DateTimeMaskFormatElement)new DateTimeMaskFormatElementPattern(run, dateTimeFormatInfo));
                i = j;
            }
            if (literal.Length > 0) innerList.Add(new DateTimeMaskFormatElementLiteral(literal.ToString()));
        }

        public int Count { get { return innerList.Count; } }
        public DateTimeMaskFormatElement this[int index] { get { return innerList[index]; } }

        public string Format(DateTime value) { return string.Concat(innerList.Select(e => e.Format(value))); }
    }
}
