// Stand-in for DevExpress.XtraGrid.StyleFormatCondition (DevExpress, not served): an appearance a grid view puts on the
// cells of Column (or on the whole row with ApplyToRow) of the rows that meet a condition: the cell value compared
// with Value1 (Equal/NotEqual/Less/Greater...), or an Expression of comparisons "[Field] op 'text'|number" joined by
// And/Or, read from the row's fields.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class StyleFormatCondition
    {
        private static readonly Regex Term = new Regex(@"^\s*\[(?<f>[^\]]+)\]\s*(?<op>==|=|!=|<>|<=|>=|<|>)\s*(?:'(?<s>(?:[^']|'')*)'|(?<n>-?[\d.]+))\s*$");

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; } = string.Empty;
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>Whether the row meets the condition (and so its cell of column gets the appearance).</summary>
        internal bool Applies(ColumnView view, int rowHandle, GridColumn column)
        {
            if (!Enabled || Condition == FormatConditionEnum.None || (!ApplyToRow && Column != null && Column != column)) return false;
            if (Condition == FormatConditionEnum.Expression)
            {
                object row = view.GetRow(rowHandle);
                // Expressions here are only comparisons of the form [Field] op 'text' or number,
                // joined by And and Or, with And binding tighter and no parentheses, Not or
                // functions. A term of any other form makes the whole condition false. DevExpress
                // parses the full criteria language.
                foreach (string any in Regex.Split(Expression ?? string.Empty, @"\s+(?i:or)\s+"))
                {
                    bool all = true;
                    foreach (string t in Regex.Split(any, @"\s+(?i:and)\s+"))
                    {
                        Match m = Term.Match(t);
                        if (!m.Success) return false;
                        object v = row == null ? null : TypeDescriptor.GetProperties(row)[m.Groups["f"].Value]?.GetValue(row);
                        object c = m.Groups["s"].Success ? (object)m.Groups["s"].Value.Replace("''", "'") : double.Parse(m.Groups["n"].Value, CultureInfo.InvariantCulture);
                        if (!Test(m.Groups["op"].Value, Compare(v, c))) { all = false; break; }
                    }
                    if (all) return true;
                }
                return false;
            }
            object value = view.GetRowCellValue(rowHandle, Column ?? column);
            int r1 = Compare(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return r1 == 0;
                case FormatConditionEnum.NotEqual: return r1 != 0;
                case FormatConditionEnum.Less: return r1 < 0;
                case FormatConditionEnum.Greater: return r1 > 0;
                case FormatConditionEnum.LessOrEqual: return r1 <= 0;
                case FormatConditionEnum.GreaterOrEqual: return r1 >= 0;
                case FormatConditionEnum.Between: return r1 >= 0 && Compare(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return r1 < 0 || Compare(value, Value2) > 0;
            }
            return false;
        }

        private static bool Test(string op, int r)
        {
            switch (op)
            {
                case "!=": case "<>": return r != 0;
                case "<": return r < 0;
                case ">": return r > 0;
                case "<=": return r <= 0;
                case ">=": return r >= 0;
                default: return r == 0;
            }
        }

        /// <summary>Numbers compare as numbers, anything else by its text.</summary>
        private static int Compare(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            double x, y;
            if (double.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out x)
                && double.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                return x.CompareTo(y);
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }
    }
}
